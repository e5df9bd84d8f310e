/*
 * Supplies the callback objects for a fold over the syntax tree that is built from one combining
 * function and one starting value. Every class here is an F# function object and works in one of
 * four ways. Constants return a stored start value and ignore every argument. Selectors hand back
 * the result already folded for their one child. Combiners merge two child results through a
 * curried combine function, taking the first child first. Binders take five arguments and return a
 * closure that waits for the position array, because the optimized closure bases accept at most
 * five arguments.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;
using System.Collections.Immutable;
using Vallavan.Syntax;

namespace Vallavan.Folder;

public static partial class SuperCombiner
{
    internal sealed partial class TypeDefinitionCombiner<TContext, TResult>
        : OptimizedClosures.FSharpFunc<TContext, TypeDefinition, Folded<TypeDefinition, TResult>, Folded<TypeDefinition, TResult>, ImmutableArray<Position>, TResult>
    {
        /// <summary>
        /// Keeps the curried function that Invoke applies first to the key result and then to the
        /// value result; the same function object is reused on every call.
        /// </summary>
        internal TypeDefinitionCombiner(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
        {
            this.combine = combine;
        }

        /// <summary>
        /// The key result goes into combine, which gives a function that then takes the value
        /// result. With combine as integer addition, a key result of 2 and a value result of 3 give
        /// 5. The context, the type definition and the positions never change the outcome.
        /// </summary>
        public override TResult
        Invoke(TContext ctx, TypeDefinition td, Folded<TypeDefinition, TResult> keyacc, Folded<TypeDefinition, TResult> valueacc, ImmutableArray<Position> p)
        =>
        combine.Invoke(keyacc.ResultValue).Invoke(valueacc.ResultValue);
    }

    /// <summary>
    /// Passes the single folded child of a type definition through unchanged. It holds no state, so
    /// one shared instance serves every caller with the same type arguments.
    /// </summary>
    [Serializable]
    internal sealed class TypeDefinitionSelectAccumulator<c, r>
        : OptimizedClosures.FSharpFunc<c, TypeDefinition, Folded<TypeDefinition, r>, ImmutableArray<Position>, r>
    {
        internal TypeDefinitionSelectAccumulator()
        {
        }

        /// <summary>
        /// The answer is whatever the fold already computed for the child; context, node and
        /// positions are not read.
        /// </summary>
        public override r
        Invoke(c ctx, TypeDefinition td, Folded<TypeDefinition, r> eacc, ImmutableArray<Position> p)
        =>
        eacc.ResultValue;

        /// <summary>
        /// A static field of a generic class exists once per closed type, so each pairing of c and
        /// r gets its own Instance and none is shared across pairings.
        /// </summary>
        internal static readonly TypeDefinitionSelectAccumulator<c, r> Instance = new TypeDefinitionSelectAccumulator<c, r>();
    }

    /// <summary>
    /// Gives the fold's starting value for a type definition, whatever the context or the node.
    /// </summary>
    [Serializable]
    internal sealed class TypeDefinitionConstant<c, r>
        : OptimizedClosures.FSharpFunc<c, TypeDefinition, r>
    {
        /// <summary>
        /// Public and writable, so code holding this object can change what every later call
        /// returns.
        /// </summary>
        public r initial;

        internal TypeDefinitionConstant(r initial)
        {
            this.initial = initial;
        }

        public override r
        Invoke(c ctx, TypeDefinition td)
        =>
        initial;
    }

    /// <summary>
    /// The result for an identifier paired with an expression is just the expression's folded
    /// result; the identifier adds nothing.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierExpressionSelector<c, r>
        : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Expression, r>, ImmutableArray<Position>, r>
    {
        internal IdentifierExpressionSelector()
        {
        }

        public override r
        Invoke(c ctx, Identifier id, Folded<Expression, r> eacc, ImmutableArray<Position> p)
        =>
        eacc.ResultValue;

        /// <summary>
        /// One stateless instance per closed type, created once when the type is first used.
        /// </summary>
        internal static readonly IdentifierExpressionSelector<c, r> Instance = new IdentifierExpressionSelector<c, r>();
    }

    /// <summary>
    /// Merges the result for one annotation with the result for an annotation list. With combine as
    /// addition, an annotation counting 1 and a list counting 4 yield 5. Unlike the other
    /// combiners, it takes no position array.
    /// </summary>
    [Serializable]
    internal sealed class AnnotationListCombiner<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Folded<Annotation, r>,
        Folded<FSharpList<Annotation>, r>,
        r
    >
    {
        /// <summary>
        /// Curried. Invoke feeds it the single annotation's result first and the list's result
        /// second, so a combine that is not commutative sees them in that order.
        /// </summary>
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        internal AnnotationListCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
        {
            this.combine = combine;
        }

        public override r
        Invoke(c ctx, Folded<Annotation, r> aacc, Folded<FSharpList<Annotation>, r> asacc)
        =>
        combine.Invoke(aacc.ResultValue).Invoke(asacc.ResultValue);
    }

    /// <summary>
    /// A one-argument function of the context that returns the stored value; the context itself is
    /// ignored.
    /// </summary>
    [Serializable]
    internal sealed class ConstantFunction<c, r>
        : FSharpFunc<c, r>
    {
        /// <summary>
        /// Public and writable; reassigning it changes the result of every later Invoke on this
        /// object.
        /// </summary>
        public r initial;

        internal ConstantFunction(r initial)
        {
            this.initial = initial;
        }

        public override r
        Invoke(c ctx)
        =>
        initial;
    }

    /// <summary>
    /// Merges the folded results of two permissions. For example, with combine taking the larger of
    /// two ints, results 3 and 7 give 7. The context and positions are not consulted.
    /// </summary>
    [Serializable]
    internal sealed class PermissionPairCombiner<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Folded<Permission, r>,
        Folded<Permission, r>,
        ImmutableArray<Position>,
        r
    >
    {
        /// <summary>
        /// Applied to the first permission's result and then to the second's, so argument order
        /// follows parameter order.
        /// </summary>
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        internal PermissionPairCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
        {
            this.combine = combine;
        }

        /// <summary>
        /// Each side contributes only its ResultValue; the permission nodes behind the folded
        /// values are not inspected here.
        /// </summary>
        public override r
        Invoke(c ctx, Folded<Permission, r> p1acc, Folded<Permission, r> p2acc, ImmutableArray<Position> p)
        =>
        combine.Invoke(p1acc.ResultValue).Invoke(p2acc.ResultValue);
    }

    /// <summary>
    /// For a property carrying permission info, the result is always the stored start value;
    /// neither the property nor the info is examined.
    /// </summary>
    [Serializable]
    internal sealed class PropertyPermissionInfoConstant<c, r>
        : OptimizedClosures.FSharpFunc<c, Property, PermissionInfo, ImmutableArray<Position>, r>
    {
        public r initial;

        internal PropertyPermissionInfoConstant(r initial)
        {
            this.initial = initial;
        }

        public override r
        Invoke(c ctx, Property node, PermissionInfo pi, ImmutableArray<Position> p)
        =>
        initial;
    }

    /// <summary>
    /// Behaves exactly like ConstantFunction: it stores one value and returns it for any context.
    /// </summary>
    [Serializable]
    internal sealed class ConstantResult<c, r>
        : FSharpFunc<c, r>
    {
        public r initial;

        internal ConstantResult(r initial)
        {
            this.initial = initial;
        }

        public override r
        Invoke(c ctx)
        =>
        initial;
    }

    /// <summary>
    /// Merges the folded results of two properties with the curried combine, first property first.
    /// With combine as list append, the results [a] and [b] give [a; b].
    /// </summary>
    [Serializable]
    internal sealed class PropertyPairCombiner<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Folded<Property, r>,
        Folded<Property, r>,
        ImmutableArray<Position>,
        r
    >
    {
        /// <summary>
        /// Shared by every Invoke on this instance; Invoke reads it once per call and does not
        /// replace it.
        /// </summary>
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        internal PropertyPairCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
        {
            this.combine = combine;
        }

        public override r
        Invoke(c ctx, Folded<Property, r> p1acc, Folded<Property, r> p2acc, ImmutableArray<Position> p)
        =>
        combine.Invoke(p1acc.ResultValue).Invoke(p2acc.ResultValue);
    }

    /// <summary>
    /// For a property whose key is a bare identifier, the result is the start value regardless of
    /// property, key or positions.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdentifierConstant<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Property,
        Identifier,
        ImmutableArray<Position>,
        r
    >
    {
        public r initial;

        internal PropertyIdentifierConstant(r initial)
        {
            this.initial = initial;
        }

        public override r
        Invoke(c ctx, Property node, Identifier k, ImmutableArray<Position> p) =>
            initial;
    }

    /// <summary>
    /// Treats a property with a string value as a leaf: the key, the string and the positions are
    /// ignored and the start value is returned.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdentifierStringConstant<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Property,
        Identifier,
        string,
        ImmutableArray<Position>,
        r
    >
    {
        public r initial;

        internal PropertyIdentifierStringConstant(r initial)
        {
            this.initial = initial;
        }

        public override r
        Invoke(c ctx, Property node, Identifier k, string v, ImmutableArray<Position> p) =>
            initial;
    }

    /// <summary>
    /// Same shape and same behaviour as PropertyIdentifierStringConstant; the string argument is
    /// not read here either.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdentifierStringFallback<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Property,
        Identifier,
        string,
        ImmutableArray<Position>,
        r
    >
    {
        public r initial;

        internal PropertyIdentifierStringFallback(r initial)
        {
            this.initial = initial;
        }

        public override r
        Invoke(c ctx, Property node, Identifier k, string v, ImmutableArray<Position> p) =>
            initial;
    }

    /// <summary>
    /// A property whose value is a list of strings yields the start value; an empty list and a long
    /// list give the same result.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdentifierStringListConstant<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Property,
        Identifier,
        FSharpList<string>,
        ImmutableArray<Position>,
        r
    >
    {
        public r initial;

        internal PropertyIdentifierStringListConstant(r initial)
        {
            this.initial = initial;
        }

        public override r
        Invoke(c ctx, Property node, Identifier k, FSharpList<string> v, ImmutableArray<Position> p) =>
            initial;
    }

    /// <summary>
    /// Covers a six-argument callback by taking context, property, key, string value and optional
    /// attributes now. It returns a closure that waits for the position array, since the optimized
    /// bases stop at five arguments.
    /// </summary>
    [Serializable]
    internal sealed class PropertyLabelBinder<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Property,
        Identifier,
        string,
        FSharpOption<LabelAttributes>,
        FSharpFunc<
            ImmutableArray<Position>,
            r
        >
    >
    {
        /// <summary>
        /// Read by each closure this binder creates, through its Owner reference, when that closure
        /// is invoked.
        /// </summary>
        public r initial;

        internal PropertyLabelBinder(r initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// Allocates a new closure on every call and captures all five arguments, though the
        /// closure's eventual result comes from initial alone.
        /// </summary>
        public override FSharpFunc<ImmutableArray<Position>, r>
        Invoke(c ctx,
               Property node, Identifier k,
               string v,
               FSharpOption<LabelAttributes> attributes) =>
            new PropertyLabelClosure<c, r>(initial, this, ctx, node, k, v, attributes);
    }

    /// <summary>
    /// The second half of the split label callback. It holds the five arguments given to the binder
    /// plus a link back to the binder.
    /// </summary>
    [Serializable]
    internal sealed class PropertyLabelClosure<c, r>
        : FSharpFunc<
            ImmutableArray<Position>,
            r
        >
    {
        /// <summary>
        /// A copy of the binder's value taken at construction. Invoke reads Owner.initial instead,
        /// so reassigning the binder's public field later changes what this closure returns.
        /// </summary>
        public r initial;
        public PropertyLabelBinder<c, r> Owner;
        public c ctx;
        public Property node;
        public Identifier Key;
        public string Value;
        public FSharpOption<LabelAttributes> attributes;

        internal PropertyLabelClosure(r initial, PropertyLabelBinder<c, r> owner, c ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes)
        {
            this.initial = initial;
            Owner = owner;
            this.ctx = ctx;
            this.node = node;
            Key = k;
            Value = v;
            this.attributes = attributes;
        }

        /// <summary>
        /// The position array and every captured argument are ignored; the value comes from the
        /// owning binder at call time.
        /// </summary>
        public override r
        Invoke(ImmutableArray<Position> p) =>
            Owner.initial;
    }

    /// <summary>
    /// Passes through the folded result of the property's list of optional identifiers, so that
    /// list's own fold decides the outcome, including for an empty list.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdentifierValuesSelector<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Property,
        Identifier,
        Folded<FSharpList<FSharpOption<Identifier>>, r>,
        ImmutableArray<Position>,
        r
    >
    {
        internal PropertyIdentifierValuesSelector()
        {
        }

        public override r
        Invoke(c ctx, Property node, Identifier k, Folded<FSharpList<FSharpOption<Identifier>>, r> valuesacc, ImmutableArray<Position> p)
        =>
        valuesacc.ResultValue;

        /// <summary>
        /// Stateless and shared per closed type.
        /// </summary>
        internal static readonly PropertyIdentifierValuesSelector<c, r> Instance = new PropertyIdentifierValuesSelector<c, r>();
    }

    /// <summary>
    /// A property whose value is a list of identifier-equals-string pairs yields the start value,
    /// however many pairs it holds.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdentifierEqualsListConstant<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Property,
        Identifier,
        FSharpList<IdentifierEqualsString>,
        ImmutableArray<Position>,
        r
    >
    {
        public r initial;

        internal PropertyIdentifierEqualsListConstant(r initial)
        {
            this.initial = initial;
        }

        public override r
        Invoke(c ctx, Property node, Identifier k, FSharpList<IdentifierEqualsString> iess, ImmutableArray<Position> p) =>
            initial;
    }

    /// <summary>
    /// A property whose value is a list of qualified-name pairs is treated as a leaf and gives the
    /// start value.
    /// </summary>
    [Serializable]
    internal sealed class PropertyQualifiedNameListConstant<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Property,
        Identifier,
        FSharpList<QualifiedNameEqualsQualifiedName>,
        ImmutableArray<Position>,
        r
    >
    {
        public r initial;

        internal PropertyQualifiedNameListConstant(r initial)
        {
            this.initial = initial;
        }

        public override r
        Invoke(
            c ctx,
            Property node, Identifier k,
            FSharpList<QualifiedNameEqualsQualifiedName> v,
            ImmutableArray<Position> p) =>
            initial;
    }

    /// <summary>
    /// Returns the folded result of the property's permission; the property node and its key do not
    /// take part.
    /// </summary>
    [Serializable]
    internal sealed class PropertyPermissionSelector<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Property,
        Identifier,
        Folded<Permission, r>,
        ImmutableArray<Position>,
        r
    >
    {
        internal PropertyPermissionSelector()
        {
        }

        public override r
        Invoke(c ctx,
               Property node, Identifier k,
               Folded<Permission, r> permacc,
               ImmutableArray<Position> p) =>
            permacc.ResultValue;

        /// <summary>
        /// Single shared instance per c and r pairing.
        /// </summary>
        internal static readonly PropertyPermissionSelector<c, r> Instance = new PropertyPermissionSelector<c, r>();
    }

    /// <summary>
    /// An integer-valued property gives the start value; 0, negative and large values are all
    /// treated alike.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdentifierIntConstant<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Property,
        Identifier,
        int,
        ImmutableArray<Position>,
        r
    >
    {
        public r initial;

        internal PropertyIdentifierIntConstant(r initial)
        {
            this.initial = initial;
        }

        public override r
        Invoke(c ctx, Property node, Identifier k, int v, ImmutableArray<Position> p) =>
            initial;
    }

    /// <summary>
    /// A boolean-valued property gives the start value whether the flag is true or false.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdentifierBoolConstant<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Property,
        Identifier,
        bool,
        ImmutableArray<Position>,
        r
    >
    {
        public r initial;

        internal PropertyIdentifierBoolConstant(r initial)
        {
            this.initial = initial;
        }

        public override r
        Invoke(c ctx, Property node, Identifier k, bool v, ImmutableArray<Position> p)
        =>
        initial;
    }

    /// <summary>
    /// A property that references one object yields the start value; the reference is not followed.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdentifierObjectReferenceConstant<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Property,
        Identifier,
        ObjectReference,
        ImmutableArray<Position>,
        r
    >
    {
        public r initial;

        internal PropertyIdentifierObjectReferenceConstant(r initial)
        {
            this.initial = initial;
        }

        public override r
        Invoke(c ctx, Property node, Identifier k, ObjectReference v, ImmutableArray<Position> p) =>
            initial;
    }

    /// <summary>
    /// A property holding a list of object references yields the start value, whatever the list
    /// contains.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdentifierObjectReferenceListConstant<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Property,
        Identifier,
        FSharpList<ObjectReference>,
        ImmutableArray<Position>,
        r
    >
    {
        public r initial;

        internal PropertyIdentifierObjectReferenceListConstant(r initial)
        {
            this.initial = initial;
        }

        public override r
        Invoke(c ctx,
               Property node, Identifier k,
               FSharpList<ObjectReference> v,
               ImmutableArray<Position> p) =>
            initial;
    }

    /// <summary>
    /// Takes the first five arguments of a six-argument callback: context, property, key, the
    /// expression's folded result and a single Position. The returned closure accepts the position
    /// array and yields the expression's folded result.
    /// </summary>
    [Serializable]
    internal sealed class PropertyExpressionPositionBinder<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Property,
        Identifier,
        Folded<Expression, r>,
        Position,
        FSharpFunc<
            ImmutableArray<Position>,
            r
        >
    >
    {
        internal PropertyExpressionPositionBinder()
        {
        }

        /// <summary>
        /// Each call builds a fresh closure holding the arguments, so the result is fixed at bind
        /// time.
        /// </summary>
        public override FSharpFunc<ImmutableArray<Position>, r>
        Invoke(c ctx,
               Property node, Identifier k,
               Folded<Expression, r> eacc,
               Position epos) =>
            new PropertyExpressionPositionClosure<c, r>(this, ctx, node, k, eacc, epos);

        internal static readonly PropertyExpressionPositionBinder<c, r> Instance = new PropertyExpressionPositionBinder<c, r>();
    }

    /// <summary>
    /// Holds everything given to PropertyExpressionPositionBinder until the position array arrives.
    /// </summary>
    [Serializable]
    internal sealed class PropertyExpressionPositionClosure<c, r>
        : FSharpFunc<
            ImmutableArray<Position>,
            r
        >
    {
        public PropertyExpressionPositionBinder<c, r> Owner;
        public c ctx;
        public Property node;
        public Identifier k;
        public Folded<Expression, r> eacc;
        public Position epos;

        internal PropertyExpressionPositionClosure(PropertyExpressionPositionBinder<c, r> owner, c ctx, Property node, Identifier k, Folded<Expression, r> eacc, Position epos)
        {
            Owner = owner;
            this.ctx = ctx;
            this.node = node;
            this.k = k;
            this.eacc = eacc;
            this.epos = epos;
        }

        /// <summary>
        /// Returns the expression result captured at bind time; the position array passed now has
        /// no effect.
        /// </summary>
        public override r
        Invoke(ImmutableArray<Position> p) =>
            eacc.ResultValue;
    }

    /// <summary>
    /// Same arguments and same final result as PropertyExpressionPositionBinder; only the type of
    /// closure it returns differs.
    /// </summary>
    [Serializable]
    internal sealed class PropertyExpressionSourceBinder<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Property,
        Identifier,
        Folded<Expression, r>,
        Position,
        FSharpFunc<
            ImmutableArray<Position>,
            r
        >
    >
    {
        internal PropertyExpressionSourceBinder()
        {
        }

        /// <summary>
        /// Like its sibling binder, it allocates one closure per call and captures the expression
        /// result.
        /// </summary>
        public override FSharpFunc<ImmutableArray<Position>, r>
        Invoke(c ctx,
               Property node, Identifier k,
               Folded<Expression, r> eacc,
               Position epos) =>
            new PropertyExpressionSourceClosure<c, r>(this, ctx, node, k, eacc, epos);

        internal static readonly PropertyExpressionSourceBinder<c, r> Instance = new PropertyExpressionSourceBinder<c, r>();
    }

    /// <summary>
    /// Holds the arguments given to PropertyExpressionSourceBinder until the position array is
    /// supplied.
    /// </summary>
    [Serializable]
    internal sealed class PropertyExpressionSourceClosure<c, r>
        : FSharpFunc<
            ImmutableArray<Position>,
            r
        >
    {
        public PropertyExpressionSourceBinder<c, r> Owner;
        public c ctx;
        public Property node;
        public Identifier k;
        public Folded<Expression, r> eacc;
        public Position epos;

        internal PropertyExpressionSourceClosure(PropertyExpressionSourceBinder<c, r> owner, c ctx, Property node, Identifier k, Folded<Expression, r> eacc, Position epos)
        {
            Owner = owner;
            this.ctx = ctx;
            this.node = node;
            this.k = k;
            this.eacc = eacc;
            this.epos = epos;
        }

        /// <summary>
        /// Yields the captured expression result, independent of the positions given here.
        /// </summary>
        public override r
        Invoke(ImmutableArray<Position> p) =>
            eacc.ResultValue;
    }

    /// <summary>
    /// Passes through the folded result of the property's list of table relations.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTableRelationsSelector<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Property,
        Identifier,
        Folded<FSharpList<TableRelation>, r>,
        ImmutableArray<Position>,
        r
    >
    {
        internal PropertyTableRelationsSelector()
        {
        }

        public override r
        Invoke(c ctx,
               Property node, Identifier k,
               Folded<FSharpList<TableRelation>, r> trsacc,
               ImmutableArray<Position> p) =>
            trsacc.ResultValue;

        internal static readonly PropertyTableRelationsSelector<c, r> Instance = new PropertyTableRelationsSelector<c, r>();
    }

    /// <summary>
    /// Passes through the folded result of the property's view expression; the key, here named s,
    /// is not read.
    /// </summary>
    [Serializable]
    internal sealed class PropertyViewExpressionSelector<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Property,
        Identifier,
        Folded<ViewExpression, r>,
        ImmutableArray<Position>,
        r
    >
    {
        internal PropertyViewExpressionSelector()
        {
        }

        public override r
        Invoke(c ctx, Property node, Identifier s, Folded<ViewExpression, r> veacc, ImmutableArray<Position> p)
        =>
        veacc.ResultValue;

        internal static readonly PropertyViewExpressionSelector<c, r> Instance = new PropertyViewExpressionSelector<c, r>();
    }

    /// <summary>
    /// Passes through the folded result of the property's order-by list.
    /// </summary>
    [Serializable]
    internal sealed class PropertyOrderByListSelector<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Property,
        Identifier,
        Folded<FSharpList<OrderByExpression>, r>,
        ImmutableArray<Position>,
        r
    >
    {
        internal PropertyOrderByListSelector()
        {
        }

        public override r
        Invoke(c ctx, Property node, Identifier s, Folded<FSharpList<OrderByExpression>, r> obesacc, ImmutableArray<Position> p)
        =>
        obesacc.ResultValue;

        internal static readonly PropertyOrderByListSelector<c, r> Instance = new PropertyOrderByListSelector<c, r>();
    }

    /// <summary>
    /// Passes through the folded result of the property's condition list, so the list's own fold
    /// decides the value.
    /// </summary>
    [Serializable]
    internal sealed class PropertyConditionListSelector<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Property,
        Identifier,
        Folded<FSharpList<Condition>, r>,
        ImmutableArray<Position>,
        r
    >
    {
        internal PropertyConditionListSelector()
        {
        }

        public override r
        Invoke(c ctx, Property node, Identifier s, Folded<FSharpList<Condition>, r> leacc, ImmutableArray<Position> p)
        =>
        leacc.ResultValue;

        internal static readonly PropertyConditionListSelector<c, r> Instance = new PropertyConditionListSelector<c, r>();
    }

    [Serializable]
    internal sealed partial class CalcFormulaPicker<c, r>
        : OptimizedClosures.FSharpFunc<
        c,
        Property,
        Identifier,
        Folded<CalcFormula, r>,
        ImmutableArray<Position>,
        r
    >
    {
        /// <summary>
        /// Takes no arguments and sets no fields, so instances carry no per-object data.
        /// </summary>
        internal CalcFormulaPicker()
        {
        }
    }
}
