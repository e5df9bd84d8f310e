/*
 * Turns a computed dump diff into output and orders its stream reports. `renderJson` keeps only
 * the streams that pass `StreamReportFilter` for the given options. For each stream it counts the
 * record kinds and matches each changed record to its field changes by sort key. Every value and
 * key goes through the report's label resolver, and the result is serialized with the manifest
 * hashes and the provenance built by `buildJsonProvenance`. `AppendProvenanceSection` writes the
 * same provenance deltas as indented text. The comparison methods give stream reports a
 * field-by-field ordering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Services;

namespace Vallavan.Services.Dump.Canonical.Diff
{
  public static partial class DiffReport
  {
    // ---------- Filters ----------

    internal static bool MatchesAnyGlob(string relativePath, string trimmed, string[] patterns)
    {
      // Stops at the first pattern that matches either the relative path or its trimmed form, so
      // an empty pattern array always yields false. Each pattern is turned into a regex again on
      // every call.
      for (int i = 0; i < patterns.Length; i++)
      {
        var re = globToRegex(patterns[i]);
        if (re.IsMatch(relativePath) || re.IsMatch(trimmed)) return true;
      }
      return false;
    }

    // ---------- Provenance renderers ----------

    internal static void AppendProvenanceSection(StringBuilder sb, ProvenanceDiff.ScalarDelta[] workspace, ProvenanceDiff.ScalarDelta[] tooling, ProvenanceDiff.InputDelta[] inputs, ProvenanceDiff.ScalarDelta[] environment, Unit unitVar)
    {
      // The blank line separates this section from earlier output. Groups print in the order
      // tooling, workspace, environment, inputs. A group with no deltas prints no sub-heading, so
      // with all four empty only the heading appears.
      sb.Append("").Append('\n');
      sb.Append("## Provenance").Append('\n');
      if (tooling.Length > 0)
      {
        sb.Append("  tooling:").Append('\n');
        for (int i = 0; i < tooling.Length; i++)
        {
          var d = tooling[i];
          sb.Append($"    ~ {d.Field} : {d.Before} -> {d.After}").Append('\n');
        }
      }
      if (workspace.Length > 0)
      {
        sb.Append("  workspace:").Append('\n');
        for (int i = 0; i < workspace.Length; i++)
        {
          var d = workspace[i];
          sb.Append($"    ~ {d.Field} : {d.Before} -> {d.After}").Append('\n');
        }
      }
      if (environment.Length > 0)
      {
        sb.Append("  environment (informational — not folded into rootSha256):").Append('\n');
        for (int i = 0; i < environment.Length; i++)
        {
          var d = environment[i];
          sb.Append($"    ~ {d.Field} : {d.Before} -> {d.After}").Append('\n');
        }
      }
      // Input deltas have their own text layout in `appendInputsText`, rather than the `~ field :
      // before -> after` line used for scalars.
      if (inputs.Length > 0) appendInputsText(sb, inputs, null);
    }

    internal static DiffReport.JsonProvenance buildJsonProvenance(ProvenanceDiff.ProvenanceComparison cmp)
    {
      // This all-null delta is passed to `ToJsonInputDelta` along with every input delta of the
      // `Both` case.
      var pos = new JsonProvenanceInputDelta(null, null, null, null, null, null, null, null);
      // The three single-value cases are matched by reference. `bothMissing` reports both equality
      // flags as true, while a one-sided comparison reports both as false, with a note naming the
      // side that predates provenance.
      if (ReferenceEquals(cmp, ProvenanceDiff.ProvenanceComparison.BothMissing))
        return new DiffReport.JsonProvenance("bothMissing", true, true, Array.Empty<DiffReport.JsonProvenanceInputDelta>(), Array.Empty<DiffReport.JsonProvenanceScalarDelta>(), Array.Empty<DiffReport.JsonProvenanceScalarDelta>(), Array.Empty<DiffReport.JsonProvenanceScalarDelta>(), "");
      if (ReferenceEquals(cmp, ProvenanceDiff.ProvenanceComparison.OnlyBefore))
        return new DiffReport.JsonProvenance("onlyBefore", false, false, Array.Empty<DiffReport.JsonProvenanceInputDelta>(), Array.Empty<DiffReport.JsonProvenanceScalarDelta>(), Array.Empty<DiffReport.JsonProvenanceScalarDelta>(), Array.Empty<DiffReport.JsonProvenanceScalarDelta>(), "after-side dump predates the provenance section");
      if (ReferenceEquals(cmp, ProvenanceDiff.ProvenanceComparison.OnlyAfter))
        return new DiffReport.JsonProvenance("onlyAfter", false, false, Array.Empty<DiffReport.JsonProvenanceInputDelta>(), Array.Empty<DiffReport.JsonProvenanceScalarDelta>(), Array.Empty<DiffReport.JsonProvenanceScalarDelta>(), Array.Empty<DiffReport.JsonProvenanceScalarDelta>(), "before-side dump predates the provenance section");
      // Any comparison that is not one of the three sentinels is cast to `Both`, so any other case
      // would throw `InvalidCastException` here.
      var both = (ProvenanceDiff.ProvenanceComparison.Both)cmp;
      var wsRaw = both.workspaceDeltas;
      var tlRaw = both.toolingDeltas;
      var inputsRaw = both.inputDeltas;
      var envRaw = both.environmentDeltas;
      var ws2 = wsRaw.Select(d => new DiffReport.JsonProvenanceScalarDelta(d.Field, d.Before, d.After)).ToArray();
      var tl2 = tlRaw.Select(d => new DiffReport.JsonProvenanceScalarDelta(d.Field, d.Before, d.After)).ToArray();
      var ins2 = inputsRaw.Select(d => ToJsonInputDelta(pos, d)).ToArray();
      var env2 = envRaw.Select(d => new DiffReport.JsonProvenanceScalarDelta(d.Field, d.Before, d.After)).ToArray();
      // The constructor takes inputs, tooling, workspace and environment in that order, which
      // differs from the order of the text section. The equality flags come straight from the
      // comparison.
      return new DiffReport.JsonProvenance("both", cmp.IsEqual, cmp.SemanticallyEqual, ins2, tl2, ws2, env2, "");
    }

    public static string renderJson(DiffReport.RenderOptions opts, DiffReport.DiffResult report)
    {
      var resolver = report.labelResolver;
      // Only filtered streams are rendered, and `jsonStreams` is sized to that filtered count, so
      // indexes `i` line up between the two arrays.
      var streams = ArrayModule.Filter<StreamReport>(new DiffReport.StreamReportFilter(opts), report.streamChanges);
      var jsonStreams = new DiffReport.JsonStreamReport[streams.Length];

      // A removed field has no after value and an added field has no before value, and each
      // missing side is null. The default branch casts, so a change of any other kind would throw.
      DiffReport.JsonFieldChange FormatFieldChange(FieldDiff.FieldChange change)
      {
        switch (change)
        {
          case FieldDiff.FieldChange.FieldRemoved removed:
            return new DiffReport.JsonFieldChange(removed._path, resolver.Format(removed._before), null);
          case FieldDiff.FieldChange.FieldValueChanged valueChanged:
            return new DiffReport.JsonFieldChange(valueChanged._path, resolver.Format(valueChanged._before), resolver.Format(valueChanged._after));
          default:
            var added = (FieldDiff.FieldChange.FieldAdded)change;
            return new DiffReport.JsonFieldChange(added._path, null, resolver.Format(added._after));
        }
      }

      for (int i = 0; i < streams.Length; i++)
      {
        var stream = streams[i];
        int removedCount = 0, changedCount = 0, addedCount = 0;
        // Any change that is neither removed nor changed is counted as added. For example, changes
        // [Removed, Added, Changed, Added] give added 2, removed 1, changed 1.
        foreach (var change in stream.recordChanges)
        {
          if (change is StreamDiff.RecordChange.RecordRemoved) removedCount++;
          else if (change is StreamDiff.RecordChange.RecordChanged) changedCount++;
          else addedCount++;
        }

        var formattedFieldChanges = stream.fieldChanges
            .Select(fc => new Tuple<string[], DiffReport.JsonFieldChange[]>(fc.Item1, fc.Item2.Select(FormatFieldChange).ToArray()))
            .ToArray();
        // F#'s `dict` hashes and compares keys structurally, so a record's `sortKey` array finds
        // its entry by content rather than by reference.
        IDictionary<string[], DiffReport.JsonFieldChange[]> fieldsByKey =
            ExtraTopLevelOperators.CreateDictionary<string[], DiffReport.JsonFieldChange[]>(formattedFieldChanges);

        var records = new DiffReport.JsonRecordChange[stream.recordChanges.Length];
        for (int j = 0; j < records.Length; j++)
        {
          var change = stream.recordChanges[j];
          string kind;
          string[] sortKey;
          DiffReport.JsonFieldChange[] fields;
          switch (change)
          {
            case StreamDiff.RecordChange.RecordRemoved removed:
              kind = "removed";
              sortKey = removed._sortKey;
              // Only the Full detail level lists the fields of a removed body. The text that
              // `bodyToFields` yields is put in the before slot with after null, so every field
              // reads as gone.
              if (opts.detailLevel.Equals(DiffReport.DetailLevel.Full))
                fields = bodyToFields(resolver, removed._beforeJson)
                    .Select(f => new DiffReport.JsonFieldChange(f.pathText, f.afterText, null))
                    .ToArray();
              else
                fields = Array.Empty<DiffReport.JsonFieldChange>();
              break;
            case StreamDiff.RecordChange.RecordChanged changed:
              kind = "changed";
              sortKey = changed._sortKey;
              // Summary drops field detail for changed records. Any other level uses the joined
              // field changes, and a changed record with no entry in `fieldsByKey` gets an empty
              // field list.
              if (opts.detailLevel.Equals(DiffReport.DetailLevel.Summary))
                fields = Array.Empty<DiffReport.JsonFieldChange>();
              else if (fieldsByKey.TryGetValue(sortKey, out var found))
                fields = found;
              else
                fields = Array.Empty<DiffReport.JsonFieldChange>();
              break;
            default:
              var added = (StreamDiff.RecordChange.RecordAdded)change;
              kind = "added";
              sortKey = added._sortKey;
              fields = opts.detailLevel.Equals(DiffReport.DetailLevel.Full)
                  ? bodyToFields(resolver, added._afterJson)
                  : Array.Empty<DiffReport.JsonFieldChange>();
              break;
          }
          // Both the raw sort key and its resolver-formatted form are written, so a reader can see
          // ids and their labels side by side.
          var formattedKey = sortKey.Select(k => resolver.Format(k)).ToArray();
          records[j] = new DiffReport.JsonRecordChange(kind, sortKey, formattedKey, fields);
        }

        // The counts cover every record change of the stream, whatever the detail level, even when
        // `fields` is left empty.
        jsonStreams[i] = new DiffReport.JsonStreamReport(stream.relativePath2, stream.consistencyState.IsConsistent, addedCount, removedCount, changedCount, records);
      }

      var manifest = report.manifestResult;
      var versions = manifest.SchemaVersionMismatch;
      // Counts hold the [before, after] schema versions when they differ, and are empty otherwise.
      int[] counts = versions != null
          ? new[] { versions.Value.Item1, versions.Value.Item2 }
          : Array.Empty<int>();
      // `manifestJsonOptions` from `RecordContracts` sets the serializer options used for this
      // report.
      return JsonSerializer.Serialize(
          new DiffReport.JsonReport(manifest.BeforeRootSha256, manifest.AfterRootSha256, counts, report.isEqualOverall, buildJsonProvenance(report.provenanceComparison), jsonStreams),
          RecordContracts.manifestJsonOptions);
    }

    /// <summary>The rest of a JSON stream-report comparison once the paths are equal: the header result, then counts, then records.</summary>
    internal static int CompareStreamReports(JsonStreamReport x, JsonStreamReport y, int headerResult, Unit unitVar) =>
        CompareStreamReportsWithComparer(LanguagePrimitives.GenericComparer, x, y, headerResult, unitVar);

    /// <summary>
    /// A nonzero `headerResult` from the caller decides the order outright. Ties fall through to
    /// the added, removed and changed counts and finally to the record items. For example, 2 added
    /// against 3 added gives a negative result without looking at records.
    /// </summary>
    internal static int CompareStreamReportsWithComparer(System.Collections.IComparer comp, JsonStreamReport x, JsonStreamReport y, int headerResult, Unit unitVar)
    {
      if (headerResult != 0) return headerResult;
      int c = x.addedCount.CompareTo(y.addedCount);
      if (c != 0) return c;
      c = x.removedCount.CompareTo(y.removedCount);
      if (c != 0) return c;
      c = x.changedCount.CompareTo(y.changedCount);
      if (c != 0) return c;
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, x.recordItems, y.recordItems);
    }

    internal static int CompareStreamReports(StreamReport x, StreamReport y, Unit unitVar) =>
        CompareStreamReportsWith(LanguagePrimitives.GenericComparer, x, y, unitVar);

    internal static int CompareStreamReportsWith(System.Collections.IComparer comp, StreamReport x, StreamReport y, Unit unitVar)
    {
      // Ordinal comparison keeps path order independent of culture. After the path come
      // `headerMatches` (false sorts before true), the consistency state, the record changes and
      // then the field changes, each checked only on a tie.
      int c = string.CompareOrdinal(x.relativePath2, y.relativePath2);
      if (c != 0) return c;
      c = x.headerMatches.CompareTo(y.headerMatches);
      if (c != 0) return c;
      c = x.consistencyState.CompareTo(y.consistencyState, comp);
      if (c != 0) return c;
      c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, x.recordChanges, y.recordChanges);
      if (c != 0) return c;
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, x.fieldChanges, y.fieldChanges);
    }
  }
}
