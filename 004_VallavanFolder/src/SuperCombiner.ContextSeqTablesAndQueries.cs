/*
 * Supplies the small function objects a folder calls to merge the accumulated sequences of a
 * syntax node's children into one sequence for the node. Most of them lazily append two or three
 * child accumulators' ResultValue sequences in argument order. The selectors pass one child's
 * ResultValue through unchanged, and the constant classes return a stored starting sequence. The
 * builders work in two stages: a first call captures the children's accumulators and returns a
 * closure, and only a later call with a position array produces the appended sequence. The
 * stateless classes expose one shared Instance per pair of type arguments.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder;

/// <summary>
/// Used by "supergenerated" folders to combine the accumulated values of the sub-elements of a Vallavan construct.
/// </summary>
public static partial class SuperCombiner
{
    // report combiner
    internal sealed partial class IdentifierDataItemsCombiner<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Positioning, Folded<Identifier, IEnumerable<TResult>>, Folded<ReportDataItems, IEnumerable<TResult>>, IEnumerable<TResult>>
    {
        /// <summary>
        /// The result is Seq.append of the identifier's sequence followed by the data items'
        /// sequence, and neither the context nor the positioning affects it. Append is lazy, so
        /// nothing from either part is produced until the returned sequence is enumerated, and each
        /// enumeration walks both parts again. For example, identifier results [x] and data item
        /// results [y; z] give x, y, z.
        /// </summary>
        public override IEnumerable<TResult> Invoke(TContext ctx, Positioning pos, Folded<Identifier, IEnumerable<TResult>> idacc, Folded<ReportDataItems, IEnumerable<TResult>> rdiacc)
        {
            return Microsoft.FSharp.Collections.SeqModule.Append(idacc.ResultValue, rdiacc.ResultValue);
        }

        /// <summary>
        /// A static field of a generic class exists once per closed type, so each TContext/TResult
        /// pair gets its own instance. The class declares no fields, so sharing the instance
        /// carries no state from one call to the next.
        /// </summary>
        internal static readonly IdentifierDataItemsCombiner<TContext, TResult> Instance = new IdentifierDataItemsCombiner<TContext, TResult>();
    }

    // field combiner
    [Serializable]
    internal sealed class IdentifierPropertyCombiner10<C, R> : OptimizedClosures.FSharpFunc<C, Folded<Identifier, IEnumerable<R>>, Folded<Property, IEnumerable<R>>, IEnumerable<R>>
    {
        internal IdentifierPropertyCombiner10()
        {
        }

        /// <summary>
        /// Identifier results come before property results, and swapping the arguments would change
        /// the order later consumers see. The context argument does not influence the output.
        /// </summary>
        public override IEnumerable<R> Invoke(C ctx, Folded<Identifier, IEnumerable<R>> idacc, Folded<Property, IEnumerable<R>> pacc)
        {
            return Microsoft.FSharp.Collections.SeqModule.Append(idacc.ResultValue, pacc.ResultValue);
        }

        internal static readonly IdentifierPropertyCombiner10<C, R> Instance = new IdentifierPropertyCombiner10<C, R>();
    }

    /// <summary>
    /// Turns a fixed sequence into a function of the context: every call returns the stored
    /// reference, whatever context is passed in.
    /// </summary>
    [Serializable]
    internal sealed class ConstantInitialSequence<C, R> : FSharpFunc<C, IEnumerable<R>>
    {
        /// <summary>
        /// This field is public and writable, so assigning a new sequence here changes what every
        /// later Invoke returns. The reference is handed out as it is, so every caller shares the
        /// same sequence object.
        /// </summary>
        public IEnumerable<R> initial;

        internal ConstantInitialSequence(IEnumerable<R> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// Returns the same reference on each call, and returns null if initial was constructed
        /// with null.
        /// </summary>
        public override IEnumerable<R> Invoke(C ctx)
        {
            return initial;
        }
    }

    // datasetchange combiner
    [Serializable]
    internal sealed class DataSetChangeCombiner2<C, R> : OptimizedClosures.FSharpFunc<C, Folded<DataSetChange, IEnumerable<R>>, Folded<DataSetChange, IEnumerable<R>>, IEnumerable<R>>
    {
        internal DataSetChangeCombiner2()
        {
        }

        /// <summary>
        /// Joins two data-set-change accumulators, first then second, with evaluation deferred
        /// until enumeration. An empty side adds nothing: [a] and [] yield just a.
        /// </summary>
        public override IEnumerable<R> Invoke(C ctx, Folded<DataSetChange, IEnumerable<R>> dsc1acc, Folded<DataSetChange, IEnumerable<R>> dsc2acc)
        {
            return Microsoft.FSharp.Collections.SeqModule.Append(dsc1acc.ResultValue, dsc2acc.ResultValue);
        }

        internal static readonly DataSetChangeCombiner2<C, R> Instance = new DataSetChangeCombiner2<C, R>();
    }

    // datasetchange item combiner
    [Serializable]
    internal sealed class ConcreteDataSetChangeSelector2<C, R> : OptimizedClosures.FSharpFunc<C, Folded<ConcreteDataSetChange, IEnumerable<R>>, ImmutableArray<Position>, IEnumerable<R>>
    {
        internal ConcreteDataSetChangeSelector2()
        {
        }

        /// <summary>
        /// Returns the concrete change's accumulated sequence object itself, without wrapping it.
        /// The position array does not influence the result.
        /// </summary>
        public override IEnumerable<R> Invoke(C ctx, Folded<ConcreteDataSetChange, IEnumerable<R>> cdscacc, ImmutableArray<Position> pos)
        {
            return cdscacc.ResultValue;
        }

        internal static readonly ConcreteDataSetChangeSelector2<C, R> Instance = new ConcreteDataSetChangeSelector2<C, R>();
    }

    /// <summary>
    /// Behaves like ConstantInitialSequence: each call returns the stored initial field, whatever
    /// the context.
    /// </summary>
    [Serializable]
    internal sealed class ConstantSeqThunk5<C, R> : FSharpFunc<C, IEnumerable<R>>
    {
        public IEnumerable<R> initial;

        internal ConstantSeqThunk5(IEnumerable<R> initial)
        {
            this.initial = initial;
        }

        public override IEnumerable<R> Invoke(C ctx)
        {
            return initial;
        }
    }

    // datasetkey combiner
    [Serializable]
    internal sealed class KeyCombiner2<C, R> : OptimizedClosures.FSharpFunc<C, Folded<Key, IEnumerable<R>>, Folded<Key, IEnumerable<R>>, IEnumerable<R>>
    {
        internal KeyCombiner2()
        {
        }

        /// <summary>
        /// Appends the second key's results after the first key's results, lazily, so key order in
        /// the output follows argument order.
        /// </summary>
        public override IEnumerable<R> Invoke(C ctx, Folded<Key, IEnumerable<R>> k1acc, Folded<Key, IEnumerable<R>> k2acc)
        {
            return Microsoft.FSharp.Collections.SeqModule.Append(k1acc.ResultValue, k2acc.ResultValue);
        }

        internal static readonly KeyCombiner2<C, R> Instance = new KeyCombiner2<C, R>();
    }

    /// <summary>
    /// Works in two stages. Invoke takes the context, a flag, a name and two child accumulators,
    /// and returns a closure over them; the sequence is only built when that closure is applied to
    /// a position array. The flag and the name are captured but do not enter the appended result.
    /// </summary>
    [Serializable]
    internal sealed class FieldsPropertyBuilder2<C, R> : OptimizedClosures.FSharpFunc<C, bool, Identifier, Folded<FSharpList<Identifier>, IEnumerable<R>>, Folded<Property, IEnumerable<R>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<R>>>
    {
        internal FieldsPropertyBuilder2()
        {
        }

        /// <summary>
        /// Each call allocates a new FieldsPropertyBuilderResult holding all five arguments, so the
        /// accumulators stay reachable for as long as the returned closure does.
        /// </summary>
        public override FSharpFunc<ImmutableArray<Position>, IEnumerable<R>> Invoke(C ctx, bool e, Identifier n, Folded<FSharpList<Identifier>, IEnumerable<R>> fieldsacc, Folded<Property, IEnumerable<R>> pacc)
        {
            return new FieldsPropertyBuilderResult<C, R>(this, ctx, e, n, fieldsacc, pacc);
        }

        internal static readonly FieldsPropertyBuilder2<C, R> Instance = new FieldsPropertyBuilder2<C, R>();
    }

    /// <summary>
    /// The closure returned by FieldsPropertyBuilder2. Its fields are public and writable, so
    /// changing fieldsacc or pacc after construction changes what a later Invoke returns.
    /// </summary>
    [Serializable]
    internal sealed class FieldsPropertyBuilderResult<C, R> : FSharpFunc<ImmutableArray<Position>, IEnumerable<R>>
    {
        public FieldsPropertyBuilder2<C, R> Factory;
        public C ctx;
        public bool e;
        public Identifier n;
        public Folded<FSharpList<Identifier>, IEnumerable<R>> fieldsacc;
        public Folded<Property, IEnumerable<R>> pacc;

        internal FieldsPropertyBuilderResult(FieldsPropertyBuilder2<C, R> factory, C ctx, bool e, Identifier n, Folded<FSharpList<Identifier>, IEnumerable<R>> fieldsacc, Folded<Property, IEnumerable<R>> pacc)
        {
            Factory = factory;
            this.ctx = ctx;
            this.e = e;
            this.n = n;
            this.fieldsacc = fieldsacc;
            this.pacc = pacc;
        }

        /// <summary>
        /// Yields the field-list results followed by the property results, and the position array p
        /// does not affect the output. For example, fields [f1; f2] and property [p1] give f1, f2,
        /// p1.
        /// </summary>
        public override IEnumerable<R> Invoke(ImmutableArray<Position> p)
        {
            return Microsoft.FSharp.Collections.SeqModule.Append(fieldsacc.ResultValue, pacc.ResultValue);
        }
    }

    // datasetkey item combiner
    [Serializable]
    internal sealed class KeySelector<C, R> : OptimizedClosures.FSharpFunc<C, Folded<Key, IEnumerable<R>>, ImmutableArray<Position>, IEnumerable<R>>
    {
        internal KeySelector()
        {
        }

        /// <summary>
        /// Hands back the key accumulator's sequence unchanged, so a key contributes exactly what
        /// its own fold produced.
        /// </summary>
        public override IEnumerable<R> Invoke(C ctx, Folded<Key, IEnumerable<R>> kacc, ImmutableArray<Position> p)
        {
            return kacc.ResultValue;
        }

        internal static readonly KeySelector<C, R> Instance = new KeySelector<C, R>();
    }

    [Serializable]
    internal sealed class FieldCombiner2<C, R> : OptimizedClosures.FSharpFunc<C, Folded<Field, IEnumerable<R>>, Folded<Field, IEnumerable<R>>, IEnumerable<R>>
    {
        internal FieldCombiner2()
        {
        }

        /// <summary>
        /// Appends the second field's results after the first field's results. Enumeration is
        /// deferred, and the context plays no part in the result.
        /// </summary>
        public override IEnumerable<R> Invoke(C ctx, Folded<Field, IEnumerable<R>> f1acc, Folded<Field, IEnumerable<R>> f2acc)
        {
            return Microsoft.FSharp.Collections.SeqModule.Append(f1acc.ResultValue, f2acc.ResultValue);
        }

        internal static readonly FieldCombiner2<C, R> Instance = new FieldCombiner2<C, R>();
    }

    // typedefinition combiner
    [Serializable]
    internal sealed class TypeDefinitionPropertyCombiner<C, R> : OptimizedClosures.FSharpFunc<C, Tuple<int, Identifier, TypeDefinition>, Folded<TypeDefinition, IEnumerable<R>>, Folded<Property, IEnumerable<R>>, ImmutableArray<Position>, IEnumerable<R>>
    {
        internal TypeDefinitionPropertyCombiner()
        {
        }

        /// <summary>
        /// The result is the type definition's sequence followed by the property's sequence. The
        /// tuple fh, with its int, identifier and type definition, is not read, and neither is the
        /// position array.
        /// </summary>
        public override IEnumerable<R> Invoke(C ctx, Tuple<int, Identifier, TypeDefinition> fh, Folded<TypeDefinition, IEnumerable<R>> tdacc, Folded<Property, IEnumerable<R>> pacc, ImmutableArray<Position> p)
        {
            return Microsoft.FSharp.Collections.SeqModule.Append(tdacc.ResultValue, pacc.ResultValue);
        }

        internal static readonly TypeDefinitionPropertyCombiner<C, R> Instance = new TypeDefinitionPropertyCombiner<C, R>();
    }

    // systemfield combiner
    [Serializable]
    internal sealed class SystemFieldSeqConstant<C, R> : OptimizedClosures.FSharpFunc<C, SystemField, IEnumerable<R>>
    {
        /// <summary>
        /// Returns initial for every system field, so each system-field leaf contributes the same
        /// sequence. If that sequence is not empty, it repeats once per leaf in the combined
        /// output.
        /// </summary>
        public IEnumerable<R> initial;

        internal SystemFieldSeqConstant(IEnumerable<R> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// Neither ctx nor sf is consulted. For example, with initial [s], two system fields merged
        /// through SystemFieldListCombiner3 give s, s.
        /// </summary>
        public override IEnumerable<R> Invoke(C ctx, SystemField sf)
        {
            return initial;
        }
    }

    // systemfield varargs combiner
    [Serializable]
    internal sealed class SystemFieldListCombiner3<C, R> : OptimizedClosures.FSharpFunc<C, Folded<SystemField, IEnumerable<R>>, Folded<FSharpList<SystemField>, IEnumerable<R>>, IEnumerable<R>>
    {
        internal SystemFieldListCombiner3()
        {
        }

        /// <summary>
        /// Puts the single system field's sequence before the list accumulator's sequence. For
        /// example, [a] followed by [b; c] gives a, b, c.
        /// </summary>
        public override IEnumerable<R> Invoke(C ctx, Folded<SystemField, IEnumerable<R>> sfacc, Folded<FSharpList<SystemField>, IEnumerable<R>> sfsacc)
        {
            return Microsoft.FSharp.Collections.SeqModule.Append(sfacc.ResultValue, sfsacc.ResultValue);
        }

        internal static readonly SystemFieldListCombiner3<C, R> Instance = new SystemFieldListCombiner3<C, R>();
    }

    [Serializable]
    internal sealed class IdentifierPropertyPositionCombiner2<C, R> : OptimizedClosures.FSharpFunc<C, Folded<Identifier, IEnumerable<R>>, Folded<Property, IEnumerable<R>>, ImmutableArray<Position>, IEnumerable<R>>
    {
        internal IdentifierPropertyPositionCombiner2()
        {
        }

        /// <summary>
        /// Uses the same order as IdentifierPropertyCombiner10, identifiers and then properties.
        /// The extra trailing position array has no effect on the result.
        /// </summary>
        public override IEnumerable<R> Invoke(C ctx, Folded<Identifier, IEnumerable<R>> idacc, Folded<Property, IEnumerable<R>> pacc, ImmutableArray<Position> p)
        {
            return Microsoft.FSharp.Collections.SeqModule.Append(idacc.ResultValue, pacc.ResultValue);
        }

        internal static readonly IdentifierPropertyPositionCombiner2<C, R> Instance = new IdentifierPropertyPositionCombiner2<C, R>();
    }

    // fields combiner
    [Serializable]
    internal sealed class FieldSelector2<C, R> : OptimizedClosures.FSharpFunc<C, Folded<Field, IEnumerable<R>>, ImmutableArray<Position>, IEnumerable<R>>
    {
        internal FieldSelector2()
        {
        }

        /// <summary>
        /// Returns the field accumulator's sequence object itself. Both the context and the
        /// positions are left out of the result.
        /// </summary>
        public override IEnumerable<R> Invoke(C ctx, Folded<Field, IEnumerable<R>> facc, ImmutableArray<Position> p)
        {
            return facc.ResultValue;
        }

        internal static readonly FieldSelector2<C, R> Instance = new FieldSelector2<C, R>();
    }

    /// <summary>
    /// Another constant-sequence function of the context. Each call returns the stored initial
    /// reference, and because the field is public, whatever it holds at call time is what gets
    /// returned.
    /// </summary>
    [Serializable]
    internal sealed class ConstantSeqClosure<C, R> : FSharpFunc<C, IEnumerable<R>>
    {
        public IEnumerable<R> initial;

        internal ConstantSeqClosure(IEnumerable<R> initial)
        {
            this.initial = initial;
        }

        public override IEnumerable<R> Invoke(C ctx)
        {
            return initial;
        }
    }

    // fieldgroup combiner
    [Serializable]
    internal sealed class FieldGroupCombiner3<C, R> : OptimizedClosures.FSharpFunc<C, Folded<FieldGroup, IEnumerable<R>>, Folded<FieldGroup, IEnumerable<R>>, IEnumerable<R>>
    {
        internal FieldGroupCombiner3()
        {
        }

        /// <summary>
        /// Concatenates two field-group accumulators, first then second. An empty first group
        /// leaves just the second group's results.
        /// </summary>
        public override IEnumerable<R> Invoke(C ctx, Folded<FieldGroup, IEnumerable<R>> fg1acc, Folded<FieldGroup, IEnumerable<R>> fg2acc)
        {
            return Microsoft.FSharp.Collections.SeqModule.Append(fg1acc.ResultValue, fg2acc.ResultValue);
        }

        internal static readonly FieldGroupCombiner3<C, R> Instance = new FieldGroupCombiner3<C, R>();
    }

    /// <summary>
    /// A two-stage builder like FieldsPropertyBuilder2, but it takes an optional int in place of
    /// the flag. Whether that option is Some or None does not change the sequence that is finally
    /// produced.
    /// </summary>
    [Serializable]
    internal sealed class OptionalIdentifierPropertyBuilder<C, R> : OptimizedClosures.FSharpFunc<C, FSharpOption<int>, Identifier, Folded<FSharpList<Identifier>, IEnumerable<R>>, Folded<Property, IEnumerable<R>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<R>>>
    {
        internal OptionalIdentifierPropertyBuilder()
        {
        }

        /// <summary>
        /// Allocates a fresh result closure on every call and captures all five arguments as they
        /// are.
        /// </summary>
        public override FSharpFunc<ImmutableArray<Position>, IEnumerable<R>> Invoke(C ctx, FSharpOption<int> no, Identifier id, Folded<FSharpList<Identifier>, IEnumerable<R>> fieldsacc, Folded<Property, IEnumerable<R>> pacc)
        {
            return new OptionalIdentifierPropertyBuilderResult<C, R>(this, ctx, no, id, fieldsacc, pacc);
        }

        internal static readonly OptionalIdentifierPropertyBuilder<C, R> Instance = new OptionalIdentifierPropertyBuilder<C, R>();
    }

    /// <summary>
    /// The closure returned by OptionalIdentifierPropertyBuilder. Its public fields are set once in
    /// the constructor, and Invoke reads fieldsacc and pacc only at call time.
    /// </summary>
    [Serializable]
    internal sealed class OptionalIdentifierPropertyBuilderResult<C, R> : FSharpFunc<ImmutableArray<Position>, IEnumerable<R>>
    {
        public OptionalIdentifierPropertyBuilder<C, R> Factory;
        public C ctx;
        public FSharpOption<int> no;
        public Identifier id;
        public Folded<FSharpList<Identifier>, IEnumerable<R>> fieldsacc;
        public Folded<Property, IEnumerable<R>> pacc;

        internal OptionalIdentifierPropertyBuilderResult(OptionalIdentifierPropertyBuilder<C, R> factory, C ctx, FSharpOption<int> no, Identifier id, Folded<FSharpList<Identifier>, IEnumerable<R>> fieldsacc, Folded<Property, IEnumerable<R>> pacc)
        {
            Factory = factory;
            this.ctx = ctx;
            this.no = no;
            this.id = id;
            this.fieldsacc = fieldsacc;
            this.pacc = pacc;
        }

        /// <summary>
        /// Yields the field-list results and then the property results, whatever positions are
        /// passed in.
        /// </summary>
        public override IEnumerable<R> Invoke(ImmutableArray<Position> p)
        {
            return Microsoft.FSharp.Collections.SeqModule.Append(fieldsacc.ResultValue, pacc.ResultValue);
        }
    }

    // fieldgroupmodification combiner
    [Serializable]
    internal sealed class FieldGroupModificationBuilder2<C, R> : OptimizedClosures.FSharpFunc<C, Folded<Identifier, IEnumerable<R>>, FieldGroupModification, Folded<FSharpList<Identifier>, IEnumerable<R>>, Folded<Property, IEnumerable<R>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<R>>>
    {
        internal FieldGroupModificationBuilder2()
        {
        }

        /// <summary>
        /// Captures four values: the identifier accumulator, the modification value, the field-list
        /// accumulator and the property accumulator. The returned closure produces their combined
        /// sequence when it is applied to a position array.
        /// </summary>
        public override FSharpFunc<ImmutableArray<Position>, IEnumerable<R>> Invoke(C ctx, Folded<Identifier, IEnumerable<R>> aidacc, FieldGroupModification fgm, Folded<FSharpList<Identifier>, IEnumerable<R>> fieldsacc, Folded<Property, IEnumerable<R>> pacc)
        {
            return new FieldGroupModificationBuilderResult<C, R>(this, ctx, aidacc, fgm, fieldsacc, pacc);
        }

        internal static readonly FieldGroupModificationBuilder2<C, R> Instance = new FieldGroupModificationBuilder2<C, R>();
    }

    /// <summary>
    /// The closure built by FieldGroupModificationBuilder2. Of the values it captures, only the
    /// three accumulators feed its output, and the modification fgm does not.
    /// </summary>
    [Serializable]
    internal sealed class FieldGroupModificationBuilderResult<C, R> : FSharpFunc<ImmutableArray<Position>, IEnumerable<R>>
    {
        public FieldGroupModificationBuilder2<C, R> Factory;
        public C ctx;
        public Folded<Identifier, IEnumerable<R>> aidacc;
        public FieldGroupModification fgm;
        public Folded<FSharpList<Identifier>, IEnumerable<R>> fieldsacc;
        public Folded<Property, IEnumerable<R>> pacc;

        internal FieldGroupModificationBuilderResult(FieldGroupModificationBuilder2<C, R> factory, C ctx, Folded<Identifier, IEnumerable<R>> aidacc, FieldGroupModification fgm, Folded<FSharpList<Identifier>, IEnumerable<R>> fieldsacc, Folded<Property, IEnumerable<R>> pacc)
        {
            Factory = factory;
            this.ctx = ctx;
            this.aidacc = aidacc;
            this.fgm = fgm;
            this.fieldsacc = fieldsacc;
            this.pacc = pacc;
        }

        /// <summary>
        /// The nested append yields identifier results, then field results, then property results.
        /// For example, [a], [b; c] and [d] give a, b, c, d. An empty middle part simply drops out,
        /// so [a], [] and [d] give a, d.
        /// </summary>
        public override IEnumerable<R> Invoke(ImmutableArray<Position> p)
        {
            return Microsoft.FSharp.Collections.SeqModule.Append(Microsoft.FSharp.Collections.SeqModule.Append(aidacc.ResultValue, fieldsacc.ResultValue), pacc.ResultValue);
        }
    }

    // fieldgroup in fieldgroups combiner
    [Serializable]
    internal sealed class FieldGroupSelector3<C, R> : OptimizedClosures.FSharpFunc<C, Folded<FieldGroup, IEnumerable<R>>, ImmutableArray<Position>, IEnumerable<R>>
    {
        internal FieldGroupSelector3()
        {
        }

        /// <summary>
        /// Passes a field group's sequence through unchanged, so a group inside a collection
        /// contributes exactly its own fold.
        /// </summary>
        public override IEnumerable<R> Invoke(C ctx, Folded<FieldGroup, IEnumerable<R>> fgacc, ImmutableArray<Position> p)
        {
            return fgacc.ResultValue;
        }

        internal static readonly FieldGroupSelector3<C, R> Instance = new FieldGroupSelector3<C, R>();
    }

    // query element in queryelements combiner
    [Serializable]
    internal sealed class QueryElementSelector3<C, R> : OptimizedClosures.FSharpFunc<C, Folded<QueryElement, IEnumerable<R>>, ImmutableArray<Position>, IEnumerable<R>>
    {
        internal QueryElementSelector3()
        {
        }

        /// <summary>
        /// Returns the query element's accumulated sequence as it is, and the position array does
        /// not change it.
        /// </summary>
        public override IEnumerable<R> Invoke(C ctx, Folded<QueryElement, IEnumerable<R>> eacc, ImmutableArray<Position> p)
        {
            return eacc.ResultValue;
        }

        internal static readonly QueryElementSelector3<C, R> Instance = new QueryElementSelector3<C, R>();
    }

    /// <summary>
    /// The last constant-sequence function: every Invoke returns the stored initial field, whatever
    /// the context.
    /// </summary>
    [Serializable]
    internal sealed class ConstantSeqValue<C, R> : FSharpFunc<C, IEnumerable<R>>
    {
        public IEnumerable<R> initial;

        internal ConstantSeqValue(IEnumerable<R> initial)
        {
            this.initial = initial;
        }

        public override IEnumerable<R> Invoke(C ctx)
        {
            return initial;
        }
    }
}
