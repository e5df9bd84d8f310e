/*
 * Renders a dump diff as plain text: renderText writes the headline, verification, schema and
 * result lines, then hands each stream that the options keep to appendStreamText. appendStreamText
 * counts the stream's record changes, flags header mismatches, and, unless the detail level is
 * Summary, lists each record change by its resolved sort key. fieldChangeText formats one field
 * change of a changed record. The label resolver turns raw key and field values into display text
 * throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.Dump.Canonical.Diff
{
  public static partial class DiffReport
  {
    /// <summary>
    /// The text report of a diff: a headline with both root hashes and the result, the section
    /// summary of the manifests, then every stream kept by the render options with its record
    /// changes (keys at Changes, field values as well at Full), then the provenance deltas. Lines
    /// end with '\n' on every platform, as in the other report writers.
    /// </summary>
    public static string renderText(RenderOptions opts, DiffResult report)
    {
      var sb = new StringBuilder();
      var manifest = report.manifestResult;
      var resolver = report.labelResolver;
      // Only streams that pass the render options are listed, but the RESULT line counts every
      // stream with changes, so it can name more streams than appear below it.
      var streams = ArrayModule.Filter<StreamReport>(new StreamReportFilter(opts), report.streamChanges);

      sb.Append("# Canonical Dump Diff Report").Append('\n');
      sb.Append(string.Format("before rootSha256: {0}", manifest.BeforeRootSha256)).Append('\n');
      sb.Append(string.Format("after rootSha256:  {0}", manifest.AfterRootSha256)).Append('\n');
      // The verified line appears only when at least one side was checked, e.g. "verified:
      // before, after".
      if (opts.checkedBefore || opts.checkedAfter)
      {
        var sides = new List<string>();
        if (opts.checkedBefore) sides.Add("before");
        if (opts.checkedAfter) sides.Add("after");
        sb.Append(string.Format("verified:          {0}", string.Join(", ", sides))).Append('\n');
      }
      // The schema line shows the versions as before -> after.
      if (manifest.SchemaVersionMismatch != null)
        sb.Append(string.Format("schemaVersion:     {0} -> {1}", manifest.SchemaVersionMismatch.Value.Item1, manifest.SchemaVersionMismatch.Value.Item2)).Append('\n');
      if (report.isEqualOverall)
        sb.Append("RESULT: equal").Append('\n');
      else
        sb.Append(string.Format("RESULT: different ({0} streams with changes)", report.streamChanges.Length)).Append('\n');

      // The section summary is written only when some section changed.
      if (manifest.sectionChanges.Length > 0)
        WriteSectionSummary(sb, report, null);

      if (streams.Length > 0)
      {
        sb.Append("").Append('\n');
        sb.Append("## Streams").Append('\n');
        foreach (var stream in streams)
          appendStreamText(sb, opts, resolver, stream);
      }

      var provenance = report.provenanceComparison;
      // When both sides have provenance, the section is written when they differ or when
      // environment deltas exist.
      if (provenance is ProvenanceDiff.ProvenanceComparison.Both both)
      {
        // Environment-only deltas do not make the runs differ, but are still listed when present.
        if (!provenance.IsEqual || both.environmentDeltas.Length > 0)
          AppendProvenanceSection(sb, both.workspaceDeltas, both.toolingDeltas, both.inputDeltas, both.environmentDeltas, null);
      }
      else if (provenance.IsOnlyBefore || provenance.IsOnlyAfter)
      {
        sb.Append("").Append('\n');
        sb.Append("## Provenance").Append('\n');
        // IsOnlyBefore means the after side has no provenance section, so the message names the
        // after side.
        sb.Append(provenance.IsOnlyBefore
          ? "  after-side dump predates the provenance section"
          : "  before-side dump predates the provenance section").Append('\n');
      }
      return sb.ToString();
    }

    internal static void appendStreamText(StringBuilder sb, RenderOptions opts, LabelResolver.Resolver resolver, StreamReport stream)
    {
      // Any change that is neither a removal nor a change counts as an addition.
      int added = 0, removed = 0, changed = 0;
      foreach (var change in stream.recordChanges)
      {
        if (change is StreamDiff.RecordChange.RecordRemoved) removed++;
        else if (change is StreamDiff.RecordChange.RecordChanged) changed++;
        else added++;
      }
      // For example "  ~ objectGraph/edges (+2 -0 ~1)".
      sb.Append(string.Format("  ~ {0} (+{1} -{2} ~{3})", stream.relativePath2, added, removed, changed)).Append('\n');

      var header = stream.consistencyState;
      // Lists every header field that differs between the sides, e.g. "schema, sort key".
      if (!header.IsConsistent)
      {
        var parts = new List<string>();
        if (header.StreamNameMismatch) parts.Add("stream name");
        if (header.SchemaMismatch) parts.Add("schema");
        if (header.SortKeyMismatch) parts.Add("sort key");
        if (header.OrderingSemanticsMismatch) parts.Add("ordering semantics");
        sb.Append(string.Format("    ! header differs: {0}", string.Join(", ", parts))).Append('\n');
      }

      // At Summary only the count line and any header warning are written.
      if (opts.detailLevel.Equals(DetailLevel.Summary))
        return;

      bool full = opts.detailLevel.Equals(DetailLevel.Full);
      // F#'s dict compares keys structurally, so a sort-key array from recordChanges finds its
      // field changes by content rather than by reference.
      IDictionary<string[], FieldDiff.FieldChange[]> fieldsByKey =
        ExtraTopLevelOperators.CreateDictionary<string[], FieldDiff.FieldChange[]>(stream.fieldChanges);
      // Each key value is formatted through the resolver and joined with " | ".
      string keyText(string[] sortKey) => string.Join(" | ", sortKey.Select(k => resolver.Format(k)));

      foreach (var change in stream.recordChanges)
      {
        switch (change)
        {
          case StreamDiff.RecordChange.RecordAdded a:
            sb.Append("    + ").Append(keyText(a._sortKey)).Append('\n');
            // At Full, an added record's body is listed field by field.
            if (full)
              foreach (var f in bodyToFields(resolver, a._afterJson))
                sb.Append(string.Format("        {0} = {1}", f.pathText, f.afterText)).Append('\n');
            break;
          case StreamDiff.RecordChange.RecordRemoved r:
            sb.Append("    - ").Append(keyText(r._sortKey)).Append('\n');
            // At Full, the removed record's before body is listed field by field.
            if (full)
              foreach (var f in bodyToFields(resolver, r._beforeJson))
                sb.Append(string.Format("        {0} = {1}", f.pathText, f.afterText)).Append('\n');
            break;
          case StreamDiff.RecordChange.RecordChanged c:
            sb.Append("    ~ ").Append(keyText(c._sortKey)).Append('\n');
            // A changed record lists its field changes at both Changes and Full, and lists nothing
            // under its key when no entry matches.
            if (fieldsByKey.TryGetValue(c._sortKey, out var fields))
              foreach (var field in fields)
                sb.Append(fieldChangeText(resolver, field)).Append('\n');
            break;
        }
      }
    }

    /// <summary>
    /// Added fields show "+ path = after", removed fields "- path = before", and changed values "~
    /// path : before -&gt; after"; any other case falls back to the change's own text.
    /// </summary>
    internal static string fieldChangeText(LabelResolver.Resolver resolver, FieldDiff.FieldChange change) =>
      change switch
      {
        FieldDiff.FieldChange.FieldAdded a => string.Format("        + {0} = {1}", a._path, resolver.Format(a._after)),
        FieldDiff.FieldChange.FieldRemoved r => string.Format("        - {0} = {1}", r._path, resolver.Format(r._before)),
        FieldDiff.FieldChange.FieldValueChanged v => string.Format("        ~ {0} : {1} -> {2}", v._path, resolver.Format(v._before), resolver.Format(v._after)),
        _ => "        ~ " + change,
      };
  }
}
