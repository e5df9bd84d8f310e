using Microsoft.FSharp.Core;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Threading;
using System;

namespace Vallavan.Index
{
    /// <summary>
    /// The default value of this struct has _tag 0 and null fields, so default(...) is the same as
    /// Empty.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Size = 1, CharSet = CharSet.Auto)]
    [Struct]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
    internal struct ModuleLanguageTranslationIndexAgentStatus
        : IEquatable<ModuleLanguageTranslationIndexAgentStatus>,
          IStructuralEquatable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CancellationTokenSource item1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Task<Unit> item2;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _tag;

        /// <summary>Creates a new instance of the <see cref="ModuleLanguageTranslationIndexAgentStatus" /> struct.</summary>
        /// <param name="_tag">The discriminant tag.</param>
        [DebuggerNonUserCode]
        internal ModuleLanguageTranslationIndexAgentStatus(int _tag, bool _unused)
        {
            // The unused trailing parameter only makes this overload distinct from the others. The
            // fields stay null, which the field-less cases rely on.
            this._tag = _tag;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static ModuleLanguageTranslationIndexAgentStatus Empty
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return new(0, false);
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsEmpty => Tag == 0;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        internal static ModuleLanguageTranslationIndexAgentStatus NewIndexing(CancellationTokenSource item1, Task<Unit> item2)
        {
            // Only this factory sets item1 and item2. Item1 and Item2 are meaningful only while
            // IsIndexing is true. In every other case they are null.
            return new ModuleLanguageTranslationIndexAgentStatus(item1, item2, 1, (byte)0);
        }

        /// <summary>Creates a new instance of the <see cref="ModuleLanguageTranslationIndexAgentStatus" /> struct.</summary>
        /// <param name="item1">The value.</param>
        /// <param name="item2">The value.</param>
        /// <param name="_tag">The discriminant tag.</param>
        [DebuggerNonUserCode]
        internal ModuleLanguageTranslationIndexAgentStatus(CancellationTokenSource item1, Task<Unit> item2, int _tag, byte _unused)
        {
            // The token source and the task are stored as given. A null for either one is accepted
            // here without a check.
            this.item1 = item1;
            this.item2 = item2;
            this._tag = _tag;
        }

        /// <summary>
        /// This returns the stored reference without checking the tag, so it gives null outside
        /// Indexing. Check IsIndexing first.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        internal CancellationTokenSource Item1
        {
            [DebuggerNonUserCode]
            get
            {
                return item1;
            }
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
        internal Task<Unit> Item2
        {
            [DebuggerNonUserCode]
            get
            {
                return item2;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        internal bool IsIndexing => Tag == 1;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static ModuleLanguageTranslationIndexAgentStatus Ready
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get
            {
                return new(2, (sbyte)0);
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsReady => Tag == 2;

        /// <summary>Creates a new instance of the <see cref="ModuleLanguageTranslationIndexAgentStatus" /> struct.</summary>
        /// <param name="_tag">The discriminant tag.</param>
        [DebuggerNonUserCode]
        internal ModuleLanguageTranslationIndexAgentStatus(int _tag, sbyte _unused)
        {
            this._tag = _tag;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        internal bool IsDisposed => Tag == 3;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static ModuleLanguageTranslationIndexAgentStatus Disposed
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            get
            {
                // The char argument chooses the field-less constructor overload. Its value is
                // ignored.
                return new(3, '\0');
            }
        }

        /// <summary>Creates a new instance of the <see cref="ModuleLanguageTranslationIndexAgentStatus" /> struct.</summary>
        /// <param name="_tag">The discriminant tag.</param>
        [DebuggerNonUserCode]
        internal ModuleLanguageTranslationIndexAgentStatus(int _tag, char _unused)
        {
            this._tag = _tag;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // This formats the value with the F# %A printer so the debugger shows the case name
            // and its fields. It is invoked by the DebuggerDisplay attribute on the type.
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<ModuleLanguageTranslationIndexAgentStatus, string>, Unit, string, string, string>(
                    "%+0.8A"))
                .Invoke(this);
        }

        /// <summary>Converts the value of this instance to a <see cref="System.String" />.</summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<ModuleLanguageTranslationIndexAgentStatus, string>, Unit, string, string, ModuleLanguageTranslationIndexAgentStatus>(
                    "%+A"))
                .Invoke(this);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Tag comes straight from _tag. Values 0 to 3 match Empty, Indexing, Ready and
            // Disposed in that order.
            int tag = Tag;
            int num;
            if (tag == 1)
            {
                num = 1;
                // For Indexing the seed is 1, and each step folds one field in as constant +
                // fieldHash + (num << 6) + (num >> 2). For example, the first step gives
                // -1640531527 + hash(item2) + 64 + 0. The int arithmetic wraps silently. Folding
                // item2 before item1 makes the result depend on field order, so keep this order if
                // fields are added or moved.
                num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item2) + (num << 6) + (num >> 2);
                num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item1) + (num << 6) + (num >> 2);
                return num;
            }

