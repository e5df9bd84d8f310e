/*
 * Nested closure classes here plug into the folder's combining step: each one is an F# function
 * object that takes a context, the property node being folded, its key, an already folded child
 * and source positions, and it yields an optional result. The fallbacks ignore their inputs and
 * return a stored option. The selectors pass on the ResultValue of their one folded child. The
 * binders take the first group of arguments and return a continuation that gets the positions
 * later. MethodFoldContinuation and TableRelationFoldCombiner2 pick the first Some among several
 * children, relying on F# None being null.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using FSharpOption__Property = Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Property>;
using FSharpList__QualifiedNameEqualsQualifiedName = Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.QualifiedNameEqualsQualifiedName>;
using FSharpList__ObjectReference = Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.ObjectReference>;
namespace Vallavan.Folder;

public static partial class SuperCombiner
{
    internal sealed partial class PropertyNamesFallback<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, FSharpList__QualifiedNameEqualsQualifiedName, ImmutableArray<Position>, FSharpOption<r>>
    {
        /// <summary>
        /// Stores the option to be returned by every later call; the same instance can be reused
        /// across many property nodes because nothing else is kept.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyNamesFallback(FSharpOption<r> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// All five arguments, including the QualifiedNameEqualsQualifiedName list and the
        /// positions, are ignored, so a stored None (null) makes every call yield None.
        /// </summary>
        public override FSharpOption<r> Invoke(c ctx, Property node, Identifier k, FSharpList__QualifiedNameEqualsQualifiedName v, ImmutableArray<Position> p)
        {
            return initial;
        }
    }

    /// <summary>
    /// Fallback for int-valued properties: it has the same shape as the other fallbacks, with int
    /// as the fourth argument type.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyIntFallback<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, int, ImmutableArray<Position>, FSharpOption<r>>
    {
        /// <summary>
        /// The fixed answer this closure gives; because it is a public mutable field, assigning it
        /// after construction changes what later Invoke calls return.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpOption<r> initial;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyIntFallback(FSharpOption<r> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// Returns the captured option whatever the int value is, so a property with value 0 and
        /// one with value 100 give the same result.
        /// </summary>
        public override FSharpOption<r> Invoke(c ctx, Property node, Identifier k, int v, ImmutableArray<Position> p)
        {
            return initial;
        }
    }

    /// <summary>
    /// Fallback for bool-valued properties; true and false inputs are not told apart.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyBoolFallback<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, bool, ImmutableArray<Position>, FSharpOption<r>>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpOption<r> initial;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyBoolFallback(FSharpOption<r> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// The bool value and positions take no part in the result; only the constructor argument
        /// decides it.
        /// </summary>
        public override FSharpOption<r> Invoke(c ctx, Property node, Identifier k, bool v, ImmutableArray<Position> p)
        {
            return initial;
        }
    }

    /// <summary>
    /// Fallback for properties whose value is a single ObjectReference; the reference is not
    /// inspected.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyObjectReferenceFallback<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, ObjectReference, ImmutableArray<Position>, FSharpOption<r>>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpOption<r> initial;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyObjectReferenceFallback(FSharpOption<r> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// Yields the stored option even when the reference argument is null, since it is never
        /// read.
        /// </summary>
        public override FSharpOption<r> Invoke(c ctx, Property node, Identifier k, ObjectReference v, ImmutableArray<Position> p)
        {
            return initial;
        }
    }

    /// <summary>
    /// Fallback for properties whose value is an F# list of ObjectReference; an empty list and a
    /// long list give the same result.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyObjectReferencesFallback<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, FSharpList__ObjectReference, ImmutableArray<Position>, FSharpOption<r>>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpOption<r> initial;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyObjectReferencesFallback(FSharpOption<r> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// The list is not walked, so its length has no effect on cost or result.
        /// </summary>
        public override FSharpOption<r> Invoke(c ctx, Property node, Identifier k, FSharpList__ObjectReference v, ImmutableArray<Position> p)
        {
            return initial;
        }
    }

    /// <summary>
    /// Selector for a property whose child was folded as a Permission: the child's folded result
    /// becomes the property's result unchanged.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PermissionAccumulatorSelector<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<Permission, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PermissionAccumulatorSelector()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Property node, Identifier k, Folded<Permission, FSharpOption<r>> permacc, ImmutableArray<Position> p)
        {
            // Only the Folded wrapper's ResultValue is read; ctx, node, key and positions are
            // dropped, so a None child result gives None here.
            return permacc.ResultValue;
        }

        /// <summary>
        /// No fields means one shared instance is enough; C# keeps a separate static per closed
        /// generic pair, so each (c, r) gets its own instance.
        /// </summary>
        internal static readonly PermissionAccumulatorSelector<c, r> SharedInstance = new PermissionAccumulatorSelector<c, r>();
    }

    /// <summary>
    /// Handles expression-valued properties in two stages: the first five arguments are bound now,
    /// and the resulting function waits for the position array.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ExpressionFoldBinder<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<Expression, FSharpOption<r>>, Position, FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ExpressionFoldBinder()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<ImmutableArray<Position>, FSharpOption<r>> Invoke(c ctx, Property node, Identifier k, Folded<Expression, FSharpOption<r>> eacc, Position epos)
        {
            // Each call allocates a new continuation that captures the five arguments; nothing is
            // computed until that continuation is invoked.
            return new ExpressionFoldContinuation<c, r>(this, ctx, node, k, eacc, epos);
        }

        internal static readonly ExpressionFoldBinder<c, r> SharedInstance = new ExpressionFoldBinder<c, r>();
    }

    /// <summary>
    /// Second stage of ExpressionFoldBinder: holds the captured arguments until the positions
    /// arrive.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ExpressionFoldContinuation<c, r> : FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public ExpressionFoldBinder<c, r> Binder;

        public c ctx;

        public Property node;

        public Identifier Key;

        public Folded<Expression, FSharpOption<r>> eacc;

        public Position epos;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ExpressionFoldContinuation(ExpressionFoldBinder<c, r> binder, c ctx, Property node, Identifier k, Folded<Expression, FSharpOption<r>> eacc, Position epos)
        {
            // All six captured values are stored as given; only eacc is read when the continuation
            // runs.
            this.Binder = binder;
            this.ctx = ctx;
            this.node = node;
            this.Key = k;
            this.eacc = eacc;
            this.epos = epos;
        }

        /// <summary>
        /// The positions passed in are ignored; the result is the folded expression's own
        /// ResultValue, so a None child gives None.
        /// </summary>
        public override FSharpOption<r> Invoke(ImmutableArray<Position> p)
        {
            return eacc.ResultValue;
        }
    }

    /// <summary>
    /// Same two-stage shape and result as ExpressionFoldBinder, but it builds its own continuation
    /// type, ExpressionFoldRebinderContinuation.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ExpressionFoldRebinder<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<Expression, FSharpOption<r>>, Position, FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ExpressionFoldRebinder()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<ImmutableArray<Position>, FSharpOption<r>> Invoke(c ctx, Property node, Identifier k, Folded<Expression, FSharpOption<r>> eacc, Position epos)
        {
            // A fresh continuation is created per call, capturing this binder along with the other
            // five arguments.
            return new ExpressionFoldRebinderContinuation<c, r>(this, ctx, node, k, eacc, epos);
        }

        internal static readonly ExpressionFoldRebinder<c, r> SharedInstance = new ExpressionFoldRebinder<c, r>();
    }

    /// <summary>
    /// Holds the arguments captured by ExpressionFoldRebinder until the positions are supplied.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ExpressionFoldRebinderContinuation<c, r> : FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public ExpressionFoldRebinder<c, r> Binder;

        public c ctx;

        public Property node;

        public Identifier Key;

        public Folded<Expression, FSharpOption<r>> eacc;

        public Position epos;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ExpressionFoldRebinderContinuation(ExpressionFoldRebinder<c, r> binder, c ctx, Property node, Identifier k, Folded<Expression, FSharpOption<r>> eacc, Position epos)
        {
            // Every field is copied from the constructor arguments; eacc is the one that decides
            // the outcome.
            this.Binder = binder;
            this.ctx = ctx;
            this.node = node;
            this.Key = k;
            this.eacc = eacc;
            this.epos = epos;
        }

        /// <summary>
        /// Just as ExpressionFoldContinuation does, it returns eacc.ResultValue whatever positions
        /// are passed.
        /// </summary>
        public override FSharpOption<r> Invoke(ImmutableArray<Position> p)
        {
            return eacc.ResultValue;
        }
    }

    /// <summary>
    /// Selector for a property holding a list of TableRelation values: the list's combined folded
    /// result is passed on as is.
    /// </summary>
    [global::System.Serializable]
    internal sealed class TableRelationsSelector<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<FSharpList<TableRelation>, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal TableRelationsSelector()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Property node, Identifier k, Folded<FSharpList<TableRelation>, FSharpOption<r>> trsacc, ImmutableArray<Position> p)
        {
            // The list was already folded into trsacc, so no per-item work happens here.
            return trsacc.ResultValue;
        }

        internal static readonly TableRelationsSelector<c, r> SharedInstance = new TableRelationsSelector<c, r>();
    }

    /// <summary>
    /// Selector for a ViewExpression-valued property; the folded view expression's result is the
    /// answer.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ViewExpressionSelector2<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<ViewExpression, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ViewExpressionSelector2()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Property node, Identifier s, Folded<ViewExpression, FSharpOption<r>> veacc, ImmutableArray<Position> p)
        {
            return veacc.ResultValue;
        }

        internal static readonly ViewExpressionSelector2<c, r> SharedInstance = new ViewExpressionSelector2<c, r>();
    }

    /// <summary>
    /// Selector for a property holding a list of OrderByExpression values; it returns the list's
    /// folded result.
    /// </summary>
    [global::System.Serializable]
    internal sealed class OrderByExpressionsSelector<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<FSharpList<OrderByExpression>, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal OrderByExpressionsSelector()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Property node, Identifier s, Folded<FSharpList<OrderByExpression>, FSharpOption<r>> obesacc, ImmutableArray<Position> p)
        {
            return obesacc.ResultValue;
        }

        internal static readonly OrderByExpressionsSelector<c, r> SharedInstance = new OrderByExpressionsSelector<c, r>();
    }

    /// <summary>
    /// Selector for a property holding a list of Condition values; it returns leacc's folded result
    /// with no extra checks.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ConditionsSelector<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<FSharpList<Condition>, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ConditionsSelector()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Property node, Identifier s, Folded<FSharpList<Condition>, FSharpOption<r>> leacc, ImmutableArray<Position> p)
        {
            return leacc.ResultValue;
        }

        internal static readonly ConditionsSelector<c, r> SharedInstance = new ConditionsSelector<c, r>();
    }

    /// <summary>
    /// Selector for a CalcFormula-valued property; it returns cfacc's folded result.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CalcFormulaSelector2<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<CalcFormula, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal CalcFormulaSelector2()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Property node, Identifier k, Folded<CalcFormula, FSharpOption<r>> cfacc, ImmutableArray<Position> p)
        {
            return cfacc.ResultValue;
        }

        internal static readonly CalcFormulaSelector2<c, r> SharedInstance = new CalcFormulaSelector2<c, r>();
    }

    /// <summary>
    /// Selector for a property holding a list of field Identifier values; it forwards the folded
    /// list result.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FieldIdentifiersSelector<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<FSharpList<Identifier>, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal FieldIdentifiersSelector()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Property node, Identifier s, Folded<FSharpList<Identifier>, FSharpOption<r>> fieldsacc, ImmutableArray<Position> p)
        {
            return fieldsacc.ResultValue;
        }

        internal static readonly FieldIdentifiersSelector<c, r> SharedInstance = new FieldIdentifiersSelector<c, r>();
    }

    /// <summary>
    /// Selector for a property whose value is one Identifier; it forwards idacc's result and
    /// ignores the key s.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IdentifierSelector2<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<Identifier, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal IdentifierSelector2()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Property node, Identifier s, Folded<Identifier, FSharpOption<r>> idacc, ImmutableArray<Position> p)
        {
            return idacc.ResultValue;
        }

        internal static readonly IdentifierSelector2<c, r> SharedInstance = new IdentifierSelector2<c, r>();
    }

    /// <summary>
    /// First stage of a method fold: it takes context, node, folded annotations, method name and
    /// folded parameters, then returns a curried function over return type, body and positions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class MethodFoldBinder<c, r> : OptimizedClosures.FSharpFunc<c, Property, Folded<FSharpList<Annotation>, FSharpOption<r>>, Identifier, Folded<ParameterDeclaration, FSharpOption<r>>, FSharpFunc<Folded<FSharpOption<ReturnType>, FSharpOption<r>>, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, FSharpOption<r>>, FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal MethodFoldBinder()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<Folded<FSharpOption<ReturnType>, FSharpOption<r>>, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, FSharpOption<r>>, FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>>> Invoke(c ctx, Property node, Folded<FSharpList<Annotation>, FSharpOption<r>> annosacc, Identifier n, Folded<ParameterDeclaration, FSharpOption<r>> paramacc)
        {
            // The continuation keeps the annotation and parameter results so they can be ranked
            // against the return type and body later.
            return new MethodFoldContinuation<c, r>(this, ctx, node, annosacc, n, paramacc);
        }

        internal static readonly MethodFoldBinder<c, r> SharedInstance = new MethodFoldBinder<c, r>();
    }

    /// <summary>
    /// Because it derives from the three-argument optimized closure, callers can supply return
    /// type, body and positions in one call instead of three curried steps.
    /// </summary>
    [global::System.Serializable]
    internal sealed class MethodFoldContinuation<c, r> : OptimizedClosures.FSharpFunc<Folded<FSharpOption<ReturnType>, FSharpOption<r>>, Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public MethodFoldBinder<c, r> Binder;

        public c ctx;

        public Property node;

        public Folded<FSharpList<Annotation>, FSharpOption<r>> annosacc;

        public Identifier MethodName;

        public Folded<ParameterDeclaration, FSharpOption<r>> paramacc;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal MethodFoldContinuation(MethodFoldBinder<c, r> binder, c ctx, Property node, Folded<FSharpList<Annotation>, FSharpOption<r>> annosacc, Identifier n, Folded<ParameterDeclaration, FSharpOption<r>> paramacc)
        {
            // The method name and binder are stored but play no part in the result; only annosacc
            // and paramacc are read.
            this.Binder = binder;
            this.ctx = ctx;
            this.node = node;
            this.annosacc = annosacc;
            this.MethodName = n;
            this.paramacc = paramacc;
        }

        /// <summary>
        /// Folds a method node: annotations first, then parameters, then the return type in retOpt,
        /// then the body. The first result that is Some wins, so an annotation hit hides the later
        /// results.
        /// </summary>
        public override FSharpOption<r> Invoke(Folded<FSharpOption<ReturnType>, FSharpOption<r>> retOpt, Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, FSharpOption<r>> pbacc, ImmutableArray<Position> p)
        {
            FSharpOption<r> annotations = annosacc.ResultValue;
            FSharpOption<r> d = paramacc.ResultValue;
            FSharpOption<r> value;
            // Example: with annotations None, parameters Some(x) and return type Some(y), value
            // becomes Some(x) here and y is never used.
            if (annotations != null)
            {
                value = annotations;
            }
            else
            {
                value = d;
            }
            // The ?? test works because F# represents None as null, so a null value moves on to
            // the return type's result.
            FSharpOption<r> first = value ?? retOpt.ResultValue;
            FSharpOption<r> body = pbacc.ResultValue;
            // The body result is returned only when neither annotations, parameters nor the return
            // type produced one. If all four are None, the result is None (null).
            if (first != null)
            {
                return first;
            }
            return body;
        }
    }

    /// <summary>
    /// Selector for a bare folded Property child: the key is absent from this signature, and the
    /// property's folded result is returned.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertySelector7<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertySelector7()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Folded<Property, FSharpOption<r>> pacc, ImmutableArray<Position> p)
        {
            // Context and positions are ignored, so the result is exactly what folding the
            // property produced.
            return pacc.ResultValue;
        }

        internal static readonly PropertySelector7<c, r> SharedInstance = new PropertySelector7<c, r>();
    }

    /// <summary>
    /// Combines a single folded TableRelation with a folded list of them, preferring the single
    /// relation's result.
    /// </summary>
    [global::System.Serializable]
    internal sealed class TableRelationFoldCombiner2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<TableRelation, FSharpOption<r>>, Folded<FSharpList<TableRelation>, FSharpOption<r>>, FSharpOption<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal TableRelationFoldCombiner2()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Folded<TableRelation, FSharpOption<r>> tracc, Folded<FSharpList<TableRelation>, FSharpOption<r>> trsacc)
        {
            FSharpOption<r> relation = tracc.ResultValue;
            FSharpOption<r> d = trsacc.ResultValue;
            FSharpOption<r> result;
            // Example: with relation None and list Some(z), the result is Some(z); if relation is
            // Some(w), w wins even when the list also has a result.
            if (relation != null)
            {
                result = relation;
            }
            else
            {
                result = d;
            }
            FSharpOption<r> outp = result;
            return outp;
        }

        /// <summary>
        /// Stateless, so a single instance per (c, r) pair serves every combine call.
        /// </summary>
        internal static readonly TableRelationFoldCombiner2<c, r> SharedInstance = new TableRelationFoldCombiner2<c, r>();
    }
}
