/*
 * Holds one of three states: Zero (tag 0), One carrying a single item (tag 1) or Ambiguous (tag
 * 2), with only the One state storing a value. Construction goes through Zero, NewOne or
 * Ambiguous, and every query, comparison, equality and hash reads the shared _tag first. The item
 * is consulted only when both sides are tag 1. Ordering puts Zero before One before Ambiguous.
 */
using Microsoft.FSharp.Core;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System;

namespace Vallavan.Basis
{
    /// <summary>
    /// Because this is a struct, default(Ambiguity&lt;T&gt;) has _tag 0 and item default(T), so it
    /// equals Zero.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    [Struct]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public struct Ambiguity<T> : IEquatable<Ambiguity<T>>, IStructuralEquatable, IComparable<Ambiguity<T>>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal T item;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _tag;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static Ambiguity<T> Zero { [CompilationMapping(SourceConstructFlags.UnionCase, 0)][DebuggerNonUserCode] get => new Ambiguity<T>(0); }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsZero { [DebuggerNonUserCode] get => this.Tag == 0; }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static Ambiguity<T> NewOne(T item)
        {
            Ambiguity<T> result = default(Ambiguity<T>);
            result._tag = 1;
            result.item = item;
            return result;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOne { [DebuggerNonUserCode] get => this.Tag == 1; }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static Ambiguity<T> Ambiguous { [CompilationMapping(SourceConstructFlags.UnionCase, 2)][DebuggerNonUserCode] get => new Ambiguity<T>(2); }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAmbiguous { [DebuggerNonUserCode] get => this.Tag == 2; }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Ambiguity<>))]
        [DebuggerNonUserCode]
        internal Ambiguity(int _tag)
        {
            this.item = default(T);
            this._tag = _tag;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public T Item
        {
            [DebuggerNonUserCode]
            get => item;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag { [DebuggerNonUserCode] get => this._tag; }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Ambiguity<T>, string>>(new PrintfFormat<FSharpFunc<Ambiguity<T>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Ambiguity<T>, string>>(new PrintfFormat<FSharpFunc<Ambiguity<T>, string>, Unit, string, string, Ambiguity<T>>("%+A")).Invoke(this);

        /// <summary>
        /// Different states compare by tag difference, so Zero against Ambiguous gives 0 - 2 = -2.
        /// Two One values compare their items with the generic comparer, and equal payload-free
        /// states give 0.
        /// </summary>
        public int CompareTo(Ambiguity<T> obj)
        {
            int num = _tag;
            int num2 = obj._tag;
            if (num == num2)
            {
                if (Tag == 1)
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T>(LanguagePrimitives.GenericComparer, item, obj.item);

                return 0;
            }

            return num - num2;
        }

        /// <summary>
        /// Unboxes obj, so an argument of another type throws instead of returning a result.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((Ambiguity<T>)obj);

        /// <summary>
        /// Same ordering as the typed overload, but items are compared with the supplied comparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            Ambiguity<T> other = (Ambiguity<T>)obj;
            int num = _tag;
            int num2 = other._tag;
            if (num == num2)
            {
                if (Tag == 1)
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T>(comp, item, other.item);

                return 0;
            }

            return num - num2;
        }

        /// <summary>
        /// For One with item hash h, the result is -1640531527 + h + ((1 &lt;&lt; 6) + (1 &gt;&gt;
        /// 2)), which is h + 64 - 1640531527. Zero hashes to 0 and Ambiguous hashes to 2.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (Tag == 1)
            {
                int hash = 1;
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<T>(comp, item) + ((hash << 6) + (hash >> 2)));
            }

            return _tag;
        }

        /// <summary>
        /// Uses the same default generic comparer as the typed Equals, so equal values hash alike.
        /// </summary>
        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Matches GetHashCode(comp): tags must agree, and only One values then compare items.
        /// </summary>
        public bool Equals(Ambiguity<T> obj, IEqualityComparer comp)
        {
            int num = _tag;
            int num2 = obj._tag;
            if (num == num2)
            {
                if (Tag == 1)
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<T>(comp, item, obj.item);

                return true;
            }

            return false;
        }

        public bool Equals(object obj, IEqualityComparer comp) => obj is Ambiguity<T> other && Equals(other, comp);

        /// <summary>
        /// Same test as IsZero, reading the field directly.
        /// </summary>
        public bool IsEmpty
        {
            get => this._tag == 0;
        }

        public bool IsExactlyOne
        {
            get => this._tag == 1;
        }

        /// <summary>
        /// Gives ValueSome only for One, so Zero and Ambiguous both produce ValueNone and cannot be
        /// told apart here.
        /// </summary>
        public Microsoft.FSharp.Core.FSharpValueOption<T> TryExactlyOne
        {
            get
            {
                if (_tag != 1)
                    return FSharpValueOption<T>.ValueNone;

                return FSharpValueOption<T>.NewValueSome(item);
            }
        }

        public bool Equals(Ambiguity<T> obj)
        {
            int num = _tag;
            int num2 = obj._tag;
            if (num == num2)
            {
                switch (Tag)
                {
                    case 1:
                        // Uses the ER form of generic equality, under which a NaN item equals
                        // itself, keeping Equals reflexive.
                        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<T>(item, obj.item);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false for null or any other type before unboxing.
        /// </summary>
        public override bool Equals(object obj) => obj is Ambiguity<T> && Equals((Ambiguity<T>)obj);
    }
}
