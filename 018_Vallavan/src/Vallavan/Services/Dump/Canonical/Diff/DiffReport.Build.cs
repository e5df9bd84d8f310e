/*
 * Compares two dump folders by diffing their manifests, then reading every NDJSON stream the
 * manifest diff names and diffing it record by record, and finally comparing the provenance of
 * both runs. changedStreamNames turns the manifest changes into stream names, and
 * buildStreamReport reads both copies of each stream through readStream. A stream whose two sides
 * match is dropped. LabelResolver.load builds the key-to-label map that rendering uses, and the
 * glob helpers decide which streams a rendered report shows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.Dump.Canonical.Diff
{
  public static partial class DiffReport
  {
    /// <summary>
    /// Compares two dump folders: the manifests first, then every stream the manifest diff names,
    /// record by record, and the provenance of both runs.
    /// </summary>
    public static DiffResult diff(string beforeRoot, string afterRoot)
    {
      // Both manifests are loaded before anything else, since only their diff says which streams
      // need a record-level comparison.
      Manifest.ManifestDocument before = Manifest.load(beforeRoot);
      Manifest.ManifestDocument after = Manifest.load(afterRoot);
      ManifestDiff.ManifestDiffResult manifest = ManifestDiff.diff(before, after);
      // Names can repeat across sections, so they are de-duplicated and sorted ordinally to give a
      // stable report order. A None option is null in C#, so the null filter drops the streams
      // whose two sides turned out equal.
      StreamReport[] streams = changedStreamNames(manifest)
        .Distinct(StringComparer.Ordinal)
        .OrderBy(n => n, StringComparer.Ordinal)
        .Select(n => buildStreamReport(beforeRoot, afterRoot, n + ".ndjson", true))
        .Where(r => r != null)
        .Select(r => r.Value)
        .ToArray();
      ProvenanceDiff.ProvenanceComparison provenance = ProvenanceDiff.compare(beforeRoot, afterRoot);
      // The after root is passed first, so its labels win over the before root's. The whole diff
      // counts as equal only when the manifest roots match and no stream report survived.
      return new DiffResult(manifest, streams, LabelResolver.load(afterRoot, beforeRoot), provenance,
        manifest.rootEqual && streams.Length == 0);
    }

    /// <summary>
    /// An added or removed section yields every stream it lists, while a changed section yields
    /// only its changed streams, so the same name can come out more than once.
    /// </summary>
    static IEnumerable<string> changedStreamNames(ManifestDiff.ManifestDiffResult manifest)
    {
      foreach (ManifestDiff.SectionChange section in manifest.sectionChanges)
      {
        switch (section)
        {
          case ManifestDiff.SectionChange.SectionAdded added:
            foreach (var s in added._after.streams) yield return s.stream;
            break;
          case ManifestDiff.SectionChange.SectionRemoved removed:
            foreach (var s in removed._before.streams) yield return s.stream;
            break;
          case ManifestDiff.SectionChange.SectionChanged changed:
            // Any stream change case not listed below throws rather than silently skipping a
            // stream.
            foreach (ManifestDiff.StreamChange change in changed._streamChanges)
              yield return change switch
              {
                ManifestDiff.StreamChange.StreamAdded a => a._after.stream,
                ManifestDiff.StreamChange.StreamRemoved r => r._before.stream,
                ManifestDiff.StreamChange.StreamCountChanged c => c._name,
                ManifestDiff.StreamChange.StreamContentChanged c => c._name,
                _ => throw new InvalidOperationException("Unknown stream change."),
              };
            break;
        }
      }
    }

    /// <summary>
    /// The record-level report of one stream present in either dump (a missing side counts as an
    /// empty stream with the other side's header); None when the two are the same.
    /// </summary>
    internal static FSharpOption<StreamReport> buildStreamReport(string beforeRoot, string afterRoot, string relativePath, bool manifestFlagged)
    {
      var before = readStream(Path.Combine(beforeRoot, relativePath));
      var after = readStream(Path.Combine(afterRoot, relativePath));
      // A path missing from both dumps gives None, the same result as an unchanged stream.
      if (before == null && after == null)
        return null;
      // A missing side borrows the other side's header, so diffParsed compares a real stream
      // against an empty one with the same header.
      var beforeHeader = before?.Item1 ?? after.Item1;
      var afterHeader = after?.Item1 ?? before.Item1;
      StreamDiff.StreamDiffResult result = StreamDiff.diffParsed(beforeHeader, before?.Item2 ?? Array.Empty<string>(), afterHeader, after?.Item2 ?? Array.Empty<string>());
      // None is returned only when both files exist and nothing differs. A stream present on one
      // side only is always reported, even if the present side has no records.
      if (result.contentEqual && before != null && after != null && result.changes.Length == 0)
        return null;
      // Field-level detail is built only for changed records and is paired with each record's sort
      // key; added and removed records carry none.
      var fieldChanges = result.changes
        .Where(c => c is StreamDiff.RecordChange.RecordChanged)
        .Select(c => Tuple.Create(((StreamDiff.RecordChange.RecordChanged)c).sortKey, FieldDiff.diffRecordChange(c)))
        .ToArray();
      return FSharpOption<StreamReport>.Some(new StreamReport(relativePath, manifestFlagged, result.headerConsistency, result.changes, fieldChanges));
    }

    /// <summary>The header and the record lines of an NDJSON stream file, or null when it does not exist.</summary>
    static Tuple<RecordContracts.StreamHeader, string[]> readStream(string path)
    {
      if (!File.Exists(path))
        return null;
      // The first line is the header. Empty lines, such as the one after a trailing newline, are
      // left out of the records.
      string[] lines = File.ReadAllText(path, Encoding.UTF8).Split('\n');
      var header = JsonSerializer.Deserialize<RecordContracts.StreamHeader>(lines[0], RecordContracts.recordJsonOptions);
      return Tuple.Create(header, lines.Skip(1).Where(l => l.Length > 0).ToArray());
    }

    /// <summary>A stream is shown when it matches an include glob (or there are none) and no exclude glob.</summary>
    internal static bool streamPasses(RenderOptions opts, string relativePath)
    {
      // ".ndjson" is seven characters. Stripping it lets a glob match either form, so "a/b.ndjson"
      // is also tested as "a/b".
      string trimmed = relativePath.EndsWith(".ndjson", StringComparison.Ordinal) ? relativePath.Substring(0, relativePath.Length - 7) : relativePath;
      string[] include = opts.includeList ?? Array.Empty<string>();
      string[] exclude = opts.excludeList ?? Array.Empty<string>();
      // An empty include list lets every stream through, while any exclude match removes the
      // stream either way.
      return (include.Length == 0 || MatchesAnyGlob(relativePath, trimmed, include)) && !MatchesAnyGlob(relativePath, trimmed, exclude);
    }

    /// <summary>'**' matches across '/', '*' and '?' within one path segment; the whole path must match.</summary>
    internal static Regex globToRegex(string pattern)
    {
      var sb = new StringBuilder("^");
      for (int i = 0; i < pattern.Length; i++)
      {
        char c = pattern[i];
        if (c == '*' && i + 1 < pattern.Length && pattern[i + 1] == '*') { sb.Append(".*"); i++; }
        else if (c == '*') sb.Append("[^/]*");
        else if (c == '?') sb.Append("[^/]");
        else sb.Append(Regex.Escape(c.ToString()));
      }
      return new Regex(sb.Append('$').ToString(), RegexOptions.CultureInvariant);
    }
  }

  public static partial class LabelResolver
  {
    /// <summary>Labels of object, file-path and qualifiable-reference keys, from the identity streams of the dumps (first root wins).</summary>
    internal static Resolver load(params string[] roots)
    {
      var labels = new Dictionary<string, string>(StringComparer.Ordinal);
      var sources = new (string Stream, Func<JsonElement, Tuple<string, string>> Select)[]
      {
        ("symbolIndex/identity/objects", ObjectLabelKeySelector),
        ("symbolIndex/identity/filePaths", FilePathKeySelector),
        ("symbolIndex/identity/qualifiableRefs", QualifiableRefKeySelector),
      };
      // Roots are read in order, and an existing key is never replaced, so the first root's label
      // stands. Stream files that do not exist are skipped.
      foreach (string root in roots)
        foreach (var source in sources)
        {
          string path = Path.Combine(root, source.Stream + ".ndjson");
          if (!File.Exists(path))
            continue;
          foreach (string line in readBody(path))
          {
            using JsonDocument doc = JsonDocument.Parse(line);
            Tuple<string, string> kv = source.Select(doc.RootElement);
            // Empty keys are skipped, so a record without a key adds no label.
            if (!string.IsNullOrEmpty(kv.Item1) && !labels.ContainsKey(kv.Item1))
              labels[kv.Item1] = kv.Item2;
          }
        }
      return new Resolver(labels);
    }
  }
}

namespace Vallavan.Services.Dump.Canonical.Diff
{
  public static partial class DiffReport
  {
    /// <summary>The fields of a record body, flattened to paths, each value in the after slot with keys resolved to labels.</summary>
    internal static JsonFieldChange[] bodyToFields(LabelResolver.Resolver resolver, string json) =>
      FieldDiff.diffRecords("{}", json)
        .Select(c => c is FieldDiff.FieldChange.FieldAdded added
          ? new JsonFieldChange(added._path, null, resolver.Format(added._after))
          : null)
        .Where(f => f != null)
        .ToArray();

    /// <summary>The input changes of the provenance section, one line each.</summary>
    internal static void appendInputsText(StringBuilder sb, ProvenanceDiff.InputDelta[] inputs, Microsoft.FSharp.Core.Unit _)
    {
      sb.Append("  inputs:").Append('\n');
      foreach (ProvenanceDiff.InputDelta d in inputs)
      {
        // The prefix is "+" for an added input, "-" for a removed one and "~" for any change. For
        // example, a removed path "a.txt" of kind "src" prints "    - a.txt (src)". Unknown delta
        // kinds fall back to the delta's ToString.
        string line = d switch
        {
          ProvenanceDiff.InputDelta.InputAdded a => $"    + {a.relPath} ({a.kind})",
          ProvenanceDiff.InputDelta.InputRemoved r => $"    - {r.relPath} ({r.kind})",
          ProvenanceDiff.InputDelta.InputKindChanged k => $"    ~ {k.relPath} : kind {k.before} -> {k.after}",
          ProvenanceDiff.InputDelta.InputContentChanged c => $"    ~ {c.relPath} : content changed",
          ProvenanceDiff.InputDelta.InputBytesOnlyChanged b => $"    ~ {b.relPath} : bytes only (same content after normalization)",
          ProvenanceDiff.InputDelta.InputNormalizationChanged n => $"    ~ {n.relPath} : normalization changed",
          _ => $"    ~ {d}",
        };
        sb.Append(line).Append('\n');
      }
    }
  }
}
