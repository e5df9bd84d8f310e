/*
 * Defines IndexLevel, a closed set of three cases (Module, Type and Object), each served by one
 * shared instance that carries an integer tag of 0, 1 or 2. Callers get cases from the static
 * properties and test them with the Is properties or Tag. Every equality, hash and ordering member
 * works on that tag alone, so the order is Module < Type < Object. The text for ToString and for
 * the debugger display comes from F# structured %A formatting.
 */
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel
{
    [System.Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [RequireQualifiedAccess]
    public sealed class IndexLevel : System.IEquatable<IndexLevel>, System.Collections.IStructuralEquatable, System.IComparable<IndexLevel>, System.IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// This is the only per-instance state, and every comparison, equality test and hash reads
        /// it directly.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// These case instances are created once, when the type initializes, and the public case
        /// properties return them, so reading a case never allocates.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly IndexLevel _unique_Module = new IndexLevel(0);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly IndexLevel _unique_Type = new IndexLevel(1);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly IndexLevel _unique_Object = new IndexLevel(2);

        /// <summary>
        /// Stores the tag without any range check; the three static fields pass 0, 1 and 2, and the
        /// Is properties and comparisons expect only those values.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
            | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
            | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes
            | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes
            | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
            | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IndexLevel))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal IndexLevel(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Returns the same shared instance on every read.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static IndexLevel Module
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]

            get
            {
                return _unique_Module;
            }
        }

        /// <summary>
        /// Tests the tag rather than reference identity, so any instance with tag 0 counts as
        /// Module.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsModule
        {
            [System.Diagnostics.DebuggerNonUserCode]

            get
            {
                return Tag == 0;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static IndexLevel Type
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]

            get
            {
                return _unique_Type;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsType
        {
            [System.Diagnostics.DebuggerNonUserCode]

            get
            {
                return Tag == 1;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static IndexLevel Object
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]

            get
            {
                return _unique_Object;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsObject
        {
            [System.Diagnostics.DebuggerNonUserCode]

            get
            {
                return Tag == 2;
            }
        }

        /// <summary>
        /// The tag matches the number in each case property's mapping attribute: 0 is Module, 1 is
        /// Type and 2 is Object.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag
        {
            [System.Diagnostics.DebuggerNonUserCode]

            get
            {
                return _tag;
            }
        }

        /// <summary>
        /// Backs the DebuggerDisplay attribute and uses its own %A format string, separate from the
        /// one in ToString.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IndexLevel, string>>(new PrintfFormat<FSharpFunc<IndexLevel, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Formats the case through F# printf with the %A specifier rather than returning a fixed
        /// name.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IndexLevel, string>>(new PrintfFormat<FSharpFunc<IndexLevel, string>, Unit, string, string, IndexLevel>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by tag difference rather than returning -1, 0 or 1: Module against Object gives 0
        /// - 2 = -2, and Object against Type gives 2 - 1 = 1. A null argument gives 1, so every
        /// case sorts after null.
        /// </summary>
        public int CompareTo(IndexLevel obj)
        {
            if (obj != null)
            {
                int thisTag = _tag;
                int otherTag = obj._tag;
                if (thisTag == otherTag)
                {
                    return 0;
                }
                return thisTag - otherTag;
            }
            return 1;
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for an object that is not an IndexLevel, while
            // null passes the cast and gives 1.
            return CompareTo((IndexLevel)obj);
        }

        /// <summary>
        /// Ignores the comparer and gives the same result as the typed CompareTo, including the
        /// exception when the cast meets a foreign type.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            IndexLevel other = (IndexLevel)obj;
            if (other != null)
            {
                int thisTag = _tag;
                int otherTag = other._tag;
                if (thisTag == otherTag)
                {
                    return 0;
                }
                return thisTag - otherTag;
            }
            return 1;
        }

        /// <summary>
        /// The hash is the tag itself (0, 1 or 2) and ignores the comparer, which keeps it
        /// consistent with the tag-based Equals.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            return _tag;
        }

        /// <summary>
        /// Goes through the comparer overload, so it also returns the tag.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Uses as rather than a cast, so a foreign type or null returns false instead of throwing,
        /// unlike CompareTo.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            IndexLevel other = obj as IndexLevel;
            if (other != null)
            {
                return _tag == other._tag;
            }
            return false;
        }

        /// <summary>
        /// Two instances are equal exactly when their tags match, and null is never equal.
        /// </summary>
        public bool Equals(IndexLevel obj)
        {
            if (obj != null)
            {
                return _tag == obj._tag;
            }
            return false;
        }

        /// <summary>
        /// Delegates to the typed Equals after an as-cast, so any argument that is not an
        /// IndexLevel returns false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            IndexLevel other = obj as IndexLevel;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }
    }
}
