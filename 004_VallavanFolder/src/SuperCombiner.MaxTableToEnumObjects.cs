/*
 * Combines integer results folded from parts of a syntax tree by taking the largest one, for each
 * node shape the fold visits: a shape with Fields and Keys, query elements, XML port schemas and
 * request pages, procedure and event declarations, enum values and bare properties. Every class is
 * an F# function object. The stateless combiners each keep one shared Instance, and their Invoke
 * reads ResultValue from each Folded argument and returns the maximum. The factory classes take
 * every argument except the position array and return a closure that stores them. The stored
 * accumulators are read only when that closure is later invoked with positions, and no Invoke body
 * here reads the positions, ids, names or references it is given.
 */
using System;
using System.Collections.Immutable;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        internal sealed partial class SystemFieldBinder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            Microsoft.FSharp.Core.Unit, int, string, Folded<System.Tuple<
                Vallavan.Syntax.Property,
                Vallavan.Syntax.Fields,
                Vallavan.Syntax.Keys,
                Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.FieldGroups>,
                System.Tuple<
                    Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
                    Vallavan.Syntax.ProcedureDeclaration,
                    Vallavan.Syntax.EventDeclaration,
                    ImmutableArray<Vallavan.Syntax.Position>>>,
                int>, Folded<
                Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.SystemField>,
                int>, Microsoft.FSharp.Core.FSharpFunc<
                    ImmutableArray<Vallavan.Syntax.Position>,
                    int>>
        {
            /// <summary>
            /// One shared instance is enough because no per-call state is held on the binder. Any
            /// data for one binding travels in a SystemFieldBindingResult instead.
            /// </summary>
            internal static readonly SystemFieldBinder Instance =
                new SystemFieldBinder();
        }

        /// <summary>
        /// Holds the state for one binding until a position array arrives. Its result is the larger
        /// of the two stored accumulators, so a node with a system-field list reports whichever of
        /// the node's own fold or the system-field fold came out higher.
        /// </summary>
        [System.Serializable]
        internal sealed class SystemFieldBindingResult : Microsoft.FSharp.Core.FSharpFunc<
            ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            /// <summary>
            /// Hidden from the debugger's variable view. It only records which binder produced this
            /// closure, and Invoke never reads it.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public SystemFieldBinder Factory;
            /// <summary>
            /// The remaining fields are public and are set only by the constructor. ctx, id and
            /// name are kept for the binder's signature but play no part in Invoke.
            /// </summary>
            public Microsoft.FSharp.Core.Unit ctx;
            public int id;
            public string name;
            /// <summary>
            /// The fold over the tuple of Property, Fields, Keys, optional FieldGroups and the code
            /// tuple of variable, procedure, event declarations with positions. Its ResultValue is
            /// one side of the maximum.
            /// </summary>
            public Folded<System.Tuple<
                Vallavan.Syntax.Property,
                Vallavan.Syntax.Fields,
                Vallavan.Syntax.Keys,
                Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.FieldGroups>,
                System.Tuple<
                    Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
                    Vallavan.Syntax.ProcedureDeclaration,
                    Vallavan.Syntax.EventDeclaration,
                    ImmutableArray<Vallavan.Syntax.Position>>>,
                int> tbacc;
            /// <summary>
            /// The fold over the system-field list, the other side of the maximum taken in Invoke.
            /// </summary>
            public Folded<
                Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.SystemField>,
                int> SystemFieldsAccumulator;

            /// <summary>
            /// Only copies its arguments into fields, so the closure is ready to be invoked with
            /// positions. The debugger steps over it because of the attribute.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal SystemFieldBindingResult(
                SystemFieldBinder factory,
                Microsoft.FSharp.Core.Unit ctx,
                int id,
                string name,
                Folded<System.Tuple<
                    Vallavan.Syntax.Property,
                    Vallavan.Syntax.Fields,
                    Vallavan.Syntax.Keys,
                    Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.FieldGroups>,
                    System.Tuple<
                        Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
                        Vallavan.Syntax.ProcedureDeclaration,
                        Vallavan.Syntax.EventDeclaration,
                        ImmutableArray<Vallavan.Syntax.Position>>>,
                    int> tbacc,
                Folded<
                    Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.SystemField>,
                    int> sfsacc)
            {
                Factory = factory;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.tbacc = tbacc;
                SystemFieldsAccumulator = sfsacc;
            }

            /// <summary>
            /// Returns max(tbacc.ResultValue, SystemFieldsAccumulator.ResultValue) and ignores p.
            /// For example, a table fold of 4 and a system-field fold of 11 give 11.
            /// </summary>
            public override int Invoke(
                ImmutableArray<Vallavan.Syntax.Position> p)
            {
                // The fields are copied to locals before use. A later write to a public field by
                // other code therefore cannot change one side of the comparison mid-call.
                var tbacc = this.tbacc;
                var sfsacc = SystemFieldsAccumulator;
                int tableValue = tbacc.ResultValue;
                int systemFieldsValue = sfsacc.ResultValue;
                // On a tie both sides are equal, so returning the second operand gives the same
                // number. No arithmetic is done, so no overflow can occur even for int.MinValue or
                // int.MaxValue.
                return tableValue > systemFieldsValue ? tableValue : systemFieldsValue;
            }
        }

        /// <summary>
        /// Takes ctx, id, name, an ObjectReference and the node's fold, but not the positions. It
        /// returns a TableFieldClosure that waits for the position array before producing a value.
        /// </summary>
        [System.Serializable]
        internal sealed class TableFieldFactory : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            Microsoft.FSharp.Core.Unit, int, string, Vallavan.Syntax.ObjectReference, Folded<System.Tuple<
                Vallavan.Syntax.Property,
                Vallavan.Syntax.Fields,
                Vallavan.Syntax.Keys,
                Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.FieldGroups>,
                System.Tuple<
                    Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
                    Vallavan.Syntax.ProcedureDeclaration,
                    Vallavan.Syntax.EventDeclaration,
                    ImmutableArray<Vallavan.Syntax.Position>>>,
                int>, Microsoft.FSharp.Core.FSharpFunc<
                    ImmutableArray<Vallavan.Syntax.Position>,
                    int>>
        {
            /// <summary>
            /// Stateless. Callers should use Instance rather than building new ones.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal TableFieldFactory()
            { }

            /// <summary>
            /// Builds the closure and does no work on the values. Because the reference bid is only
            /// stored, it has no effect on the number the closure later returns.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            public override Microsoft.FSharp.Core.FSharpFunc<
                ImmutableArray<Vallavan.Syntax.Position>,
                int>
                Invoke(
                    Microsoft.FSharp.Core.Unit ctx,
                    int id,
                    string name,
                    Vallavan.Syntax.ObjectReference bid,
                    Folded<System.Tuple<
                        Vallavan.Syntax.Property,
                        Vallavan.Syntax.Fields,
                        Vallavan.Syntax.Keys,
                        Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.FieldGroups>,
                        System.Tuple<
                            Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
                            Vallavan.Syntax.ProcedureDeclaration,
                            Vallavan.Syntax.EventDeclaration,
                            ImmutableArray<Vallavan.Syntax.Position>>>,
                        int> tbacc)
            {
                // Passing this lets the closure keep a link to its factory, which is stored in the
                // closure's Factory field and is not used in computing the result.
                return new TableFieldClosure(
                    this, ctx, id, name, bid, tbacc);
            }

            /// <summary>
            /// Shared instance, safe to reuse because the factory has no fields.
            /// </summary>
            internal static readonly TableFieldFactory Instance =
                new TableFieldFactory();
        }

        /// <summary>
        /// Closure for a node whose result is just its own fold. Unlike SystemFieldBindingResult,
        /// there is no second accumulator to compare against.
        /// </summary>
        [System.Serializable]
        internal sealed class TableFieldClosure : Microsoft.FSharp.Core.FSharpFunc<
            ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            /// <summary>
            /// Not shown in the debugger's variable view and not read by Invoke.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public TableFieldFactory Factory;
            /// <summary>
            /// Captured call context, kept only so the closure mirrors the factory's arguments.
            /// </summary>
            public Microsoft.FSharp.Core.Unit ctx;
            public int id;
            public string name;
            /// <summary>
            /// The ObjectReference given to the factory. It is stored here but does not influence
            /// Invoke.
            /// </summary>
            public Vallavan.Syntax.ObjectReference Binding;
            /// <summary>
            /// The only value Invoke uses. Its ResultValue becomes the closure's result unchanged.
            /// </summary>
            public Folded<System.Tuple<
                Vallavan.Syntax.Property,
                Vallavan.Syntax.Fields,
                Vallavan.Syntax.Keys,
                Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.FieldGroups>,
                System.Tuple<
                    Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
                    Vallavan.Syntax.ProcedureDeclaration,
                    Vallavan.Syntax.EventDeclaration,
                    ImmutableArray<Vallavan.Syntax.Position>>>,
                int> tbacc;

            /// <summary>
            /// Copies each argument into its field in the same order the factory passed them.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal TableFieldClosure(
                TableFieldFactory factory,
                Microsoft.FSharp.Core.Unit ctx,
                int id,
                string name,
                Vallavan.Syntax.ObjectReference bid,
                Folded<System.Tuple<
                    Vallavan.Syntax.Property,
                    Vallavan.Syntax.Fields,
                    Vallavan.Syntax.Keys,
                    Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.FieldGroups>,
                    System.Tuple<
                        Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
                        Vallavan.Syntax.ProcedureDeclaration,
                        Vallavan.Syntax.EventDeclaration,
                        ImmutableArray<Vallavan.Syntax.Position>>>,
                    int> tbacc)
            {
                Factory = factory;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                Binding = bid;
                this.tbacc = tbacc;
            }

            /// <summary>
            /// Ignores p and hands back the stored fold's ResultValue. A fold of 6 yields 6 for any
            /// position array, empty or not.
            /// </summary>
            public override int Invoke(
                ImmutableArray<Vallavan.Syntax.Position> p)
            {
                var tbacc = this.tbacc;
                return tbacc.ResultValue;
            }
        }

        /// <summary>
        /// Combines three folded parts of one node: a Property, QueryElements and the code tuple.
        /// The result is the largest of the three ResultValues.
        /// </summary>
        [System.Serializable]
        internal sealed class PropertyQueryMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            Microsoft.FSharp.Core.Unit, Folded<
                Vallavan.Syntax.Property,
                int>, Folded<
                    Vallavan.Syntax.QueryElements,
                    int>, Folded<
                        System.Tuple<
                            Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
                            Vallavan.Syntax.ProcedureDeclaration,
                            Vallavan.Syntax.EventDeclaration,
                            ImmutableArray<Vallavan.Syntax.Position>>,
                        int>, int>
        {
            /// <summary>
            /// No fields, so all calls can go through the shared Instance.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal PropertyQueryMax()
            { }

            /// <summary>
            /// Compares in two steps: first property against elements, then that winner against the
            /// code part. With property 3, elements 7 and code 5, partialMax is 7 and 7 is
            /// returned.
            /// </summary>
            public override int Invoke(
                Microsoft.FSharp.Core.Unit ctx,
                Folded<
                    Vallavan.Syntax.Property,
                    int> pacc,
                Folded<
                    Vallavan.Syntax.QueryElements,
                    int> eacc,
                Folded<
                    System.Tuple<
                        Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
                        Vallavan.Syntax.ProcedureDeclaration,
                        Vallavan.Syntax.EventDeclaration,
                        ImmutableArray<Vallavan.Syntax.Position>>,
                    int> cacc)
            {
                // Each ResultValue is read once. The order of reads has no effect on the result
                // because max is commutative.
                var propertyValue = pacc.ResultValue;
                var elementsValue = eacc.ResultValue;
                // partialMax keeps the larger of the first two. A tie returns elementsValue, which
                // equals propertyValue.
                var partialMax = propertyValue > elementsValue ? propertyValue : elementsValue;
                var codeValue = cacc.ResultValue;
                // The final comparison brings in the code part. For code 9 with partialMax 7, the
                // result is 9.
                return partialMax > codeValue ? partialMax : codeValue;
            }

            /// <summary>
            /// Shared instance of a combiner with no state.
            /// </summary>
            internal static readonly PropertyQueryMax Instance =
                new PropertyQueryMax();
        }

        /// <summary>
        /// Takes ctx, id, name, the fold over the whole query tuple and the positions all in one
        /// call. It returns that fold's ResultValue, so the node adds nothing on top of its
        /// combined children.
        /// </summary>
        [System.Serializable]
        internal sealed class QueryElementsSelector : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            Microsoft.FSharp.Core.Unit, int, string, Folded<System.Tuple<
                Vallavan.Syntax.Property,
                Vallavan.Syntax.QueryElements,
                System.Tuple<
                    Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
                    Vallavan.Syntax.ProcedureDeclaration,
                    Vallavan.Syntax.EventDeclaration,
                    ImmutableArray<Vallavan.Syntax.Position>>>,
                int>, ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            /// <summary>
            /// Stateless. Use Instance.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal QueryElementsSelector()
            { }

            /// <summary>
            /// Returns qbacc.ResultValue directly. id, name and p are accepted to fit the expected
            /// function shape but are not read.
            /// </summary>
            public override int Invoke(
                Microsoft.FSharp.Core.Unit ctx,
                int id,
                string name,
                Folded<System.Tuple<
                    Vallavan.Syntax.Property,
                    Vallavan.Syntax.QueryElements,
                    System.Tuple<
                        Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
                        Vallavan.Syntax.ProcedureDeclaration,
                        Vallavan.Syntax.EventDeclaration,
                        ImmutableArray<Vallavan.Syntax.Position>>>,
                    int> qbacc,
                ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return qbacc.ResultValue;
            }

            /// <summary>
            /// Shared instance, reused by every query node.
            /// </summary>
            internal static readonly QueryElementsSelector Instance =
                new QueryElementsSelector();
        }

        /// <summary>
        /// Combines a Property fold, an optional XmlPortSchema fold, an optional request-page fold
        /// and the code fold. Absent options drop out of the maximum instead of counting as zero.
        /// </summary>
        [System.Serializable]
        internal sealed class PropertyXmlPortMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            Microsoft.FSharp.Core.Unit, Folded<
                Vallavan.Syntax.Property,
                int>, Microsoft.FSharp.Core.FSharpOption<Folded<
                    Vallavan.Syntax.XmlPortSchema,
                    int>>, Microsoft.FSharp.Core.FSharpOption<Folded<
                        System.Tuple<
                            Vallavan.Syntax.Property,
                            Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageLayout>,
                            Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageActions>,
                            System.Tuple<
                                Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
                                Vallavan.Syntax.ProcedureDeclaration,
                                Vallavan.Syntax.EventDeclaration,
                                ImmutableArray<Vallavan.Syntax.Position>>,
                            Vallavan.Syntax.Identifier,
                            ImmutableArray<Vallavan.Syntax.Position>>,
                        int>>, Folded<
                            System.Tuple<
                                Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
                                Vallavan.Syntax.ProcedureDeclaration,
                                Vallavan.Syntax.EventDeclaration,
                                ImmutableArray<Vallavan.Syntax.Position>>,
                            int>, int>
        {
            // No fields, so the shared Instance serves every call.
            [System.Diagnostics.DebuggerNonUserCode]
            internal PropertyXmlPortMax()
            { }

            // Builds the maximum step by step, adding each present part in turn. Because a missing
            // part is skipped rather than read as 0, negative ResultValues still come through
            // correctly.
            public override int Invoke(
                Microsoft.FSharp.Core.Unit ctx,
                Folded<
                    Vallavan.Syntax.Property,
                    int> pacc,
                Microsoft.FSharp.Core.FSharpOption<Folded<
                    Vallavan.Syntax.XmlPortSchema,
                    int>> sacc,
                Microsoft.FSharp.Core.FSharpOption<Folded<
                    System.Tuple<
                        Vallavan.Syntax.Property,
                        Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageLayout>,
                        Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageActions>,
                        System.Tuple<
                            Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
                            Vallavan.Syntax.ProcedureDeclaration,
                            Vallavan.Syntax.EventDeclaration,
                            ImmutableArray<Vallavan.Syntax.Position>>,
                        Vallavan.Syntax.Identifier,
                        ImmutableArray<Vallavan.Syntax.Position>>,
                    int>> rpacc,
                Folded<
                    System.Tuple<
                        Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
                        Vallavan.Syntax.ProcedureDeclaration,
                        Vallavan.Syntax.EventDeclaration,
                        ImmutableArray<Vallavan.Syntax.Position>>,
                    int> cacc)
            {
                // The property part is always present and starts the running maximum.
                var propertyValue = pacc.ResultValue;
                int withSchema;
                // An F# None option is represented as null, so this test is how a missing schema
                // is detected.
                if (sacc is null)
                {
                    // With no schema, the running maximum stays at the property value. Property 2
                    // stays 2.
                    withSchema = propertyValue;
                }
                else
                {
                    // Some case: .Value unwraps the Folded so its ResultValue can be compared.
                    var schemaValue = sacc.Value.ResultValue;
                    // Property 2 against schema 5 gives 5.
                    withSchema = propertyValue > schemaValue ? propertyValue : schemaValue;
                }
                int withRequestPage;
                // Same None check for the request page. It must use the result of the schema step
                // so that all three parts are compared.
                if (rpacc is null)
                {
                    // No request page: carry withSchema forward unchanged.
                    withRequestPage = withSchema;
                }
                else
                {
                    var requestPageValue = rpacc.Value.ResultValue;
                    // Continuing the example, 5 against a request page of 9 gives 9.
                    withRequestPage = withSchema > requestPageValue ? withSchema : requestPageValue;
                }
                // The code part is required and is compared last.
                var codeValue = cacc.ResultValue;
                // With code 4, the running value 9 wins and 9 is returned. If all options are
                // None, this reduces to max(property, code).
                return withRequestPage > codeValue ? withRequestPage : codeValue;
            }

            // Shared instance of the stateless combiner.
            internal static readonly PropertyXmlPortMax Instance =
                new PropertyXmlPortMax();
        }

        /// <summary>
        /// Takes ctx, id, name, the fold over the full XML port tuple and the positions. It returns
        /// only that fold's ResultValue.
        /// </summary>
        [System.Serializable]
        internal sealed class XmlPortSelector : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            Microsoft.FSharp.Core.Unit, int, string, Folded<System.Tuple<
                Vallavan.Syntax.Property,
                Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.XmlPortSchema>,
                Microsoft.FSharp.Core.FSharpOption<System.Tuple<
                    Vallavan.Syntax.Property,
                    Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageLayout>,
                    Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageActions>,
                    System.Tuple<
                        Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
                        Vallavan.Syntax.ProcedureDeclaration,
                        Vallavan.Syntax.EventDeclaration,
                        ImmutableArray<Vallavan.Syntax.Position>>,
                    Vallavan.Syntax.Identifier,
                    ImmutableArray<Vallavan.Syntax.Position>>>,
                System.Tuple<
                    Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
                    Vallavan.Syntax.ProcedureDeclaration,
                    Vallavan.Syntax.EventDeclaration,
                    ImmutableArray<Vallavan.Syntax.Position>>>,
                int>, ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            /// <summary>
            /// Stateless. Use Instance.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal XmlPortSelector()
            { }

            /// <summary>
            /// Passes xbacc.ResultValue through. id, name and p do not affect the result, so two
            /// nodes with equal folds give equal values.
            /// </summary>
            public override int Invoke(
                Microsoft.FSharp.Core.Unit ctx,
                int id,
                string name,
                Folded<System.Tuple<
                    Vallavan.Syntax.Property,
                    Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.XmlPortSchema>,
                    Microsoft.FSharp.Core.FSharpOption<System.Tuple<
                        Vallavan.Syntax.Property,
                        Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageLayout>,
                        Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageActions>,
                        System.Tuple<
                            Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
                            Vallavan.Syntax.ProcedureDeclaration,
                            Vallavan.Syntax.EventDeclaration,
                            ImmutableArray<Vallavan.Syntax.Position>>,
                        Vallavan.Syntax.Identifier,
                        ImmutableArray<Vallavan.Syntax.Position>>>,
                    System.Tuple<
                        Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
                        Vallavan.Syntax.ProcedureDeclaration,
                        Vallavan.Syntax.EventDeclaration,
                        ImmutableArray<Vallavan.Syntax.Position>>>,
                    int> xbacc,
                ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return xbacc.ResultValue;
            }

            /// <summary>
            /// Shared instance for every node of this shape.
            /// </summary>
            internal static readonly XmlPortSelector Instance =
                new XmlPortSelector();
        }

        /// <summary>
        /// Three-way maximum over the Property, ProcedureDeclaration and EventDeclaration folds of
        /// one node.
        /// </summary>
        [System.Serializable]
        internal sealed class PropertyProcedureEventMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            Microsoft.FSharp.Core.Unit, Folded<
                Vallavan.Syntax.Property,
                int>, Folded<
                    Vallavan.Syntax.ProcedureDeclaration,
                    int>, Folded<
                        Vallavan.Syntax.EventDeclaration,
                        int>, int>
        {
            /// <summary>
            /// No fields, so all callers share Instance.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal PropertyProcedureEventMax()
            { }

            /// <summary>
            /// Same two-step pattern as PropertyQueryMax: property against procedure, then the
            /// winner against the event part.
            /// </summary>
            public override int Invoke(
                Microsoft.FSharp.Core.Unit ctx,
                Folded<
                    Vallavan.Syntax.Property,
                    int> pacc,
                Folded<
                    Vallavan.Syntax.ProcedureDeclaration,
                    int> pdacc,
                Folded<
                    Vallavan.Syntax.EventDeclaration,
                    int> edacc)
            {
                var propertyValue = pacc.ResultValue;
                var procedureValue = pdacc.ResultValue;
                // With property 1 and procedure 8, partialMax is 8.
                var partialMax = propertyValue > procedureValue ? propertyValue : procedureValue;
                var eventValue = edacc.ResultValue;
                // With event 3, the result stays 8. An event of 12 would give 12.
                return partialMax > eventValue ? partialMax : eventValue;
            }

            /// <summary>
            /// Shared instance of the combiner.
            /// </summary>
            internal static readonly PropertyProcedureEventMax Instance =
                new PropertyProcedureEventMax();
        }

        /// <summary>
        /// Receives a name with the fold over the Property, procedure and event tuple, plus
        /// positions. It returns the fold's ResultValue and does not use the name.
        /// </summary>
        [System.Serializable]
        internal sealed class NamedPropertyProcedureSelector : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            Microsoft.FSharp.Core.Unit, string, Folded<System.Tuple<
                Vallavan.Syntax.Property,
                Vallavan.Syntax.ProcedureDeclaration,
                Vallavan.Syntax.EventDeclaration>, int>, ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            /// <summary>
            /// Stateless. Use Instance.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal NamedPropertyProcedureSelector()
            { }

            /// <summary>
            /// Differs from the other selectors only in taking a name without an id. The result is
            /// still just bacc.ResultValue.
            /// </summary>
            public override int Invoke(
                Microsoft.FSharp.Core.Unit ctx,
                string name,
                Folded<System.Tuple<
                    Vallavan.Syntax.Property,
                    Vallavan.Syntax.ProcedureDeclaration,
                    Vallavan.Syntax.EventDeclaration>, int> bacc,
                ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return bacc.ResultValue;
            }

            /// <summary>
            /// Shared instance of the selector.
            /// </summary>
            internal static readonly NamedPropertyProcedureSelector Instance =
                new NamedPropertyProcedureSelector();
        }

        /// <summary>
        /// Two-way maximum over a Property fold and an EnumValue fold.
        /// </summary>
        [System.Serializable]
        internal sealed class PropertyEnumMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            Microsoft.FSharp.Core.Unit, Folded<
                Vallavan.Syntax.Property,
                int>, Folded<
                    Vallavan.Syntax.EnumValue,
                    int>, int>
        {
            /// <summary>
            /// No state, so the shared Instance is enough.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal PropertyEnumMax()
            { }

            /// <summary>
            /// Returns the larger ResultValue. With property 4 and enum value 2, 4 is returned, and
            /// on a tie the shared value is returned.
            /// </summary>
            public override int Invoke(
                Microsoft.FSharp.Core.Unit ctx,
                Folded<
                    Vallavan.Syntax.Property,
                    int> pacc,
                Folded<
                    Vallavan.Syntax.EnumValue,
                    int> vacc)
            {
                var propertyValue = pacc.ResultValue;
                var enumValue = vacc.ResultValue;
                return propertyValue > enumValue ? propertyValue : enumValue;
            }

            /// <summary>
            /// Shared instance of the combiner.
            /// </summary>
            internal static readonly PropertyEnumMax Instance =
                new PropertyEnumMax();
        }

        /// <summary>
        /// Takes ctx, id, name, a list of ObjectReferences and the fold over the Property and
        /// EnumValue tuple. It returns a closure that waits for positions.
        /// </summary>
        [System.Serializable]
        internal sealed class EnumInterfacesFactory : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            Microsoft.FSharp.Core.Unit, int, string, Microsoft.FSharp.Collections.FSharpList<
                Vallavan.Syntax.ObjectReference>, Folded<System.Tuple<
                    Vallavan.Syntax.Property,
                    Vallavan.Syntax.EnumValue>, int>, Microsoft.FSharp.Core.FSharpFunc<
                        ImmutableArray<Vallavan.Syntax.Position>,
                        int>>
        {
            /// <summary>
            /// Stateless. Use Instance.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal EnumInterfacesFactory()
            { }

            /// <summary>
            /// Only builds the closure. The interfaces list is stored but not folded into the
            /// result, so an empty list and a long list produce the same value.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            public override Microsoft.FSharp.Core.FSharpFunc<
                ImmutableArray<Vallavan.Syntax.Position>,
                int>
                Invoke(
                    Microsoft.FSharp.Core.Unit ctx,
                    int id,
                    string name,
                    Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.ObjectReference> interfaces,
                    Folded<System.Tuple<
                        Vallavan.Syntax.Property,
                        Vallavan.Syntax.EnumValue>, int> bacc)
            {
                // The factory passes itself in, as TableFieldFactory does, and the link is stored
                // in the closure's Factory field.
                return new EnumInterfacesClosure(
                    this, ctx, id, name, interfaces, bacc);
            }

            /// <summary>
            /// Shared instance of the factory.
            /// </summary>
            internal static readonly EnumInterfacesFactory Instance =
                new EnumInterfacesFactory();
        }

        /// <summary>
        /// Delayed result for a node that carries a reference list. Invoke yields the stored fold's
        /// ResultValue.
        /// </summary>
        [System.Serializable]
        internal sealed class EnumInterfacesClosure : Microsoft.FSharp.Core.FSharpFunc<
            ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            /// <summary>
            /// Hidden from the debugger's variable view and not read by Invoke.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public EnumInterfacesFactory Factory;
            public Microsoft.FSharp.Core.Unit ctx;
            public int id;
            public string name;
            /// <summary>
            /// The reference list is captured as given. Invoke never walks it.
            /// </summary>
            public Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.ObjectReference> interfaces;
            /// <summary>
            /// The Property and EnumValue fold whose ResultValue is returned.
            /// </summary>
            public Folded<System.Tuple<
                Vallavan.Syntax.Property,
                Vallavan.Syntax.EnumValue>, int> bacc;

            /// <summary>
            /// Copies the arguments into fields and does nothing else.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal EnumInterfacesClosure(
                EnumInterfacesFactory factory,
                Microsoft.FSharp.Core.Unit ctx,
                int id,
                string name,
                Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.ObjectReference> interfaces,
                Folded<System.Tuple<
                    Vallavan.Syntax.Property,
                    Vallavan.Syntax.EnumValue>, int> bacc)
            {
                Factory = factory;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.interfaces = interfaces;
                this.bacc = bacc;
            }

            /// <summary>
            /// Ignores p and the interface list and returns bacc.ResultValue. A fold of 7 yields 7.
            /// </summary>
            public override int Invoke(
                ImmutableArray<Vallavan.Syntax.Position> p)
            {
                // The field is read into a local once before use, as in the other closures.
                var bacc = this.bacc;
                return bacc.ResultValue;
            }
        }

        /// <summary>
        /// Same as EnumInterfacesFactory but for a single ObjectReference instead of a list.
        /// </summary>
        [System.Serializable]
        internal sealed class EnumReferenceFactory : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            Microsoft.FSharp.Core.Unit, int, string, Vallavan.Syntax.ObjectReference, Folded<System.Tuple<
                Vallavan.Syntax.Property,
                Vallavan.Syntax.EnumValue>, int>, Microsoft.FSharp.Core.FSharpFunc<
                    ImmutableArray<Vallavan.Syntax.Position>,
                    int>>
        {
            /// <summary>
            /// Stateless. Use Instance.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal EnumReferenceFactory()
            { }

            /// <summary>
            /// Creates an EnumReferenceClosure holding oref and the fold. The reference has no
            /// effect on the later result.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            public override Microsoft.FSharp.Core.FSharpFunc<
                ImmutableArray<Vallavan.Syntax.Position>,
                int>
                Invoke(
                    Microsoft.FSharp.Core.Unit ctx,
                    int id,
                    string name,
                    Vallavan.Syntax.ObjectReference oref,
                    Folded<System.Tuple<
                        Vallavan.Syntax.Property,
                        Vallavan.Syntax.EnumValue>, int> bacc)
            {
                return new EnumReferenceClosure(
                    this, ctx, id, name, oref, bacc);
            }

            /// <summary>
            /// Shared instance of the factory.
            /// </summary>
            internal static readonly EnumReferenceFactory Instance =
                new EnumReferenceFactory();
        }

        /// <summary>
        /// Closure for a node with one reference, returning its stored fold's ResultValue once
        /// positions are supplied.
        /// </summary>
        [System.Serializable]
        internal sealed class EnumReferenceClosure : Microsoft.FSharp.Core.FSharpFunc<
            ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            /// <summary>
            /// Hidden from the debugger's variable view and not read by Invoke.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public EnumReferenceFactory Factory;
            public Microsoft.FSharp.Core.Unit ctx;
            public int id;
            public string name;
            /// <summary>
            /// The single reference, stored but not read by Invoke.
            /// </summary>
            public Vallavan.Syntax.ObjectReference oref;
            /// <summary>
            /// The Property and EnumValue fold whose ResultValue is returned.
            /// </summary>
            public Folded<System.Tuple<
                Vallavan.Syntax.Property,
                Vallavan.Syntax.EnumValue>, int> bacc;

            /// <summary>
            /// Plain field assignment, matching the factory's argument order.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal EnumReferenceClosure(
                EnumReferenceFactory factory,
                Microsoft.FSharp.Core.Unit ctx,
                int id,
                string name,
                Vallavan.Syntax.ObjectReference oref,
                Folded<System.Tuple<
                    Vallavan.Syntax.Property,
                    Vallavan.Syntax.EnumValue>, int> bacc)
            {
                Factory = factory;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.bacc = bacc;
            }

            /// <summary>
            /// The positions and oref are ignored. The result equals bacc.ResultValue.
            /// </summary>
            public override int Invoke(
                ImmutableArray<Vallavan.Syntax.Position> p)
            {
                var bacc = this.bacc;
                return bacc.ResultValue;
            }
        }

        /// <summary>
        /// Takes a name, a Property fold and positions, and returns the Property fold's
        /// ResultValue.
        /// </summary>
        [System.Serializable]
        internal sealed class PropertyNameSelector : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            Microsoft.FSharp.Core.Unit, string, Folded<
                Vallavan.Syntax.Property,
                int>, ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            /// <summary>
            /// Stateless. Use Instance.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal PropertyNameSelector()
            { }

            /// <summary>
            /// The simplest case here: the node's value is its property fold, unchanged by the
            /// name.
            /// </summary>
            public override int Invoke(
                Microsoft.FSharp.Core.Unit ctx,
                string name,
                Folded<
                    Vallavan.Syntax.Property,
                    int> pracc,
                ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return pracc.ResultValue;
            }

            /// <summary>
            /// Shared instance of the selector.
            /// </summary>
            internal static readonly PropertyNameSelector Instance =
                new PropertyNameSelector();
        }

        /// <summary>
        /// Like PropertyNameSelector but with an ObjectReference as well. The reference does not
        /// change the result.
        /// </summary>
        [System.Serializable]
        internal sealed class PropertyReferenceSelector : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            Microsoft.FSharp.Core.Unit, string, Vallavan.Syntax.ObjectReference, Folded<
                Vallavan.Syntax.Property,
                int>, ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            /// <summary>
            /// Stateless. Use Instance.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal PropertyReferenceSelector()
            { }

            /// <summary>
            /// Returns pracc.ResultValue. oref, name and p are accepted only to fit the expected
            /// function shape.
            /// </summary>
            public override int Invoke(
                Microsoft.FSharp.Core.Unit ctx,
                string name,
                Vallavan.Syntax.ObjectReference oref,
                Folded<
                    Vallavan.Syntax.Property,
                    int> pracc,
                ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return pracc.ResultValue;
            }

            /// <summary>
            /// Shared instance of the selector.
            /// </summary>
            internal static readonly PropertyReferenceSelector Instance =
                new PropertyReferenceSelector();
        }
    }
}
