/*
 * Produces identity data for a workspace dump by reading object references from the workspace
 * index's scan and its serialized dependencies. `dumpObjects` turns each scanned object into one
 * `ObjectIdentityRecord` per composed object key and hands the batch to `writeStream` for the
 * objects stream. The file-path and qualifiable-ref records compare ordinally field by field, so
 * their ordering does not depend on culture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using FSharpTuple = System.Tuple<Vallavan.Services.Dump.Canonical.SymbolIndex.IdentityStreams.ObjectIdentityRecord, string[]>;

namespace Vallavan.Services.Dump.Canonical.SymbolIndex;

/// <summary>
/// Identity streams for the dump including object (ObjectKey), current QR (QualifiableRefKey), and FilePath.
/// </summary>
public static partial class IdentityStreams
{
    /// <summary>
    /// Collects all object references from the scan and from both ends of every serialized dependency.
    /// </summary>
    internal static IEnumerable<ObjectReference> collectAllObjectRefs(Producer.WorkspaceContext ctx)
    {
        // Scan references come first, then dependency ends; nothing is deduplicated here, so the
        // same object can be yielded several times.
        foreach (var scanDesc in ctx.index.Scan)
        {
            yield return scanDesc.Reference;
        }

        foreach (var triple in ctx.index.SerializeDependencies())
        {
            // Only the first and third items of each dependency triple are references to yield;
            // the middle item is skipped.
            yield return triple.Item1;
            yield return triple.Item3;
        }
    }

    /// <summary>
    /// Dumps all objects found in the scan to the symbolIndex/identity/objects stream, once per object key.
    /// </summary>
    internal static (int, string) dumpObjects(Producer.WorkspaceContext ctx)
    {
        // Only the first scan entry for a composed key produces a record, so a later duplicate is
        // dropped even if its name differs.
        var seenKeys = new HashSet<string>();
        var records = new List<FSharpTuple>();
        foreach (var scanDesc in ctx.index.Scan)
        {
            var objRef = scanDesc.Reference;
            // The composed key is unwrapped through two `Item` layers to reach its plain string
            // form.
            var key = Identity.composeObjectKey(objRef.TypeName, Producer.canonicalRef(objRef)).Item.Item;
            if (seenKeys.Add(key))
            {
                // Only id-based references carry a numeric id; name-based references leave
                // `objectId` null.
                var id = objRef.Reference is Reference.IdReference idRef ? (int?)idRef.Item : null;
                // The name falls back in order: the scan name, then the text of a name reference,
                // then an empty string.
                var name = string.IsNullOrEmpty(scanDesc.Name)
                    ? (objRef.Reference is Reference.NameReference nameRef ? nameRef.Item.ToAlString(null) : "")
                    : scanDesc.Name;
                var record = new ObjectIdentityRecord(key, objRef.TypeName, id, name, objRef.Format);
                // Each record is paired with a one-element array holding its key, which lines up
                // with the single `objectKey` column passed to `writeStream`.
                records.Add(new FSharpTuple(record, [key]));
            }
        }

        return writeStream(ctx, "symbolIndex/identity/objects", ["objectKey"], records);
    }

    /// <summary>
    /// Record type for symbolIndex/identity/objects stream entries.
    /// </summary>
    public sealed record ObjectIdentityRecord(
        [property: JsonPropertyName("objectKey")]
        [property: JsonPropertyOrder(0)] string ObjectKey,
        [property: JsonPropertyName("objectType")]
        [property: JsonPropertyOrder(1)] string ObjectType,
        [property: JsonPropertyName("objectId")]
        [property: JsonPropertyOrder(2)] int? ObjectId,
        [property: JsonPropertyName("objectName")]
        [property: JsonPropertyOrder(3)] string ObjectName,
        [property: JsonPropertyName("qualifiedName")]
        [property: JsonPropertyOrder(4)] string QualifiedName);

    /// <summary>
    /// Record type for file path identity stream entries.
    /// </summary>
    public sealed record FilePathIdentityRecord(
        [property: JsonPropertyName("filePathKey")]
        [property: JsonPropertyOrder(0)] string FilePathKey,
        [property: JsonPropertyName("normalizedPath")]
        [property: JsonPropertyOrder(1)] string NormalizedPath) : IComparable<FilePathIdentityRecord>, IComparable
    {
        public int CompareTo(FilePathIdentityRecord other)
        {
            // Any non-null record sorts after null.
            if (other is null)
            {
                return 1;
            }

            // Ordinal comparison compares raw character codes, for example with equal keys, path
            // "B" (66) sorts before "a" (97).
            var byKey = string.CompareOrdinal(FilePathKey, other.FilePathKey);
            return byKey != 0 ? byKey : string.CompareOrdinal(NormalizedPath, other.NormalizedPath);
        }

        /// <summary>
        /// A null argument passes the cast and returns 1, while an object of another type throws
        /// `InvalidCastException`.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((FilePathIdentityRecord)obj);
    }

    /// <summary>
    /// Record type for qualifiable reference identity stream entries.
    /// </summary>
    public sealed record QualifiableRefIdentityRecord(
        [property: JsonPropertyName("qualifiableRefKey")]
        [property: JsonPropertyOrder(0)] string QualifiableRefKey,
        [property: JsonPropertyName("objectType")]
        [property: JsonPropertyOrder(1)] string ObjectType,
        [property: JsonPropertyName("nameOrId")]
        [property: JsonPropertyOrder(2)] string NameOrId) : IComparable<QualifiableRefIdentityRecord>, IComparable
    {
        public int CompareTo(QualifiableRefIdentityRecord other)
        {
            if (other is null)
            {
                return 1;
            }

            // Records order by key, then object type, then name or id, so only fully equal records
            // compare as 0.
            var byKey = string.CompareOrdinal(QualifiableRefKey, other.QualifiableRefKey);
            if (byKey != 0)
            {
                return byKey;
            }

            var byType = string.CompareOrdinal(ObjectType, other.ObjectType);
            return byType != 0 ? byType : string.CompareOrdinal(NameOrId, other.NameOrId);
        }

        /// <summary>
        /// Like the file-path overload, this casts and therefore throws for objects of other types.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((QualifiableRefIdentityRecord)obj);
    }

    /// <summary>
    /// Result of an identity dump: stream results keyed by stream name.
    /// </summary>
    public sealed record IdentityDumpResult(
        IReadOnlyDictionary<string, (int, string)> Streams);
}
