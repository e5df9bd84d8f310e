/*
 * Supplies ready-made function objects for a fold whose result type is F# Unit, one shared static
 * Instance per context type for most of them. Each class derives from an FSharp.Core function
 * type, so F# code can call it as a curried function, and the OptimizedClosures bases let a caller
 * pass all arguments in one Invoke call. Classes that receive a single Folded value plus positions
 * return that value's ResultValue; the merge, visit and thunk classes return null, the runtime
 * form of Unit. The factory classes take every argument but the positions and return a closure
 * that keeps them until the positions are supplied.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using System.Collections.Immutable;

namespace Vallavan.Folder;

public static partial class SuperCombiner
{
    internal sealed partial class ConcreteDataSetChangeFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<ConcreteDataSetChange, Unit>, ImmutableArray<Position>, Unit>
    {
        /// <summary>
        /// Called with the context, the folded child and its positions in a single Invoke, so no
        /// intermediate closure is built per argument.
        /// </summary>
        public override Unit Invoke(TContext ctx, Folded<ConcreteDataSetChange, Unit> cdscacc, ImmutableArray<Position> pos)
        {
            // The node's result is its folded child's result, passed through unchanged; context
            // and positions do not affect it.
            return cdscacc.ResultValue;
        }

        /// <summary>
        /// One shared instance is created for each TContext type argument. The class holds no state, so
        /// every caller can use the same object.
        /// </summary>
        internal static readonly ConcreteDataSetChangeFolder<TContext> Instance = new ConcreteDataSetChangeFolder<TContext>();
    }

    /// <summary>
    /// Produces Unit from the context alone, for a fold step that has no child values to combine.
    /// </summary>
    internal sealed class UnitThunk5<Ctx> : FSharpFunc<Ctx, Unit>
    {
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create instances;
        /// Instance gives callers one object per Ctx.
        /// </summary>
        internal UnitThunk5()
        {
        }

        public override Unit Invoke(Ctx ctx)
        {
            // F# represents the Unit value as null at runtime, so returning null is returning ().
            return null;
        }

        /// <summary>
        /// A static field of a generic class exists once per closed type, so UnitThunk5&lt;A&gt;
        /// and UnitThunk5&lt;B&gt; each get their own object, created during that type's static
        /// initialization.
        /// </summary>
        internal static readonly UnitThunk5<Ctx> Instance = new UnitThunk5<Ctx>();
    }

    /// <summary>
    /// Combines two folded keys into one result; both inputs already carry Unit, so the outcome
    /// does not depend on them.
    /// </summary>
    internal sealed class KeyMergeReducer<Ctx> : OptimizedClosures.FSharpFunc<Ctx, Folded<Key, Unit>, Folded<Key, Unit>, Unit>
    {
        internal KeyMergeReducer()
        {
        }

        public override Unit Invoke(Ctx ctx, Folded<Key, Unit> k1acc, Folded<Key, Unit> k2acc)
        {
            // The same null Unit comes back for any pair of inputs, so the order in which keys are
            // merged cannot change the result.
            return null;
        }

        internal static readonly KeyMergeReducer<Ctx> Instance = new KeyMergeReducer<Ctx>();
    }

    /// <summary>
    /// Takes five arguments and returns a function that still awaits the positions, so a caller
    /// supplies the positions as a separate, later call.
    /// </summary>
    internal sealed class PropertyBuilderFactory<Ctx> : OptimizedClosures.FSharpFunc<Ctx, bool, Identifier, Folded<FSharpList<Identifier>, Unit>, Folded<Property, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>
    {
        internal PropertyBuilderFactory()
        {
        }

        public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(Ctx ctx, bool e, Identifier n, Folded<FSharpList<Identifier>, Unit> fieldsacc, Folded<Property, Unit> pacc)
        {
            // A new closure is allocated on each call because it holds this call's arguments;
            // unlike the factory, it cannot be shared between callers.
            return new PropertyBuilderClosure<Ctx>(this, ctx, e, n, fieldsacc, pacc);
        }

        internal static readonly PropertyBuilderFactory<Ctx> Instance = new PropertyBuilderFactory<Ctx>();
    }

    internal sealed class PropertyBuilderClosure<Ctx> : FSharpFunc<ImmutableArray<Position>, Unit>
    {
        /// <summary>
        /// Back-reference to the factory that created this closure.
        /// </summary>
        public PropertyBuilderFactory<Ctx> Owner;
        public Ctx ctx;
        /// <summary>
        /// Holds the boolean the factory received as e.
        /// </summary>
        public bool Flag;
        public Identifier Name;
        public Folded<FSharpList<Identifier>, Unit> fieldsacc;
        public Folded<Property, Unit> pacc;

        /// <summary>
        /// Only code in this assembly builds these closures; the constructor copies each factory
        /// argument into a field so the later Invoke can reach it.
        /// </summary>
        internal PropertyBuilderClosure(PropertyBuilderFactory<Ctx> owner, Ctx ctx, bool e, Identifier n, Folded<FSharpList<Identifier>, Unit> fieldsacc, Folded<Property, Unit> pacc)
        {
            Owner = owner;
            this.ctx = ctx;
            Flag = e;
            Name = n;
            this.fieldsacc = fieldsacc;
            this.pacc = pacc;
        }

        /// <summary>
        /// Second stage of the call: receives the positions after the factory has captured the
        /// other five arguments.
        /// </summary>
        public override Unit Invoke(ImmutableArray<Position> p)
        {
            // Yields Unit whatever values the fields hold.
            return null;
        }
    }

    /// <summary>
    /// Lifts a folded key's result to the enclosing step, regardless of context and positions.
    /// </summary>
    internal sealed class KeyResultSelector<Ctx> : OptimizedClosures.FSharpFunc<Ctx, Folded<Key, Unit>, ImmutableArray<Position>, Unit>
    {
        internal KeyResultSelector()
        {
        }

        public override Unit Invoke(Ctx ctx, Folded<Key, Unit> kacc, ImmutableArray<Position> p)
        {
            // With Unit as the fold's result type, ResultValue is itself Unit, so this returns
            // Unit in every case.
            return kacc.ResultValue;
        }

        internal static readonly KeyResultSelector<Ctx> Instance = new KeyResultSelector<Ctx>();
    }

    /// <summary>
    /// Merges two folded fields in one call and, like the key merge, yields null as Unit.
    /// </summary>
    internal sealed class FieldMergeReducer<Ctx> : OptimizedClosures.FSharpFunc<Ctx, Folded<Field, Unit>, Folded<Field, Unit>, Unit>
    {
        internal FieldMergeReducer()
        {
        }

        public override Unit Invoke(Ctx ctx, Folded<Field, Unit> f1acc, Folded<Field, Unit> f2acc)
        {
            return null;
        }

        internal static readonly FieldMergeReducer<Ctx> Instance = new FieldMergeReducer<Ctx>();
    }

    /// <summary>
    /// Takes all five arguments at once, positions included, so it returns Unit directly instead of
    /// handing back a closure like the factories do.
    /// </summary>
    internal sealed class TypeDefinitionMerger<Ctx> : OptimizedClosures.FSharpFunc<Ctx, System.Tuple<int, Identifier, TypeDefinition>, Folded<TypeDefinition, Unit>, Folded<Property, Unit>, ImmutableArray<Position>, Unit>
    {
        internal TypeDefinitionMerger()
        {
        }

        public override Unit Invoke(Ctx ctx, System.Tuple<int, Identifier, TypeDefinition> fh, Folded<TypeDefinition, Unit> tdacc, Folded<Property, Unit> pacc, ImmutableArray<Position> p)
        {
            // The tuple's int, identifier and type definition do not affect the result, which is
            // Unit.
            return null;
        }

        internal static readonly TypeDefinitionMerger<Ctx> Instance = new TypeDefinitionMerger<Ctx>();
    }

    /// <summary>
    /// Receives a SystemField itself rather than a Folded wrapper, so it is a leaf step with no
    /// child result to pass on.
    /// </summary>
    internal sealed class SystemFieldVisitor<Ctx> : OptimizedClosures.FSharpFunc<Ctx, SystemField, Unit>
    {
        internal SystemFieldVisitor()
        {
        }

        public override Unit Invoke(Ctx ctx, SystemField sf)
        {
            return null;
        }

        internal static readonly SystemFieldVisitor<Ctx> Instance = new SystemFieldVisitor<Ctx>();
    }

    /// <summary>
    /// Combines one folded system field with a folded list of system fields; the result is Unit for
    /// any list, including an empty one.
    /// </summary>
    internal sealed class SystemFieldListMerger<Ctx> : OptimizedClosures.FSharpFunc<Ctx, Folded<SystemField, Unit>, Folded<FSharpList<SystemField>, Unit>, Unit>
    {
        internal SystemFieldListMerger()
        {
        }

        public override Unit Invoke(Ctx ctx, Folded<SystemField, Unit> sfacc, Folded<FSharpList<SystemField>, Unit> sfsacc)
        {
            return null;
        }

        internal static readonly SystemFieldListMerger<Ctx> Instance = new SystemFieldListMerger<Ctx>();
    }

    /// <summary>
    /// Combines a folded identifier and a folded property at the given positions in a single
    /// four-argument call.
    /// </summary>
    internal sealed class IdentifierPropertyMerger<Ctx> : OptimizedClosures.FSharpFunc<Ctx, Folded<Identifier, Unit>, Folded<Property, Unit>, ImmutableArray<Position>, Unit>
    {
        internal IdentifierPropertyMerger()
        {
        }

        public override Unit Invoke(Ctx ctx, Folded<Identifier, Unit> idacc, Folded<Property, Unit> pacc, ImmutableArray<Position> p)
        {
            // Returns Unit, the only value this step can produce.
            return null;
        }

        internal static readonly IdentifierPropertyMerger<Ctx> Instance = new IdentifierPropertyMerger<Ctx>();
    }

    /// <summary>
    /// Lifts a folded field's result to the enclosing step in the same way keys are lifted.
    /// </summary>
    internal sealed class FieldResultSelector<Ctx> : OptimizedClosures.FSharpFunc<Ctx, Folded<Field, Unit>, ImmutableArray<Position>, Unit>
    {
        internal FieldResultSelector()
        {
        }

        public override Unit Invoke(Ctx ctx, Folded<Field, Unit> facc, ImmutableArray<Position> p)
        {
            // ResultValue here is Unit, so the field's folded result is handed on unchanged.
            return facc.ResultValue;
        }

        internal static readonly FieldResultSelector<Ctx> Instance = new FieldResultSelector<Ctx>();
    }

    /// <summary>
    /// Same shape as UnitThunk5: a one-argument function from the context to Unit, shared through
    /// Instance.
    /// </summary>
    internal sealed class EmptyUnitThunk<Ctx> : FSharpFunc<Ctx, Unit>
    {
        internal EmptyUnitThunk()
        {
        }

        public override Unit Invoke(Ctx ctx)
        {
            return null;
        }

        internal static readonly EmptyUnitThunk<Ctx> Instance = new EmptyUnitThunk<Ctx>();
    }

    /// <summary>
    /// Merges two folded field groups; the result is Unit whichever groups are given.
    /// </summary>
    internal sealed class FieldGroupMerger2<Ctx> : OptimizedClosures.FSharpFunc<Ctx, Folded<FieldGroup, Unit>, Folded<FieldGroup, Unit>, Unit>
    {
        internal FieldGroupMerger2()
        {
        }

        public override Unit Invoke(Ctx ctx, Folded<FieldGroup, Unit> fg1acc, Folded<FieldGroup, Unit> fg2acc)
        {
            return null;
        }

        internal static readonly FieldGroupMerger2<Ctx> Instance = new FieldGroupMerger2<Ctx>();
    }

    /// <summary>
    /// Factory for a closure over an optional number; F# represents None as null at runtime, so no
    /// is null when no number is present.
    /// </summary>
    internal sealed class OptionalIdentifierBuilderFactory<Ctx> : OptimizedClosures.FSharpFunc<Ctx, FSharpOption<int>, Identifier, Folded<FSharpList<Identifier>, Unit>, Folded<Property, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>
    {
        internal OptionalIdentifierBuilderFactory()
        {
        }

        public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(Ctx ctx, FSharpOption<int> no, Identifier id, Folded<FSharpList<Identifier>, Unit> fieldsacc, Folded<Property, Unit> pacc)
        {
            // Captures no exactly as given, so a None reaches the closure as a null field.
            return new OptionalIdentifierBuilderClosure<Ctx>(this, ctx, no, id, fieldsacc, pacc);
        }

        internal static readonly OptionalIdentifierBuilderFactory<Ctx> Instance = new OptionalIdentifierBuilderFactory<Ctx>();
    }

    internal sealed class OptionalIdentifierBuilderClosure<Ctx> : FSharpFunc<ImmutableArray<Position>, Unit>
    {
        public OptionalIdentifierBuilderFactory<Ctx> Owner;
        public Ctx ctx;
        /// <summary>
        /// Null when the factory received None; otherwise a Some holding the int.
        /// </summary>
        public FSharpOption<int> Number;
        public Identifier Identifier;
        public Folded<FSharpList<Identifier>, Unit> fieldsacc;
        public Folded<Property, Unit> pacc;

        internal OptionalIdentifierBuilderClosure(OptionalIdentifierBuilderFactory<Ctx> owner, Ctx ctx, FSharpOption<int> no, Identifier id, Folded<FSharpList<Identifier>, Unit> fieldsacc, Folded<Property, Unit> pacc)
        {
            Owner = owner;
            this.ctx = ctx;
            Number = no;
            Identifier = id;
            this.fieldsacc = fieldsacc;
            this.pacc = pacc;
        }

        /// <summary>
        /// Positions stage of the optional-number builder; returns Unit.
        /// </summary>
        public override Unit Invoke(ImmutableArray<Position> p)
        {
            return null;
        }
    }

    /// <summary>
    /// Receives an already-folded identifier alongside a raw FieldGroupModification and keeps both
    /// for the positions stage.
    /// </summary>
    internal sealed class FieldGroupModificationFactory<Ctx> : OptimizedClosures.FSharpFunc<Ctx, Folded<Identifier, Unit>, FieldGroupModification, Folded<FSharpList<Identifier>, Unit>, Folded<Property, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>
    {
        internal FieldGroupModificationFactory()
        {
        }

        public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(Ctx ctx, Folded<Identifier, Unit> aidacc, FieldGroupModification fgm, Folded<FSharpList<Identifier>, Unit> fieldsacc, Folded<Property, Unit> pacc)
        {
            // Allocates one closure per call, because the captured modification and accumulators
            // differ from call to call.
            return new FieldGroupModificationClosure<Ctx>(this, ctx, aidacc, fgm, fieldsacc, pacc);
        }

        internal static readonly FieldGroupModificationFactory<Ctx> Instance = new FieldGroupModificationFactory<Ctx>();
    }

    internal sealed class FieldGroupModificationClosure<Ctx> : FSharpFunc<ImmutableArray<Position>, Unit>
    {
        public FieldGroupModificationFactory<Ctx> Owner;
        public Ctx ctx;
        public Folded<Identifier, Unit> aidacc;
        public FieldGroupModification Modification;
        public Folded<FSharpList<Identifier>, Unit> fieldsacc;
        public Folded<Property, Unit> pacc;

        internal FieldGroupModificationClosure(FieldGroupModificationFactory<Ctx> owner, Ctx ctx, Folded<Identifier, Unit> aidacc, FieldGroupModification fgm, Folded<FSharpList<Identifier>, Unit> fieldsacc, Folded<Property, Unit> pacc)
        {
            Owner = owner;
            this.ctx = ctx;
            this.aidacc = aidacc;
            Modification = fgm;
            this.fieldsacc = fieldsacc;
            this.pacc = pacc;
        }

        public override Unit Invoke(ImmutableArray<Position> p)
        {
            // Returns Unit whatever modification was captured.
            return null;
        }
    }

    /// <summary>
    /// Lifts a folded field group's result to the enclosing step, regardless of context and
    /// positions.
    /// </summary>
    internal sealed class FieldGroupResultSelector<Ctx> : OptimizedClosures.FSharpFunc<Ctx, Folded<FieldGroup, Unit>, ImmutableArray<Position>, Unit>
    {
        internal FieldGroupResultSelector()
        {
        }

        public override Unit Invoke(Ctx ctx, Folded<FieldGroup, Unit> fgacc, ImmutableArray<Position> p)
        {
            return fgacc.ResultValue;
        }

        internal static readonly FieldGroupResultSelector<Ctx> Instance = new FieldGroupResultSelector<Ctx>();
    }

    /// <summary>
    /// Lifts a folded query element's result to the enclosing step in the same way.
    /// </summary>
    internal sealed class QueryElementResultSelector<Ctx> : OptimizedClosures.FSharpFunc<Ctx, Folded<QueryElement, Unit>, ImmutableArray<Position>, Unit>
    {
        internal QueryElementResultSelector()
        {
        }

        public override Unit Invoke(Ctx ctx, Folded<QueryElement, Unit> eacc, ImmutableArray<Position> p)
        {
            return eacc.ResultValue;
        }

        internal static readonly QueryElementResultSelector<Ctx> Instance = new QueryElementResultSelector<Ctx>();
    }

    /// <summary>
    /// A third context-to-Unit function of the same shape as UnitThunk5 and EmptyUnitThunk.
    /// </summary>
    internal sealed class DefaultUnitThunk<Ctx> : FSharpFunc<Ctx, Unit>
    {
        internal DefaultUnitThunk()
        {
        }

        public override Unit Invoke(Ctx ctx)
        {
            return null;
        }

        internal static readonly DefaultUnitThunk<Ctx> Instance = new DefaultUnitThunk<Ctx>();
    }

    /// <summary>
    /// Merges two folded query elements into Unit.
    /// </summary>
    internal sealed class QueryElementMerger2<Ctx> : OptimizedClosures.FSharpFunc<Ctx, Folded<QueryElement, Unit>, Folded<QueryElement, Unit>, Unit>
    {
        internal QueryElementMerger2()
        {
        }

        public override Unit Invoke(Ctx ctx, Folded<QueryElement, Unit> e1acc, Folded<QueryElement, Unit> e2acc)
        {
            return null;
        }

        internal static readonly QueryElementMerger2<Ctx> Instance = new QueryElementMerger2<Ctx>();
    }

    /// <summary>
    /// Lifts a folded abstract query element's result, passing Unit on unchanged.
    /// </summary>
    internal sealed class AbstractQueryElementResultSelector<Ctx> : OptimizedClosures.FSharpFunc<Ctx, Folded<AbstractQueryElement, Unit>, ImmutableArray<Position>, Unit>
    {
        internal AbstractQueryElementResultSelector()
        {
        }

        public override Unit Invoke(Ctx ctx, Folded<AbstractQueryElement, Unit> aqeacc, ImmutableArray<Position> p)
        {
            return aqeacc.ResultValue;
        }

        internal static readonly AbstractQueryElementResultSelector<Ctx> Instance = new AbstractQueryElementResultSelector<Ctx>();
    }

    /// <summary>
    /// Captures an identifier, an ObjectReference, a folded query element and a folded property,
    /// then waits for the positions.
    /// </summary>
    internal sealed class ObjectReferenceBuilderFactory<Ctx> : OptimizedClosures.FSharpFunc<Ctx, Identifier, ObjectReference, Folded<QueryElement, Unit>, Folded<Property, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>
    {
        internal ObjectReferenceBuilderFactory()
        {
        }

        public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(Ctx ctx, Identifier id, ObjectReference tref, Folded<QueryElement, Unit> qeacc, Folded<Property, Unit> pracc)
        {
            // The tref argument is stored as given; a fresh closure is made per call.
            return new ObjectReferenceBuilderClosure<Ctx>(this, ctx, id, tref, qeacc, pracc);
        }

        internal static readonly ObjectReferenceBuilderFactory<Ctx> Instance = new ObjectReferenceBuilderFactory<Ctx>();
    }

    internal sealed class ObjectReferenceBuilderClosure<Ctx> : FSharpFunc<ImmutableArray<Position>, Unit>
    {
        public ObjectReferenceBuilderFactory<Ctx> Owner;
        public Ctx ctx;
        public Identifier Identifier;
        public ObjectReference tref;
        /// <summary>
        /// Holds the folded query element the factory received as qeacc.
        /// </summary>
        public Folded<QueryElement, Unit> QueryElementAccumulator;
        public Folded<Property, Unit> pracc;

        internal ObjectReferenceBuilderClosure(ObjectReferenceBuilderFactory<Ctx> owner, Ctx ctx, Identifier id, ObjectReference tref, Folded<QueryElement, Unit> qeacc, Folded<Property, Unit> pracc)
        {
            Owner = owner;
            this.ctx = ctx;
            Identifier = id;
            this.tref = tref;
            QueryElementAccumulator = qeacc;
            this.pracc = pracc;
        }

        /// <summary>
        /// Receives the positions last, completing the six-argument call started by the factory.
        /// </summary>
        public override Unit Invoke(ImmutableArray<Position> positions)
        {
            return null;
        }
    }

    /// <summary>
    /// Takes every argument, positions included, in one call, so no closure is created; it pairs an
    /// identifier with a folded optional identifier and a folded property.
    /// </summary>
    internal sealed class OptionalFieldMerger<Ctx> : OptimizedClosures.FSharpFunc<Ctx, Identifier, Folded<FSharpOption<Identifier>, Unit>, Folded<Property, Unit>, ImmutableArray<Position>, Unit>
    {
        internal OptionalFieldMerger()
        {
        }

        public override Unit Invoke(Ctx ctx, Identifier id, Folded<FSharpOption<Identifier>, Unit> fieldacc, Folded<Property, Unit> pracc, ImmutableArray<Position> positions)
        {
            // Returns Unit whether the folded option was Some or None.
            return null;
        }

        /// <summary>
        /// Shared per Ctx like the other Instance fields, so repeated folds reuse one object.
        /// </summary>
        internal static readonly OptionalFieldMerger<Ctx> Instance = new OptionalFieldMerger<Ctx>();
    }
}
