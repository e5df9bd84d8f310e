/*
 * Writes every edge of a workspace's object dependency graph to a tab-separated text file, after a
 * header row of ten column names. SaveCsvFileAsync builds a deferred F# async computation from an
 * Options record holding the file path, the symbol index and a progress sink. It sorts the graph's
 * triples by their source object and hands each triple to GetObjectReferenceDetails along with the
 * open writer. Progress advances when the source object changes. The two name-mapping methods turn
 * a dependency kind into a coarse category label and a finer sub-label, and Options supplies
 * F#-style structural equality and hashing.
 */
using System;
using System.Collections;
using System.Collections.Immutable;
using System.IO;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Semantics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using DependencyTriple = Vallavan.Basis.Graph.Triple<Vallavan.Index.ObjectGraphNode, Vallavan.Index.ObjectDependencyType>;

namespace IxdaRio.Reporting
{
    public static partial class CategorizedObjectUsagesReport
    {
        /// <summary>
        /// Collapses many dependency kinds into one category. Every property-like kind reads
        /// Property, and both the table event family and the page event family read
        /// EventSubscription. The finer distinction is left to GetObjectDependencySubTypeName.
        /// </summary>
        internal static string GetObjectDependencyTypeName(ObjectDependencyType typ)
        {
            // The switch has no discard arm, so an enum value not listed here throws
            // SwitchExpressionException at run time. A new ObjectDependencyType member needs an
            // arm here and in the sub-type method.
            return typ switch
            {
                ObjectDependencyType.ObjectReferenceDependency or
                ObjectDependencyType.SourceTableDependency or
                ObjectDependencyType.InterfaceImplementationDependency or
                ObjectDependencyType.PageCustomizationDependency or
                ObjectDependencyType.PermissionDependency or
                ObjectDependencyType.CalcFormulaDependency => "Property",
                ObjectDependencyType.TableRelationDependency => "TableRelation",
                ObjectDependencyType.VariableReferenceDependency => "Variable",
                ObjectDependencyType.ParameterReferenceDependency => "Parameter",
                ObjectDependencyType.InvocationReturnTypeLocalDependency => "ReturnTypeLocal",
                ObjectDependencyType.InvocationReturnTypeProtectedDependency => "ReturnTypeProtected",
                ObjectDependencyType.InvocationReturnTypeInternalDependency => "ReturnTypeInternal",
                ObjectDependencyType.InvocationReturnTypePublicDependency => "ReturnTypeGlobal",
                ObjectDependencyType.FieldReferenceDependency => "Field",
                ObjectDependencyType.ObjectDataReferenceDependency or
                ObjectDependencyType.ObjectDataIdReferenceDependency => "Code",
                ObjectDependencyType.OnBeforeInsertEventSubscriptionDependency or
                ObjectDependencyType.OnBeforeModifyEventSubscriptioncriptionDependency or
                ObjectDependencyType.OnBeforeDeleteEventSubscriptionDependency or
                ObjectDependencyType.OnBeforeRenameEventSubscriptionDependency or
                ObjectDependencyType.OnBeforeValidateEventSubscriptionDependency or
                ObjectDependencyType.OnAfterInsertEventSubscriptionDependency or
                ObjectDependencyType.OnAfterModifyEventSubscriptionDependency or
                ObjectDependencyType.OnAfterDeleteEventSubscriptionDependency or
                ObjectDependencyType.OnAfterRenameEventSubscriptionDependency or
                ObjectDependencyType.OnAfterValidateEventSubscriptionDependency => "EventSubscription",
                ObjectDependencyType.ExtendsDependency => "Extends",
                ObjectDependencyType.CustomizesDependency => "Customizes",
                ObjectDependencyType.ImplementsDependency => "Implements",
                ObjectDependencyType.ReportDataItemDependency => "Report Data Item",
                ObjectDependencyType.QueryDataItemDependency => "Query Data Item",
                ObjectDependencyType.XmlPortTableElementDependency => "XmlPory Table Element",
                ObjectDependencyType.PagePartDependency => "Page Part",
                ObjectDependencyType.ControlAddInDependency => "Control AddIn",
                ObjectDependencyType.OnOpenPageEventSubscriptionDependency or
                ObjectDependencyType.OnClosePageEventSubscriptionDependency or
                ObjectDependencyType.OnAfterGetCurrRecordEventSubscriptionDependency or
                ObjectDependencyType.OnAfterGetRecordEventSubscriptionDependency or
                ObjectDependencyType.OnNewRecordEventSubscriptionDependency or
                ObjectDependencyType.OnInsertRecordEventSubscriptionDependency or
                ObjectDependencyType.OnModifyRecordEventSubscriptionDependency or
                ObjectDependencyType.OnDeleteRecordEventSubscriptionDependency or
                ObjectDependencyType.OnQueryClosePageEventSubscriptionDependency or
                ObjectDependencyType.OnBeforeActionEventSubscriptionDependency or
                ObjectDependencyType.OnAfterActionEventSubscriptionDependency => "EventSubscription",
                ObjectDependencyType.InvocationReturnTypeDependency => "Return Type",
            };
        }

