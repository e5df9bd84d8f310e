/*
 * Supplies the per-node combining functions for a fold over Vallavan syntax trees in which every
 * node's result is a sequence of R. Each class is an F# closure whose Invoke receives a unit
 * context, the node's own non-recursive parts and its already folded children as Folded
 * accumulators. It returns either one child's ResultValue unchanged or a lazy concatenation of
 * several through SeqModule.Append. Stateless combiners are shared through a static Instance per
 * closed R, while a few capture a starting sequence in a field. The page group combiner works in
 * two steps: it first gathers the group's parts, then takes the folded page actions.
 */
namespace Vallavan.Folder
{
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using static Microsoft.FSharp.Core.OptimizedClosures;
    using Vallavan.Syntax;

    public static partial class SuperCombiner
    {
        /// <summary>
        /// Passes an expression node's folded result through unchanged. The unit context is never
        /// read, so the null that F# uses for unit at run time has no effect.
        /// </summary>
        internal sealed class ExpressionUnwrapper2<R> : FSharpFunc<Unit, Folded<Expression, IEnumerable<R>>, IEnumerable<R>>
        {
            internal ExpressionUnwrapper2()
            {
            }

            public override IEnumerable<R> Invoke(Unit ctx, Folded<Expression, IEnumerable<R>> eacc)
            {
                return eacc.ResultValue;
            }

            /// <summary>
            /// A static field of a generic type is separate for each type argument, so there is one
            /// shared instance per R; the closure holds no fields, so every caller can reuse it.
            /// </summary>
            internal static readonly ExpressionUnwrapper2<R> Instance = new ExpressionUnwrapper2<R>();
        }

        /// <summary>
        /// Does the same pass-through as ExpressionUnwrapper2, but for filter expression nodes.
        /// </summary>
        internal sealed class FilterExpressionUnwrapper2<R> : FSharpFunc<Unit, Folded<FilterExpression, IEnumerable<R>>, IEnumerable<R>>
        {
            internal FilterExpressionUnwrapper2()
            {
            }

            public override IEnumerable<R> Invoke(Unit ctx, Folded<FilterExpression, IEnumerable<R>> feacc)
            {
                return feacc.ResultValue;
            }

            internal static readonly FilterExpressionUnwrapper2<R> Instance = new FilterExpressionUnwrapper2<R>();
        }

        /// <summary>
        /// Its body is the same as ExpressionUnwrapper2: the folded expression's sequence is
        /// returned as is, and the context is ignored.
        /// </summary>
        internal sealed class ExpressionUnwrapIgnoringContext<R> : FSharpFunc<Unit, Folded<Expression, IEnumerable<R>>, IEnumerable<R>>
        {
            internal ExpressionUnwrapIgnoringContext()
            {
            }

            public override IEnumerable<R> Invoke(Unit _ctx, Folded<Expression, IEnumerable<R>> eacc)
            {
                return eacc.ResultValue;
            }

            internal static readonly ExpressionUnwrapIgnoringContext<R> Instance = new ExpressionUnwrapIgnoringContext<R>();
        }

        /// <summary>
        /// The operator string is dropped and only the one operand's folded sequence is returned.
        /// An operand that produced [a] yields [a] whatever the operator text is.
        /// </summary>
        internal sealed class ExpressionUnwrapWithOperator<R> : FSharpFunc<Unit, string, Folded<Expression, IEnumerable<R>>, IEnumerable<R>>
        {
            internal ExpressionUnwrapWithOperator()
            {
            }

            public override IEnumerable<R> Invoke(Unit _ctx, string _op, Folded<Expression, IEnumerable<R>> eacc)
            {
                return eacc.ResultValue;
            }

            internal static readonly ExpressionUnwrapWithOperator<R> Instance = new ExpressionUnwrapWithOperator<R>();
        }

