/*
 * Supplies the combining steps of a fold over a syntax tree that gathers results of type r from
 * conditions, expressions, filters, sort clauses, properties, page controls and page actions. Each
 * class is an F# function object that the fold calls with a context and the already-folded
 * children of one node kind, reading each child's ResultValue sequence. Steps with several folded
 * children concatenate those sequences in argument order with SeqModule.Append, which is lazy, so
 * nothing is enumerated until the final sequence is. One-child steps forward that child's
 * sequence, and the Constant functions return a stored sequence for any context. The page-action
 * step is curried: a factory captures the property and control results and returns a closure that
 * waits for the action result.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    /// <summary>
    /// SuperCombiner module
    /// </summary>
    public static partial class SuperCombiner
    {
        internal sealed partial class ConditionExpressionFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, IEnumerable<r>>, Folded<ConditionExpression, IEnumerable<r>>, IEnumerable<r>>
        {
            /// <summary>
            /// Joins the folded identifier's sequence with the folded condition's sequence,
            /// identifier results first. For example, [a] and [b, c] give a, b, c, and an empty
            /// side leaves the other side's elements unchanged.
            /// </summary>
            public override IEnumerable<r> Invoke(c ctx, Folded<Identifier, IEnumerable<r>> facc, Folded<ConditionExpression, IEnumerable<r>> vacc)
            {
                return SeqModule.Append<r>(facc.ResultValue, vacc.ResultValue);
            }

            /// <summary>
            /// One static instance per closed generic type can be reused across calls because the
            /// class has no fields. Each distinct (c, r) pair gets its own instance.
            /// </summary>
            internal static readonly ConditionExpressionFolder<c, r> SharedInstance = new ConditionExpressionFolder<c, r>();
        }

        /// <summary>
        /// Forwards the folded sequence of a single expression child unchanged. The context is
        /// accepted to fit the common signature but does not change the result.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionFolder4<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, IEnumerable<r>>, IEnumerable<r>>
        {
            internal ExpressionFolder4()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<Expression, IEnumerable<r>> eacc)
            {
                return eacc.ResultValue;
            }

            internal static readonly ExpressionFolder4<c, r> SharedInstance = new ExpressionFolder4<c, r>();
        }

        /// <summary>
        /// Passes through the results of a single folded filter expression, so this node adds
        /// nothing of its own to the collected sequence.
        /// </summary>
        [Serializable]
        internal sealed class FilterExpressionFolder2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<FilterExpression, IEnumerable<r>>, IEnumerable<r>>
        {
            internal FilterExpressionFolder2()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<FilterExpression, IEnumerable<r>> feacc)
            {
                return feacc.ResultValue;
            }

            internal static readonly FilterExpressionFolder2<c, r> SharedInstance = new FilterExpressionFolder2<c, r>();
        }

        /// <summary>
        /// Same pass-through as the expression forwarder above. The returned sequence is the
        /// child's ResultValue reference itself, not a new sequence.
        /// </summary>
        [Serializable]
        internal sealed class ContextFreeExpressionFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, IEnumerable<r>>, IEnumerable<r>>
        {
            internal ContextFreeExpressionFolder()
            {
            }

            public override IEnumerable<r> Invoke(c _ctx, Folded<Expression, IEnumerable<r>> eacc)
            {
                return eacc.ResultValue;
            }

            internal static readonly ContextFreeExpressionFolder<c, r> SharedInstance = new ContextFreeExpressionFolder<c, r>();
        }

        /// <summary>
        /// Handles a node made of an operator string and one operand. The result is the operand's
        /// folded sequence alone, so the operator text never reaches the output.
        /// </summary>
        [Serializable]
        internal sealed class OperatedExpressionFolder<c, r> : OptimizedClosures.FSharpFunc<c, string, Folded<Expression, IEnumerable<r>>, IEnumerable<r>>
        {
            internal OperatedExpressionFolder()
            {
            }

            public override IEnumerable<r> Invoke(c _ctx, string _op, Folded<Expression, IEnumerable<r>> eacc)
            {
                return eacc.ResultValue;
            }

            internal static readonly OperatedExpressionFolder<c, r> SharedInstance = new OperatedExpressionFolder<c, r>();
        }

        /// <summary>
        /// Returns the operand's folded sequence as it is. With no fields, one shared instance per
        /// type pair is enough.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionOperandFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, IEnumerable<r>>, IEnumerable<r>>
        {
            internal ExpressionOperandFolder()
            {
            }

            public override IEnumerable<r> Invoke(c _ctx, Folded<Expression, IEnumerable<r>> eacc)
            {
                return eacc.ResultValue;
            }

            internal static readonly ExpressionOperandFolder<c, r> SharedInstance = new ExpressionOperandFolder<c, r>();
        }

        /// <summary>
        /// Combines the two sides of a binary expression: left results, then right results, with
        /// the operator string left out. For a left side [x] and a right side [y, z], the result
        /// enumerates x, y, z.
        /// </summary>
        [Serializable]
        internal sealed class BinaryExpressionFolder3<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, IEnumerable<r>>, string, Folded<Expression, IEnumerable<r>>, IEnumerable<r>>
        {
            internal BinaryExpressionFolder3()
            {
            }

            /// <summary>
            /// Append builds a lazy sequence. Both sides are enumerated only when the caller
            /// enumerates the result, and again on each further enumeration.
            /// </summary>
            public override IEnumerable<r> Invoke(c _ctx, Folded<Expression, IEnumerable<r>> fe1acc, string _op, Folded<Expression, IEnumerable<r>> fe2acc)
            {
                return SeqModule.Append<r>(fe1acc.ResultValue, fe2acc.ResultValue);
            }

            internal static readonly BinaryExpressionFolder3<c, r> SharedInstance = new BinaryExpressionFolder3<c, r>();
        }

        /// <summary>
        /// Same left-then-right concatenation as the binary expression step, applied to two folded
        /// filter expressions joined by an operator.
        /// </summary>
        [Serializable]
        internal sealed class BinaryFilterExpressionFolder2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<FilterExpression, IEnumerable<r>>, string, Folded<FilterExpression, IEnumerable<r>>, IEnumerable<r>>
        {
            internal BinaryFilterExpressionFolder2()
            {
            }

            public override IEnumerable<r> Invoke(c _ctx, Folded<FilterExpression, IEnumerable<r>> fe1acc, string _op, Folded<FilterExpression, IEnumerable<r>> fe2acc)
            {
                return SeqModule.Append<r>(fe1acc.ResultValue, fe2acc.ResultValue);
            }

            internal static readonly BinaryFilterExpressionFolder2<c, r> SharedInstance = new BinaryFilterExpressionFolder2<c, r>();
        }

        /// <summary>
        /// Takes the field's folded results only. The optional extra part is not added to the
        /// output, whether it is Some or None.
        /// </summary>
        [Serializable]
        internal sealed class FieldFilterExtraFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, IEnumerable<r>>, FSharpOption<FieldFilterExpressionExtra>, IEnumerable<r>>
        {
            internal FieldFilterExtraFolder()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<Identifier, IEnumerable<r>> fieldacc, FSharpOption<FieldFilterExpressionExtra> extraOpt)
            {
                return fieldacc.ResultValue;
            }

            internal static readonly FieldFilterExtraFolder<c, r> SharedInstance = new FieldFilterExtraFolder<c, r>();
        }

        /// <summary>
        /// Concatenates two folded identifiers, with the results of the first one (diacc) ahead of
        /// the field identifier's results.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierPairFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, IEnumerable<r>>, Folded<Identifier, IEnumerable<r>>, IEnumerable<r>>
        {
            internal IdentifierPairFolder()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<Identifier, IEnumerable<r>> diacc, Folded<Identifier, IEnumerable<r>> fieldacc)
            {
                return SeqModule.Append<r>(diacc.ResultValue, fieldacc.ResultValue);
            }

            internal static readonly IdentifierPairFolder<c, r> SharedInstance = new IdentifierPairFolder<c, r>();
        }

        /// <summary>
        /// Unlike the shared steps, this one carries state. A starting sequence given at
        /// construction is placed in front of the destination and condition results, so each use
        /// needs its own instance holding its own starting sequence.
        /// </summary>
        [Serializable]
        internal sealed class CalcConditionFolder<c, r> : OptimizedClosures.FSharpFunc<c, CalcMethod, bool, Folded<QualifiedName, IEnumerable<r>>, Folded<FSharpList<Condition>, IEnumerable<r>>, IEnumerable<r>>
        {
            /// <summary>
            /// Starting sequence emitted before any folded child. It is read on each Invoke, so
            /// assigning it after construction changes later results.
            /// </summary>
            public IEnumerable<r> initial;

            internal CalcConditionFolder(IEnumerable<r> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// The order is initial, then destination, then conditions. For initial [s],
            /// destination [d] and conditions [c1, c2], the result is s, d, c1, c2. The calc method
            /// and the negation flag do not affect the output.
            /// </summary>
            public override IEnumerable<r> Invoke(c ctx, CalcMethod cm, bool neg, Folded<QualifiedName, IEnumerable<r>> destinationacc, Folded<FSharpList<Condition>, IEnumerable<r>> conditionsacc)
            {
                return SeqModule.Append<r>(SeqModule.Append<r>(initial, destinationacc.ResultValue), conditionsacc.ResultValue);
            }
        }

        /// <summary>
        /// Folds a list of order-by expressions head first. The head's results come before the
        /// results already folded for the rest of the list, so the list's order is kept in the
        /// output.
        /// </summary>
        [Serializable]
        internal sealed class OrderByListFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<OrderByExpression, IEnumerable<r>>, Folded<FSharpList<OrderByExpression>, IEnumerable<r>>, IEnumerable<r>>
        {
            internal OrderByListFolder()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<OrderByExpression, IEnumerable<r>> cacc, Folded<FSharpList<OrderByExpression>, IEnumerable<r>> csacc)
            {
                return SeqModule.Append<r>(cacc.ResultValue, csacc.ResultValue);
            }

            internal static readonly OrderByListFolder<c, r> SharedInstance = new OrderByListFolder<c, r>();
        }

        /// <summary>
        /// Yields only the folded field list's results. The sort direction is not part of the
        /// collected sequence.
        /// </summary>
        [Serializable]
        internal sealed class SortFieldsFolder<c, r> : OptimizedClosures.FSharpFunc<c, SortDirection, Folded<FSharpList<Identifier>, IEnumerable<r>>, IEnumerable<r>>
        {
            internal SortFieldsFolder()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, SortDirection sd, Folded<FSharpList<Identifier>, IEnumerable<r>> fieldsacc)
            {
                return fieldsacc.ResultValue;
            }

            internal static readonly SortFieldsFolder<c, r> SharedInstance = new SortFieldsFolder<c, r>();
        }

        /// <summary>
        /// Puts the sort fields' results before the conditions' results. The optional sort
        /// direction, present or absent, does not change the outcome.
        /// </summary>
        [Serializable]
        internal sealed class SortFieldsConditionFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<FSharpList<Identifier>, IEnumerable<r>>, FSharpOption<SortDirection>, Folded<FSharpList<Condition>, IEnumerable<r>>, IEnumerable<r>>
        {
            internal SortFieldsConditionFolder()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<FSharpList<Identifier>, IEnumerable<r>> fieldsacc, FSharpOption<SortDirection> sd, Folded<FSharpList<Condition>, IEnumerable<r>> conditionsacc)
            {
                return SeqModule.Append<r>(fieldsacc.ResultValue, conditionsacc.ResultValue);
            }

            internal static readonly SortFieldsConditionFolder<c, r> SharedInstance = new SortFieldsConditionFolder<c, r>();
        }

        /// <summary>
        /// Constant function of the context: for any context it returns the same sequence reference
        /// supplied at construction.
        /// </summary>
        [Serializable]
        internal sealed class ConstantEnumerableFunc<c, r> : FSharpFunc<c, IEnumerable<r>>
        {
            public IEnumerable<r> initial;

            internal ConstantEnumerableFunc(IEnumerable<r> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<r> Invoke(c ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Joins two folded page controls, with the first control's results before the second's.
        /// </summary>
        [Serializable]
        internal sealed class PageControlAppender2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<PageControl, IEnumerable<r>>, Folded<PageControl, IEnumerable<r>>, IEnumerable<r>>
        {
            internal PageControlAppender2()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<PageControl, IEnumerable<r>> pc1acc, Folded<PageControl, IEnumerable<r>> pc2acc)
            {
                return SeqModule.Append<r>(pc1acc.ResultValue, pc2acc.ResultValue);
            }

            internal static readonly PageControlAppender2<c, r> SharedInstance = new PageControlAppender2<c, r>();
        }

        /// <summary>
        /// Forwards the concrete control's folded results. The position array does not contribute
        /// to them.
        /// </summary>
        [Serializable]
        internal sealed class ConcretePageControlFolder2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<ConcretePageControl, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            internal ConcretePageControlFolder2()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<ConcretePageControl, IEnumerable<r>> cpcacc, ImmutableArray<Position> p)
            {
                return cpcacc.ResultValue;
            }

            internal static readonly ConcretePageControlFolder2<c, r> SharedInstance = new ConcretePageControlFolder2<c, r>();
        }

        /// <summary>
        /// Forwards the folded page control's results. Its positions are not added to the output.
        /// </summary>
        [Serializable]
        internal sealed class PageControlFolder3<c, r> : OptimizedClosures.FSharpFunc<c, Folded<PageControl, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            internal PageControlFolder3()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<PageControl, IEnumerable<r>> pcacc, ImmutableArray<Position> p)
            {
                return pcacc.ResultValue;
            }

            internal static readonly PageControlFolder3<c, r> SharedInstance = new PageControlFolder3<c, r>();
        }

        /// <summary>
        /// Returns the folded property results. The identifier argument is not collected.
        /// </summary>
        [Serializable]
        internal sealed class PropertyFolder7<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Property, IEnumerable<r>>, IEnumerable<r>>
        {
            internal PropertyFolder7()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Identifier lid, Folded<Property, IEnumerable<r>> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyFolder7<c, r> SharedInstance = new PropertyFolder7<c, r>();
        }

        /// <summary>
        /// Collects an expression and the property it belongs to: expression results first, then
        /// property results. The field identifier and the position are left out.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPropertyFolder<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Expression, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, Position, IEnumerable<r>>
        {
            internal ExpressionPropertyFolder()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Identifier fid, Folded<Expression, IEnumerable<r>> eacc, Folded<Property, IEnumerable<r>> pacc, Position epos)
            {
                return SeqModule.Append<r>(eacc.ResultValue, pacc.ResultValue);
            }

            internal static readonly ExpressionPropertyFolder<c, r> SharedInstance = new ExpressionPropertyFolder<c, r>();
        }

        /// <summary>
        /// Passes the property's folded results through. Neither the property identifier nor the
        /// type identifier is added.
        /// </summary>
        [Serializable]
        internal sealed class PropertyTypeFolder2<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Identifier, Folded<Property, IEnumerable<r>>, IEnumerable<r>>
        {
            internal PropertyTypeFolder2()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Identifier pid, Identifier typ, Folded<Property, IEnumerable<r>> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyTypeFolder2<c, r> SharedInstance = new PropertyTypeFolder2<c, r>();
        }

        /// <summary>
        /// Also returns the folded property sequence unchanged and appends nothing to it, whatever
        /// identifiers it receives.
        /// </summary>
        [Serializable]
        internal sealed class PropertyTypeAppender<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Identifier, Folded<Property, IEnumerable<r>>, IEnumerable<r>>
        {
            internal PropertyTypeAppender()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Identifier pid, Identifier typ, Folded<Property, IEnumerable<r>> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyTypeAppender<c, r> SharedInstance = new PropertyTypeAppender<c, r>();
        }

        /// <summary>
        /// Returns the property's folded results. The object reference is not folded here, so
        /// nothing inside it appears in this step's output.
        /// </summary>
        [Serializable]
        internal sealed class ObjectReferencePropertyFolder<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, ObjectReference, Folded<Property, IEnumerable<r>>, IEnumerable<r>>
        {
            internal ObjectReferencePropertyFolder()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Identifier pid, ObjectReference poref, Folded<Property, IEnumerable<r>> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly ObjectReferencePropertyFolder<c, r> SharedInstance = new ObjectReferencePropertyFolder<c, r>();
        }

        /// <summary>
        /// Same as the previous step: only the property's folded results come back, and the
        /// identifier and object reference add nothing.
        /// </summary>
        [Serializable]
        internal sealed class UidObjectReferenceFolder<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, ObjectReference, Folded<Property, IEnumerable<r>>, IEnumerable<r>>
        {
            internal UidObjectReferenceFolder()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Identifier uid, ObjectReference cid, Folded<Property, IEnumerable<r>> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly UidObjectReferenceFolder<c, r> SharedInstance = new UidObjectReferenceFolder<c, r>();
        }

        /// <summary>
        /// Curried step for page actions. Called with the context, group kind, identifier and the
        /// folded property and control results, it returns a closure that still needs the folded
        /// page-action result, which splits one six-argument step into two calls.
        /// </summary>
        [Serializable]
        internal sealed class PageActionFolderFactory<c, r> : OptimizedClosures.FSharpFunc<c, PageGroupKind, Identifier, Folded<Property, IEnumerable<r>>, Folded<PageControl, IEnumerable<r>>, FSharpFunc<Folded<PageAction, IEnumerable<r>>, IEnumerable<r>>>
        {
            internal PageActionFolderFactory()
            {
            }

            /// <summary>
            /// Each call allocates a new closure because the captured values differ per node, while
            /// the factory itself is shared.
            /// </summary>
            public override FSharpFunc<Folded<PageAction, IEnumerable<r>>, IEnumerable<r>> Invoke(c ctx, PageGroupKind kind, Identifier id, Folded<Property, IEnumerable<r>> pacc, Folded<PageControl, IEnumerable<r>> pcacc)
            {
                return new PageActionFolderClosure<c, r>(this, ctx, kind, id, pacc, pcacc);
            }

            internal static readonly PageActionFolderFactory<c, r> SharedInstance = new PageActionFolderFactory<c, r>();
        }

        /// <summary>
        /// Holds the values captured by the factory until the page-action result arrives.
        /// </summary>
        [Serializable]
        internal sealed class PageActionFolderClosure<c, r> : FSharpFunc<Folded<PageAction, IEnumerable<r>>, IEnumerable<r>>
        {
            public PageActionFolderFactory<c, r> Owner;
            public c ctx;
            public PageGroupKind kind;
            public Identifier id;
            public Folded<Property, IEnumerable<r>> pacc;
            public Folded<PageControl, IEnumerable<r>> pcacc;

            internal PageActionFolderClosure(PageActionFolderFactory<c, r> owner, c ctx, PageGroupKind kind, Identifier id, Folded<Property, IEnumerable<r>> pacc, Folded<PageControl, IEnumerable<r>> pcacc)
            {
                Owner = owner;
                this.ctx = ctx;
                this.kind = kind;
                this.id = id;
                this.pacc = pacc;
                this.pcacc = pcacc;
            }

            /// <summary>
            /// The order is properties, then controls, then actions. With properties [p], controls
            /// [] and actions [a1, a2], the result is p, a1, a2.
            /// </summary>
            public override IEnumerable<r> Invoke(Folded<PageAction, IEnumerable<r>> paacc)
            {
                return SeqModule.Append<r>(SeqModule.Append<r>(pacc.ResultValue, pcacc.ResultValue), paacc.ResultValue);
            }
        }

        /// <summary>
        /// Behaves like ConstantEnumerableFunc: it returns its stored sequence for any context it
        /// is given.
        /// </summary>
        [Serializable]
        internal sealed class ConstantPageActionsFunc<c, r> : FSharpFunc<c, IEnumerable<r>>
        {
            public IEnumerable<r> initial;

            internal ConstantPageActionsFunc(IEnumerable<r> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<r> Invoke(c ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Joins two folded page control areas in order, with the first area's results ahead of the
        /// second's.
        /// </summary>
        [Serializable]
        internal sealed class PageControlAreaAppender2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<PageControlArea, IEnumerable<r>>, Folded<PageControlArea, IEnumerable<r>>, IEnumerable<r>>
        {
            internal PageControlAreaAppender2()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<PageControlArea, IEnumerable<r>> pca1acc, Folded<PageControlArea, IEnumerable<r>> pca2acc)
            {
                return SeqModule.Append<r>(pca1acc.ResultValue, pca2acc.ResultValue);
            }

            internal static readonly PageControlAreaAppender2<c, r> SharedInstance = new PageControlAreaAppender2<c, r>();
        }

        /// <summary>
        /// Collects a control's results, then its properties' results. The identifier and the
        /// position array are left out.
        /// </summary>
        [Serializable]
        internal sealed class PageControlPropertyFolder<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<PageControl, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            internal PageControlPropertyFolder()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Identifier aid, Folded<PageControl, IEnumerable<r>> pcacc, Folded<Property, IEnumerable<r>> pacc, ImmutableArray<Position> _p)
            {
                return SeqModule.Append<r>(pcacc.ResultValue, pacc.ResultValue);
            }

            internal static readonly PageControlPropertyFolder<c, r> SharedInstance = new PageControlPropertyFolder<c, r>();
        }

        [Serializable]
        internal sealed partial class ConstantFunc<c, r> : FSharpFunc<c, IEnumerable<r>>
        {
            /// <summary>
            /// Starting sequence held by this context-independent function.
            /// </summary>
            public IEnumerable<r> initial;
        }
    }
}
