/*
 * Supplies the F# function objects that find-usages code passes around. There are two
 * five-argument closures for table and page trigger searches, a predicate that picks
 * EventSubscriber annotations, and a selector that pulls a built-in function's name out of a
 * declaration reference. The trigger closures carry their search inputs as public fields, which
 * their constructors set. Each closure also holds a reference to a caller-supplied list of links.
 * The two stateless functions each expose one cached Instance, so callers need not allocate them.
 * The selector throws for any reference it cannot map to a name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Semantics
{
    public static partial class FindUsages
    {
        internal sealed partial class TableTriggerSearch : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, ProcedureDeclaration, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, Unit>, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Unit>>, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// These are the captured search inputs. The closure itself takes a node path, a
            /// procedure declaration, the folded procedure header, an optional folded body and a
            /// position array, and returns unit.
            /// </summary>
            public FindUsageOptions options;
            /// <summary>
            /// The list is a reference type, so this field points at the same list the caller
            /// passed in, not a copy.
            /// </summary>
            public List<SemanticAnalysis.Link> results;
            public QualifiedObjectReference sourceObjectRef;
            public string targetTriggerName;
            public FSharpOption<Identifier> targetTriggerFieldOpt;
            /// <summary>
            /// ValueNone means no base table symbol was given; as a struct option it needs no heap
            /// allocation.
            /// </summary>
            public FSharpValueOption<int> targetBaseTableSymbolOpt;

            internal TableTriggerSearch(FindUsageOptions options, List<SemanticAnalysis.Link> results, QualifiedObjectReference sourceObjectRef, string targetTriggerName, FSharpOption<Identifier> targetTriggerFieldOpt, FSharpValueOption<int> targetBaseTableSymbolOpt)
            {
                this.options = options;
                this.results = results;
                this.sourceObjectRef = sourceObjectRef;
                this.targetTriggerName = targetTriggerName;
                this.targetTriggerFieldOpt = targetTriggerFieldOpt;
                this.targetBaseTableSymbolOpt = targetBaseTableSymbolOpt;
            }
        }

        internal sealed class EventSubscriberAnnotationFilter : FSharpFunc<Annotation, bool>
        {
            internal EventSubscriberAnnotationFilter()
            {
            }

            public override bool Invoke(Annotation annotation)
            {
                Identifier identifier = annotation.Identifier;
                // This is an ordinal case-insensitive match: "eventsubscriber" and
                // "EVENTSUBSCRIBER" both give true, while "EventSubscriberX" gives false.
                return string.Equals(identifier.Name, "EventSubscriber", StringComparison.OrdinalIgnoreCase);
            }

            /// <summary>
            /// A single shared instance is enough because the filter holds no state.
            /// </summary>
            internal static readonly EventSubscriberAnnotationFilter Instance = new EventSubscriberAnnotationFilter();
        }

        internal sealed partial class PageTriggerSearch : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, ProcedureDeclaration, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, Unit>, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Unit>>, ImmutableArray<Position>, Unit>
        {
            public FindUsageOptions options;
            public List<SemanticAnalysis.Link> results;
            public QualifiedObjectReference sourceObjectRef;
            public string targetTriggerName;
            public FSharpOption<Identifier> targetTriggerFieldOpt;
            /// <summary>
            /// The fields have the same shape as the table search, but this one is keyed on a base
            /// page symbol instead of a base table symbol.
            /// </summary>
            public FSharpValueOption<int> targetBasePageSymbolOpt;

            internal PageTriggerSearch(FindUsageOptions options, List<SemanticAnalysis.Link> results, QualifiedObjectReference sourceObjectRef, string targetTriggerName, FSharpOption<Identifier> targetTriggerFieldOpt, FSharpValueOption<int> targetBasePageSymbolOpt)
            {
                this.options = options;
                this.results = results;
                this.sourceObjectRef = sourceObjectRef;
                this.targetTriggerName = targetTriggerName;
                this.targetTriggerFieldOpt = targetTriggerFieldOpt;
                this.targetBasePageSymbolOpt = targetBasePageSymbolOpt;
            }
        }

        internal sealed class BuiltInFunctionNameSelector : FSharpFunc<SemanticAnalysis.DeclarationReference, string>
        {
            internal BuiltInFunctionNameSelector()
            {
            }

            public override string Invoke(SemanticAnalysis.DeclarationReference x)
            {
                SemanticAnalysis.DeclarationReference reference;
                // Exactly one ExternalReference layer is unwrapped, taking its second item as the
                // inner reference. An external reference that wraps another external reference
                // therefore falls through to the failure below.
                if (x.IsExternalReference)
                {
                    reference = ((SemanticAnalysis.DeclarationReference.ExternalReference)x).Item2;
                }
                else
                {
                    reference = x;
                }

                // Only built-in function references yield a name, which is read from the Name of
                // their first item.
                if (reference.IsBuiltInFunctionDeclarationReference)
                {
                    var builtIn = (SemanticAnalysis.DeclarationReference.BuiltInFunctionDeclarationReference)reference;
                    return builtIn.Item1.Name;
                }

                // Every other case throws, and the message prints the original argument x rather
                // than the unwrapped reference, so an external wrapper still shows in the text.
                return PrintfModule.PrintFormatToStringThenFail<string, string>(
                    new PrintfFormat<string, Unit, string, string, SemanticAnalysis.DeclarationReference>(
                        "Unexpected discriminator: %A%P()", new object[] { x }, new Type[] { typeof(SemanticAnalysis.DeclarationReference) }));
            }

            /// <summary>
            /// The selector keeps no state, so this one instance can be shared by every caller.
            /// </summary>
            internal static readonly BuiltInFunctionNameSelector Instance = new BuiltInFunctionNameSelector();
        }
    }
}