        /// <summary>
        /// Another single-operand pass-through. The result is the same object as eacc.ResultValue,
        /// not a copy.
        /// </summary>
        internal sealed class ExpressionAccumulatorPassThrough<R> : FSharpFunc<Unit, Folded<Expression, IEnumerable<R>>, IEnumerable<R>>
        {
            internal ExpressionAccumulatorPassThrough()
            {
            }

            public override IEnumerable<R> Invoke(Unit _ctx, Folded<Expression, IEnumerable<R>> eacc)
            {
                return eacc.ResultValue;
            }

            internal static readonly ExpressionAccumulatorPassThrough<R> Instance = new ExpressionAccumulatorPassThrough<R>();
        }

        /// <summary>
        /// Concatenates two operands' results in argument order, first then second, and ignores the
        /// operator. With [a] and [b, c] the result enumerates a, b, c. Append is lazy, so neither
        /// input is enumerated until the combined sequence is.
        /// </summary>
        internal sealed class ExpressionPairAppender<R> : FSharpFunc<Unit, Folded<Expression, IEnumerable<R>>, string, Folded<Expression, IEnumerable<R>>, IEnumerable<R>>
        {
            internal ExpressionPairAppender()
            {
            }

            public override IEnumerable<R> Invoke(Unit _ctx, Folded<Expression, IEnumerable<R>> fe1acc, string _op, Folded<Expression, IEnumerable<R>> fe2acc)
            {
                return SeqModule.Append<R>(fe1acc.ResultValue, fe2acc.ResultValue);
            }

            internal static readonly ExpressionPairAppender<R> Instance = new ExpressionPairAppender<R>();
        }

        /// <summary>
        /// Gives the filter expression counterpart of ExpressionPairAppender: the left operand's
        /// results always come before the right's, and the operator string does not affect the
        /// output.
        /// </summary>
        internal sealed class FilterExpressionPairAppender<R> : FSharpFunc<Unit, Folded<FilterExpression, IEnumerable<R>>, string, Folded<FilterExpression, IEnumerable<R>>, IEnumerable<R>>
        {
            internal FilterExpressionPairAppender()
            {
            }

            public override IEnumerable<R> Invoke(Unit _ctx, Folded<FilterExpression, IEnumerable<R>> fe1acc, string _op, Folded<FilterExpression, IEnumerable<R>> fe2acc)
            {
                return SeqModule.Append<R>(fe1acc.ResultValue, fe2acc.ResultValue);
            }

            internal static readonly FilterExpressionPairAppender<R> Instance = new FilterExpressionPairAppender<R>();
        }

        /// <summary>
        /// Returns only the field identifier's folded results. The optional extra is ignored
        /// whether it is Some or None, so it adds nothing to the sequence.
        /// </summary>
        internal sealed class FieldFilterSelector<R> : FSharpFunc<Unit, Folded<Identifier, IEnumerable<R>>, FSharpOption<FieldFilterExpressionExtra>, IEnumerable<R>>
        {
            internal FieldFilterSelector()
            {
            }

            public override IEnumerable<R> Invoke(Unit ctx, Folded<Identifier, IEnumerable<R>> fieldacc, FSharpOption<FieldFilterExpressionExtra> extraOpt)
            {
                return fieldacc.ResultValue;
            }

            internal static readonly FieldFilterSelector<R> Instance = new FieldFilterSelector<R>();
        }

        /// <summary>
        /// Appends the two identifier accumulators: diacc's results come first, followed by
        /// fieldacc's.
        /// </summary>
        internal sealed class IdentifierPathAppender<R> : FSharpFunc<Unit, Folded<Identifier, IEnumerable<R>>, Folded<Identifier, IEnumerable<R>>, IEnumerable<R>>
        {
            internal IdentifierPathAppender()
            {
            }

            public override IEnumerable<R> Invoke(Unit ctx, Folded<Identifier, IEnumerable<R>> diacc, Folded<Identifier, IEnumerable<R>> fieldacc)
            {
                return SeqModule.Append<R>(diacc.ResultValue, fieldacc.ResultValue);
            }

