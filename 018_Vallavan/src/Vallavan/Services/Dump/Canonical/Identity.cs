/*
 * Gives each kind of key its own struct type that wraps a hex string, and builds edge keys by
 * hashing their joined parts. KeyHex holds the string itself. ObjectKey, FilePathKey,
 * QualifiableRefKey, NodeKey and EdgeKey each wrap one KeyHex, so one kind of key cannot be passed
 * where another kind is expected. Equality, ordering and hashing in every wrapper come down to an
 * ordinal, case-sensitive comparison of the inner string. composeEdgeKey reads the strings inside
 * two NodeKeys, joins them with the label and ordinal through HashParts, passes the result to
 * toSha256Hex, and wraps the returned string first as a KeyHex and then as an EdgeKey.
 */
#pragma warning disable 1591
namespace Vallavan.Services.Dump.Canonical
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Microsoft.FSharp.Core;
    using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class Identity
    {
        /// <summary>
        /// Turns an ordered list of strings into one KeyHex. The order of the parts counts, so the
        /// same strings in a different order give a different joined string and, in general, a
        /// different key. An empty sequence joins to an empty string, which is still passed on to
        /// toSha256Hex.
        /// </summary>
        internal static Identity.KeyHex HashParts(IEnumerable<string> parts)
        {
            // The NUL separator keeps part boundaries from blurring together. For example,
            // ["ab","c"] joins to "ab\0c" and ["a","bc"] joins to "a\0bc". Joined with nothing
            // between them, both would be "abc" and would collide. This only holds while no part
            // contains a NUL character itself.
            var joined = string.Join('\0', parts);
            // The string returned by toSha256Hex is stored as it is. NewKeyHex does not check its
            // length, case or characters.
            return KeyHex.NewKeyHex(toSha256Hex(joined));
        }

        /// <summary>
        /// Marks the four parameters as four separate curried argument groups for F# callers. C#
        /// callers pass all four at once as usual.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
        public static Identity.EdgeKey composeEdgeKey(Identity.NodeKey source, string label, Identity.NodeKey target, string ordinal)
        {
            // Parts are hashed in a fixed order: the literal "edge", the source key's hex, the
            // label, the target key's hex, then the ordinal. Because source comes before target,
            // swapping the two nodes gives a different key, so the edge keeps its direction. The
            // ordinal lets two edges with the same source, label and target still get distinct
            // keys. Example: source "aa", label "calls", target "bb", ordinal "0" joins to
            // "edge\0aa\0calls\0bb\00" before hashing.
            return EdgeKey.NewEdgeKey(HashParts(new[] { "edge", source.item.item, label, target.item.item, ordinal }));
        }

        /// <summary>
        /// A single-case struct that holds the raw key string. It is the one place where ordering
        /// and equality are defined, and every wrapper type below hands its comparisons to it. As a
        /// struct it has no null value, but default(KeyHex) holds a null string.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        [Struct]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public struct KeyHex : IEquatable<KeyHex>, IStructuralEquatable, IComparable<KeyHex>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The wrapped string. It is null only in a default-initialised struct, because
            /// NewKeyHex stores whatever it is given.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string item;

            /// <summary>
            /// The only factory. It copies the given string into a new struct without checking it,
            /// so null, empty or non-hex strings are all accepted.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
[DebuggerNonUserCode]
            public static Identity.KeyHex NewKeyHex(string item)
            {
                return new Identity.KeyHex()
            {
                    item = item,
                };
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
[DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }

            /// <summary>
            /// Always 0, because the type has exactly one case. Code that switches on Tag never
            /// sees any other value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
[DebuggerNonUserCode]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return 0;
                }
            }

            /// <summary>
            /// Feeds the DebuggerDisplay attribute. It formats the whole struct with F# structured
            /// printing and a precision of 8, so large values are shortened in the debugger view.
            /// </summary>
            [DebuggerNonUserCode]
