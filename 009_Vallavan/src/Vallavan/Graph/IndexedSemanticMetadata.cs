/*
 * Holds eight immutable tables of semantic metadata about values of T. Each slot table is indexed
 * by the integer that a T value unboxes to, and a ValueNone slot means that index has no entry.
 * The constructor stores the tables as given and the properties expose them unchanged. The lookup
 * methods unbox a value to its index, read the slot and throw ArgumentOutOfRangeException when the
 * slot is empty; IsArray builds on the PropertyType lookup. Equality compares all eight fields
 * directly, while ordering, hashing and comparer-based equality hand some or all of the work to
 * SemanticMetadataComparers.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Support;
using System;
using System.Collections;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.PrintfModule;
namespace Vallavan.Graph
{
    /// <summary>
    /// Concretized semantic metadata associated with some set of values.
    ///
    /// Each table is indexed by the raw integer value of an element and
    /// holds its literal, raw constant, property type, element type or super edge.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class IndexedSemanticMetadata<T> : IEquatable<IndexedSemanticMetadata<T>>, IStructuralEquatable, IComparable<IndexedSemanticMetadata<T>>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// One slot per raw index. Like the other slot tables, it marks an index with no entry as
        /// ValueNone rather than leaving it out, so positions stay aligned with raw values.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ImmutableArray<FSharpValueOption<T>> ValueSlots;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ImmutableArray<FSharpValueOption<int>> RawConstantSlots;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ImmutableArray<FSharpValueOption<string>> LiteralSlots;
        /// <summary>
        /// Unlike the slot tables, the literal set and literal map are keyed by string rather than
        /// by raw index. Nothing in this class checks that they agree with LiteralSlots.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpSet<string> LiteralSetItems;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpMap<string, T> LiteralMapItems;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ImmutableArray<FSharpValueOption<PropertyType>> PropertyTypeSlots;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ImmutableArray<FSharpValueOption<PropertyType>> ElementTypeSlots;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ImmutableArray<FSharpValueOption<SuperEdge>> SuperEdgeSlots;

        /// <summary>
        /// The properties return the stored tables directly. ImmutableArray is a struct wrapper
        /// over immutable storage, so callers see the same data and cannot change it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public ImmutableArray<FSharpValueOption<T>> Values
        {
            [DebuggerNonUserCode]
            get
            {
                return ValueSlots;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public ImmutableArray<FSharpValueOption<int>> RawConstantValues
        {
            [DebuggerNonUserCode]
            get
            {
                return RawConstantSlots;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public ImmutableArray<FSharpValueOption<string>> Literals
        {
            [DebuggerNonUserCode]
            get
            {
                return LiteralSlots;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpSet<string> LiteralSet
        {
            [DebuggerNonUserCode]
            get
            {
                return LiteralSetItems;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpMap<string, T> LiteralMap
        {
            [DebuggerNonUserCode]
            get
            {
                return LiteralMapItems;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public ImmutableArray<FSharpValueOption<PropertyType>> PropertyTypes
        {
            [DebuggerNonUserCode]
            get
            {
                return PropertyTypeSlots;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public ImmutableArray<FSharpValueOption<PropertyType>> ElementTypes
        {
            [DebuggerNonUserCode]
            get
            {
                return ElementTypeSlots;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public ImmutableArray<FSharpValueOption<SuperEdge>> SuperEdges
        {
            [DebuggerNonUserCode]
            get
            {
                return SuperEdgeSlots;
            }
        }

        /// <summary>
        /// Stores every argument unchanged, with no length or consistency checks. A default
        /// ImmutableArray or tables of differing lengths are accepted here and only fail when a
        /// lookup indexes them. DynamicDependency keeps the fields and properties from being
        /// trimmed away, since reflection-based %A printing reads them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IndexedSemanticMetadata<>))]
        public IndexedSemanticMetadata(ImmutableArray<FSharpValueOption<T>> values, ImmutableArray<FSharpValueOption<int>> rawConstantValues, ImmutableArray<FSharpValueOption<string>> literals, FSharpSet<string> literalSet, FSharpMap<string, T> literalMap, ImmutableArray<FSharpValueOption<PropertyType>> propertyTypes, ImmutableArray<FSharpValueOption<PropertyType>> elementTypes, ImmutableArray<FSharpValueOption<SuperEdge>> superEdges)
        {
            ValueSlots = values;
            RawConstantSlots = rawConstantValues;
            LiteralSlots = literals;
            LiteralSetItems = literalSet;
            LiteralMapItems = literalMap;
            PropertyTypeSlots = propertyTypes;
            ElementTypeSlots = elementTypes;
            SuperEdgeSlots = superEdges;
        }

        public override string ToString()
        {
            // %+A prints the record with F# structured formatting, including the contents of every
            // table, so the output grows with table size.
            return PrintFormatToString<FSharpFunc<IndexedSemanticMetadata<T>, string>>(new PrintfFormat<FSharpFunc<IndexedSemanticMetadata<T>, string>, Unit, string, string, IndexedSemanticMetadata<T>>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by Values first, then RawConstantValues, then Literals, each with F# generic
        /// comparison, and returns at the first nonzero result. Only when all three tie does
        /// SemanticMetadataComparers.CompareMetadata decide. A non-null instance sorts after a null
        /// argument, which returns 1.
        /// </summary>
        public int CompareTo(IndexedSemanticMetadata<T> obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    var a = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ImmutableArray<FSharpValueOption<T>>>(LanguagePrimitives.GenericComparer, ValueSlots, obj.ValueSlots);

                    if (a < 0)
                    {
                        return a;
                    }
                    else if (a > 0)
                    {
                        return a;
                    }

                    var b = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ImmutableArray<FSharpValueOption<int>>>(LanguagePrimitives.GenericComparer, RawConstantSlots, obj.RawConstantSlots);

                    if (b < 0)
                    {
                        return b;
                    }
                    else if (b > 0)
                    {
                        return b;
                    }

                    var c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ImmutableArray<FSharpValueOption<string>>>(LanguagePrimitives.GenericComparer, LiteralSlots, obj.LiteralSlots);

                    if (c < 0)
                    {
                        return c;
                    }
                    else if (c > 0)
                    {
                        return c;
                    }

                    return SemanticMetadataComparers.CompareMetadata<T>(this, obj, null);
                }

                return 1;
            }
            return obj == null ? 0 : -1;
        }

        /// <summary>
        /// Casts without a type check, so an argument of another type throws InvalidCastException.
        /// Null casts to null and is handled by the typed overload.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((IndexedSemanticMetadata<T>)obj);
        }

        /// <summary>
        /// Follows the same order as the typed CompareTo, but passes the supplied comparer into
        /// each table comparison and into CompareMetadataWithComparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            IndexedSemanticMetadata<T> a = (IndexedSemanticMetadata<T>)obj;

            if (this != null)
            {
                if ((IndexedSemanticMetadata<T>)obj != null)
                {
                    var b = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ImmutableArray<FSharpValueOption<T>>>(comp, ValueSlots, a.ValueSlots);

                    if (b < 0)
                    {
                        return b;
                    }
                    else if (b > 0)
                    {
                        return b;
                    }

                    var c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ImmutableArray<FSharpValueOption<int>>>(comp, RawConstantSlots, a.RawConstantSlots);

                    if (c < 0)
                    {
                        return c;
                    }
                    else if (c > 0)
                    {
                        return c;
                    }

                    var d = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ImmutableArray<FSharpValueOption<string>>>(comp, LiteralSlots, a.LiteralSlots);

                    if (d < 0)
                    {
                        return d;
                    }
                    else if (d > 0)
                    {
                        return d;
                    }

                    return SemanticMetadataComparers.CompareMetadataWithComparer<T>(comp, this, a, null);
                }

                return 1;
            }
            return (IndexedSemanticMetadata<T>)obj == null ? 0 : -1;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The hash comes entirely from GetMetadataHash with the given comparer. Keep it
            // consistent with MetadataEquals, which the comparer-taking Equals uses.
            return this == null ? 0 : SemanticMetadataComparers.GetMetadataHash<T>(comp, this, null);
        }

        public override int GetHashCode()
        {
            // Supplies the F# generic equality comparer, so the parameterless hash lines up with
            // structural equality.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(IndexedSemanticMetadata<T> obj, IEqualityComparer comp)
        {
            // Delegates to MetadataEquals with the given comparer once both sides are non-null.
            return (this != null) ? (obj != null && SemanticMetadataComparers.MetadataEquals<T>(this, obj, comp, null)) : (obj == null);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Any object that is not this exact closed generic type, including null, is unequal.
            return obj is IndexedSemanticMetadata<T> fs ? Equals(fs, comp) : false;
        }

        /// <summary>
        /// Works as a generic lookup over any slot table. The value is boxed and then unboxed as
        /// int, so T must be int or an enum whose underlying type is int; any other T throws
        /// InvalidCastException.
        /// </summary>
        public static U Item<U>(ImmutableArray<FSharpValueOption<U>> items, T value)
        {
            var raw = (int)(object)value;
            // An index past the end of the table throws from the indexer before the slot check
            // runs. The check below only catches slots that exist but hold ValueNone.
            var item = items[raw];

            if (!item.IsValueSome)
            {
                // Example: a value whose raw index is 3, over a table where slot 3 is ValueNone,
                // produces a message quoting the value with %A and the number 3 with %i.
                var error = PrintFormatToString<string>(new PrintfFormat<string, Unit, string, string, Tuple<T, int>>("Semantic lookup out of range for value '%A%P()', raw: '%i%P()'", new object[] { value, raw }, new Type[] { typeof(T) }));

                throw new ArgumentOutOfRangeException(nameof(value), error);
            }

            return item.Item;
        }

        /// <summary>
        /// Performs the same lookup as Item over LiteralSlots, written out for strings, and throws
        /// the same exceptions for a bad index or an empty slot.
        /// </summary>
        public string Literal(T value)
        {
            var items = this.LiteralSlots;
            var raw = ((int)(object)value);
            var item = items[raw];

            if (!item.IsValueSome)
            {
                var error = PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<T, int>>("Semantic lookup out of range for value '%A%P()', raw: '%i%P()'", new object[] { value, raw }, new Type[] { typeof(T) }));

                throw new ArgumentOutOfRangeException(nameof(value), error);
            }

            return item.Item;
        }

        /// <summary>
        /// Same lookup over PropertyTypeSlots; IsArray depends on it.
        /// </summary>
        public PropertyType PropertyType(T value)
        {
            var items = this.PropertyTypeSlots;
            var raw = ((int)(object)value);
            var item = items[raw];

            if (!item.IsValueSome)
            {
                var error = PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<T, int>>("Semantic lookup out of range for value '%A%P()', raw: '%i%P()'", new object[] { value, raw }, new Type[] { typeof(T) }));

                throw new ArgumentOutOfRangeException(nameof(value), error);
            }

            return item.Item;
        }

        /// <summary>
        /// Same lookup over ElementTypeSlots, which holds PropertyType values just as
        /// PropertyTypeSlots does.
        /// </summary>
        public PropertyType ElementType(T value)
        {
            var items = this.ElementTypeSlots;
            var raw = ((int)(object)value);
            var item = items[raw];

            if (!item.IsValueSome)
            {
                var error = PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<T, int>>("Semantic lookup out of range for value '%A%P()', raw: '%i%P()'", new object[] { value, raw }, new Type[] { typeof(T) }));

                throw new ArgumentOutOfRangeException(nameof(value), error);
            }

            return item.Item;
        }

        /// <summary>
        /// Same lookup over SuperEdgeSlots.
        /// </summary>
        public SuperEdge SuperEdge(T value)
        {
            var items = this.SuperEdgeSlots;
            var raw = ((int)(object)value);
            var item = items[raw];

            if (!item.IsValueSome)
            {
                var error = PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<T, int>>("Semantic lookup out of range for value '%A%P()', raw: '%i%P()'", new object[] { value, raw }, new Type[] { typeof(T) }));

                throw new ArgumentOutOfRangeException(nameof(value), error);
            }

            return item.Item;
        }

        /// <summary>
        /// Goes through PropertyType, so a value with no property-type slot throws instead of
        /// returning false. ElementType is never consulted.
        /// </summary>
        public bool IsArray(T value)
        {
            IndexedSemanticMetadata<T> that = this;

            return that.PropertyType(value) == Vallavan.Graph.PropertyType.Array;
        }

        public bool Equals(IndexedSemanticMetadata<T> obj)
        {
            // Compares all eight fields in declaration order with F# equivalence-relation equality
            // and stops at the first difference. Unlike the comparer overload, it handles the set,
            // the map and every table itself instead of going through SemanticMetadataComparers.
            return this != null
                ? obj != null
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ImmutableArray<FSharpValueOption<T>>>(this.ValueSlots, obj.ValueSlots)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ImmutableArray<FSharpValueOption<int>>>(this.RawConstantSlots, obj.RawConstantSlots)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ImmutableArray<FSharpValueOption<string>>>(this.LiteralSlots, obj.LiteralSlots)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpSet<string>>(this.LiteralSetItems, obj.LiteralSetItems)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpMap<string, T>>(this.LiteralMapItems, obj.LiteralMapItems)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ImmutableArray<FSharpValueOption<PropertyType>>>(this.PropertyTypeSlots, obj.PropertyTypeSlots)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ImmutableArray<FSharpValueOption<PropertyType>>>(this.ElementTypeSlots, obj.ElementTypeSlots)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ImmutableArray<FSharpValueOption<SuperEdge>>>(this.SuperEdgeSlots, obj.SuperEdgeSlots)
                : obj == null;
        }

        public override bool Equals(object obj)
        {
            // The type test rejects null and other types before the typed overload runs.
            return obj is IndexedSemanticMetadata<T> that && this.Equals(that);
        }
    }
}
