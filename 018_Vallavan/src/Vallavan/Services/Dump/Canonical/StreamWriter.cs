/*
 * Buffers the records of a named dump stream as pairs of sort key and JSON text, and defines how
 * those pairs are ordered and compared. Append serialises a value with the shared record JSON
 * options, while AppendRaw stores caller-supplied text unchanged; both refuse to add anything once
 * the stream's closed flag is set. ContentChecksum can only be read after a checksum has been
 * stored. BufferedRecord gives value equality, hashing and ordering over key then text, and
 * SortKeyComparer orders by key alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.Dump.Canonical
{
    public static partial class StreamWriter
    {
        /// A buffered record: its sort key parts and its serialised JSON text.
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        internal sealed class BufferedRecord : IEquatable<BufferedRecord>, IStructuralEquatable, IComparable<BufferedRecord>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Holds the caller's array itself, so later changes to that array also change this
            /// record's key and its place in any ordering.
            /// </summary>
            internal string[] sortKeyParts;
            internal string jsonText;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal string[] SortKey
            {
                get { return sortKeyParts; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal string Json
            {
                get { return jsonText; }
            }

            internal BufferedRecord(string[] sortKey, string json)
            {
                sortKeyParts = sortKey;
                jsonText = json;
            }

            public override string ToString()
            {
                // The "%+A" format prints the record structurally, field names and values
                // included, rather than the type name.
                PrintfFormat<FSharpFunc<BufferedRecord, string>, Unit, string, string> format =
                    new PrintfFormat<FSharpFunc<BufferedRecord, string>, Unit, string, string, BufferedRecord>("%+A");
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BufferedRecord, string>>(format).Invoke(this);
            }

            /// Compares SortKey structurally, then Json ordinally.
            public int CompareTo(BufferedRecord obj)
            {
                // A null argument sorts before every record, so any non-null record compares
                // greater.
                if (obj == null)
                {
                    return 1;
                }
                // The key arrays decide the order first; the JSON text only breaks ties between
                // equal keys.
                int keyOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(LanguagePrimitives.GenericComparer, sortKeyParts, obj.sortKeyParts);
                if (keyOrder != 0)
                {
                    return keyOrder;
                }
                // Ordinal comparison keeps the tie-break culture-independent: with equal keys,
                // "{\"a\":1}" sorts before "{\"b\":1}" because 'a' has the lower code point.
                return string.CompareOrdinal(jsonText, obj.jsonText);
            }

            public int CompareTo(object obj)
            {
                // The cast throws for any non-null argument that is not a BufferedRecord; a null
                // argument reaches the typed overload and yields 1.
                return CompareTo((BufferedRecord)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                BufferedRecord other = (BufferedRecord)obj;
                if (other == null)
                {
                    return 1;
                }
                // The supplied comparer is used for the key, but the text tie-break stays ordinal
                // whatever comparer is passed.
                int keyOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(comp, sortKeyParts, other.sortKeyParts);
                if (keyOrder != 0)
                {
                    return keyOrder;
                }
                return string.CompareOrdinal(jsonText, other.jsonText);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                const int seed = -1640531527;
                // The text's hash is folded in first, with null text counting as 0, then mixed by
                // shifting and adding with the key's hash, so both fields affect the result.
                int hash = seed + (jsonText == null ? 0 : jsonText.GetHashCode());
                hash = seed + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, sortKeyParts) + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public sealed override int GetHashCode()
            {
                // Hashes with the same generic equality comparer as the comparer-based equality,
                // so records that are equal there share a hash.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            internal bool Equals(BufferedRecord obj, IEqualityComparer comp)
            {
                if (obj == null)
                {
                    return false;
                }
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp, sortKeyParts, obj.sortKeyParts)
                    && string.Equals(jsonText, obj.jsonText);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                BufferedRecord other = obj as BufferedRecord;
                if (other != null)
                {
                    return Equals(other, comp);
                }
                return false;
            }

            public bool Equals(BufferedRecord obj)
            {
                if (obj == null)
                {
                    return false;
                }
                // Keys are compared element by element and the text by ordinal string equality, so
                // two records with equal key contents and identical JSON are equal even when they
                // hold different arrays.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string[]>(sortKeyParts, obj.sortKeyParts)
                    && string.Equals(jsonText, obj.jsonText);
            }

            public sealed override bool Equals(object obj)
            {
                BufferedRecord other = obj as BufferedRecord;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }
        }

        [Serializable]
        public sealed partial class DumpStream : IDisposable
        {
            internal string streamName;
            internal string[] sortKeyFieldNames;
            internal int schema;
            internal RecordContracts.OrderingSemantics ordering;
            internal string filePath;
            internal List<BufferedRecord> buffer;
            internal bool closed;
            internal FSharpOption<string> contentChecksum;

            public void Append<TRecord>(string[] sortKey, TRecord record)
            {
                // Appending after the stream is closed is rejected, so the buffer cannot change
                // once closing has begun.
                if (closed)
                {
                    throw new InvalidOperationException($"DumpStream {streamName} already closed");
                }
                // Serialising here fixes the JSON at append time; later changes to the record
                // object do not reach the buffered text.
                string json = System.Text.Json.JsonSerializer.Serialize<TRecord>(record, RecordContracts.recordJsonOptions);
                buffer.Add(new BufferedRecord(sortKey, json));
            }

            /// Append a pre-serialised JSON string with a precomputed sort key.
            public void AppendRaw(string[] sortKey, string jsonRecord)
            {
                if (closed)
                {
                    throw new InvalidOperationException($"DumpStream {streamName} already closed");
                }
                // The text is neither parsed nor re-serialised, so the caller is responsible for
                // its form.
                buffer.Add(new BufferedRecord(sortKey, jsonRecord));
            }

            public string ContentChecksum
            {
                get
                {
                    FSharpOption<string> checksum = contentChecksum;
                    // A null option means no checksum has been set yet, which is reported as the
                    // stream still being open.
                    if (checksum == null)
                    {
                        throw new InvalidOperationException($"DumpStream {streamName} not yet closed");
                    }
                    return checksum.Value;
                }
            }
        }

        /// Orders records by their sort key parts: ordinal per part, then the shorter key first.
        [Serializable]
        internal static class SortKeyComparer
        {
            internal static int Invoke(BufferedRecord left, BufferedRecord right)
            {
                string[] leftKey = left.sortKeyParts;
                string[] rightKey = right.sortKeyParts;
                // Expects non-null records and keys. Only the shared prefix is compared part by
                // part, and the loop stops at the first differing part: ["a","c"] against ["b"]
                // stops at index 0 with a negative result.
                int common = Math.Min(leftKey.Length, rightKey.Length);
                int result = 0;
                for (int i = 0; result == 0 && i < common; i++)
                {
                    result = string.CompareOrdinal(leftKey[i], rightKey[i]);
                }
                if (result != 0)
                {
                    return result;
                }
                // With an equal prefix the shorter key sorts first: ["a"] against ["a","b"] gives
                // 1 compared with 2, which is negative. Equal keys give 0, because the JSON text
                // is not consulted.
                return leftKey.Length.CompareTo(rightKey.Length);
            }
        }
    }
}
