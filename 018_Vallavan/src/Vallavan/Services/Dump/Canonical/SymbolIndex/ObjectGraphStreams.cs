/*
 * Defines two record types, each with the comparison, hashing and equality it needs to act as a
 * value: one dependency edge between graph objects, written as one JSON line, and a dump result
 * that maps string keys to a record count and a path. The static helpers at the top read the
 * edge's fields directly and do the real work: CompareEdges and CompareEdgesOrdinal order edges,
 * and HashEdge hashes them. The record's interface methods only check for null and then delegate
 * to these helpers. No state is shared; each call reads only the records passed in.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Vallavan.Services.Dump.Canonical.SymbolIndex {
    /// <summary>
    /// Helpers for streamable object graph edge outputs.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class ObjectGraphStreams
    {
        /// <summary>
        /// Orders two edges key by key: source, dependency kind, target kind, target object and
        /// target ref, and the first key that differs decides. Ordinal comparison works on raw char
        /// codes and sorts null before any string. For example, sources "a" and "b" give a negative
        /// result whatever the other keys hold. With equal sources, "calls" against "reads" decides
        /// the result. The Unit argument is not read, and callers pass null.
        /// </summary>
        internal static int CompareEdges(ObjectGraphEdgeRecord @this, ObjectGraphEdgeRecord obj, Unit unitVar)
        {
            int result = string.CompareOrdinal(@this.sourceObjectKey, obj.sourceObjectKey);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.dependencyKind, obj.dependencyKind);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.targetKind, obj.targetKind);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.targetObjectKey, obj.targetObjectKey);
            if (result != 0)
            {
                return result;
            }
            return string.CompareOrdinal(@this.targetRefKey, obj.targetRefKey);
        }

        /// <summary>
        /// Walks the same five keys in the same order as CompareEdges, so sorting through
        /// IComparable and sorting through IStructuralComparable put edges in the same order.
        /// </summary>
        internal static int CompareEdgesOrdinal(ObjectGraphEdgeRecord @this, ObjectGraphEdgeRecord other, Unit unitVar)
        {
            int result = string.CompareOrdinal(@this.sourceObjectKey, other.sourceObjectKey);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.dependencyKind, other.dependencyKind);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.targetKind, other.targetKind);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.targetObjectKey, other.targetObjectKey);
            if (result != 0)
            {
                return result;
            }
            return string.CompareOrdinal(@this.targetRefKey, other.targetRefKey);
        }

        /// <summary>
        /// Folds the five keys into one hash, in the reverse of the comparison order. A null key
        /// counts as 0, so edges whose only difference is null against a string whose hash is 0
        /// collide. Arithmetic is unchecked by default, so overflow wraps instead of throwing.
        /// </summary>
        internal static int HashEdge(ObjectGraphEdgeRecord @this, Unit unitVar)
        {
            string[] parts =
            {
                @this.targetRefKey,
                @this.targetObjectKey,
                @this.targetKind,
                @this.dependencyKind,
                @this.sourceObjectKey
            };
            int hash = 0;
            foreach (string part in parts)
            {
                int partHash = part == null ? 0 : part.GetHashCode();
                // Each step mixes the previous hash into the new one. On the first step hash is 0,
                // so the shift terms vanish and the result is -1640531527 plus the hash of
                // targetRefKey.
                hash = -1640531527 + (partHash + ((hash << 6) + (hash >> 2)));
            }
            return hash;
        }

        /// <summary>
        /// JSONL line for one dependency edge between graph objects.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class ObjectGraphEdgeRecord
            : IEquatable<ObjectGraphEdgeRecord>, IStructuralEquatable, IComparable<ObjectGraphEdgeRecord>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Kept internal so the static helpers above can read them without the properties. The
            /// constructor does not check for null, so any of them may be null.
            /// </summary>
            internal string sourceObjectKey;
            internal string dependencyKind;
            internal string targetKind;
            internal string targetObjectKey;
            internal string targetRefKey;

            /// <summary>
            /// Stores the five keys exactly as given, with no validation. DynamicDependency keeps
            /// the fields and properties when the app is trimmed, so reflection-based JSON
            /// serialization can still see them.
            /// </summary>
            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties
                    | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields,
                typeof(ObjectGraphEdgeRecord)
            )]
            public ObjectGraphEdgeRecord(
                string sourceObjectKey,
                string dependencyKind,
                string targetKind,
                string targetObjectKey,
                string targetRefKey
            )
            {
                this.sourceObjectKey = sourceObjectKey;
                this.dependencyKind = dependencyKind;
                this.targetKind = targetKind;
                this.targetObjectKey = targetObjectKey;
                this.targetRefKey = targetRefKey;
            }

            /// <summary>
            /// The names and orders 0 to 4 fix the key spelling and sequence in each JSON line, so
            /// every line lists the keys as source, dependency kind, target kind, target object,
            /// target ref.
            /// </summary>
            [
                JsonPropertyName("sourceObjectKey"),
                JsonPropertyOrder(0)
            ]
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string SourceObjectKey => this.sourceObjectKey;

            [
                JsonPropertyName("dependencyKind"),
                JsonPropertyOrder(1)
            ]
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string DependencyKind => this.dependencyKind;

            [
                JsonPropertyName("targetKind"),
                JsonPropertyOrder(2)
            ]
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public string TargetKind => this.targetKind;

            [
                JsonPropertyName("targetObjectKey"),
                JsonPropertyOrder(3)
            ]
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public string TargetObjectKey => this.targetObjectKey;

            [
                JsonPropertyName("targetRefKey"),
                JsonPropertyOrder(4)
            ]
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public string TargetRefKey => this.targetRefKey;

            /// <summary>
            /// Uses F# "%+A" formatting, which prints the record with its field names.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ObjectGraphEdgeRecord, string>>(
                    new PrintfFormat<FSharpFunc<ObjectGraphEdgeRecord, string>, Unit, string, string, ObjectGraphEdgeRecord>("%+A")
                ).Invoke(this);
            }

            /// <summary>
            /// Any edge sorts after null, so a null argument gives 1.
            /// </summary>
            public int CompareTo(ObjectGraphEdgeRecord obj)
            {
                if (obj == null)
                {
                    return 1;
                }
                return CompareEdges(this, obj, null);
            }

            /// <summary>
            /// A null argument casts to a null edge and returns 1. An object of another type throws
            /// InvalidCastException at the cast.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((ObjectGraphEdgeRecord)obj);
            }

            /// <summary>
            /// The comparer argument is not used; ordering always follows the fixed ordinal key
            /// order.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ObjectGraphEdgeRecord other = (ObjectGraphEdgeRecord)obj;
                if (other == null)
                {
                    return 1;
                }
                return CompareEdgesOrdinal(this, other, null);
            }

            /// <summary>
            /// Returns the same value whatever comparer is passed. This stays consistent with
            /// Equals because both use all five keys with ordinal string semantics.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                return HashEdge(this, null);
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Ignores the comparer and uses the plain ordinal key equality.
            /// </summary>
            public bool Equals(ObjectGraphEdgeRecord obj, IEqualityComparer comp)
            {
                return Equals(obj);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                ObjectGraphEdgeRecord other = obj as ObjectGraphEdgeRecord;
                if (other != null)
                {
                    return Equals(other, comp);
                }
                return false;
            }

            /// <summary>
            /// string.Equals is ordinal and case-sensitive, and it treats two nulls as equal. So
            /// edges with matching null keys are equal, which agrees with HashEdge mapping null to
            /// 0.
            /// </summary>
            public bool Equals(ObjectGraphEdgeRecord obj)
            {
                if (obj == null)
                {
                    return false;
                }
                return string.Equals(this.sourceObjectKey, obj.sourceObjectKey)
                    && string.Equals(this.dependencyKind, obj.dependencyKind)
                    && string.Equals(this.targetKind, obj.targetKind)
                    && string.Equals(this.targetObjectKey, obj.targetObjectKey)
                    && string.Equals(this.targetRefKey, obj.targetRefKey);
            }

            public override bool Equals(object obj)
            {
                ObjectGraphEdgeRecord other = obj as ObjectGraphEdgeRecord;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }
        }

        /// <summary>
        /// Dump result with edge stream only.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class ObjectGraphDumpResult : IEquatable<ObjectGraphDumpResult>, IStructuralEquatable
        {
            /// <summary>
            /// Holds the dictionary reference passed in. Each value pairs a record count with a
            /// path.
            /// </summary>
            internal IReadOnlyDictionary<string, (int recordCount, string path)> streams;

            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties
                    | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields,
                typeof(ObjectGraphDumpResult)
            )]
            public ObjectGraphDumpResult(
                IReadOnlyDictionary<string, (int recordCount, string path)> streams
            )
            {
                this.streams = streams;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public IReadOnlyDictionary<string, (int recordCount, string path)> Streams => this.streams;

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ObjectGraphDumpResult, string>>(
                    new PrintfFormat<FSharpFunc<ObjectGraphDumpResult, string>, Unit, string, string, ObjectGraphDumpResult>("%+A")
                ).Invoke(this);
            }

            /// <summary>
            /// Starts from 0, so the shift terms add nothing, and the result is -1640531527 plus
            /// the generic hash of streams under comp.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                hash = -1640531527
                    + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IReadOnlyDictionary<string, (int recordCount, string path)>>(comp, this.streams)
                        + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Both equality paths defer to F# generic equality on the streams dictionary. This
            /// overload passes the given comparer along.
            /// </summary>
            public bool Equals(ObjectGraphDumpResult obj, IEqualityComparer comp)
            {
                if (obj == null)
                {
                    return false;
                }
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IReadOnlyDictionary<string, (int recordCount, string path)>>(comp, this.streams, obj.streams);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                ObjectGraphDumpResult other = obj as ObjectGraphDumpResult;
                if (other != null)
                {
                    return Equals(other, comp);
                }
                return false;
            }

            /// <summary>
            /// Uses F# equivalence-relation equality on streams, the default when no comparer is
            /// supplied.
            /// </summary>
            public bool Equals(ObjectGraphDumpResult obj)
            {
                if (obj == null)
                {
                    return false;
                }
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IReadOnlyDictionary<string, (int recordCount, string path)>>(this.streams, obj.streams);
            }

            public override bool Equals(object obj)
            {
                ObjectGraphDumpResult other = obj as ObjectGraphDumpResult;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }
        }
    }
}