        /// <summary>
        /// Gives the detail label that goes with the category from GetObjectDependencyTypeName. For
        /// example, CalcFormulaDependency yields Property there and CalcFormula here, and
        /// OnAfterDeleteEventSubscriptionDependency yields EventSubscription there and
        /// OnAfterDeleteEventSubscription here. Kinds whose category already identifies them, such
        /// as TableRelation, Variable or Extends, get an empty sub-label.
        /// </summary>
        internal static string GetObjectDependencySubTypeName(ObjectDependencyType typ)
        {
            return typ switch
            {
                ObjectDependencyType.ObjectReferenceDependency => "ObjectReference",
                ObjectDependencyType.SourceTableDependency => "SourceTable",
                ObjectDependencyType.InterfaceImplementationDependency => "InterfaceImplementation",
                ObjectDependencyType.PageCustomizationDependency => "PageCustomization",
                ObjectDependencyType.TableRelationDependency => "",
                ObjectDependencyType.PermissionDependency => "Permission",
                ObjectDependencyType.CalcFormulaDependency => "CalcFormula",
                ObjectDependencyType.VariableReferenceDependency or
                ObjectDependencyType.ParameterReferenceDependency or
                ObjectDependencyType.InvocationReturnTypeLocalDependency or
                ObjectDependencyType.InvocationReturnTypeProtectedDependency or
                ObjectDependencyType.InvocationReturnTypeInternalDependency or
                ObjectDependencyType.InvocationReturnTypePublicDependency or
                ObjectDependencyType.FieldReferenceDependency  => "",
                ObjectDependencyType.ObjectDataReferenceDependency => "ObjectName",
                ObjectDependencyType.ObjectDataIdReferenceDependency => "ObjectId",
                ObjectDependencyType.OnBeforeInsertEventSubscriptionDependency => "OnBeforeInsertEventSubscription",
                ObjectDependencyType.OnBeforeModifyEventSubscriptioncriptionDependency => "EventSubsOnBeforeModifyEventSubscriptioncription",
                ObjectDependencyType.OnBeforeDeleteEventSubscriptionDependency => "OnBeforeDeleteEventSubscription",
                ObjectDependencyType.OnBeforeRenameEventSubscriptionDependency => "OnBeforeRenameEventSubscription",
                ObjectDependencyType.OnBeforeValidateEventSubscriptionDependency => "OnBeforeValidateEventSubscription",
                ObjectDependencyType.OnAfterInsertEventSubscriptionDependency => "OnAfterInsertEventSubscription",
                ObjectDependencyType.OnAfterModifyEventSubscriptionDependency => "OnAfterModifyEventSubscription",
                ObjectDependencyType.OnAfterDeleteEventSubscriptionDependency => "OnAfterDeleteEventSubscription",
                ObjectDependencyType.OnAfterRenameEventSubscriptionDependency => "OnAfterRenameEventSubscription",
                ObjectDependencyType.OnAfterValidateEventSubscriptionDependency => "OnAfterValidateEventSubscription",
                ObjectDependencyType.ExtendsDependency or
                ObjectDependencyType.CustomizesDependency or
                ObjectDependencyType.ImplementsDependency or
                ObjectDependencyType.ReportDataItemDependency or
                ObjectDependencyType.QueryDataItemDependency or
                ObjectDependencyType.XmlPortTableElementDependency or
                ObjectDependencyType.PagePartDependency or
                ObjectDependencyType.ControlAddInDependency => "",
                ObjectDependencyType.OnOpenPageEventSubscriptionDependency => "OnOpenPageEventSubscription",
                ObjectDependencyType.OnClosePageEventSubscriptionDependency => "OnClosePageEventSubscription",
                ObjectDependencyType.OnAfterGetCurrRecordEventSubscriptionDependency => "OnAfterGetCurrRecordEventSubscription",
                ObjectDependencyType.OnAfterGetRecordEventSubscriptionDependency => "OnAfterGetRecordEventSubscription",
                ObjectDependencyType.OnNewRecordEventSubscriptionDependency => "OnNewRecordEventSubscription",
                ObjectDependencyType.OnInsertRecordEventSubscriptionDependency => "OnInsertRecordEventSubscription",
                ObjectDependencyType.OnModifyRecordEventSubscriptionDependency => "OnModifyRecordEventSubscription",
                ObjectDependencyType.OnDeleteRecordEventSubscriptionDependency => "OnDeleteRecordEventSubscription",
                ObjectDependencyType.OnQueryClosePageEventSubscriptionDependency => "OnQueryClosePageEventSubscription",
                ObjectDependencyType.OnBeforeActionEventSubscriptionDependency => "OnBeforeActionEventSubscription",
                ObjectDependencyType.OnAfterActionEventSubscriptionDependency => "OnAfterActionEventSubscription",
                ObjectDependencyType.InvocationReturnTypeDependency => "",
            };
        }

