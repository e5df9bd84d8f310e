/*
 * Compares the provenance subtrees of two dump runs and reports how their inputs, tooling,
 * workspace and environment records differ. compare first checks whether each root has a
 * provenance subtree and returns a bare tag unless both are present. When both are, it diffs
 * inputs.ndjson per path into InputDelta values, and diffs the tooling, workspace and environment
 * records field by field into ScalarDelta values. It packs these four arrays into
 * ProvenanceComparison.Both. The result types hand-code tagged-union equality, hashing and
 * ordering so comparisons can be compared, sorted and deduplicated by value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.Dump.Canonical.Diff;

/// <summary>
/// Artifact-level comparator for canonical dump <c>provenance/</c> trees. It
/// consumes canonical provenance artifacts and explains input/tooling/workspace/
/// environment divergence between two runs.
/// </summary>
public static partial class ProvenanceDiff
{
    // Each input delta carries the actual before/after shas it judged, not
    // positional string slots.
    public abstract class InputDelta : IEquatable<InputDelta>, IComparable<InputDelta>, IComparable
    {
        /// <summary>
        /// Factory methods are the only way to build deltas from outside, because the subclass
        /// constructors are internal; each factory's parameter order matches that case's Fields
        /// order.
        /// </summary>
        public static InputDelta NewInputAdded(string relPath, string kind, string fileSha, string logicalSha)
            => new InputAdded(relPath, kind, fileSha, logicalSha);
        public static InputDelta NewInputRemoved(string relPath, string kind, string fileSha, string logicalSha)
            => new InputRemoved(relPath, kind, fileSha, logicalSha);
        public static InputDelta NewInputKindChanged(string relPath, string before, string after)
            => new InputKindChanged(relPath, before, after);
        public static InputDelta NewInputContentChanged(string relPath, string beforeFileSha, string afterFileSha,
            string beforeLogicalSha, string afterLogicalSha) =>
            new InputContentChanged(relPath, beforeFileSha, afterFileSha, beforeLogicalSha, afterLogicalSha);
        public static InputDelta NewInputBytesOnlyChanged(string relPath, string beforeFileSha, string afterFileSha,
            string logicalSha) => new InputBytesOnlyChanged(relPath, beforeFileSha, afterFileSha, logicalSha);
        public static InputDelta NewInputNormalizationChanged(string relPath, string fileSha, string beforeLogicalSha,
            string afterLogicalSha) => new InputNormalizationChanged(relPath, fileSha, beforeLogicalSha, afterLogicalSha);
        /// <summary>
        /// The private constructor means only the nested case classes can derive, so Tag stays
        /// within 0 to 5.
        /// </summary>
        private InputDelta(int tag) { Tag = tag; }

        public int Tag { get; }
        public bool IsInputAdded => Tag == 0;
        public bool IsInputRemoved => Tag == 1;
        public bool IsInputKindChanged => Tag == 2;
        public bool IsInputContentChanged => Tag == 3;
        public bool IsInputBytesOnlyChanged => Tag == 4;
        public bool IsInputNormalizationChanged => Tag == 5;

        /// <summary>
        /// Works for every case because each Fields array puts relPath first.
        /// </summary>
        public string RelPath => Fields[0];

        /// <summary>
        /// Fields is the single source for ordering, equality and hashing, so a new field on a case
        /// must be added here or it will be ignored by all three.
        /// </summary>
        private protected abstract string[] Fields { get; }

        /// <summary>
        /// Orders by case tag first, then field by field with ordinal comparison. Equal tags imply
        /// the same case and so the same Fields length, which keeps the index loop in bounds.
        /// </summary>
        public int CompareTo(InputDelta obj)
        {
            if (obj is null) return 1;
            if (Tag != obj.Tag) return Tag - obj.Tag;
            string[] mine = Fields, theirs = obj.Fields;
            for (int i = 0; i < mine.Length; i++)
            {
                int c = string.CompareOrdinal(mine[i], theirs[i]);
                if (c != 0) return c;
            }
            return 0;
        }

        public int CompareTo(object obj) => CompareTo((InputDelta)obj);

        /// <summary>
        /// Ordinal element-wise equality, matching the ordinal comparison in CompareTo so that
        /// equal deltas compare as 0.
        /// </summary>
        public bool Equals(InputDelta obj) =>
            obj is not null && Tag == obj.Tag && Fields.SequenceEqual(obj.Fields, StringComparer.Ordinal);

        public override bool Equals(object obj) => obj is InputDelta other && Equals(other);

        /// <summary>
        /// Hashes the tag and then every field in order, so deltas that are Equal produce the same
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = new HashCode();
            hash.Add(Tag);
            foreach (var field in Fields) hash.Add(field);
            return hash.ToHashCode();
        }

        public sealed class InputAdded : InputDelta
        {
            public string relPath { get; }
            public string kind { get; }
            public string fileSha { get; }
            public string logicalSha { get; }
            internal InputAdded(string relPath, string kind, string fileSha, string logicalSha) : base(0)
            { this.relPath = relPath; this.kind = kind; this.fileSha = fileSha; this.logicalSha = logicalSha; }
            /// <summary>
            /// Order here defines sort order within this case: path, then kind, then file sha, then
            /// logical sha.
            /// </summary>
            private protected override string[] Fields => new[] { relPath, kind, fileSha, logicalSha };
        }
        public sealed class InputRemoved : InputDelta
        {
            public string relPath { get; }
            public string kind { get; }
            public string fileSha { get; }
            public string logicalSha { get; }
            internal InputRemoved(string relPath, string kind, string fileSha, string logicalSha) : base(1)
            { this.relPath = relPath; this.kind = kind; this.fileSha = fileSha; this.logicalSha = logicalSha; }
            private protected override string[] Fields => new[] { relPath, kind, fileSha, logicalSha };
        }
        public sealed class InputKindChanged : InputDelta
        {
            public string relPath { get; }
            public string before { get; }
            public string after { get; }
            internal InputKindChanged(string relPath, string before, string after) : base(2)
            { this.relPath = relPath; this.before = before; this.after = after; }
            private protected override string[] Fields => new[] { relPath, before, after };
        }
        public sealed class InputContentChanged : InputDelta
        {
            public string relPath { get; }
            public string beforeFileSha { get; }
            public string afterFileSha { get; }
            public string beforeLogicalSha { get; }
            public string afterLogicalSha { get; }
            internal InputContentChanged(string relPath, string beforeFileSha, string afterFileSha,
                string beforeLogicalSha, string afterLogicalSha) : base(3)
            { this.relPath = relPath; this.beforeFileSha = beforeFileSha; this.afterFileSha = afterFileSha;
              this.beforeLogicalSha = beforeLogicalSha; this.afterLogicalSha = afterLogicalSha; }
            /// <summary>
            /// Before and after pairs are grouped as file shas first, then logical shas, so ties on
            /// path break on beforeFileSha.
            /// </summary>
            private protected override string[] Fields =>
                new[] { relPath, beforeFileSha, afterFileSha, beforeLogicalSha, afterLogicalSha };
        }
        /// <summary>Bytes differ at the same path but the semantic/logical sha
        /// is unchanged.</summary>
        public sealed class InputBytesOnlyChanged : InputDelta
        {
            public string relPath { get; }
            public string beforeFileSha { get; }
            public string afterFileSha { get; }
            public string logicalSha { get; }
            internal InputBytesOnlyChanged(string relPath, string beforeFileSha, string afterFileSha, string logicalSha) : base(4)
            { this.relPath = relPath; this.beforeFileSha = beforeFileSha; this.afterFileSha = afterFileSha; this.logicalSha = logicalSha; }
            private protected override string[] Fields => new[] { relPath, beforeFileSha, afterFileSha, logicalSha };
        }
        public sealed class InputNormalizationChanged : InputDelta
        {
            public string relPath { get; }
            public string fileSha { get; }
            public string beforeLogicalSha { get; }
            public string afterLogicalSha { get; }
            internal InputNormalizationChanged(string relPath, string fileSha, string beforeLogicalSha, string afterLogicalSha) : base(5)
            { this.relPath = relPath; this.fileSha = fileSha; this.beforeLogicalSha = beforeLogicalSha; this.afterLogicalSha = afterLogicalSha; }
            private protected override string[] Fields => new[] { relPath, fileSha, beforeLogicalSha, afterLogicalSha };
        }
    }

    /// <summary>
    /// The record supplies value equality; CompareTo adds an ordinal order of Field, then Before,
    /// then After, so sorted deltas group by field name.
    /// </summary>
    public sealed record ScalarDelta(string Field, string Before, string After) : IComparable<ScalarDelta>, IComparable
    {
        public int CompareTo(ScalarDelta obj)
        {
            if (obj is null) return 1;
            int c = string.CompareOrdinal(Field, obj.Field);
            if (c != 0) return c;
            c = string.CompareOrdinal(Before, obj.Before);
            if (c != 0) return c;
            return string.CompareOrdinal(After, obj.After);
        }

        public int CompareTo(object obj) => CompareTo((ScalarDelta)obj);
    }

    // Presence of a provenance subtree is a first-class sum: present, missing
    // or malformed.
    public sealed class ProvenancePresence : IEquatable<ProvenancePresence>, IComparable<ProvenancePresence>, IComparable
    {
        /// <summary>
        /// Only the three static singletons exist, but Equals compares tags, so equality does not
        /// rely on reference identity.
        /// </summary>
        private ProvenancePresence(int tag) { Tag = tag; }

        public int Tag { get; }
        public static ProvenancePresence Present { get; } = new(0);
        public static ProvenancePresence Missing { get; } = new(1);
        public static ProvenancePresence Malformed { get; } = new(2);
        public bool IsPresent => Tag == 0;
        public bool IsMissing => Tag == 1;
        public bool IsMalformed => Tag == 2;

        public override string ToString() => Tag switch { 0 => "Present", 1 => "Missing", _ => "Malformed" };
        public int CompareTo(ProvenancePresence obj) => obj is null ? 1 : Tag - obj.Tag;
        public int CompareTo(object obj) => CompareTo((ProvenancePresence)obj);
        public bool Equals(ProvenancePresence obj) => obj is not null && Tag == obj.Tag;
        public override bool Equals(object obj) => obj is ProvenancePresence other && Equals(other);
        public override int GetHashCode() => Tag;
    }

    public class ProvenanceComparison : IEquatable<ProvenanceComparison>, IComparable<ProvenanceComparison>, IComparable
    {
        /// <summary>
        /// Exact equality needs all three input, tooling and workspace arrays to be empty.
        /// Environment deltas are not checked here, so a Both with only environment differences
        /// still counts as equal. Among non-Both results, only BothMissing counts as equal;
        /// OnlyBefore and OnlyAfter never do.
        /// </summary>
        public bool IsEqual => this switch
        {
            Both both => both.inputDeltas is { Length: 0 }
                && both.toolingDeltas is { Length: 0 }
                && both.workspaceDeltas is { Length: 0 },
            _ => IsBothMissing,
        };
        /// <summary>
        /// Looser than IsEqual: input deltas are allowed as long as each is bytes-only or
        /// normalization-only. For example, one InputBytesOnlyChanged plus empty tooling and
        /// workspace arrays gives true, while any InputAdded gives false.
        /// </summary>
        public bool SemanticallyEqual => this switch
        {
            Both both => both.toolingDeltas is { Length: 0 }
                && both.workspaceDeltas is { Length: 0 }
                && Array.TrueForAll(both.inputDeltas, id => id is InputDelta.InputBytesOnlyChanged
                    || id is InputDelta.InputNormalizationChanged),
            _ => IsBothMissing,
        };

        private ProvenanceComparison(int tag) { Tag = tag; }

        public int Tag { get; }

        /// <summary>
        /// The non-Both cases are shared singletons with no payload; their tags 0 to 2 place them
        /// before Both (3) when sorting.
        /// </summary>
        public static ProvenanceComparison BothMissing { get; } = new(0);

        public static ProvenanceComparison OnlyBefore { get; } = new(1);

        public static ProvenanceComparison OnlyAfter { get; } = new(2);

        public static ProvenanceComparison NewBoth(InputDelta[] inputDeltas, ScalarDelta[] toolingDeltas,
            ScalarDelta[] workspaceDeltas, ScalarDelta[] environmentDeltas) =>
            new Both(inputDeltas, toolingDeltas, workspaceDeltas, environmentDeltas);
        public bool IsBothMissing => Tag == 0;
        public bool IsOnlyBefore => Tag == 1;
        public bool IsOnlyAfter => Tag == 2;
        public bool IsBoth => Tag == 3;

        /// <summary>
        /// Orders by tag, then compares the four delta arrays in a fixed order: inputs, tooling,
        /// workspace, environment. Equal tags let the cast to Both succeed whenever this is a Both.
        /// </summary>
        public int CompareTo(ProvenanceComparison obj)
        {
            if (obj is null) return 1;
            if (Tag != obj.Tag) return Tag - obj.Tag;
            if (this is not Both mine) return 0;
            var theirs = (Both)obj;
            int c = CompareArrays(mine.inputDeltas, theirs.inputDeltas);
            if (c != 0) return c;
            c = CompareArrays(mine.toolingDeltas, theirs.toolingDeltas);
            if (c != 0) return c;
            c = CompareArrays(mine.workspaceDeltas, theirs.workspaceDeltas);
            if (c != 0) return c;
            return CompareArrays(mine.environmentDeltas, theirs.environmentDeltas);
        }

        public int CompareTo(object obj) => CompareTo((ProvenanceComparison)obj);

        /// <summary>
        /// Non-Both cases are equal whenever their tags match; Both compares all four arrays,
        /// including environment deltas.
        /// </summary>
        public bool Equals(ProvenanceComparison obj)
        {
            if (obj is null || Tag != obj.Tag) return false;
            if (this is not Both mine) return true;
            var theirs = (Both)obj;
            return ArraysEqual(mine.inputDeltas, theirs.inputDeltas)
                && ArraysEqual(mine.toolingDeltas, theirs.toolingDeltas)
                && ArraysEqual(mine.workspaceDeltas, theirs.workspaceDeltas)
                && ArraysEqual(mine.environmentDeltas, theirs.environmentDeltas);
        }

        public override bool Equals(object obj) => obj is ProvenanceComparison other && Equals(other);

        /// <summary>
        /// Mirrors Equals: non-Both cases hash to their tag, and Both combines the tag with a hash
        /// of each array's elements.
        /// </summary>
        public override int GetHashCode()
        {
            if (this is not Both both) return Tag;
            return HashCode.Combine(Tag, ArrayHash(both.inputDeltas), ArrayHash(both.toolingDeltas),
                ArrayHash(both.workspaceDeltas), ArrayHash(both.environmentDeltas));
        }

        /// <summary>
        /// A null array sorts before a non-null one, and a shorter array before a longer one. Only
        /// arrays of the same length are compared element by element. For example, [x] sorts before
        /// [a, b] whatever the elements are.
        /// </summary>
        private static int CompareArrays<T>(T[] x, T[] y) where T : IComparable<T>
        {
            if (x is null || y is null) return x is null ? (y is null ? 0 : -1) : 1;
            if (x.Length != y.Length) return x.Length < y.Length ? -1 : 1;
            for (int i = 0; i < x.Length; i++)
            {
                int c = Comparer<T>.Default.Compare(x[i], y[i]);
                if (c != 0) return c;
            }
            return 0;
        }

        /// <summary>
        /// Two nulls count as equal and one null as unequal; otherwise it checks element-wise with
        /// each element's own Equals.
        /// </summary>
        private static bool ArraysEqual<T>(T[] x, T[] y) =>
            x is null || y is null ? x is null && y is null : x.SequenceEqual(y);

        /// <summary>
        /// Null hashes to 0; otherwise element hashes are added in order, so reordered arrays
        /// usually hash differently.
        /// </summary>
        private static int ArrayHash<T>(T[] items)
        {
            if (items is null) return 0;
            var hash = new HashCode();
            foreach (var item in items) hash.Add(item);
            return hash.ToHashCode();
        }

        /// <summary>
        /// Holds the four per-category delta arrays for the case where both runs have provenance;
        /// the constructor stores the arrays it is given.
        /// </summary>
        public sealed class Both : ProvenanceComparison
        {
            public InputDelta[] inputDeltas { get; }
            public ScalarDelta[] toolingDeltas { get; }
            public ScalarDelta[] workspaceDeltas { get; }
            public ScalarDelta[] environmentDeltas { get; }
            internal Both(InputDelta[] inputDeltas, ScalarDelta[] toolingDeltas,
                ScalarDelta[] workspaceDeltas, ScalarDelta[] environmentDeltas) : base(3)
            {
                this.inputDeltas = inputDeltas; this.toolingDeltas = toolingDeltas;
                this.workspaceDeltas = workspaceDeltas; this.environmentDeltas = environmentDeltas;
            }
        }
    }

    /// <summary>
    /// Holds one input's kind and its two shas. CompareTo orders ordinally by Kind, then FileSha,
    /// then LogicalSha.
    /// </summary>
    internal sealed record InputRow(string Kind, string FileSha, string LogicalSha) : IComparable<InputRow>, IComparable
    {
        public int CompareTo(InputRow obj)
        {
            if (obj is null) return 1;
            int c = string.CompareOrdinal(Kind, obj.Kind);
            if (c != 0) return c;
            c = string.CompareOrdinal(FileSha, obj.FileSha);
            if (c != 0) return c;
            return string.CompareOrdinal(LogicalSha, obj.LogicalSha);
        }

        public int CompareTo(object obj) => CompareTo((InputRow)obj);
    }

    /// <summary>
    /// Drops the first line of the file and every empty line. A file with one line or none yields
    /// an empty array. Whitespace-only lines are not empty and are kept.
    /// </summary>
    internal static string[] bodyLines(string path)
    {
        string[] lines = File.ReadAllLines(path);
        if (lines.Length <= 1)
            return Array.Empty<string>();
        return ArrayModule.Filter(FSharpFunc<string, bool>.FromConverter(l => !string.IsNullOrEmpty(l)),
            ArrayModule.Skip(1, lines));
    }

    /// <summary>
    /// Returns "" both when the property is absent and when it is not a JSON string, so callers
    /// cannot tell those cases apart.
    /// </summary>
    internal static string getStringOrEmpty(System.Text.Json.JsonElement el, string name) =>
        el.TryGetProperty(name, out var prop) && prop.ValueKind == System.Text.Json.JsonValueKind.String
            ? prop.GetString() ?? ""
            : "";

    /// <summary>
    /// Chooses a case from which of the two shas changed, using ordinal string equality. Both
    /// changed gives ContentChanged; only logical changed gives NormalizationChanged; only file
    /// changed gives BytesOnlyChanged; neither gives None. For example, file shas f1→f2 with
    /// logical l1→l1 yields BytesOnlyChanged(path, f1, f2, l1).
    /// </summary>
    internal static FSharpOption<InputDelta> classifyContentChange(string relPath, InputRow b, InputRow a)
    {
        bool logicalChanged = !string.Equals(b.LogicalSha, a.LogicalSha);
        bool fileChanged = !string.Equals(b.FileSha, a.FileSha);
        if (logicalChanged)
        {
            return fileChanged
                ? FSharpOption<InputDelta>.Some(InputDelta.NewInputContentChanged(relPath, b.FileSha, a.FileSha, b.LogicalSha, a.LogicalSha))
                : FSharpOption<InputDelta>.Some(InputDelta.NewInputNormalizationChanged(relPath, b.FileSha, b.LogicalSha, a.LogicalSha));
        }
        return fileChanged
            ? FSharpOption<InputDelta>.Some(InputDelta.NewInputBytesOnlyChanged(relPath, b.FileSha, a.FileSha, b.LogicalSha))
            : FSharpOption<InputDelta>.None;
    }

    internal static InputDelta[] diffInputs(string beforePath, string afterPath)
    {
        var bMap = readInputs(beforePath);
        var aMap = readInputs(afterPath);
        var deltas = new List<InputDelta>();

        // A path present in both maps can produce two deltas: a KindChanged and a content
        // classification.
        foreach (var kv in bMap)
        {
            if (!aMap.TryGetValue(kv.Key, out var a))
            {
                deltas.Add(InputDelta.NewInputRemoved(kv.Key, kv.Value.Kind, kv.Value.FileSha, kv.Value.LogicalSha));
                continue;
            }
            if (!string.Equals(a.Kind, kv.Value.Kind))
                deltas.Add(InputDelta.NewInputKindChanged(kv.Key, kv.Value.Kind, a.Kind));
            // Content is classified even when the kind changed, so a kind change with new shas
            // reports both deltas.
            var classified = classifyContentChange(kv.Key, kv.Value, a);
            // F# represents None as null, so this null check tells Some from None.
            if (classified != null)
                deltas.Add(classified.Value);
        }

        // Only paths missing from the before map are added here; shared paths were handled in the
        // first loop.
        foreach (var kv in aMap)
        {
            if (!bMap.ContainsKey(kv.Key))
                deltas.Add(InputDelta.NewInputAdded(kv.Key, kv.Value.Kind, kv.Value.FileSha, kv.Value.LogicalSha));
        }

        // Sorts only by relative path with ordinal comparison. Seq.sortWith is a stable sort, so
        // deltas for one path keep their insertion order, and a kind change stays ahead of its
        // content delta.
        return SeqModule.ToArray(
            SeqModule.SortWith(FuncConvert.FromFunc<InputDelta, InputDelta, int>(
                (x, y) => string.CompareOrdinal(x.RelPath, y.RelPath)), deltas));
    }

    /// <summary>
    /// Normalizes a property to text for comparison. A missing property, a JSON null and an empty
    /// string all become "". Strings yield their value, and other kinds yield their raw JSON. For
    /// example, 1 and "1" both render as 1 and so count as equal.
    /// </summary>
    internal static string renderScalar(System.Text.Json.JsonElement el, string name)
    {
        if (!el.TryGetProperty(name, out var prop))
            return "";
        return prop.ValueKind switch
        {
            System.Text.Json.JsonValueKind.String => prop.GetString() ?? "",
            System.Text.Json.JsonValueKind.Null => "",
            _ => prop.GetRawText(),
        };
    }

    internal static ScalarDelta[] diffScalars(System.Text.Json.JsonElement before, System.Text.Json.JsonElement after)
    {
        // The key set is the ordinal-sorted union of both sides' property names, so a field
        // present on only one side is still compared, against "".
        var keys = new SortedSet<string>(StringComparer.Ordinal);
        if (before.ValueKind == System.Text.Json.JsonValueKind.Object)
            foreach (var p in before.EnumerateObject()) keys.Add(p.Name);
        if (after.ValueKind == System.Text.Json.JsonValueKind.Object)
            foreach (var p in after.EnumerateObject()) keys.Add(p.Name);

        // Choose keeps only keys whose rendered values differ, and the output stays in the sorted
        // key order.
        return SeqModule.ToArray(SeqModule.Choose(FSharpFunc<string, FSharpOption<ScalarDelta>>.FromConverter(n =>
        {
            var b = renderScalar(before, n);
            var a = renderScalar(after, n);
            return string.Equals(b, a) ? FSharpOption<ScalarDelta>.None : FSharpOption<ScalarDelta>.Some(new ScalarDelta(n, b, a));
        }), keys));
    }

    /// <summary>Compare two dump runs' <c>provenance/</c> subtrees. A subtree
    /// that is not present on either side is reported without a field compare.</summary>
    public static ProvenanceComparison compare(string beforeRoot, string afterRoot)
    {
        // Only Present counts as having a subtree here. Missing and Malformed take the same paths,
        // so Malformed before with Present after returns OnlyAfter.
        var beforePresence = presence(beforeRoot);
        var afterPresence = presence(afterRoot);
        if (beforePresence.IsPresent && afterPresence.IsPresent)
        {
            // Any exception while reading or diffing either side propagates to the caller.
            try
            {
                // Inputs are diffed per path from inputs.ndjson. Tooling and workspace come from
                // ndjson files and environment from a JSON file, and all three are diffed field by
                // field.
                return ProvenanceComparison.NewBoth(
                    diffInputs(Path.Combine(beforeRoot, "provenance", "inputs.ndjson"),
                               Path.Combine(afterRoot, "provenance", "inputs.ndjson")),
                    diffScalars(readSingle(Path.Combine(beforeRoot, "provenance", "tooling.ndjson")),
                                readSingle(Path.Combine(afterRoot, "provenance", "tooling.ndjson"))),
                    diffScalars(readSingle(Path.Combine(beforeRoot, "provenance", "workspace.ndjson")),
                                readSingle(Path.Combine(afterRoot, "provenance", "workspace.ndjson"))),
                    diffScalars(readEnvironment(Path.Combine(beforeRoot, "provenance", "environment.json")),
                                readEnvironment(Path.Combine(afterRoot, "provenance", "environment.json"))));
            }
            catch (Exception)
            {
                throw;
            }
        }
        // When exactly one side is present, the result carries no deltas, only which side had
        // provenance.
        if (beforePresence.IsPresent) return ProvenanceComparison.OnlyBefore;
        if (afterPresence.IsPresent) return ProvenanceComparison.OnlyAfter;
        return ProvenanceComparison.BothMissing;
    }
}