            internal static readonly IdentifierPathAppender<R> Instance = new IdentifierPathAppender<R>();
        }

        /// <summary>
        /// Each instance carries its own starting sequence rather than being shared, which is why
        /// this type has no static Instance.
        /// </summary>
        internal sealed class CalcMethodDestinationCombiner<R> : FSharpFunc<Unit, CalcMethod, bool, Folded<QualifiedName, IEnumerable<R>>, Folded<FSharpList<Condition>, IEnumerable<R>>, IEnumerable<R>>
        {
            /// <summary>
            /// This field is public and mutable, so assigning it after construction changes what
            /// every later Invoke puts at the front.
            /// </summary>
            public IEnumerable<R> initial;

            internal CalcMethodDestinationCombiner(IEnumerable<R> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// The calc method and the negation flag are not part of the output; two nodes
            /// differing only in these give equal sequences.
            /// </summary>
            public override IEnumerable<R> Invoke(Unit ctx, CalcMethod cm, bool neg, Folded<QualifiedName, IEnumerable<R>> destinationacc, Folded<FSharpList<Condition>, IEnumerable<R>> conditionsacc)
            {
                // Nests two appends to produce initial, then destination results, then condition
                // results. With initial [x], destination [y] and no condition results, the output
                // is x, y.
                return SeqModule.Append<R>(SeqModule.Append<R>(initial, destinationacc.ResultValue), conditionsacc.ResultValue);
            }
        }

        /// <summary>
        /// Combines one order-by element with the rest of its list. The head element's results come
        /// before those folded from the tail, so source list order is kept.
        /// </summary>
        internal sealed class OrderByExpressionListAppender<R> : FSharpFunc<Unit, Folded<OrderByExpression, IEnumerable<R>>, Folded<FSharpList<OrderByExpression>, IEnumerable<R>>, IEnumerable<R>>
        {
            internal OrderByExpressionListAppender()
            {
            }

            public override IEnumerable<R> Invoke(Unit ctx, Folded<OrderByExpression, IEnumerable<R>> cacc, Folded<FSharpList<OrderByExpression>, IEnumerable<R>> csacc)
            {
                return SeqModule.Append<R>(cacc.ResultValue, csacc.ResultValue);
            }

            internal static readonly OrderByExpressionListAppender<R> Instance = new OrderByExpressionListAppender<R>();
        }

        /// <summary>
        /// Ignores the sort direction and returns only the folded field list's results.
        /// </summary>
        internal sealed class SortDirectionFieldsSelector<R> : FSharpFunc<Unit, SortDirection, Folded<FSharpList<Identifier>, IEnumerable<R>>, IEnumerable<R>>
        {
            internal SortDirectionFieldsSelector()
            {
            }

            public override IEnumerable<R> Invoke(Unit ctx, SortDirection sd, Folded<FSharpList<Identifier>, IEnumerable<R>> fieldsacc)
            {
                return fieldsacc.ResultValue;
            }

            internal static readonly SortDirectionFieldsSelector<R> Instance = new SortDirectionFieldsSelector<R>();
        }

        /// <summary>
        /// Emits the fields' results followed by the conditions' results. The optional sort
        /// direction is ignored, whether present or None.
        /// </summary>
        internal sealed class SortFieldsConditionsAppender<R> : FSharpFunc<Unit, Folded<FSharpList<Identifier>, IEnumerable<R>>, FSharpOption<SortDirection>, Folded<FSharpList<Condition>, IEnumerable<R>>, IEnumerable<R>>
        {
            internal SortFieldsConditionsAppender()
            {
            }

            public override IEnumerable<R> Invoke(Unit ctx, Folded<FSharpList<Identifier>, IEnumerable<R>> fieldsacc, FSharpOption<SortDirection> sd, Folded<FSharpList<Condition>, IEnumerable<R>> conditionsacc)
            {
                return SeqModule.Append<R>(fieldsacc.ResultValue, conditionsacc.ResultValue);
            }