        /// <summary>
        /// Returns a cold computation. Because the body sits inside Delay, the file is not opened,
        /// the index is not read and nothing is written until the caller runs the async. Each run
        /// repeats the whole export.
        /// </summary>
        public static FSharpAsync<Unit> SaveCsvFileAsync(Options options)
        {
            // The default F# async builder supplies the Delay, Using, For, Bind and Zero calls
            // used to compose the steps by hand.
            var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;

            return builder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ =>
            {
                var outputFilePath = options.FileName;
                var objectSymbols = options.Symbols;
                // A fresh progress tracker is created for each run and given the caller's
                // IProgress sink from Options.
                var progressInfo = new ObservableProgressInfo();
                progressInfo.Progress = options.Progress;

                // Using ties the StreamWriter's lifetime to the inner computation, so it is
                // disposed when the export finishes or fails. The StreamWriter(path) constructor
                // creates or overwrites the file.
                return builder.Using(new StreamWriter(outputFilePath), FSharpFunc<StreamWriter, FSharpAsync<Unit>>.FromConverter(output =>
                {
                    // Header row: ten column names separated by tabs, ending in a newline. The
                    // same writer is then passed on for every edge.
                    output.Write("SourceObjectModule");
                    output.Write("\t");
                    output.Write("SourceObjectType");
                    output.Write("\t");
                    output.Write("SourceObjectId");
                    output.Write("\t");
                    output.Write("SourceObjectName");
                    output.Write("\t");
                    output.Write("DependencyType");
                    output.Write("\t");
                    output.Write("DependencySubType");
                    output.Write("\t");
                    output.Write("TargetObjectModule");
                    output.Write("\t");
                    output.Write("TargetObjectType");
                    output.Write("\t");
                    output.Write("TargetObjectId");
                    output.Write("\t");
                    output.Write("TargetObjectName");
                    output.WriteLine();

                    // Materialises the graph's triples sorted by the subject's module, then type,
                    // then name, then id, so all edges leaving one object sit next to each other.
                    // The change-of-subject check in the loop relies on that adjacency. For
                    // example, edges A→X, B→Y, A→Z become A→X, A→Z, B→Y when A sorts first.
                    var allDependencies = ImmutableArray.CreateRange(
                        SeqModule.SortBy(
                            FSharpFunc<DependencyTriple, Tuple<FSharpOption<Guid>, ObjectType, FSharpValueOption<string>, FSharpValueOption<int>>>.FromConverter(item =>
                                Tuple.Create(
                                    objectSymbols.GetObjectModule(item.Subject),
                                    objectSymbols.GetObjectType(item.Subject),
                                    objectSymbols.GetObjectName(item.Subject),
                                    objectSymbols.GetObjectId(item.Subject))),
                            objectSymbols.ObjectGraph.GeneralizedTriples));

                    // Holds the last subject seen by the loop. F#'s None is null when seen from
                    // C#, which is why the check below compares against null. The loop body
                    // updates this captured local, and For runs that body one item at a time.
                    var currentNode = FSharpOption<ObjectGraphNode>.None;
                    // The total is set to the number of edges before any step is reported.
                    progressInfo.SetTotal((uint)allDependencies.Length);

                    // For runs the body once per sorted triple, in order. Each body returns Zero,
                    // so the loop works purely through side effects.
                    var computation1 = builder.For(allDependencies, FSharpFunc<DependencyTriple, FSharpAsync<Unit>>.FromConverter(dependency =>
                    {
                        var subject = dependency.Subject;
                        var @object = dependency.Object;
                        var typ = dependency.Property;
                        // Receives the open writer along with the edge's subject, kind and target.
                        // The header above is the only text this method writes itself.
                        GetObjectReferenceDetails(objectSymbols, output, subject, typ, @object);

                        // Flushed after every edge, so the edge's output reaches the file before
                        // progress is reported and the next edge is processed.
                        output.Flush();

                        // Skips the progress step when this edge has the same subject as the
                        // previous one. The first edge has no previous subject and always steps.
                        if (currentNode != null)
                        {
                            var previousNode = currentNode.Value;
                            bool sameNode;
                            // Syntactic nodes compare through ObjectReferenceEqualityComparer; any
                            // other previous node is cast to Symbolic and compared with ==. A
                            // Syntactic node never matches a Symbolic one, so switching between
                            // the two counts as a new subject.
                            if (previousNode is ObjectGraphNode.Syntactic previousSyntactic)
                            {
                                sameNode = subject is ObjectGraphNode.Syntactic currentSyntactic
                                    && ObjectReferenceEqualityComparer.Instance.Equals(previousSyntactic.Item, currentSyntactic.Item);
                            }
                            else
                            {
                                sameNode = subject is ObjectGraphNode.Symbolic currentSymbolic
                                    && ((ObjectGraphNode.Symbolic)previousNode).Item == currentSymbolic.Item;
                            }

                            if (sameNode)
                            {
                                // Same subject: the edge has been handled, but progress is not
                                // advanced.
                                return builder.Zero();
                            }
                        }

                        // The progress label is the target object's source text in id-or-name
                        // form, reported once for each run of edges that share a subject. With
                        // A→X, A→Z, B→Y the steps are labelled X, then Y.
                        progressInfo.Step(objectSymbols.GetSourceCodeText(@object, ObjectReferenceFormat.WithObjectIdOrName));

                        // Remembered so the next edge can be compared against it.
                        currentNode = FSharpOption<ObjectGraphNode>.Some(subject);
                        return builder.Zero();
                    }));

                    // Runs only after the loop finishes without an exception: it marks progress
                    // complete and closes the writer. The Using wrapper disposes the writer
                    // afterwards, and disposing a closed StreamWriter again is harmless.
                    var computation2 = builder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(__ =>
                    {
                        progressInfo.Complete();
                        output.Close();
                        return builder.Zero();
                    }));

                    // Bind sequences the loop before the completion step; the combined computation
                    // is what Using wraps.
                    return builder.Bind(computation1, FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(__ => computation2));
                }));
            }));
        }

        /// <summary>
        /// An immutable bundle of the export's inputs, shaped as an F# record with field indices 0
        /// to 2 in the mapping attributes. Its structural equality and hashing are written out by
        /// hand.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Options : IEquatable<Options>, IStructuralEquatable
        {
            internal string fileName;
            internal WorkspaceSymbolIndex symbolIndex;
            internal IProgress<ProgressInfo> progressReporter;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string FileName => fileName;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public WorkspaceSymbolIndex Symbols => symbolIndex;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public IProgress<ProgressInfo> Progress => progressReporter;

            /// <summary>
            /// No argument checks are made, so null values are stored as given. A null fileName
            /// hashes as 0 and compares equal to another null fileName.
            /// </summary>
            public Options(string fileName, WorkspaceSymbolIndex symbols, IProgress<ProgressInfo> progress)
            {
                this.fileName = fileName;
                symbolIndex = symbols;
                progressReporter = progress;
            }

            /// <summary>
            /// Formats the instance through F#'s %+A structured printer.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators
                    .PrintFormatToString<FSharpFunc<Options, string>>(new PrintfFormat<FSharpFunc<Options, string>, Unit, string, string, Options>("%+A"))
                    .Invoke(this);
            }

            /// <summary>
            /// Folds the three fields in reverse declaration order: progress sink, then symbol
            /// index, then file name. Each step computes seed + fieldHash + (hash &lt;&lt; 6) +
            /// (hash &gt;&gt; 2) from the previous hash. Since hash starts at 0, the first step
            /// reduces to seed + the progress sink's hash. The order matters: swapping two lines
            /// changes every resulting hash.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                const int seed = -1640531527;
                var hash = 0;
                hash = seed + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, progressReporter) + ((hash << 6) + (hash >> 2)));
                hash = seed + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, symbolIndex) + ((hash << 6) + (hash >> 2)));
                // A null file name contributes 0. Otherwise the string's own GetHashCode is used
                // and comp is ignored, which is consistent with the ordinal string.Equals in the
                // equality members.
                hash = seed + ((fileName?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public override int GetHashCode()
            {
                // The parameterless overload hashes through F#'s generic equality comparer.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// File names compare with ordinal string.Equals, which treats two nulls as equal. The
            /// other two fields go through F# generic equality with the supplied comparer. A null
            /// argument gives false.
            /// </summary>
            public bool Equals(Options obj, IEqualityComparer comp)
            {
                return obj != null
                    && string.Equals(fileName, obj.fileName)
                    && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, symbolIndex, obj.symbolIndex)
                    && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, progressReporter, obj.progressReporter);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // Any argument that is not an Options instance, including null, gives false.
                return obj is Options other && Equals(other, comp);
            }

            public bool Equals(Options obj)
            {
                // Makes the same three field checks as the comparer overload, but uses F#'s
                // equivalence-relation (ER) generic equality for the symbol index and the progress
                // sink.
                return obj != null
                    && string.Equals(fileName, obj.fileName)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(symbolIndex, obj.symbolIndex)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(progressReporter, obj.progressReporter);
            }

            public override bool Equals(object obj)
            {
                // Non-Options arguments and null give false; otherwise this delegates to the typed
                // overload.
                return obj is Options other && Equals(other);
            }
        }
    }
}
