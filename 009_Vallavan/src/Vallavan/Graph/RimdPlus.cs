/*
 * Represents one of five database operations as a small struct holding a single integer tag from 0
 * to 4: Insert, Read, Rename, Modify and Delete, in that order. Static properties create each
 * case, the Is properties and Tag read the tag, and Name turns the tag back into text. Ordering,
 * equality and hashing all use the tag alone, so cases sort in declaration order.
 * default(RimdPlus) has tag 0 and therefore behaves as Insert.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
namespace Vallavan.Graph
{
    /// <summary>
    /// The fundamental database operations: Insert, Read, Rename, Modify and Delete.
    /// </summary>
    [Serializable]
    [Struct]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public readonly struct RimdPlus : IEquatable<RimdPlus>, IStructuralEquatable, IComparable<RimdPlus>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// This is the only state; every member below reads just this field. A tag outside 0 to 4
        /// can only come from the internal constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static RimdPlus Insert
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            get
            {
                // Each case property builds a fresh struct instead of caching one. Because
                // equality is by tag, two Insert values always compare equal.
                return new RimdPlus(0);
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsInsert
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag == 0;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static RimdPlus Read
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            [DebuggerNonUserCode]
            get
            {
                return new RimdPlus(1);
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsRead
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag == 1;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static RimdPlus Rename
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            [DebuggerNonUserCode]
            get
            {
                return new RimdPlus(2);
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsRename
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag == 2;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static RimdPlus Modify
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            [DebuggerNonUserCode]
            get
            {
                return new RimdPlus(3);
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsModify
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag == 3;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static RimdPlus Delete
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            [DebuggerNonUserCode]
            get
            {
                return new RimdPlus(4);
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDelete
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag == 4;
            }
        }

        /// <summary>
        /// Internal, so outside code goes through the case properties. DynamicDependency keeps the
        /// members available for reflection-based printing.
        /// </summary>
        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RimdPlus))]
        internal RimdPlus(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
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
            // Formats the value with %+0.8A for the debugger display named in the type's
            // DebuggerDisplay attribute.
            return PrintFormatToString<FSharpFunc<RimdPlus, string>>(new PrintfFormat<FSharpFunc<RimdPlus, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return PrintFormatToString<FSharpFunc<RimdPlus, string>>(new PrintfFormat<FSharpFunc<RimdPlus, string>, Unit, string, string, RimdPlus>("%+A")).Invoke(this);
        }

        public int CompareTo(RimdPlus obj)
        {
            var a = _tag;
            var b = obj._tag;

            // Subtracts the tags, which cannot overflow for 0 to 4. Example: Read (1) against
            // Delete (4) gives -3, and Delete against Insert gives 4.
            return a == b ? 0 : (a - b);
        }

        public int CompareTo(object obj)
        {
            // Unboxes without a check, so null or a boxed value of another type throws.
            return CompareTo((RimdPlus)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The comparer is never used; the result matches the typed CompareTo.
            RimdPlus that = (RimdPlus)obj;

            var a = _tag;
            var b = that._tag;

            return a == b ? 0 : (a - b);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The hash is the tag itself, so each case hashes to its own index and the comparer
            // goes unused.
            return _tag;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(RimdPlus obj, IEqualityComparer comp)
        {
            // Ignores the comparer and compares tags only.
            return Tag == obj._tag;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is RimdPlus && this.Equals((RimdPlus)obj, comp);
        }

        public string Name
        {
            get
            {
                // Maps each tag to its case name. Example: Rename has tag 2 and yields "Rename".
                switch (Tag)
                {
                    case 0:
                        return "Insert";
                    case 1:
                        return "Read";
                    case 2:
                        return "Rename";
                    case 3:
                        return "Modify";
                    case 4:
                        return "Delete";
                    default:
                        return "Insert";
                }
            }
        }

        public bool Equals(RimdPlus obj)
        {
            // Routes through the comparer overload with the F# generic equality comparer, which
            // that overload then ignores.
            return this.Equals(obj, LanguagePrimitives.GenericEqualityComparer);
        }

        public override bool Equals(object obj)
        {
            // Non-RimdPlus objects, including null, are unequal; a boxed RimdPlus compares by tag.
            return obj is RimdPlus ? this.Equals((RimdPlus)obj) : false;
        }
    }
}
