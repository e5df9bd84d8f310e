/*
 * Defines a closed set of three dependency kinds (System, Application and Propagated) as a sealed
 * class whose only state is an integer tag. Each case has one cached instance, reached through a
 * static property. Callers test a value with the Is* properties or read Tag directly. Equality,
 * hashing and ordering all reduce to comparing tags, so two instances with the same tag act as one
 * value even when they are distinct objects. The attributes mark the type as a union for F#
 * callers, require qualified case access, and send debugger and ToString display through F#
 * structured printf formatting.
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
    public sealed class DependencyMagic : IEquatable<DependencyMagic>, IStructuralEquatable, IComparable<DependencyMagic>, IComparable, IStructuralComparable
    {
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Integer constants for switching on Tag without touching the case instances; their values
        /// must stay in step with the tags given to the cached instances below.
        /// </summary>
        public static class Tags
        {
            public const int System = 0;
            public const int Application = 1;
            public const int Propagated = 2;
        }

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DependencyMagic _unique_System = new DependencyMagic(0);
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DependencyMagic _unique_Application = new DependencyMagic(1);
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DependencyMagic _unique_Propagated = new DependencyMagic(2);

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DependencyMagic))]
        [DebuggerNonUserCode]
        internal DependencyMagic(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static DependencyMagic System
        {
            // The CompilationMapping index 0 ties this getter to the first union case, matching
            // Tags.System.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get => _unique_System;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSystem => Tag == 0;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static DependencyMagic Application
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get => _unique_Application;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsApplication => Tag == 1;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static DependencyMagic Propagated
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get => _unique_Propagated;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPropagated => Tag == 2;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        [DebuggerNonUserCode]
        [SpecialName]
        internal object __DebugDisplay() => PrintFormatToString<FSharpFunc<DependencyMagic, string>>(new PrintfFormat<FSharpFunc<DependencyMagic, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        /// <summary>
        /// Uses %+A structured printing, which renders a case without fields, such as Application,
        /// by its case name.
        /// </summary>
        public override string ToString() => PrintFormatToString<FSharpFunc<DependencyMagic, string>>(new PrintfFormat<FSharpFunc<DependencyMagic, string>, Unit, string, string, DependencyMagic>("%+A")).Invoke(this);

        /// <summary>
        /// Orders by tag difference, giving System &lt; Application &lt; Propagated; for example,
        /// System compared to Propagated returns 0 - 2 = -2, and any instance sorts after a null
        /// argument (returns 1).
        /// </summary>
        public int CompareTo(DependencyMagic obj)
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
            // The cast throws InvalidCastException for an object of another type, while a null
            // argument passes the cast and gets 1 from the typed overload.
            return CompareTo((DependencyMagic)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            if (this == null)
            {
                return obj == null ? 0 : -1;
            }
            else if (((DependencyMagic)obj) == null)
            {
                return 1;
            }
            else
            {
                int num = _tag;
                int num2 = ((DependencyMagic)obj)._tag;
                return (num != num2) ? (num - num2) : 0;
            }
        }

        /// <summary>
        /// The hash is the tag itself (Propagated hashes to 2), so it always agrees with tag-based
        /// equality.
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
            // Delegates to the structural overload with the F# generic equality comparer, so both
            // hashing paths return the same number.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equal exactly when the tags match, and null equals only null.
        /// </summary>
        public bool Equals(DependencyMagic obj, IEqualityComparer comp)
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
            // A null or differently typed argument fails the as-cast and yields false before any
            // tag check.
            var obj3 = obj as DependencyMagic;
            return obj3 != null && obj2.Equals(obj3, comp);
        }

        /// <summary>
        /// Same tag test as the structural overload; both IEquatable callers and the object
        /// override end up here.
        /// </summary>
        public bool Equals(DependencyMagic obj)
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
            // Anything that is not a DependencyMagic, including null, is unequal to this instance.
            var obj2 = obj as DependencyMagic;
            return obj2 != null && Equals(obj2);
        }
    }
}