[SpecialName]
            internal object __DebugDisplay()
            {
                return PrintFormatToString<FSharpFunc<Identity.KeyHex, string>>(new PrintfFormat<FSharpFunc<Identity.KeyHex, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Ordinal comparison compares UTF-16 code units, not culture rules. For example, "0a"
            /// against "0B" compares 'a' (97) with 'B' (66) and returns a positive number, so
            /// upper-case hex sorts before lower-case. A null item sorts before any non-null
            /// string.
            /// </summary>
            public int CompareTo(Identity.KeyHex obj)
            {
                return string.CompareOrdinal(item, obj.item);
            }

            /// <summary>
            /// Unboxes with a direct cast. A boxed value of any other type throws
            /// InvalidCastException, and a null argument throws NullReferenceException.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((Identity.KeyHex)(obj));
            }

            /// <summary>
            /// The comparer passed in is not used. The result is always the ordinal comparison of
            /// the two strings, so callers that pass GenericComparer get the same order as
            /// CompareTo(KeyHex).
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                Identity.KeyHex obj1 = (Identity.KeyHex)(obj);
                return string.CompareOrdinal(item, obj1.item);
            }

            /// <summary>
            /// The comparer passed in is not used; the hash depends only on the string.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int res = 0;
                // res is 0 at this point, so the shift-and-add term is 0. The result is the fixed
                // constant plus the string's hash, or just the constant when item is null. The
                // addition wraps on overflow rather than throwing, because C# arithmetic is
                // unchecked by default. Two equal strings always give equal hashes, which agrees
                // with Equals.
                res = -1640531527 + (((item) != null ? (item.GetHashCode()) : 0) + ((res << 6) + (res >> 2)));
                return res;
            }

            /// <summary>
            /// Routes through the comparer overload so that both hash entry points return the same
            /// value.
            /// </summary>
            public override int GetHashCode()
            {
                var comp = LanguagePrimitives.GenericEqualityComparer;
                return this.GetHashCode(comp);
            }

            /// <summary>
            /// string.Equals is ordinal and case-sensitive, so "AB" and "ab" are different keys.
            /// Two null items count as equal.
            /// </summary>
            public bool Equals(Identity.KeyHex obj, IEqualityComparer comp)
            {
                return string.Equals(item, obj.item);
            }

            /// <summary>
            /// Only a boxed KeyHex can be equal. Any other type, including a wrapper such as
            /// NodeKey holding the same string, returns false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (obj is Identity.KeyHex)
                {
                    Identity.KeyHex obj1 = (Identity.KeyHex)(obj);
                    return string.Equals(item, obj1.item);
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// Returns the same string as Item, under a non-union name.
            /// </summary>
            public string Value
            {
                get
                {
                    return item;
                }
            }

            /// <summary>
            /// Returns the bare string. The wrapper types instead print in union form, such as
            /// "NodeKey (KeyHex \"...\")", so use Hex when the wrapper's raw string is needed.
            /// </summary>
            public override string ToString()
            {
                return item;
            }

            public bool Equals(KeyHex obj)
            {
                return string.Equals(item, obj.item);
            }

            /// <summary>
            /// Same type test as the comparer overload. A null argument or a boxed value of another
            /// type returns false instead of throwing.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is Identity.KeyHex)
                {
                    Identity.KeyHex obj1 = (Identity.KeyHex)(obj);
                    return string.Equals(item, obj1.item);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Wraps a KeyHex as an object key. All of its equality, ordering and hashing pass straight
        /// through to the inner string.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        [Struct]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public struct ObjectKey : IEquatable<ObjectKey>, IStructuralEquatable, IComparable<ObjectKey>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// In default(ObjectKey) this holds default(KeyHex), so Hex returns null.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Identity.KeyHex item;

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
[DebuggerNonUserCode]
            public static Identity.ObjectKey NewObjectKey(Identity.KeyHex item)
            {
                return new Identity.ObjectKey()
            {
                    item = item,
                };
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
[DebuggerNonUserCode]
            public Identity.KeyHex Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
[DebuggerNonUserCode]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return 0;
                }
            }

            [DebuggerNonUserCode]
[SpecialName]
            internal object __DebugDisplay()
            {
                return PrintFormatToString<FSharpFunc<Identity.ObjectKey, string>>(new PrintfFormat<FSharpFunc<Identity.ObjectKey, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                // F# "%+A" prints the union case name around the inner value, so the output is not
                // the bare hex string. Use Hex for lookups or storage.
                return PrintFormatToString<FSharpFunc<Identity.ObjectKey, string>>(new PrintfFormat<FSharpFunc<Identity.ObjectKey, string>, Unit, string, string, Identity.ObjectKey>("%+A")).Invoke(this);
            }

            /// <summary>
            /// GenericComparer is passed down, but KeyHex ignores it, so the order is plain ordinal
            /// order of the inner strings.
            /// </summary>
            public int CompareTo(Identity.ObjectKey obj)
            {
                var compare = LanguagePrimitives.GenericComparer;
                return this.item.CompareTo(obj.item, compare);
            }

            public int CompareTo(object obj)
            {
                return this.CompareTo((Identity.ObjectKey)(obj));
            }

            /// <summary>
            /// Casts directly, so a boxed key of another wrapper type throws InvalidCastException
            /// instead of returning a result.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                Identity.ObjectKey obj1 = (Identity.ObjectKey)(obj);
                return this.item.CompareTo(obj1.item, comp);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                int res = 0;
                // res is 0, so this adds the constant to the inner KeyHex hash, which already
                // contains the same constant once. The wrapper's hash is therefore the string hash
                // plus twice the constant, wrapping on overflow. It differs from the inner KeyHex
                // hash but still matches for equal keys.
                res = -1640531527 + ((this.item.GetHashCode(comp)) + ((res << 6) + (res >> 2)));
                return res;
            }

            public override int GetHashCode()
            {
                var comp = LanguagePrimitives.GenericEqualityComparer;
                return this.GetHashCode(comp);
            }

            /// <summary>
            /// Reads the string through both layers and compares it ordinally, without calling
            /// KeyHex.Equals. The comparer argument is not used.
            /// </summary>
            public bool Equals(Identity.ObjectKey obj, IEqualityComparer comp)
            {
                return string.Equals(this.item.item, obj.item.item);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (obj is Identity.ObjectKey)
                {
                    Identity.ObjectKey obj1 = (Identity.ObjectKey)(obj);
                    return this.Equals(obj1, comp);
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// Reads the raw string inside the wrapped KeyHex. It is the same value KeyHex.Value
            /// would return.
            /// </summary>
            public string Hex
            {
                get
                {
                    return this.item.item;
                }
            }

            public bool Equals(Identity.ObjectKey obj)
            {
                return string.Equals(this.item.item, obj.item.item);
            }

            public override bool Equals(object obj)
            {
                if (obj is Identity.ObjectKey)
                {
                    Identity.ObjectKey other = (Identity.ObjectKey)(obj);
                    return this.Equals(other);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Same shape and rules as ObjectKey, kept as a separate type so that file-path keys and
        /// other key kinds cannot be mixed up.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        [Struct]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public struct FilePathKey : IEquatable<FilePathKey>, IStructuralEquatable, IComparable<FilePathKey>, IComparable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Identity.KeyHex item;

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
[DebuggerNonUserCode]
            public static Identity.FilePathKey NewFilePathKey(Identity.KeyHex item)
            {
                return new Identity.FilePathKey()
            {
                    item = item,
                };
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
[DebuggerNonUserCode]
            public Identity.KeyHex Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
[DebuggerNonUserCode]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return 0;
                }
            }

            [DebuggerNonUserCode]
[SpecialName]
            internal object __DebugDisplay()
            {
                return PrintFormatToString<FSharpFunc<Identity.FilePathKey, string>>(new PrintfFormat<FSharpFunc<Identity.FilePathKey, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                // Prints in union form with "%+A", like the other wrappers. Only Hex gives the
                // bare string.
                return PrintFormatToString<FSharpFunc<Identity.FilePathKey, string>>(new PrintfFormat<FSharpFunc<Identity.FilePathKey, string>, Unit, string, string, Identity.FilePathKey>("%+A")).Invoke(this);
            }

            public int CompareTo(Identity.FilePathKey obj)
            {
                var compare = LanguagePrimitives.GenericComparer;
                // Orders FilePathKeys by ordinal comparison of their inner strings, so sorted
                // output is the same on every machine and under every culture setting.
                return this.item.CompareTo(obj.item, compare);
            }

            public int CompareTo(object obj)
            {
                return this.CompareTo((Identity.FilePathKey)(obj));
            }

            public int CompareTo(object obj, IComparer comp)
            {
                Identity.FilePathKey obj1 = (Identity.FilePathKey)(obj);
                return this.item.CompareTo(obj1.item, comp);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                int res = 0;
                // Same hash formula as the other wrappers: the constant is added once here and
                // once inside KeyHex.
                res = -1640531527 + ((this.item.GetHashCode(comp)) + ((res << 6) + (res >> 2)));
                return res;
            }

            public override int GetHashCode()
            {
                var comp = LanguagePrimitives.GenericEqualityComparer;
                return this.GetHashCode(comp);
            }

            public bool Equals(Identity.FilePathKey obj, IEqualityComparer comp)
            {
                return string.Equals(this.item.item, obj.item.item);
            }

            /// <summary>
            /// A FilePathKey and an ObjectKey holding the same hex are never equal here, because
            /// the type test fails first.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (obj is Identity.FilePathKey)
                {
                    Identity.FilePathKey obj1 = (Identity.FilePathKey)(obj);
                    return this.Equals(obj1, comp);
                }
                else
                {
                    return false;
                }
            }

            public string Hex
            {
                get
                {
                    return this.item.item;
                }
            }

            public bool Equals(Identity.FilePathKey obj)
            {
                // Equal when the inner strings match ordinally; two default values, both holding
                // null, count as equal.
                return string.Equals(this.item.item, obj.item.item);
            }

            public override bool Equals(object obj)
            {
                if (obj is Identity.FilePathKey)
                {
                    Identity.FilePathKey other = (Identity.FilePathKey)(obj);
                    return this.Equals(other);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Another single-case wrapper with the same equality and ordering rules, typed separately
        /// from the other key kinds.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        [Struct]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public struct QualifiableRefKey : IEquatable<QualifiableRefKey>, IStructuralEquatable, IComparable<QualifiableRefKey>, IComparable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Identity.KeyHex item;

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
[DebuggerNonUserCode]
            public static Identity.QualifiableRefKey NewQualifiableRefKey(Identity.KeyHex item)
            {
                return new Identity.QualifiableRefKey()
            {
                    item = item,
                };
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
[DebuggerNonUserCode]
            public Identity.KeyHex Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
[DebuggerNonUserCode]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return 0;
                }
            }

            [DebuggerNonUserCode]
[SpecialName]
            internal object __DebugDisplay()
            {
                return PrintFormatToString<FSharpFunc<Identity.QualifiableRefKey, string>>(new PrintfFormat<FSharpFunc<Identity.QualifiableRefKey, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                // Union-form printing, not the raw hex string.
                return PrintFormatToString<FSharpFunc<Identity.QualifiableRefKey, string>>(new PrintfFormat<FSharpFunc<Identity.QualifiableRefKey, string>, Unit, string, string, Identity.QualifiableRefKey>("%+A")).Invoke(this);
            }

            public int CompareTo(Identity.QualifiableRefKey obj)
            {
                var compare = LanguagePrimitives.GenericComparer;
                return this.item.CompareTo(obj.item, compare);
            }

            public int CompareTo(object obj)
            {
                return this.CompareTo((Identity.QualifiableRefKey)(obj));
            }

            public int CompareTo(object obj, IComparer comp)
            {
                Identity.QualifiableRefKey obj1 = (Identity.QualifiableRefKey)(obj);
                // Delegates to KeyHex, which ignores comp, so any comparer gives ordinal order.
                return this.item.CompareTo(obj1.item, comp);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                int res = 0;
                // Equal inner strings give equal hashes, which is what dictionaries and sets need.
                res = -1640531527 + ((this.item.GetHashCode(comp)) + ((res << 6) + (res >> 2)));
                return res;
            }

            public override int GetHashCode()
            {
                var comp = LanguagePrimitives.GenericEqualityComparer;
                return this.GetHashCode(comp);
            }

            public bool Equals(Identity.QualifiableRefKey obj, IEqualityComparer comp)
            {
                return string.Equals(this.item.item, obj.item.item);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (obj is Identity.QualifiableRefKey)
                {
                    Identity.QualifiableRefKey obj1 = (Identity.QualifiableRefKey)(obj);
                    return this.Equals(obj1, comp);
                }
                else
                {
                    return false;
                }
            }

            public string Hex
            {
                get
                {
                    return this.item.item;
                }
            }

            public bool Equals(Identity.QualifiableRefKey obj)
            {
                // Compares ordinally and case-sensitively, so keys that differ only in letter case
                // are different.
                return string.Equals(this.item.item, obj.item.item);
            }

            public override bool Equals(object obj)
            {
                if (obj is Identity.QualifiableRefKey)
                {
                    Identity.QualifiableRefKey other = (Identity.QualifiableRefKey)(obj);
                    return this.Equals(other);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Wraps a KeyHex as a node key. composeEdgeKey reads the string inside two of these, the
        /// source and the target, to build an EdgeKey.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        [Struct]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public struct NodeKey : IEquatable<NodeKey>, IStructuralEquatable, IComparable<NodeKey>, IComparable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Identity.KeyHex item;

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
[DebuggerNonUserCode]
            public static Identity.NodeKey NewNodeKey(Identity.KeyHex item)
            {
                return new Identity.NodeKey()
            {
                    item = item,
                };
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
[DebuggerNonUserCode]
            public Identity.KeyHex Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
[DebuggerNonUserCode]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return 0;
                }
            }

            [DebuggerNonUserCode]
[SpecialName]
            internal object __DebugDisplay()
            {
                return PrintFormatToString<FSharpFunc<Identity.NodeKey, string>>(new PrintfFormat<FSharpFunc<Identity.NodeKey, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return PrintFormatToString<FSharpFunc<Identity.NodeKey, string>>(new PrintfFormat<FSharpFunc<Identity.NodeKey, string>, Unit, string, string, Identity.NodeKey>("%+A")).Invoke(this);
            }

            public int CompareTo(Identity.NodeKey obj)
            {
                var compare = LanguagePrimitives.GenericComparer;
                // Sorting NodeKeys sorts by their hex strings in ordinal order.
                return this.item.CompareTo(obj.item, compare);
            }

            public int CompareTo(object obj)
            {
                return this.CompareTo((Identity.NodeKey)(obj));
            }

            public int CompareTo(object obj, IComparer comp)
            {
                Identity.NodeKey obj1 = (Identity.NodeKey)(obj);
                return this.item.CompareTo(obj1.item, comp);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                int res = 0;
                // Same hash formula as the other wrappers.
                res = -1640531527 + ((this.item.GetHashCode(comp)) + ((res << 6) + (res >> 2)));
                return res;
            }

            public override int GetHashCode()
            {
                var comp = LanguagePrimitives.GenericEqualityComparer;
                return this.GetHashCode(comp);
            }

            public bool Equals(Identity.NodeKey obj, IEqualityComparer comp)
            {
                return string.Equals(this.item.item, obj.item.item);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (obj is Identity.NodeKey)
                {
                    Identity.NodeKey obj1 = (Identity.NodeKey)(obj);
                    return this.Equals(obj1, comp);
                }
                else
                {
                    return false;
                }
            }

            public string Hex
            {
                get
                {
                    return this.item.item;
                }
            }

            public bool Equals(Identity.NodeKey obj)
            {
                // Two NodeKeys with the same inner string are equal, however they were created.
                return string.Equals(this.item.item, obj.item.item);
            }

            public override bool Equals(object obj)
            {
                if (obj is Identity.NodeKey)
                {
                    Identity.NodeKey other = (Identity.NodeKey)(obj);
                    return this.Equals(other);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Wraps the KeyHex that composeEdgeKey builds from the source and target nodes, the label
        /// and the ordinal. The same five inputs always produce an equal EdgeKey, as long as
        /// toSha256Hex returns the same string for the same input.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        [Struct]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public struct EdgeKey : IEquatable<EdgeKey>, IStructuralEquatable, IComparable<EdgeKey>, IComparable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Identity.KeyHex item;

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
[DebuggerNonUserCode]
            public static Identity.EdgeKey NewEdgeKey(Identity.KeyHex item)
            {
                return new Identity.EdgeKey()
            {
                    item = item,
                };
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
[DebuggerNonUserCode]
            public Identity.KeyHex Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
[DebuggerNonUserCode]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return 0;
                }
            }

            [DebuggerNonUserCode]
[SpecialName]
            internal object __DebugDisplay()
            {
                return PrintFormatToString<FSharpFunc<Identity.EdgeKey, string>>(new PrintfFormat<FSharpFunc<Identity.EdgeKey, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                // Union-form printing. Use Hex for the raw string.
                return PrintFormatToString<FSharpFunc<Identity.EdgeKey, string>>(new PrintfFormat<FSharpFunc<Identity.EdgeKey, string>, Unit, string, string, Identity.EdgeKey>("%+A")).Invoke(this);
            }

            public int CompareTo(Identity.EdgeKey obj)
            {
                var compare = LanguagePrimitives.GenericComparer;
                return this.item.CompareTo(obj.item, compare);
            }

            public int CompareTo(object obj)
            {
                return this.CompareTo((Identity.EdgeKey)(obj));
            }

            public int CompareTo(object obj, IComparer comp)
            {
                Identity.EdgeKey obj1 = (Identity.EdgeKey)(obj);
                // A direct cast: a null argument or a boxed value of another type throws instead
                // of comparing.
                return this.item.CompareTo(obj1.item, comp);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                int res = 0;
                // Same hash formula as the other wrappers, so equal EdgeKeys give equal hashes.
                res = -1640531527 + ((this.item.GetHashCode(comp)) + ((res << 6) + (res >> 2)));
                return res;
            }

            public override int GetHashCode()
            {
                var comp = LanguagePrimitives.GenericEqualityComparer;
                return this.GetHashCode(comp);
            }

            public bool Equals(Identity.EdgeKey obj, IEqualityComparer comp)
            {
                return string.Equals(this.item.item, obj.item.item);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (obj is Identity.EdgeKey)
                {
                    Identity.EdgeKey obj1 = (Identity.EdgeKey)(obj);
                    return this.Equals(obj1, comp);
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// Returns the string produced by toSha256Hex in composeEdgeKey, or null for a default
            /// EdgeKey.
            /// </summary>
            public string Hex
            {
                get
                {
                    return this.item.item;
                }
            }

            public bool Equals(Identity.EdgeKey obj)
            {
                return string.Equals(this.item.item, obj.item.item);
            }

            /// <summary>
            /// A null argument or a boxed value of another type returns false. Only another EdgeKey
            /// with an ordinally equal string returns true.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is Identity.EdgeKey)
                {
                    Identity.EdgeKey other = (Identity.EdgeKey)(obj);
                    return this.Equals(other);
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