            internal static readonly SortFieldsConditionsAppender<R> Instance = new SortFieldsConditionsAppender<R>();
        }

        /// <summary>
        /// Ignores its unit argument and returns the captured sequence object itself, so every call
        /// hands out the same reference. Each enumeration of it enumerates that one underlying
        /// sequence.
        /// </summary>
        internal sealed class DeferredSequence<R> : FSharpFunc<Unit, IEnumerable<R>>
        {
            /// <summary>
            /// This field is public and mutable, so a new value here is what later calls return.
            /// </summary>
            public IEnumerable<R> initial;

            internal DeferredSequence(IEnumerable<R> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<R> Invoke(Unit ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Appends two page control accumulators, pc1acc's results first, then pc2acc's.
        /// </summary>
        internal sealed class PageControlAppender<R> : FSharpFunc<Unit, Folded<PageControl, IEnumerable<R>>, Folded<PageControl, IEnumerable<R>>, IEnumerable<R>>
        {
            internal PageControlAppender()
            {
            }

            public override IEnumerable<R> Invoke(Unit ctx, Folded<PageControl, IEnumerable<R>> pc1acc, Folded<PageControl, IEnumerable<R>> pc2acc)
            {
                return SeqModule.Append<R>(pc1acc.ResultValue, pc2acc.ResultValue);
            }

            internal static readonly PageControlAppender<R> Instance = new PageControlAppender<R>();
        }

        /// <summary>
        /// The positions array is never read, so only the concrete page control's folded results
        /// reach the output.
        /// </summary>
        internal sealed class ConcretePageControlPositionsSelector<R> : FSharpFunc<Unit, Folded<ConcretePageControl, IEnumerable<R>>, ImmutableArray<Position>, IEnumerable<R>>
        {
            internal ConcretePageControlPositionsSelector()
            {
            }

            public override IEnumerable<R> Invoke(Unit ctx, Folded<ConcretePageControl, IEnumerable<R>> cpcacc, ImmutableArray<Position> p)
            {
                return cpcacc.ResultValue;
            }

            internal static readonly ConcretePageControlPositionsSelector<R> Instance = new ConcretePageControlPositionsSelector<R>();
        }

        /// <summary>
        /// Does the same as ConcretePageControlPositionsSelector for a general page control: the
        /// positions are dropped and pcacc's results pass through.
        /// </summary>
        internal sealed class PageControlPositionsSelector<R> : FSharpFunc<Unit, Folded<PageControl, IEnumerable<R>>, ImmutableArray<Position>, IEnumerable<R>>
        {
            internal PageControlPositionsSelector()
            {
            }

            public override IEnumerable<R> Invoke(Unit ctx, Folded<PageControl, IEnumerable<R>> pcacc, ImmutableArray<Position> p)
            {
                return pcacc.ResultValue;
            }

            internal static readonly PageControlPositionsSelector<R> Instance = new PageControlPositionsSelector<R>();
        }

        /// <summary>
        /// The identifier lid does not affect the output; only the folded property's sequence is
        /// returned.
        /// </summary>
        internal sealed class PropertySelector6<R> : FSharpFunc<Unit, Identifier, Folded<Property, IEnumerable<R>>, IEnumerable<R>>
        {
            internal PropertySelector6()
            {
            }

            public override IEnumerable<R> Invoke(Unit ctx, Identifier lid, Folded<Property, IEnumerable<R>> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertySelector6<R> Instance = new PropertySelector6<R>();
        }

        /// <summary>
        /// Puts the expression's results before the property's results. The identifier fid and the
        /// position epos are not included, so two nodes differing only in these give the same
        /// sequence.
        /// </summary>
        internal sealed class ExpressionPropertyAppender<R> : FSharpFunc<Unit, Identifier, Folded<Expression, IEnumerable<R>>, Folded<Property, IEnumerable<R>>, Position, IEnumerable<R>>
        {
            internal ExpressionPropertyAppender()
            {
            }

            public override IEnumerable<R> Invoke(Unit ctx, Identifier fid, Folded<Expression, IEnumerable<R>> eacc, Folded<Property, IEnumerable<R>> pacc, Position epos)
            {
                return SeqModule.Append<R>(eacc.ResultValue, pacc.ResultValue);
            }

            internal static readonly ExpressionPropertyAppender<R> Instance = new ExpressionPropertyAppender<R>();
        }

        /// <summary>
        /// Both identifiers are discarded, and the folded property's results are returned
        /// unchanged.
        /// </summary>
        internal sealed class PropertyIdentifierSelector<R> : FSharpFunc<Unit, Identifier, Identifier, Folded<Property, IEnumerable<R>>, IEnumerable<R>>
        {
            internal PropertyIdentifierSelector()
            {
            }

            public override IEnumerable<R> Invoke(Unit ctx, Identifier pid, Identifier typ, Folded<Property, IEnumerable<R>> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyIdentifierSelector<R> Instance = new PropertyIdentifierSelector<R>();
        }

        /// <summary>
        /// Its body is the same as PropertyIdentifierSelector: neither pid nor typ reaches the
        /// result.
        /// </summary>
        internal sealed class PropertyTypeSelector<R> : FSharpFunc<Unit, Identifier, Identifier, Folded<Property, IEnumerable<R>>, IEnumerable<R>>
        {
            internal PropertyTypeSelector()
            {
            }

            public override IEnumerable<R> Invoke(Unit ctx, Identifier pid, Identifier typ, Folded<Property, IEnumerable<R>> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyTypeSelector<R> Instance = new PropertyTypeSelector<R>();
        }

        /// <summary>
        /// The object reference is not folded here; the result is only pacc's sequence, so nothing
        /// from poref appears in it.
        /// </summary>
        internal sealed class PropertyObjectReferenceSelector<R> : FSharpFunc<Unit, Identifier, ObjectReference, Folded<Property, IEnumerable<R>>, IEnumerable<R>>
        {
            internal PropertyObjectReferenceSelector()
            {
            }

            public override IEnumerable<R> Invoke(Unit ctx, Identifier pid, ObjectReference poref, Folded<Property, IEnumerable<R>> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyObjectReferenceSelector<R> Instance = new PropertyObjectReferenceSelector<R>();
        }

        /// <summary>
        /// Ignores both uid and cid and returns the folded property's results.
        /// </summary>
        internal sealed class UidObjectReferencePropertySelector<R> : FSharpFunc<Unit, Identifier, ObjectReference, Folded<Property, IEnumerable<R>>, IEnumerable<R>>
        {
            internal UidObjectReferencePropertySelector()
            {
            }

            public override IEnumerable<R> Invoke(Unit ctx, Identifier uid, ObjectReference cid, Folded<Property, IEnumerable<R>> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly UidObjectReferencePropertySelector<R> Instance = new UidObjectReferencePropertySelector<R>();
        }

        /// <summary>
        /// Works in two steps. The multi-argument Invoke only captures its inputs and returns a
        /// continuation, and nothing is concatenated until that continuation is applied to the
        /// folded page actions. The page group kind and identifier are carried along but never
        /// appear in the output.
        /// </summary>
        internal sealed class PageGroupBuilder<R> : FSharpFunc<Unit, PageGroupKind, Identifier, Folded<Property, IEnumerable<R>>, Folded<PageControl, IEnumerable<R>>, Microsoft.FSharp.Core.FSharpFunc<Folded<PageAction, IEnumerable<R>>, IEnumerable<R>>>
        {
            internal PageGroupBuilder()
            {
            }

            public override Microsoft.FSharp.Core.FSharpFunc<Folded<PageAction, IEnumerable<R>>, IEnumerable<R>> Invoke(Unit ctx, PageGroupKind kind, Identifier id, Folded<Property, IEnumerable<R>> pacc, Folded<PageControl, IEnumerable<R>> pcacc)
            {
                // Every argument is copied into the continuation, so the continuation does not
                // depend on this call's frame.
                return new PageGroupContinuation<R>(this, ctx, kind, id, pacc, pcacc);
            }

            internal static readonly PageGroupBuilder<R> Instance = new PageGroupBuilder<R>();
        }

        /// <summary>
        /// Holds the parts gathered by PageGroupBuilder and finishes the page group's result once
        /// the page action accumulator arrives.
        /// </summary>
        internal sealed class PageGroupContinuation<R> : Microsoft.FSharp.Core.FSharpFunc<Folded<PageAction, IEnumerable<R>>, IEnumerable<R>>
        {
            public PageGroupBuilder<R> Owner;
            public Unit ctx;
            public PageGroupKind kind;
            public Identifier id;
            public Folded<Property, IEnumerable<R>> pacc;
            /// <summary>
            /// These fields are public and mutable; changing pacc or pcacc before Invoke changes
            /// the sequence it builds.
            /// </summary>
            public Folded<PageControl, IEnumerable<R>> pcacc;

            internal PageGroupContinuation(PageGroupBuilder<R> owner, Unit ctx, PageGroupKind kind, Identifier id, Folded<Property, IEnumerable<R>> pacc, Folded<PageControl, IEnumerable<R>> pcacc)
            {
                Owner = owner;
                this.ctx = ctx;
                this.kind = kind;
                this.id = id;
                this.pacc = pacc;
                this.pcacc = pcacc;
            }

            public override IEnumerable<R> Invoke(Folded<PageAction, IEnumerable<R>> paacc)
            {
                // Orders the output as properties, then page controls, then page actions. With
                // [p], no page control results and [a1, a2], the result is p, a1, a2.
                return SeqModule.Append<R>(SeqModule.Append<R>(pacc.ResultValue, pcacc.ResultValue), paacc.ResultValue);
            }
        }

        /// <summary>
        /// Behaves like DeferredSequence: its unit argument is ignored and the same captured
        /// sequence reference comes back on every call.
        /// </summary>
        internal sealed class DeferredPageActionSequence<R> : Microsoft.FSharp.Core.FSharpFunc<Unit, IEnumerable<R>>
        {
            public IEnumerable<R> initial;

            internal DeferredPageActionSequence(IEnumerable<R> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<R> Invoke(Unit ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Appends two page control area accumulators, keeping pca1acc's results ahead of
        /// pca2acc's.
        /// </summary>
        internal sealed class PageControlAreaAppender<R> : FSharpFunc<Unit, Folded<PageControlArea, IEnumerable<R>>, Folded<PageControlArea, IEnumerable<R>>, IEnumerable<R>>
        {
            internal PageControlAreaAppender()
            {
            }

            public override IEnumerable<R> Invoke(Unit ctx, Folded<PageControlArea, IEnumerable<R>> pca1acc, Folded<PageControlArea, IEnumerable<R>> pca2acc)
            {
                return SeqModule.Append<R>(pca1acc.ResultValue, pca2acc.ResultValue);
            }

            internal static readonly PageControlAreaAppender<R> Instance = new PageControlAreaAppender<R>();
        }

        internal sealed partial class AppendPageControlAndPropertySequences<R> : FSharpFunc<Unit, Identifier, Folded<PageControl, IEnumerable<R>>, Folded<Property, IEnumerable<R>>, ImmutableArray<Position>, IEnumerable<R>>
        {
            /// <summary>
            /// The constructor takes no arguments and sets no state.
            /// </summary>
            internal AppendPageControlAndPropertySequences()
            {
            }
        }
    }
}
