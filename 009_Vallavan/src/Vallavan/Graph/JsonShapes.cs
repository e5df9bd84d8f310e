/*
 * Defines five small immutable-looking record classes inside a static holder; each carries a few
 * string and int fields and implements value equality, ordering and hashing over every one of its
 * fields. They all share the private helpers at the top. CombineHash folds field hashes together
 * in a fixed order, HashOf maps a null string to 0, CompareInts yields -1, 0 or 1, and Format
 * produces the ToString text. Ordering compares fields one at a time with ordinal string
 * comparison and stops at the first difference, so instances sort lexicographically. Equality is
 * ordinal too, so a compare result of 0 matches Equals returning true, and equal instances always
 * hash alike.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Graph
{
    public static class JsonShapes
    {
        /// <summary>
        /// Mixes the running value with one field hash by shifting the accumulator left 6 and
        /// arithmetically right 2, adding both plus the new hash, then adding a fixed constant; in
        /// the default unchecked context any overflow wraps. Worked case: accumulated 0 and hash 5
        /// give 0 + 0 + 5, plus -1640531527, which is -1640531522.
        /// </summary>
        private static int CombineHash(int accumulated, int hash)
        {
            return -1640531527 + (hash + ((accumulated << 6) + (accumulated >> 2)));
        }

        /// <summary>
        /// A null string hashes to 0, so null fields never throw during hashing; otherwise the
        /// runtime string hash is used, which the runtime does not promise to keep stable across
        /// processes, so these hashes should not be stored.
        /// </summary>
        private static int HashOf(string value)
        {
            return value == null ? 0 : value.GetHashCode();
        }

        /// <summary>
        /// Builds the sign from two boolean tests instead of subtracting, so values such as
        /// int.MinValue against 1 cannot overflow; 3 against 7 gives 0 - 1 = -1.
        /// </summary>
        private static int CompareInts(int left, int right)
        {
            return (left > right ? 1 : 0) - (left < right ? 1 : 0);
        }

        /// <summary>
        /// Renders the value through F# printf with the %+A structured-format specifier and returns
        /// the resulting text.
        /// </summary>
        private static string Format<T>(T value)
        {
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<T, string>, Unit, string, string, T>("%+A")).Invoke(value);
        }

        /// <summary>
        /// Holds three strings and an int key and sorts by FlowResult, then Type, then Name, then
        /// LocalKey; the fields are internal and writable, so changing one while an instance sits
        /// in a hashed set or dictionary breaks its lookup.
        /// </summary>
        [Serializable]
        public sealed class Flow : IEquatable<Flow>, IStructuralEquatable, IComparable<Flow>, IComparable, IStructuralComparable
        {
            internal string flowResult;
            internal string flowType;
            internal string flowName;
            internal int flowLocalKey;

            public string FlowResult => flowResult;
            public string Type => flowType;
            public string Name => flowName;
            public int LocalKey => flowLocalKey;

            public Flow(string flowResult, string type, string name, int localKey)
            {
                this.flowResult = flowResult;
                flowType = type;
                flowName = name;
                flowLocalKey = localKey;
            }

            public override string ToString() => Format(this);

            /// <summary>
            /// A null argument sorts before this instance and gets 1. Ordinal comparison ranks a
            /// null string below any non-null one, so a Flow with FlowResult "a" precedes one with
            /// "b" whatever its later fields hold.
            /// </summary>
            public int CompareTo(Flow obj)
            {
                if (obj == null)
                {
                    return 1;
                }
                int result = string.CompareOrdinal(flowResult, obj.flowResult);
                if (result != 0)
                {
                    return result;
                }
                result = string.CompareOrdinal(flowType, obj.flowType);
                if (result != 0)
                {
                    return result;
                }
                result = string.CompareOrdinal(flowName, obj.flowName);
                if (result != 0)
                {
                    return result;
                }
                return CompareInts(flowLocalKey, obj.flowLocalKey);
            }

            /// <summary>
            /// The cast throws InvalidCastException for a non-Flow object, while null passes the
            /// cast and reaches the typed overload, which returns 1.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((Flow)obj);

            /// <summary>
            /// The supplied comparer is ignored; ordering is always the ordinal, field-by-field
            /// one.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) => CompareTo((Flow)obj);

            /// <summary>
            /// Combines the fields in reverse of the compare order, LocalKey first and FlowResult
            /// last, and ignores comp; the order only affects the hash value, since every field
            /// still takes part.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                hash = CombineHash(hash, flowLocalKey);
                hash = CombineHash(hash, HashOf(flowName));
                hash = CombineHash(hash, HashOf(flowType));
                hash = CombineHash(hash, HashOf(flowResult));
                return hash;
            }

            /// <summary>
            /// The F# generic equality comparer is passed only to fit the signature; the method
            /// above never reads it.
            /// </summary>
            public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Ignores comp and falls back to the ordinal field equality below.
            /// </summary>
            public bool Equals(Flow obj, IEqualityComparer comp) => Equals(obj);

            public bool Equals(object obj, IEqualityComparer comp)
            {
                return obj is Flow other && Equals(other, comp);
            }

            /// <summary>
            /// Static string.Equals is ordinal and counts two nulls as equal, which matches
            /// CompareOrdinal returning 0 for two nulls.
            /// </summary>
            public bool Equals(Flow obj)
            {
                if (obj == null)
                {
                    return false;
                }
                return string.Equals(flowResult, obj.flowResult)
                    && string.Equals(flowType, obj.flowType)
                    && string.Equals(flowName, obj.flowName)
                    && flowLocalKey == obj.flowLocalKey;
            }

            public override bool Equals(object obj)
            {
                return obj is Flow other && Equals(other);
            }
        }

        /// <summary>
        /// Pairs an owner string with an int key, ordered by Owner then LocalKey and hashed in the
        /// opposite order, with the same null and comparer rules as Flow.
        /// </summary>
        [Serializable]
        public sealed class Commit : IEquatable<Commit>, IStructuralEquatable, IComparable<Commit>, IComparable, IStructuralComparable
        {
            internal string commitOwner;
            internal int commitLocalKey;

            public string Owner => commitOwner;
            public int LocalKey => commitLocalKey;

            public Commit(string owner, int localKey)
            {
                commitOwner = owner;
                commitLocalKey = localKey;
            }

            public override string ToString() => Format(this);

            /// <summary>
            /// Owner decides first; only equal owners reach the key, so ("a", 5) against ("a", 2)
            /// gives CompareInts(5, 2) = 1.
            /// </summary>
            public int CompareTo(Commit obj)
            {
                if (obj == null)
                {
                    return 1;
                }
                int result = string.CompareOrdinal(commitOwner, obj.commitOwner);
                if (result != 0)
                {
                    return result;
                }
                return CompareInts(commitLocalKey, obj.commitLocalKey);
            }

            public int CompareTo(object obj) => CompareTo((Commit)obj);

            public int CompareTo(object obj, IComparer comp) => CompareTo((Commit)obj);

            /// <summary>
            /// With LocalKey 0 the first step is CombineHash(0, 0) = -1640531527, which then seeds
            /// the owner step.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                hash = CombineHash(hash, commitLocalKey);
                hash = CombineHash(hash, HashOf(commitOwner));
                return hash;
            }

            public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            public bool Equals(Commit obj, IEqualityComparer comp) => Equals(obj);

            public bool Equals(object obj, IEqualityComparer comp)
            {
                return obj is Commit other && Equals(other, comp);
            }

            public bool Equals(Commit obj)
            {
                if (obj == null)
                {
                    return false;
                }
                return string.Equals(commitOwner, obj.commitOwner) && commitLocalKey == obj.commitLocalKey;
            }

            public override bool Equals(object obj)
            {
                return obj is Commit other && Equals(other);
            }
        }

        /// <summary>
        /// Wraps a single string that alone drives equality, ordering and hashing; a null name is
        /// allowed, and two null names are equal and both hash to CombineHash(0, 0).
        /// </summary>
        [Serializable]
        public sealed class Node : IEquatable<Node>, IStructuralEquatable, IComparable<Node>, IComparable, IStructuralComparable
        {
            internal string nodeName;

            public string NodeName => nodeName;

            public Node(string node)
            {
                nodeName = node;
            }

            public override string ToString() => Format(this);

            public int CompareTo(Node obj)
            {
                if (obj == null)
                {
                    return 1;
                }
                // For a non-null argument the raw ordinal result is returned without clamping to
                // -1..1, so callers should test only its sign.
                return string.CompareOrdinal(nodeName, obj.nodeName);
            }

            public int CompareTo(object obj) => CompareTo((Node)obj);

            public int CompareTo(object obj, IComparer comp) => CompareTo((Node)obj);

            public int GetHashCode(IEqualityComparer comp)
            {
                // Runs the one field through CombineHash, so a Node's hash differs from the plain
                // string hash of its name.
                return CombineHash(0, HashOf(nodeName));
            }

            public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            public bool Equals(Node obj, IEqualityComparer comp) => Equals(obj);

            public bool Equals(object obj, IEqualityComparer comp)
            {
                return obj is Node other && Equals(other, comp);
            }

            public bool Equals(Node obj)
            {
                if (obj == null)
                {
                    return false;
                }
                return string.Equals(nodeName, obj.nodeName);
            }

            public override bool Equals(object obj)
            {
                return obj is Node other && Equals(other);
            }
        }

        /// <summary>
        /// Holds an int key and three strings; unlike the other classes, ordering begins with the
        /// int key, followed by DeclOwner, Table and DispatchType.
        /// </summary>
        [Serializable]
        public sealed class Rimd : IEquatable<Rimd>, IStructuralEquatable, IComparable<Rimd>, IComparable, IStructuralComparable
        {
            internal int declLocalKey;
            internal string declOwner;
            internal string declTable;
            internal string declDispatchType;

            public int DeclLocalKey => declLocalKey;
            public string DeclOwner => declOwner;
            public string Table => declTable;
            public string DispatchType => declDispatchType;

            public Rimd(int declLocalKey, string declOwner, string table, string dispatchType)
            {
                this.declLocalKey = declLocalKey;
                this.declOwner = declOwner;
                declTable = table;
                declDispatchType = dispatchType;
            }

            public override string ToString() => Format(this);

            /// <summary>
            /// Keys 1 and 2 order the instances before any string is looked at, so ordinal string
            /// differences matter only among equal keys.
            /// </summary>
            public int CompareTo(Rimd obj)
            {
                if (obj == null)
                {
                    return 1;
                }
                int result = CompareInts(declLocalKey, obj.declLocalKey);
                if (result != 0)
                {
                    return result;
                }
                result = string.CompareOrdinal(declOwner, obj.declOwner);
                if (result != 0)
                {
                    return result;
                }
                result = string.CompareOrdinal(declTable, obj.declTable);
                if (result != 0)
                {
                    return result;
                }
                return string.CompareOrdinal(declDispatchType, obj.declDispatchType);
            }

            public int CompareTo(object obj) => CompareTo((Rimd)obj);

            public int CompareTo(object obj, IComparer comp) => CompareTo((Rimd)obj);

            /// <summary>
            /// Hashes DispatchType, Table and DeclOwner before DeclLocalKey, the reverse of the
            /// compare order, ignoring comp.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                hash = CombineHash(hash, HashOf(declDispatchType));
                hash = CombineHash(hash, HashOf(declTable));
                hash = CombineHash(hash, HashOf(declOwner));
                hash = CombineHash(hash, declLocalKey);
                return hash;
            }

            public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            public bool Equals(Rimd obj, IEqualityComparer comp) => Equals(obj);

            public bool Equals(object obj, IEqualityComparer comp)
            {
                return obj is Rimd other && Equals(other, comp);
            }

            /// <summary>
            /// The int key is tested first, so differing keys short-circuit before any string
            /// comparison.
            /// </summary>
            public bool Equals(Rimd obj)
            {
                if (obj == null)
                {
                    return false;
                }
                return declLocalKey == obj.declLocalKey
                    && string.Equals(declOwner, obj.declOwner)
                    && string.Equals(declTable, obj.declTable)
                    && string.Equals(declDispatchType, obj.declDispatchType);
            }

            public override bool Equals(object obj)
            {
                return obj is Rimd other && Equals(other);
            }
        }

        /// <summary>
        /// Pairs two strings, ordered by RimdingNode then DispatchType and hashed in the reverse
        /// order, with the same null handling as the other classes.
        /// </summary>
        [Serializable]
        public sealed class Rimding : IEquatable<Rimding>, IStructuralEquatable, IComparable<Rimding>, IComparable, IStructuralComparable
        {
            internal string rimdingNode;
            internal string dispatchType;

            public string RimdingNode => rimdingNode;
            public string DispatchType => dispatchType;

            public Rimding(string rimdingNode, string dispatchType)
            {
                this.rimdingNode = rimdingNode;
                this.dispatchType = dispatchType;
            }

            public override string ToString() => Format(this);

            /// <summary>
            /// A null argument yields 1; otherwise the second string is consulted only when the
            /// RimdingNode values are ordinally equal.
            /// </summary>
            public int CompareTo(Rimding obj)
            {
                if (obj == null)
                {
                    return 1;
                }
                int result = string.CompareOrdinal(rimdingNode, obj.rimdingNode);
                if (result != 0)
                {
                    return result;
                }
                return string.CompareOrdinal(dispatchType, obj.dispatchType);
            }

            public int CompareTo(object obj) => CompareTo((Rimding)obj);

            public int CompareTo(object obj, IComparer comp) => CompareTo((Rimding)obj);

            /// <summary>
            /// DispatchType is folded in before RimdingNode, so swapping the two values between
            /// fields generally changes the hash.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                hash = CombineHash(hash, HashOf(dispatchType));
                hash = CombineHash(hash, HashOf(rimdingNode));
                return hash;
            }

            public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            public bool Equals(Rimding obj, IEqualityComparer comp) => Equals(obj);

            public bool Equals(object obj, IEqualityComparer comp)
            {
                return obj is Rimding other && Equals(other, comp);
            }

            public bool Equals(Rimding obj)
            {
                if (obj == null)
                {
                    return false;
                }
                // Both strings must match ordinally; a null on one side and a non-null value on
                // the other gives false.
                return string.Equals(rimdingNode, obj.rimdingNode) && string.Equals(dispatchType, obj.dispatchType);
            }

            public override bool Equals(object obj)
            {
                return obj is Rimding other && Equals(other);
            }
        }
    }
}
