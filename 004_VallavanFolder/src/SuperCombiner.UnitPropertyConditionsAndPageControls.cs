/*
 * Provides stateless callback objects for a fold over condition, expression, filter, sort,
 * property and page-control syntax nodes, where the fold's result type is F# unit, so every
 * callback yields unit. Each callback takes a unit context first, then the folded results of a
 * node's children plus plain node fields such as operators, identifiers, options or positions.
 * Most callbacks given one folded child forward its ResultValue, and callbacks given two or more
 * folded children return null, which is how compiled F# represents unit. The static using of
 * OptimizedClosures makes the FSharpFunc bases with three to six type arguments resolve to the
 * multi-argument closure classes, while the one-argument FSharpFunc is written out in full. Every
 * class except PageActionClosure exposes one shared static Instance; PageActionClosure is built
 * per call by PageActionFactory to capture its five arguments.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.OptimizedClosures;
using Vallavan.Syntax;

namespace Vallavan.Folder;

public static partial class SuperCombiner
{
    /// <summary>
    /// Takes the folded head condition and the folded rest of a condition list, the shape of one
    /// cons step, and returns unit without reading either argument.
    /// </summary>
    [Serializable]
    internal sealed class ConditionCombiner : FSharpFunc<Unit, Folded<Condition, Unit>, Folded<FSharpList<Condition>, Unit>, Unit>
    {
        /// <summary>
        /// The constructor is internal, so code outside the assembly can only use the Instance
        /// below, not create more.
        /// </summary>
        internal ConditionCombiner()
        {
        }

        /// <summary>
        /// Overrides the two-argument Invoke of the OptimizedClosures base, so a caller that passes
        /// the context and both accumulators at once skips the curried path. The base class still
        /// supplies the one-argument Invoke by partial application.
        /// </summary>
        public override Unit Invoke(Unit ctx, Folded<Condition, Unit> cacc, Folded<FSharpList<Condition>, Unit> csacc)
        {
            return null;
        }

        /// <summary>
        /// Created once when the class is initialised. Sharing it is harmless because the class has
        /// no fields.
        /// </summary>
        internal static readonly ConditionCombiner Instance = new ConditionCombiner();
    }

    /// <summary>
    /// Combines a folded identifier with a folded condition expression. Neither is read, and the
    /// result is always unit.
    /// </summary>
    [Serializable]
    internal sealed class ConditionExpressionCombiner : FSharpFunc<Unit, Folded<Identifier, Unit>, Folded<ConditionExpression, Unit>, Unit>
    {
        internal ConditionExpressionCombiner()
        {
        }

        public override Unit Invoke(Unit ctx, Folded<Identifier, Unit> facc, Folded<ConditionExpression, Unit> vacc)
        {
            return null;
        }

        internal static readonly ConditionExpressionCombiner Instance = new ConditionExpressionCombiner();
    }

    /// <summary>
    /// Single-child step: the node's value is exactly the child's ResultValue, so a unit result
    /// passes upward unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionUnwrapper : FSharpFunc<Unit, Folded<Expression, Unit>, Unit>
    {
        internal ExpressionUnwrapper()
        {
        }

        public override Unit Invoke(Unit ctx, Folded<Expression, Unit> eacc)
        {
            return eacc.ResultValue;
        }

        internal static readonly ExpressionUnwrapper Instance = new ExpressionUnwrapper();
    }

    /// <summary>
    /// Filter-expression counterpart of ExpressionUnwrapper: it returns the wrapped filter's folded
    /// result as it is.
    /// </summary>
    [Serializable]
    internal sealed class FilterExpressionUnwrapper : FSharpFunc<Unit, Folded<FilterExpression, Unit>, Unit>
    {
        internal FilterExpressionUnwrapper()
        {
        }

        public override Unit Invoke(Unit ctx, Folded<FilterExpression, Unit> feacc)
        {
            return feacc.ResultValue;
        }

        internal static readonly FilterExpressionUnwrapper Instance = new FilterExpressionUnwrapper();
    }

    [Serializable]
    internal sealed class ExpressionBodySelector : FSharpFunc<Unit, Folded<Expression, Unit>, Unit>
    {
        internal ExpressionBodySelector()
        {
        }

        /// <summary>
        /// The body is the same as in ExpressionUnwrapper and ExpressionPassThrough, but each class
        /// has its own Instance, so editing one does not affect the others.
        /// </summary>
        public override Unit Invoke(Unit _ctx, Folded<Expression, Unit> eacc)
        {
            return eacc.ResultValue;
        }

        internal static readonly ExpressionBodySelector Instance = new ExpressionBodySelector();
    }

    [Serializable]
    internal sealed class UnaryExpressionUnwrapper : FSharpFunc<Unit, string, Folded<Expression, Unit>, Unit>
    {
        internal UnaryExpressionUnwrapper()
        {
        }

        /// <summary>
        /// The operator string is ignored and only the operand's folded result is returned, so two
        /// unary nodes that differ only in operator produce the same result.
        /// </summary>
        public override Unit Invoke(Unit _ctx, string _op, Folded<Expression, Unit> eacc)
        {
            return eacc.ResultValue;
        }

        internal static readonly UnaryExpressionUnwrapper Instance = new UnaryExpressionUnwrapper();
    }

    [Serializable]
    internal sealed class ExpressionPassThrough : FSharpFunc<Unit, Folded<Expression, Unit>, Unit>
    {
        internal ExpressionPassThrough()
        {
        }

        public override Unit Invoke(Unit _ctx, Folded<Expression, Unit> eacc)
        {
            return eacc.ResultValue;
        }

        internal static readonly ExpressionPassThrough Instance = new ExpressionPassThrough();
    }

    /// <summary>
    /// The four arguments after the context are the left folded operand, the operator and the right
    /// folded operand. No operand is inspected and unit is returned.
    /// </summary>
    [Serializable]
    internal sealed class BinaryExpressionCombiner2 : FSharpFunc<Unit, Folded<Expression, Unit>, string, Folded<Expression, Unit>, Unit>
    {
        internal BinaryExpressionCombiner2()
        {
        }

        public override Unit Invoke(Unit _ctx, Folded<Expression, Unit> fe1acc, string _op, Folded<Expression, Unit> fe2acc)
        {
            return null;
        }

        internal static readonly BinaryExpressionCombiner2 Instance = new BinaryExpressionCombiner2();
    }

    /// <summary>
    /// Filter-expression version of BinaryExpressionCombiner2, with the same argument order and a
    /// unit result.
    /// </summary>
    [Serializable]
    internal sealed class BinaryFilterExpressionCombiner : FSharpFunc<Unit, Folded<FilterExpression, Unit>, string, Folded<FilterExpression, Unit>, Unit>
    {
        internal BinaryFilterExpressionCombiner()
        {
        }

        public override Unit Invoke(Unit _ctx, Folded<FilterExpression, Unit> fe1acc, string _op, Folded<FilterExpression, Unit> fe2acc)
        {
            return null;
        }

        internal static readonly BinaryFilterExpressionCombiner Instance = new BinaryFilterExpressionCombiner();
    }

    [Serializable]
    internal sealed class FieldFilterExpressionSelector : FSharpFunc<Unit, Folded<Identifier, Unit>, FSharpOption<FieldFilterExpressionExtra>, Unit>
    {
        internal FieldFilterExpressionSelector()
        {
        }

        /// <summary>
        /// Neither ctx nor extraOpt is read, so a None option, which is null at run time, causes no
        /// dereference here. The field's folded result is returned.
        /// </summary>
        public override Unit Invoke(Unit ctx, Folded<Identifier, Unit> fieldacc, FSharpOption<FieldFilterExpressionExtra> extraOpt)
        {
            return fieldacc.ResultValue;
        }

        internal static readonly FieldFilterExpressionSelector Instance = new FieldFilterExpressionSelector();
    }

    [Serializable]
    internal sealed class IdentifierPairCombiner : FSharpFunc<Unit, Folded<Identifier, Unit>, Folded<Identifier, Unit>, Unit>
    {
        internal IdentifierPairCombiner()
        {
        }

        /// <summary>
        /// Joins two folded identifiers and discards both, returning unit.
        /// </summary>
        public override Unit Invoke(Unit ctx, Folded<Identifier, Unit> diacc, Folded<Identifier, Unit> fieldacc)
        {
            return null;
        }

        internal static readonly IdentifierPairCombiner Instance = new IdentifierPairCombiner();
    }

    [Serializable]
    internal sealed class QualifiedNameConditionCombiner : FSharpFunc<Unit, CalcMethod, bool, Folded<QualifiedName, Unit>, Folded<FSharpList<Condition>, Unit>, Unit>
    {
        internal QualifiedNameConditionCombiner()
        {
        }

        /// <summary>
        /// cm and neg are plain node fields rather than folded values. They are ignored along with
        /// both folded results, and unit is returned.
        /// </summary>
        public override Unit Invoke(Unit ctx, CalcMethod cm, bool neg, Folded<QualifiedName, Unit> destinationacc, Folded<FSharpList<Condition>, Unit> conditionsacc)
        {
            return null;
        }

        internal static readonly QualifiedNameConditionCombiner Instance = new QualifiedNameConditionCombiner();
    }

    [Serializable]
    internal sealed class OrderByListCombiner2 : FSharpFunc<Unit, Folded<OrderByExpression, Unit>, Folded<FSharpList<OrderByExpression>, Unit>, Unit>
    {
        internal OrderByListCombiner2()
        {
        }

        /// <summary>
        /// Cons-style step for order-by lists: the folded head and folded tail go in, and unit
        /// comes out.
        /// </summary>
        public override Unit Invoke(Unit ctx, Folded<OrderByExpression, Unit> cacc, Folded<FSharpList<OrderByExpression>, Unit> csacc)
        {
            return null;
        }

        internal static readonly OrderByListCombiner2 Instance = new OrderByListCombiner2();
    }

    [Serializable]
    internal sealed class SortFieldsSelector : FSharpFunc<Unit, SortDirection, Folded<FSharpList<Identifier>, Unit>, Unit>
    {
        internal SortFieldsSelector()
        {
        }

        /// <summary>
        /// The sort direction is ignored and the folded identifier list's value is returned, so two
        /// sorts that differ only in direction fold alike.
        /// </summary>
        public override Unit Invoke(Unit ctx, SortDirection sd, Folded<FSharpList<Identifier>, Unit> fieldsacc)
        {
            return fieldsacc.ResultValue;
        }

        internal static readonly SortFieldsSelector Instance = new SortFieldsSelector();
    }

    [Serializable]
    internal sealed class OrderByCombiner : FSharpFunc<Unit, Folded<FSharpList<Identifier>, Unit>, FSharpOption<SortDirection>, Folded<FSharpList<Condition>, Unit>, Unit>
    {
        internal OrderByCombiner()
        {
        }

        /// <summary>
        /// sd is an option and may be None. It is never read, nor are the folded fields or
        /// conditions, so the result is unit in every case.
        /// </summary>
        public override Unit Invoke(Unit ctx, Folded<FSharpList<Identifier>, Unit> fieldsacc, FSharpOption<SortDirection> sd, Folded<FSharpList<Condition>, Unit> conditionsacc)
        {
            return null;
        }

        internal static readonly OrderByCombiner Instance = new OrderByCombiner();
    }

    /// <summary>
    /// A unit-to-unit function. OptimizedClosures has no one-argument variant, so this derives from
    /// the plain Core FSharpFunc, and its Invoke is the ordinary entry point.
    /// </summary>
    [Serializable]
    internal sealed class NoOpThunk : FSharpFunc<Unit, Unit>
    {
        internal NoOpThunk()
        {
        }

        public override Unit Invoke(Unit ctx)
        {
            return null;
        }

        internal static readonly NoOpThunk Instance = new NoOpThunk();
    }

    /// <summary>
    /// Combines two folded page controls into unit without inspecting them.
    /// </summary>
    [Serializable]
    internal sealed class PageControlPairCombiner : FSharpFunc<Unit, Folded<PageControl, Unit>, Folded<PageControl, Unit>, Unit>
    {
        internal PageControlPairCombiner()
        {
        }

        public override Unit Invoke(Unit ctx, Folded<PageControl, Unit> pc1acc, Folded<PageControl, Unit> pc2acc)
        {
            return null;
        }

        internal static readonly PageControlPairCombiner Instance = new PageControlPairCombiner();
    }

    [Serializable]
    internal sealed class ConcretePageControlSelector : FSharpFunc<Unit, Folded<ConcretePageControl, Unit>, ImmutableArray<Position>, Unit>
    {
        internal ConcretePageControlSelector()
        {
        }

        /// <summary>
        /// The positions array is never enumerated, so an empty or default ImmutableArray is
        /// harmless here. The concrete control's folded value is returned.
        /// </summary>
        public override Unit Invoke(Unit ctx, Folded<ConcretePageControl, Unit> cpcacc, ImmutableArray<Position> p)
        {
            return cpcacc.ResultValue;
        }

        internal static readonly ConcretePageControlSelector Instance = new ConcretePageControlSelector();
    }

    [Serializable]
    internal sealed class PageControlSelector : FSharpFunc<Unit, Folded<PageControl, Unit>, ImmutableArray<Position>, Unit>
    {
        internal PageControlSelector()
        {
        }

        /// <summary>
        /// Same as ConcretePageControlSelector but for the general page-control node: the positions
        /// are ignored and the child result is forwarded.
        /// </summary>
        public override Unit Invoke(Unit ctx, Folded<PageControl, Unit> pcacc, ImmutableArray<Position> p)
        {
            return pcacc.ResultValue;
        }

        internal static readonly PageControlSelector Instance = new PageControlSelector();
    }

    [Serializable]
    internal sealed class PropertySelector2 : FSharpFunc<Unit, Identifier, Folded<Property, Unit>, Unit>
    {
        internal PropertySelector2()
        {
        }

        /// <summary>
        /// lid is ignored, so properties under different identifiers give the same result, namely
        /// the folded property's value.
        /// </summary>
        public override Unit Invoke(Unit ctx, Identifier lid, Folded<Property, Unit> pacc)
        {
            return pacc.ResultValue;
        }

        internal static readonly PropertySelector2 Instance = new PropertySelector2();
    }

    [Serializable]
    internal sealed class PropertyExpressionCombiner : FSharpFunc<Unit, Identifier, Folded<Expression, Unit>, Folded<Property, Unit>, Position, Unit>
    {
        internal PropertyExpressionCombiner()
        {
        }

        /// <summary>
        /// Takes an identifier, a folded expression, a folded property and a position. None of them
        /// is read, so epos has no effect on the unit result.
        /// </summary>
        public override Unit Invoke(Unit ctx, Identifier fid, Folded<Expression, Unit> eacc, Folded<Property, Unit> pacc, Position epos)
        {
            return null;
        }

        internal static readonly PropertyExpressionCombiner Instance = new PropertyExpressionCombiner();
    }

    [Serializable]
    internal sealed class TypedPropertySelector : FSharpFunc<Unit, Identifier, Identifier, Folded<Property, Unit>, Unit>
    {
        internal TypedPropertySelector()
        {
        }

        /// <summary>
        /// pid and typ are ignored and the folded property result is forwarded.
        /// </summary>
        public override Unit Invoke(Unit ctx, Identifier pid, Identifier typ, Folded<Property, Unit> pacc)
        {
            return pacc.ResultValue;
        }

        internal static readonly TypedPropertySelector Instance = new TypedPropertySelector();
    }

    [Serializable]
    internal sealed class TypedPropertyCombiner : FSharpFunc<Unit, Identifier, Identifier, Folded<Property, Unit>, Unit>
    {
        internal TypedPropertyCombiner()
        {
        }

        /// <summary>
        /// The signature and body match TypedPropertySelector, so both return pacc.ResultValue for
        /// the same inputs.
        /// </summary>
        public override Unit Invoke(Unit ctx, Identifier pid, Identifier typ, Folded<Property, Unit> pacc)
        {
            return pacc.ResultValue;
        }

        internal static readonly TypedPropertyCombiner Instance = new TypedPropertyCombiner();
    }

    [Serializable]
    internal sealed class ObjectReferencePropertySelector2 : FSharpFunc<Unit, Identifier, ObjectReference, Folded<Property, Unit>, Unit>
    {
        internal ObjectReferencePropertySelector2()
        {
        }

        /// <summary>
        /// The object reference poref and pid are not read. Only the folded property's value is
        /// returned.
        /// </summary>
        public override Unit Invoke(Unit ctx, Identifier pid, ObjectReference poref, Folded<Property, Unit> pacc)
        {
            return pacc.ResultValue;
        }

        internal static readonly ObjectReferencePropertySelector2 Instance = new ObjectReferencePropertySelector2();
    }

    [Serializable]
    internal sealed class ObjectReferencePropertyCombiner : FSharpFunc<Unit, Identifier, ObjectReference, Folded<Property, Unit>, Unit>
    {
        internal ObjectReferencePropertyCombiner()
        {
        }

        /// <summary>
        /// Behaves like ObjectReferencePropertySelector2: uid and cid are ignored and
        /// pacc.ResultValue is returned.
        /// </summary>
        public override Unit Invoke(Unit ctx, Identifier uid, ObjectReference cid, Folded<Property, Unit> pacc)
        {
            return pacc.ResultValue;
        }

        internal static readonly ObjectReferencePropertyCombiner Instance = new ObjectReferencePropertyCombiner();
    }

    /// <summary>
    /// Expresses a six-argument curried callback. OptimizedClosures stops at five arguments, so
    /// Invoke takes the first five and returns a one-argument function that waits for the folded
    /// page action.
    /// </summary>
    [Serializable]
    internal sealed class PageActionFactory : FSharpFunc<Unit, PageGroupKind, Identifier, Folded<Property, Unit>, Folded<PageControl, Unit>, Microsoft.FSharp.Core.FSharpFunc<Folded<PageAction, Unit>, Unit>>
    {
        internal PageActionFactory()
        {
        }

        public override Microsoft.FSharp.Core.FSharpFunc<Folded<PageAction, Unit>, Unit> Invoke(Unit ctx, PageGroupKind kind, Identifier id, Folded<Property, Unit> pacc, Folded<PageControl, Unit> pcacc)
        {
            // A new closure is allocated on each call because it captures per-node arguments. This
            // is why this step cannot share one instance the way the other classes do.
            return new PageActionClosure(this, ctx, kind, id, pacc, pcacc);
        }

        internal static readonly PageActionFactory Instance = new PageActionFactory();
    }

    /// <summary>
    /// Holds the arguments of one PageActionFactory call until the final folded page action
    /// arrives.
    /// </summary>
    [Serializable]
    internal sealed class PageActionClosure : Microsoft.FSharp.Core.FSharpFunc<Folded<PageAction, Unit>, Unit>
    {
        /// <summary>
        /// A reference back to the factory that built this closure. All fields are public and
        /// mutable, so any holder can reassign them before Invoke runs.
        /// </summary>
        public PageActionFactory Factory;
        public Unit ctx;
        public PageGroupKind kind;
        public Identifier id;
        public Folded<Property, Unit> pacc;
        public Folded<PageControl, Unit> pcacc;

        /// <summary>
        /// Copies each argument into the matching field as given. No argument is checked for null.
        /// </summary>
        internal PageActionClosure(PageActionFactory factory, Unit ctx, PageGroupKind kind, Identifier id, Folded<Property, Unit> pacc, Folded<PageControl, Unit> pcacc)
        {
            Factory = factory;
            this.ctx = ctx;
            this.kind = kind;
            this.id = id;
            this.pacc = pacc;
            this.pcacc = pcacc;
        }

        /// <summary>
        /// Completes the application. Neither the captured fields nor paacc are read, so
        /// factory.Invoke(ctx, kind, id, p, pc).Invoke(pa) evaluates to unit whatever the inputs.
        /// </summary>
        public override Unit Invoke(Folded<PageAction, Unit> paacc)
        {
            return null;
        }
    }

    /// <summary>
    /// Same shape and body as NoOpThunk and NoOpStep, kept as a separate type with its own
    /// Instance.
    /// </summary>
    [Serializable]
    internal sealed class NoOpAction : Microsoft.FSharp.Core.FSharpFunc<Unit, Unit>
    {
        internal NoOpAction()
        {
        }

        public override Unit Invoke(Unit ctx)
        {
            return null;
        }

        internal static readonly NoOpAction Instance = new NoOpAction();
    }

    /// <summary>
    /// Combines two folded page-control areas and returns unit without reading them.
    /// </summary>
    [Serializable]
    internal sealed class PageControlAreaCombiner : FSharpFunc<Unit, Folded<PageControlArea, Unit>, Folded<PageControlArea, Unit>, Unit>
    {
        internal PageControlAreaCombiner()
        {
        }

        public override Unit Invoke(Unit ctx, Folded<PageControlArea, Unit> pca1acc, Folded<PageControlArea, Unit> pca2acc)
        {
            return null;
        }

        internal static readonly PageControlAreaCombiner Instance = new PageControlAreaCombiner();
    }

    [Serializable]
    internal sealed class AreaPropertyCombiner : FSharpFunc<Unit, Identifier, Folded<PageControl, Unit>, Folded<Property, Unit>, ImmutableArray<Position>, Unit>
    {
        internal AreaPropertyCombiner()
        {
        }

        /// <summary>
        /// aid, both folded results and the positions _p are all ignored, so every call returns
        /// unit.
        /// </summary>
        public override Unit Invoke(Unit ctx, Identifier aid, Folded<PageControl, Unit> pcacc, Folded<Property, Unit> pacc, ImmutableArray<Position> _p)
        {
            return null;
        }

        internal static readonly AreaPropertyCombiner Instance = new AreaPropertyCombiner();
    }

    /// <summary>
    /// Another unit-to-unit function that does nothing, identical in behaviour to NoOpAction.
    /// </summary>
    [Serializable]
    internal sealed class NoOpStep : Microsoft.FSharp.Core.FSharpFunc<Unit, Unit>
    {
        internal NoOpStep()
        {
        }

        public override Unit Invoke(Unit ctx)
        {
            return null;
        }

        internal static readonly NoOpStep Instance = new NoOpStep();
    }
}
