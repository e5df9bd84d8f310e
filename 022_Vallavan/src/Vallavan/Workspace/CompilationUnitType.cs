/*
 * Represents a closed set of three compilation unit kinds, each identified by an integer tag of 0,
 * 1 or 2. Each kind has one shared instance returned by a static property. Equality, hashing and
 * ordering all work on the tag alone, so any two instances with the same tag behave as the same
 * kind. Ordering follows tag order: AL, then SymbolReference, then SymbolReferenceObject.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Vallavan.Workspace
{
    [CompilationMapping(SourceConstructFlags.SumType)]
    [RequireQualifiedAccess]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class CompilationUnitType : IEquatable<CompilationUnitType>, IStructuralEquatable, IComparable<CompilationUnitType>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The only state in the type. 0 is AL, 1 is SymbolReference and 2 is
        /// SymbolReferenceObject, matching the cached instances below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Integer constants for switching on Tag. SymbolReferenceFile has the value of
        /// SymbolReference, and NonParsedTextFile has the value of SymbolReferenceObject.
        /// </summary>
        public static class Tags
        {
            public const int AL = 0;
            public const int SymbolReferenceFile = 1;
            /// <summary>An object's symbol partition (".prism-symbol"), read by the symbol parser.</summary>
            public const int NonParsedTextFile = 2;
        }

        /// <summary>
        /// Cached instances, one per kind, which the static properties return. Reference comparison
        /// therefore works for values obtained through those properties, although Equals compares
        /// tags.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly CompilationUnitType _unique_AL = new CompilationUnitType(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly CompilationUnitType _unique_SymbolReference = new CompilationUnitType(1);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly CompilationUnitType _unique_SymbolReferenceObject = new CompilationUnitType(2);

        /// <summary>
        /// The constructor is internal, so outside this assembly values come only from AL,
        /// SymbolReference and SymbolReferenceObject. It accepts any int and does not limit it to 0
        /// through 2.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields
            | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicNestedTypes
            | DynamicallyAccessedMemberTypes.NonPublicNestedTypes
            | DynamicallyAccessedMemberTypes.PublicProperties
            | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(CompilationUnitType))]
        [DebuggerNonUserCode]
        internal CompilationUnitType(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static CompilationUnitType AL
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0), DebuggerNonUserCode]
            get
            {
                return _unique_AL;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsAL
        {
            [DebuggerNonUserCode]
            get
            {
                // Tests the tag rather than identity, so it is true for any instance tagged 0.
                return (Tag == 0);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static CompilationUnitType SymbolReference
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1), DebuggerNonUserCode]
            get
            {
                return _unique_SymbolReference;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsSymbolReference
        {
            [DebuggerNonUserCode]
            get
            {
                return (Tag == 1);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static CompilationUnitType SymbolReferenceObject
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2), DebuggerNonUserCode]
            get
            {
                return _unique_SymbolReferenceObject;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsSymbolReferenceObject
        {
            [DebuggerNonUserCode]
            get
            {
                return (Tag == 2);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        [SpecialName, DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Supplies the string that the DebuggerDisplay attribute names, using FSharp.Core's %A
            // formatting with its own flags.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CompilationUnitType, string>>(new PrintfFormat<FSharpFunc<CompilationUnitType, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CompilationUnitType, string>>(new PrintfFormat<FSharpFunc<CompilationUnitType, string>, Unit, string, string, CompilationUnitType>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by tag difference. For example, AL against SymbolReferenceObject gives 0 - 2 = -2
        /// and the reverse gives 2, so callers should test only the sign. A null argument sorts
        /// first, so a non-null instance compared with null returns 1.
        /// </summary>
        public int CompareTo(CompilationUnitType obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = this._tag;
                    int tag2 = obj._tag;
                    if (tag == tag2)
                    {
                        return 0;
                    }
                    return tag - tag2;
                }
                return 1;
            }
            else if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException when obj is not a CompilationUnitType. A null
            // obj casts to null, and the comparison then returns 1.
            return CompareTo((CompilationUnitType)obj);
        }

        /// <summary>
        /// The result depends on the tags alone and matches CompareTo(CompilationUnitType), with
        /// the same cast behaviour and the same 1 for null.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            CompilationUnitType compilationUnitType = (CompilationUnitType)obj;
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = this._tag;
                    int tag2 = compilationUnitType._tag;
                    if (tag == tag2)
                    {
                        return 0;
                    }
                    return tag - tag2;
                }
                return 1;
            }
            else if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The hash is the tag itself (0, 1 or 2), which is consistent with the tag-based
            // Equals and depends on nothing else.
            if (this != null)
            {
                return this._tag;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            // Delegates to the comparer overload, so both hash paths give the same tag value.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Two values are equal exactly when their tags match. A null obj gives false.
        /// </summary>
        public bool Equals(CompilationUnitType obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = this._tag;
                    int tag2 = obj._tag;
                    return tag == tag2;
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Returns false when obj is null or another type instead of throwing, unlike
            // CompareTo(object).
            CompilationUnitType compilationUnitType = this;
            CompilationUnitType compilationUnitType2 = obj as CompilationUnitType;
            if (compilationUnitType2 != null)
            {
                return compilationUnitType.Equals(compilationUnitType2, comp);
            }
            return false;
        }

        public bool Equals(CompilationUnitType obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = this._tag;
                    int tag2 = obj._tag;
                    return tag == tag2;
                }
                return false;
            }
            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            // Uses the same null and type handling as the comparer overload, so null and any value
            // that is not a CompilationUnitType count as unequal.
            CompilationUnitType compilationUnitType = obj as CompilationUnitType;
            if (compilationUnitType != null)
            {
                return Equals(compilationUnitType);
            }
            return false;
        }
    }
}
