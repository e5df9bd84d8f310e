/*
 * Models whether something runs synchronously or asynchronously as a sealed union-style class with
 * two cached cases and a single integer tag. Callers get the cases from the Synchronous and
 * Asynchronous properties and inspect them with IsSynchronous, IsAsynchronous or Tag. All
 * equality, hashing and ordering decisions come from the tag, so Synchronous orders before
 * Asynchronous. Text forms for the debugger and ToString come from F# structured printf
 * formatting.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.Workspace
{
    [CompilationMapping(SourceConstructFlags.SumType)]
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    public sealed class Synchronicity : IEquatable<Synchronicity>, IStructuralEquatable, IComparable<Synchronicity>, IComparable, IStructuralComparable
    {
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Synchronicity _unique_Synchronous = new Synchronicity(0);
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Synchronicity _unique_Asynchronous = new Synchronicity(1);

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Synchronicity))]
        [DebuggerNonUserCode]
        internal Synchronicity(int _tag)
        {
            this._tag = _tag;
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static Synchronicity Synchronous
        {
            // CompilationMapping index 0 links this getter to the first union case, matching tag
            // 0.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get => _unique_Synchronous;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSynchronous => Tag == 0;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static Synchronicity Asynchronous
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get => _unique_Asynchronous;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAsynchronous => Tag == 1;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        [DebuggerNonUserCode]
        [SpecialName]
        internal object __DebugDisplay() => PrintFormatToString<FSharpFunc<Synchronicity, string>>(new PrintfFormat<FSharpFunc<Synchronicity, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        /// <summary>
        /// %+A prints a case without fields as its case name, such as Asynchronous.
        /// </summary>
        public override string ToString() => PrintFormatToString<FSharpFunc<Synchronicity, string>>(new PrintfFormat<FSharpFunc<Synchronicity, string>, Unit, string, string, Synchronicity>("%+A")).Invoke(this);

        /// <summary>
        /// Tag difference gives the order: Synchronous against Asynchronous is 0 - 1 = -1. A null
        /// argument sorts first, so the result is 1.
        /// </summary>
        public int CompareTo(Synchronicity obj)
        {
            if (this == null)
            {
                return obj == null ? 0 : -1;
            }
            else if (obj == null)
            {
                return 1;
            }
            else
            {
                int num = _tag;
                int num2 = obj._tag;
                return (num != num2) ? (num - num2) : 0;
            }
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for an object of another type; a null argument
            // reaches the typed overload and returns 1.
            return CompareTo((Synchronicity)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            if (this == null)
            {
                return obj == null ? 0 : -1;
            }
            else if (((Synchronicity)obj) == null)
            {
                return 1;
            }
            else
            {
                int num = _tag;
                int num2 = ((Synchronicity)obj)._tag;
                return (num != num2) ? (num - num2) : 0;
            }
        }

        /// <summary>
        /// The hash is the tag, so Asynchronous hashes to 1, in agreement with tag-based Equals.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }
            else
            {
                int tag = _tag;
                return tag;
            }
        }

        public sealed override int GetHashCode()
        {
            // Passes the F# generic equality comparer to the structural overload so both hash
            // paths match.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equal when tags match; null equals only null.
        /// </summary>
        public bool Equals(Synchronicity obj, IEqualityComparer comp)
        {
            if (this == null)
            {
                return obj == null;
            }
            else if (obj == null)
            {
                return false;
            }
            else
            {
                int tag = _tag;
                int tag2 = obj._tag;
                return tag == tag2;
            }
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            var obj2 = this;
            // A null or foreign-typed argument becomes null through the as-cast and yields false.
            var obj3 = obj as Synchronicity;
            return obj3 != null && obj2.Equals(obj3, comp);
        }

        /// <summary>
        /// Shares the tag comparison of the structural overload; IEquatable callers and the object
        /// override land here.
        /// </summary>
        public bool Equals(Synchronicity obj)
        {
            if (this == null)
            {
                return obj == null;
            }
            else if (obj == null)
            {
                return false;
            }
            else
            {
                int tag = _tag;
                int tag2 = obj._tag;
                return tag == tag2;
            }
        }

        public sealed override bool Equals(object obj)
        {
            // Any argument that is not a Synchronicity, including null, compares unequal.
            var obj2 = obj as Synchronicity;
            return obj2 != null && Equals(obj2);
        }
    }
}
