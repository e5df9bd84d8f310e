/*
 * Writes a canonical dump: Runner.run walks the scope flags in order and, for each flag the
 * request sets, calls that section's producers, which write NDJSON stream files through
 * StreamWriter.writeRecords. Each DumpStream buffers records with their sort-key values and writes
 * nothing until Close. Close sorts the records when ordering is Set, writes a header line and then
 * the records, and computes the stream's checksum from the written file. The (count, checksum)
 * pairs become manifest sections, which are composed and written once every section is done.
 * Alongside sit the hashing, object-key and identifier helpers, and the comparers that order
 * summary and diagnostics records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.FSharp.Core;
using Vallavan.Services.Dump.Canonical.Diagnostics;
using Vallavan.Services.Dump.Canonical.Provenance;
using Vallavan.Services.Dump.Canonical.SymbolIndex;
using Vallavan.Services.Dump.Canonical.Translation;
using Vallavan.Syntax;

namespace Vallavan.Services.Dump.Canonical
{
    public static partial class Hashing
    {
        /// <summary>
        /// Gives 64 lower-case hex characters, so hashes compare and sort the same whatever casing
        /// a platform would print.
        /// </summary>
        public static string sha256HexBytes(ReadOnlySpan<byte> bytes) =>
            Convert.ToHexStringLower(SHA256.HashData(bytes));
    }

    public static partial class Identity
    {
        /// <summary>
        /// The text is encoded as UTF-8 before hashing, so the same string gives the same hash on
        /// every platform.
        /// </summary>
        internal static string toSha256Hex(string text) => Hashing.sha256HexBytes(Encoding.UTF8.GetBytes(text));

        /// <summary>
        /// The key depends only on the type name and canonical reference, passed to HashParts in
        /// this order after the fixed tag "object".
        /// </summary>
        public static ObjectKey composeObjectKey(string typeName, string canonicalRef) =>
            ObjectKey.NewObjectKey(HashParts(new[] { "object", typeName, canonicalRef }));
    }

    public static partial class Manifest
    {
        /// <summary>One "sha256  stream.ndjson" line per stream in section and stream order, then the root hash.</summary>
        internal static string checksumsText(ManifestDocument doc)
        {
            // The two-space separator gives the "hash  name" layout of sha256sum files, e.g.
            // "<hash>  objectGraph/edges.ndjson".
            var text = new StringBuilder();
            foreach (ManifestSection section in doc.sections)
                foreach (ManifestStreamEntry entry in section.streams)
                    text.Append(entry.sha256).Append("  ").Append(entry.stream).Append(".ndjson\n");
            // The root hash line comes after all stream lines and is named "manifest".
            text.Append(doc.rootSha256).Append("  manifest\n");
            return text.ToString();
        }

        /// <summary>Reads manifest.json of a dump folder.</summary>
        public static ManifestDocument load(string dumpRoot)
        {
            // A missing file throws FileNotFoundException, and a file whose JSON deserializes to
            // null throws InvalidDataException, so callers never get a null document.
            string path = Path.Combine(dumpRoot, "manifest.json");
            if (!File.Exists(path))
                throw new FileNotFoundException($"No manifest.json in {dumpRoot}; is this a canonical dump folder?", path);
            return System.Text.Json.JsonSerializer.Deserialize<ManifestDocument>(File.ReadAllText(path, Encoding.UTF8), RecordContracts.manifestJsonOptions)
                ?? throw new InvalidDataException($"{path} holds no manifest.");
        }
    }

    public static partial class Normalization
    {
        /// <summary>
        /// For example "a\b\c" becomes "a/b/c", so paths read the same on every platform.
        /// </summary>
        internal static string toForwardSlashes(string raw) => raw.Replace('\\', '/');

        /// <summary>C/AL names compare without regard to case or surrounding blanks, so keys use the trimmed upper-case form.</summary>
        public static string canonicalCalIdentifier(string name) => (name ?? "").Trim().ToUpperInvariant();
    }

    public static partial class StreamWriter
    {
        /// <summary>Opens a stream file under dumpRoot; records are buffered and written, sorted, on Close.</summary>
        public static DumpStream openStream(string dumpRoot, string streamName, string[] sortKeyFieldNames, int schema, RecordContracts.OrderingSemantics ordering) =>
            new DumpStream
            {
                streamName = streamName,
                sortKeyFieldNames = sortKeyFieldNames,
                schema = schema,
                ordering = ordering,
                filePath = OutputLayout.resolveStreamFile(dumpRoot, streamName),
                buffer = new List<BufferedRecord>(),
            };

        /// <summary>Writes records with their sort keys to one stream and gives (record count, body SHA-256).</summary>
        internal static (int, string) writeRecords<T>(string dumpRoot, string streamName, string[] sortKeyFieldNames, int schema, IEnumerable<Tuple<T, string[]>> records)
        {
            using DumpStream stream = openStream(dumpRoot, streamName, sortKeyFieldNames, schema, RecordContracts.OrderingSemantics.Set);
            // Item2 holds the sort-key values and Item1 the record itself.
            foreach (Tuple<T, string[]> r in records)
                stream.Append(r.Item2, r.Item1);
            // Close runs here so the count and checksum can be read; the later Dispose from the
            // using declaration calls Close again, which returns at once.
            stream.Close();
            // The count is the number of buffered records, which equals the written count because
            // sorting copies the list without dropping any.
            return (stream.buffer.Count, stream.ContentChecksum);
        }

        public sealed partial class DumpStream
        {
            /// <summary>Sorts (set ordering), writes the header line and the records, and fixes the checksum.</summary>
            public void Close()
            {
                // The closed flag makes Close run once, so an explicit Close followed by Dispose
                // writes the file only once.
                if (closed)
                    return;
                closed = true;
                // Set ordering sorts a copy by SortKeyComparer, and OrderBy is stable, so records
                // with equal keys keep their append order; any other ordering writes the records
                // in append order.
                List<BufferedRecord> records = ordering.IsSet
                    ? buffer.OrderBy(r => r, Comparer<BufferedRecord>.Create(SortKeyComparer.Invoke)).ToList()
                    : buffer;
                OutputLayout.ensureParentDirectory(filePath);
                // The header carries the final record count, which is why it is built after the
                // records are chosen.
                var header = new RecordContracts.StreamHeader(streamName, schema, sortKeyFieldNames, ordering.AsString, records.Count);
                var text = new StringBuilder();
                // Every line ends with a bare '\n', so the bytes, and with them the checksum, do
                // not depend on the platform's newline.
                text.Append(System.Text.Json.JsonSerializer.Serialize(header, RecordContracts.recordJsonOptions)).Append('\n');
                foreach (BufferedRecord r in records)
                    text.Append(r.jsonText).Append('\n');
                // UTF8Encoding(false) writes no byte-order mark, so the file starts directly with
                // the header JSON.
                File.WriteAllText(filePath, text.ToString(), new UTF8Encoding(false));
                // The checksum is taken by reading the file back after it is written, so it covers
                // the bytes on disk.
                contentChecksum = FSharpOption<string>.Some(Hashing.sha256HexNdjsonBody(filePath));
            }

            /// <summary>
            /// Dispose delegates to Close, so a stream in a using block is still written when
            /// nobody calls Close.
            /// </summary>
            public void Dispose() => Close();
        }
    }

    public static partial class Runner
    {
        /// <summary>
        /// Writes every section the request's scope names under its dump root, then manifest.json and
        /// _checksums.txt. Sections are emitted in ScopeCatalog order.
        /// </summary>
        public static DumpResult run(global::Vallavan.Index.WorkspaceSymbolIndex index, DumpRequest request)
        {
            Directory.CreateDirectory(request.DumpRoot);
            // One context carries the index and dump root to every producer.
            var ctx = new Producer.WorkspaceContext { index = index, dumpRoot = request.DumpRoot };
            int scope = (int)request.Scope;
            var sections = new List<Manifest.ManifestSection>();
            var emitted = new List<string>();
            // Each entry pairs a scope bit with its section name, and the order of scopeFlags
            // fixes the order of sections in the manifest.
            foreach (Tuple<int, string> flag in scopeFlags)
            {
                // Only bits set in the request's scope are emitted; a set flag with no case in the
                // switch still adds a section with no streams.
                if ((scope & flag.Item1) == 0)
                    continue;
                // Dictionary.Add throws on a repeated stream name, so two producers cannot write
                // under the same name within one section.
                var streams = new Dictionary<string, (int Count, string Sha256)>(StringComparer.Ordinal);
                void add(string name, (int, string) s) => streams.Add(name, s);
                void addAll(IReadOnlyDictionary<string, ValueTuple<int, string>> all) { foreach (var kv in all) streams.Add(kv.Key, kv.Value); }
                switch ((DumpScope)flag.Item1)
                {
                    case DumpScope.SymbolIndex:
                        add("symbolIndex/identity/objects", IdentityStreams.dumpObjects(ctx));
                        add("symbolIndex/objects/objectInfo", ObjectStreams.dumpInfo(ctx));
                        add("symbolIndex/objects/objectMemberSummary", ObjectStreams.dumpSummary(ctx));
                        add("symbolIndex/objects/objectMembers", ObjectStreams.dumpMembers(ctx));
                        break;
                    case DumpScope.ObjectGraph:
                        add("objectGraph/edges", ObjectGraphStreams.dumpEdges(ctx));
                        break;
                    case DumpScope.Diagnostics:
                        add("diagnostics/workspaceDiagnostics", DiagnosticsStreams.dumpSummary(ctx));
                        add("diagnostics/parseFailures", DiagnosticsStreams.dumpParseFailures(ctx));
                        break;
                    case DumpScope.Translation:
                        // Translation producers return several streams at once, and all of them
                        // are merged into this section.
                        addAll(TranslationStreams.dumpAll(ctx).Streams);
                        break;
                    case DumpScope.Provenance:
                        // A missing workspace path is passed on as "".
                        string workspace = request.WorkspacePath != null ? request.WorkspacePath.Value : "";
                        // Objects are counted distinct by canonical reference plus type, so an
                        // object seen twice in the scan counts once, while two types that share a
                        // reference count separately.
                        int objectCount = index.Scan.Select(d => Producer.canonicalRef(d.Reference) + "|" + d.Reference.Type).Distinct().Count();
                        // Provenance records the whole requested scope, not only this section.
                        var inputs = ProvenanceCollector.collect(workspace, objectCount, ProvenanceCollector.scopeText(scope, scopeFlags));
                        addAll(ProvenanceStreams.dumpAll(ctx, inputs).Streams);
                        break;
                }
                sections.Add(Manifest.buildSection(flag.Item2, streams));
                emitted.Add(flag.Item2);
            }
            // The manifest is composed only after every section has been written, because it needs
            // each stream's count and checksum.
            Manifest.ManifestDocument doc = Manifest.compose(sections);
            Manifest.writeAll(request.DumpRoot, doc);
            return new DumpResult(doc, emitted.ToArray());
        }
    }
}

namespace Vallavan.Services.Dump.Canonical.SymbolIndex
{
    public static partial class ObjectStreams
    {
        /// <summary>One member row, keyed by object, member kind and member name.</summary>
        internal static Tuple<ObjectMemberRecord, string[]> MemberRow(string objectKey, string memberKind, string memberName) =>
            Tuple.Create(new ObjectMemberRecord(objectKey, memberKind, memberName), new[] { objectKey, memberKind, memberName ?? "" });

        /// <summary>
        /// The order of this array fixes the tie-break order in CompareSummaries.
        /// </summary>
        static int[] countsOf(ObjectMemberSummaryRecord r) => new[]
        {
            r.propertyCount, r.triggerCount, r.fieldCount, r.keyCount, r.variableCount, r.procedureCount, r.eventCount,
            r.formControlCount, r.pageControlCount, r.dataItemCount, r.dataSetItemCount, r.elementCount, r.xmlPortElementCount,
            r.xmlPortEventCount, r.dataportDataItemCount,
        };

        /// <summary>Orders summaries by object key (ordinal), then by each count in declaration order.</summary>
        internal static int CompareSummaries(ObjectMemberSummaryRecord @this, ObjectMemberSummaryRecord obj, Microsoft.FSharp.Core.Unit _)
        {
            // Ordinal comparison keeps the order the same under every culture.
            int c = string.CompareOrdinal(@this.objectKey, obj.objectKey);
            if (c != 0) return c;
            // The first differing count decides: with equal keys and equal property counts,
            // trigger counts of 1 and 3 give a negative result.
            int[] a = countsOf(@this), b = countsOf(obj);
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i]) return a[i].CompareTo(b[i]);
            // Zero only when the key and all 15 counts match.
            return 0;
        }

        /// <summary>
        /// Structural comparison and both equality checks below all go through CompareSummaries, so
        /// equality holds exactly when ordering gives zero.
        /// </summary>
        internal static int CompareSummariesStructurally(ObjectMemberSummaryRecord @this, ObjectMemberSummaryRecord obj, Microsoft.FSharp.Core.Unit _) => CompareSummaries(@this, obj, null);

        internal static bool SummariesEqualWithComparer(ObjectMemberSummaryRecord @this, ObjectMemberSummaryRecord obj, Microsoft.FSharp.Core.Unit _) => CompareSummaries(@this, obj, null) == 0;

        internal static bool SummariesEqual(ObjectMemberSummaryRecord @this, ObjectMemberSummaryRecord obj, Microsoft.FSharp.Core.Unit _) => CompareSummaries(@this, obj, null) == 0;
    }

    public static partial class IdentityStreams
    {
        /// <summary>
        /// Symbol-index streams share one schema number and the Set ordering that writeRecords
        /// applies.
        /// </summary>
        internal static (int, string) writeStream<T>(Producer.WorkspaceContext ctx, string name, string[] sortKey, IEnumerable<Tuple<T, string[]>> records) =>
            StreamWriter.writeRecords(ctx.dumpRoot, name, sortKey, Producer.SymbolIndexSchema, records);
    }

    public static partial class ObjectStreams
    {
        internal static (int, string) writeStream<T>(Producer.WorkspaceContext ctx, string name, string[] sortKey, IEnumerable<Tuple<T, string[]>> records) =>
            StreamWriter.writeRecords(ctx.dumpRoot, name, sortKey, Producer.SymbolIndexSchema, records);
    }

    public static partial class ObjectGraphStreams
    {
        /// <summary>
        /// Returns the string inside the composed ObjectKey, so edge rows hold plain text keys.
        /// </summary>
        static string objectKeyOf(ObjectReference oref) =>
            Identity.composeObjectKey(oref.TypeName, Producer.canonicalRef(oref)).Item.Item;

        /// <summary>Emits objectGraph/edges: one line per distinct dependency between two objects.</summary>
        internal static (int, string) dumpEdges(Producer.WorkspaceContext ctx)
        {
            // seen drops a record equal to one already kept, by the record type's own equality, so
            // only the first of each repeated dependency is written.
            var seen = new HashSet<ObjectGraphEdgeRecord>();
            var rows = new List<Tuple<ObjectGraphEdgeRecord, string[]>>();
            foreach (var triple in ctx.index.SerializeDependencies())
            {
                var record = new ObjectGraphEdgeRecord(objectKeyOf(triple.Item1), triple.Item2.ToString(),
                    triple.Item3.TypeName, objectKeyOf(triple.Item3), Producer.canonicalRef(triple.Item3));
                // The sort-key values follow the same field order as the names passed to
                // writeRecords.
                if (seen.Add(record))
                    rows.Add(Tuple.Create(record, new[] { record.sourceObjectKey, record.dependencyKind, record.targetKind, record.targetObjectKey, record.targetRefKey }));
            }
            return StreamWriter.writeRecords(ctx.dumpRoot, "objectGraph/edges",
                new[] { "sourceObjectKey", "dependencyKind", "targetKind", "targetObjectKey", "targetRefKey" }, Producer.SymbolIndexSchema, rows);
        }
    }
}

namespace Vallavan.Services.Dump.Canonical.Diagnostics
{
    public static partial class DiagnosticsStreams
    {
        /// <summary>Orders by objectCount, parsedCount, failedCount, then edgeCount.</summary>
        internal static int CompareDiagnostics(WorkspaceDiagnosticsRecord @this, WorkspaceDiagnosticsRecord obj, Microsoft.FSharp.Core.Unit _)
        {
            // Counts are compared in the fixed order objects, parsed, failed, edges, and the first
            // difference decides.
            int c = @this.objectCount.CompareTo(obj.objectCount);
            if (c != 0) return c;
            c = @this.parsedCount.CompareTo(obj.parsedCount);
            if (c != 0) return c;
            c = @this.failedCount.CompareTo(obj.failedCount);
            return c != 0 ? c : @this.edgeCount.CompareTo(obj.edgeCount);
        }

        /// <summary>
        /// Structural comparison gives the same result as CompareDiagnostics.
        /// </summary>
        internal static int CompareDiagnosticsStructurally(WorkspaceDiagnosticsRecord @this, WorkspaceDiagnosticsRecord obj, Microsoft.FSharp.Core.Unit _) => CompareDiagnostics(@this, obj, null);

        /// <summary>
        /// Same as the symbol-index writers, but stamped with the diagnostics schema number.
        /// </summary>
        internal static (int, string) writeStream<T>(Producer.WorkspaceContext ctx, string name, string[] sortKey, IEnumerable<Tuple<T, string[]>> records) =>
            StreamWriter.writeRecords(ctx.dumpRoot, name, sortKey, DiagnosticsSchema, records);
    }
}

namespace Vallavan.Services.Dump.Canonical.Translation
{
    public static partial class TranslationStreams
    {
        /// <summary>The per-language counts in ordinal language order, so records serialize the same on every run.</summary>
        internal static IReadOnlyDictionary<string, int> toSortedDict(Microsoft.FSharp.Collections.FSharpMap<string, int> perLanguage) =>
            new SortedDictionary<string, int>(perLanguage.ToDictionary(kv => kv.Key, kv => kv.Value), StringComparer.Ordinal);

        /// <summary>
        /// Translation streams are stamped with the translation schema number.
        /// </summary>
        internal static (int, string) writeStream<T>(Producer.WorkspaceContext ctx, string name, string[] sortKey, IEnumerable<Tuple<T, string[]>> records) =>
            StreamWriter.writeRecords(ctx.dumpRoot, name, sortKey, TranslationSchema, records);
    }
}

namespace Vallavan.Services.Dump.Canonical.Provenance
{
    public static partial class ProvenanceStreams
    {
        /// <summary>
        /// Only the checksum is returned; the record count from writeRecords is dropped.
        /// </summary>
        internal static string writeStream<T>(string dumpRoot, string name, string[] sortKey, IEnumerable<Tuple<T, string[]>> records) =>
            StreamWriter.writeRecords(dumpRoot, name, sortKey, ProvenanceSchema, records).Item2;
    }
}