            // Cases without fields hash to their tag alone: Empty 0, Ready 2, Disposed 3. Indexing
            // can also produce small values, so values from different cases may collide, but
            // Equals still tells them apart.
            return tag;
        }

        /// <summary>Returns the hash code for this instance.</summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // This uses F#'s generic comparer, so hashing agrees with Equals(object) for values
            // that compare equal.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>Determines whether this instance and another specified object have the same value. For a more detailed explanation of how object identity is determined, see System.ValueType.</summary>
        /// <param name="obj">The object to compare to this instance. </param>
        /// <param name="comp">The F# comparer to use to compare child values.</param>
        /// <returns>true if obj is the same type as this instance and if their respective union case fields compare equal; otherwise, false.</returns>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Any object that is not this struct type, including null, compares unequal. The check
            // does not throw.
            if (!(obj is ModuleLanguageTranslationIndexAgentStatus))
            {
                return false;
            }

            ModuleLanguageTranslationIndexAgentStatus moduleLanguageTranslationIndexAgentStatus =
                (ModuleLanguageTranslationIndexAgentStatus)obj;
            int tag = _tag;
            int tag2 = moduleLanguageTranslationIndexAgentStatus._tag;
            if (tag != tag2)
                return false;

            // Only tag 1 carries fields. Two Empty, Ready or Disposed values with the same tag are
            // always equal, even if stale references remained in item1 or item2.
            if (Tag != 1)
                return true;
            // Fields are compared through the supplied comparer, item1 first and then item2. The
            // method stops at the first mismatch.
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item1, moduleLanguageTranslationIndexAgentStatus.item1))
            {
                return false;
            }

            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item2, moduleLanguageTranslationIndexAgentStatus.item2);
        }

        /// <summary>Determines whether this instance and another specified ModuleLanguageTranslationIndexAgentStatus object have the same value.</summary>
        /// <param name="obj">The ModuleLanguageTranslationIndexAgentStatus object to compare to this instance.</param>
        /// <returns>true if obj is the same type as this instance and if their respective union case fields compare equal; otherwise, false.</returns>
        public bool Equals(ModuleLanguageTranslationIndexAgentStatus obj)
        {
            int tag = _tag;
            int tag2 = obj._tag;
            if (tag != tag2)
            {
                return false;
            }

            if (Tag != 1)
            {
                return true;
            }

            // This path uses F# ER equality rather than a caller-supplied comparer. For
            // reference-type fields such as the token source and task, this comes down to their
            // own Equals.
            if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item1, obj.item1))
            {
                return false;
            }

            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item2, obj.item2);
        }

        /// <summary>Determines whether this instance and another specified object have the same value. For a more detailed explanation of how object identity is determined, see System.ValueType.</summary>
        /// <param name="obj">The object to compare to this instance. </param>
        /// <returns>true if obj is the same type as this instance and if their respective union case fields compare equal; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (obj is ModuleLanguageTranslationIndexAgentStatus)
            {
                // A boxed value is unboxed here and compared with the typed overload, which uses
                // ER semantics.
                return Equals((ModuleLanguageTranslationIndexAgentStatus)obj);
            }

            return false;
        }
    }
}
