/*
 * Renders the manifest part of a diff result as text lines. It also holds the ordering, hashing
 * and equality helpers for the JSON provenance records and for the StreamReport record.
 * WriteSectionSummary walks the section changes in their stored order and appends one line per
 * section, plus one indented line per stream change, to the caller's StringBuilder. The compare
 * helpers chain ordinal or generic comparisons field by field and stop at the first non-zero
 * result. The hash helpers fold every field into one int with the same shift-and-add step.
 * ToJsonInputDelta flattens each provenance input-delta case into one JsonProvenanceInputDelta,
 * taking the slots a case does not carry from a caller-supplied empty delta.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace Vallavan.Services.Dump.Canonical.Diff{
  public static partial class DiffReport {
    /// <summary>
    /// Appends a blank line, a "## Section summary" heading and then one line per entry of
    /// report.manifestResult.sectionChanges, in array order. Every line ends with a bare '\n'
    /// rather than Environment.NewLine, so the output is identical across platforms. The unitVar
    /// argument is not read.
    /// </summary>
    internal static void WriteSectionSummary(StringBuilder sb, DiffReport.DiffResult report, Unit unitVar) {
      // Appending the empty string and then '\n' leaves a blank line, which separates the heading
      // from whatever the builder already holds.
      StringBuilder stringBuilder = sb.Append("");
      stringBuilder.Append('\n');
      stringBuilder = sb.Append("## Section summary");
      stringBuilder.Append('\n');
      // An empty sectionChanges array still produces the blank line and the heading, with nothing
      // under them.
      ManifestDiff.SectionChange[] source = report.manifestResult.sectionChanges;
      int sectionIndex = 0;
      while (sectionIndex < source.Length) {
        ManifestDiff.SectionChange sectionChange = source[sectionIndex];
        Manifest.ManifestSection after;
        string text;
        FSharpFunc<string, FSharpFunc<int, string>> format;
        // Cases are tested in a fixed order: removed first, then changed. Anything that is neither
        // is cast to SectionAdded, and that cast throws InvalidCastException for any other
        // subtype.
        if (!(sectionChange is ManifestDiff.SectionChange.SectionRemoved)) {
          if (sectionChange is ManifestDiff.SectionChange.SectionChanged) {
            ManifestDiff.SectionChange.SectionChanged sectionChanged = (ManifestDiff.SectionChange.SectionChanged)sectionChange;
            ManifestDiff.StreamChange[] streamChanges = sectionChanged._streamChanges;
            text = sectionChanged._name;
            // For a changed section named "core" with two stream changes, this yields "~ section
            // core (2 stream changes)". The count is the length of the stream-change array, not
            // the number of streams in the section.
            format = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<int, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<int, string>>, Unit, string, string, Tuple<string, int>>("~ section %s (%d stream changes)"));
            string line = FSharpFunc<string, int>.InvokeFast<string>(format, text, streamChanges.Length);
            stringBuilder = sb.Append(line);
            stringBuilder.Append('\n');
            // Each stream change is written right under its section line, indented four spaces, so
            // readers can tell which section it belongs to.
            int streamIndex = 0;
            while (streamIndex < streamChanges.Length) {
              ManifestDiff.StreamChange streamChange = streamChanges[streamIndex];
              // Tag 0 is an added stream, 1 a removed stream and 2 a count change. Any other tag
              // falls to the default branch, which casts to StreamContentChanged.
              switch (streamChange.Tag) {
                case 0: {
                  ManifestDiff.StreamChange.StreamAdded streamAdded = (ManifestDiff.StreamChange.StreamAdded)streamChange;
                  Manifest.ManifestStreamEntry entry = streamAdded._after;
                  // Added and removed streams take their name from the entry's stream field, while
                  // the count-changed and content-changed cases use the change's own _name field.
                  // For example, an added entry with stream "users" and count 12 gives "    +
                  // users.ndjson (count=12)".
                  format = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<int, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<int, string>>, Unit, string, string, Tuple<string, int>>("    + %s.ndjson (count=%d)"));
                  line = FSharpFunc<string, int>.InvokeFast<string>(format, entry.stream, entry.count);
                  stringBuilder = sb.Append(line);
                  stringBuilder.Append('\n');
                  break;
                }
                case 1: {
                  ManifestDiff.StreamChange.StreamRemoved streamRemoved = (ManifestDiff.StreamChange.StreamRemoved)streamChange;
                  Manifest.ManifestStreamEntry entry = streamRemoved._before;
                  // A removed stream is described from its before entry, because there is no after
                  // entry to read.
                  format = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<int, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<int, string>>, Unit, string, string, Tuple<string, int>>("    - %s.ndjson (count=%d)"));
                  line = FSharpFunc<string, int>.InvokeFast<string>(format, entry.stream, entry.count);
                  stringBuilder = sb.Append(line);
                  stringBuilder.Append('\n');
                  break;
                }
                case 2: {
                  ManifestDiff.StreamChange.StreamCountChanged streamCountChanged = (ManifestDiff.StreamChange.StreamCountChanged)streamChange;
                  text = streamCountChanged._name;
                  Manifest.ManifestStreamEntry entry = streamCountChanged._before;
                  Manifest.ManifestStreamEntry manifestStreamEntry = streamCountChanged._after;
                  // The count line shows both counts. For example, before 10 and after 12 on
                  // stream "users" gives "    ~ users.ndjson (count 10 -> 12)".
                  FSharpFunc<string, FSharpFunc<int, FSharpFunc<int, string>>> countFormat = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<int, FSharpFunc<int, string>>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<int, FSharpFunc<int, string>>>, Unit, string, string, Tuple<string, int, int>>("    ~ %s.ndjson (count %d -> %d)"));
                  string countLine = FSharpFunc<string, int>.InvokeFast<int, string>(countFormat, text, entry.count, manifestStreamEntry.count);
                  stringBuilder = sb.Append(countLine);
                  stringBuilder.Append('\n');
                  break;
                }
                default: {
                  // This branch reports streams whose digest differs while the record count stayed
                  // the same, so no counts are printed.
                  ManifestDiff.StreamChange.StreamContentChanged streamContentChanged = (ManifestDiff.StreamChange.StreamContentChanged)streamChange;
                  text = streamContentChanged._name;
                  string contentLine = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("    ~ %s.ndjson (sha changed; count unchanged)")).Invoke(text);
                  stringBuilder = sb.Append(contentLine);
                  stringBuilder.Append('\n');
                  break;
                }
              }
              streamIndex++;
            }
          } else {
            // For an added section, the stream count comes from the after manifest section. A
            // section "extra" with 3 streams prints "+ section extra (3 streams)".
            ManifestDiff.SectionChange.SectionAdded sectionAdded = (ManifestDiff.SectionChange.SectionAdded)sectionChange;
            after = sectionAdded._after;
            format = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<int, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<int, string>>, Unit, string, string, Tuple<string, int>>("+ section %s (%d streams)"));
            text = FSharpFunc<string, int>.InvokeFast<string>(format, after.name, after.streams.Length);
            stringBuilder = sb.Append(text);
            stringBuilder.Append('\n');
          }
        } else {
          ManifestDiff.SectionChange.SectionRemoved sectionRemoved = (ManifestDiff.SectionChange.SectionRemoved)sectionChange;
          // The removed section is read from _before, even though the local is named after. Its
          // name and stream count describe the section as it was.
          after = sectionRemoved._before;
          format = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<int, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<int, string>>, Unit, string, string, Tuple<string, int>>("- section %s (%d streams)"));
          text = FSharpFunc<string, int>.InvokeFast<string>(format, after.name, after.streams.Length);
          stringBuilder = sb.Append(text);
          stringBuilder.Append('\n');
        }
        sectionIndex++;
      }
    }

    /// <summary>
    /// Orders two input deltas by ordinal string comparison in this sequence: after file sha,
    /// before logical sha, after logical sha, before kind, after kind. The first non-zero result
    /// decides. If all five agree the result is 0, whatever the other fields hold. CompareOrdinal
    /// treats null as less than any non-null string, so deltas whose slots were filled with nulls
    /// sort first.
    /// </summary>
    internal static int CompareInputDeltas(DiffReport.JsonProvenanceInputDelta @this, DiffReport.JsonProvenanceInputDelta obj, Unit unitVar) {
      int afterFileOrder = string.CompareOrdinal(@this.afterFileShaValue, obj.afterFileShaValue);
      if (afterFileOrder < 0) {
        return afterFileOrder;
      }
      if (afterFileOrder > 0) {
        return afterFileOrder;
      }
      int beforeLogicalOrder = string.CompareOrdinal(@this.beforeLogicalShaValue, obj.beforeLogicalShaValue);
      if (beforeLogicalOrder < 0) {
        return beforeLogicalOrder;
      }
      if (beforeLogicalOrder > 0) {
        return beforeLogicalOrder;
      }
      // This is reached only when the after file sha and before logical sha are equal on both
      // sides.
      int afterLogicalOrder = string.CompareOrdinal(@this.afterLogicalShaValue, obj.afterLogicalShaValue);
      if (afterLogicalOrder < 0) {
        return afterLogicalOrder;
      }
      if (afterLogicalOrder > 0) {
        return afterLogicalOrder;
      }
      int beforeKindOrder = string.CompareOrdinal(@this.beforeKindValue, obj.beforeKindValue);
      if (beforeKindOrder < 0) {
        return beforeKindOrder;
      }
      if (beforeKindOrder > 0) {
        return beforeKindOrder;
      }
      // The last key is returned directly, since its sign is the final answer whether it is
      // negative, zero or positive.
      return string.CompareOrdinal(@this.afterKindValue, obj.afterKindValue);
    }

    /// <summary>
    /// Applies the same five-key ordinal chain as CompareInputDeltas, in the same order, with the
    /// same result on the same inputs.
    /// </summary>
    internal static int CompareInputDeltasOrdinal(DiffReport.JsonProvenanceInputDelta @this, DiffReport.JsonProvenanceInputDelta objTemp, Unit unitVar) {
      int afterFileOrder = string.CompareOrdinal(@this.afterFileShaValue, objTemp.afterFileShaValue);
      if (afterFileOrder < 0) {
        return afterFileOrder;
      }
      if (afterFileOrder > 0) {
        return afterFileOrder;
      }
      int beforeLogicalOrder = string.CompareOrdinal(@this.beforeLogicalShaValue, objTemp.beforeLogicalShaValue);
      if (beforeLogicalOrder < 0) {
        return beforeLogicalOrder;
      }
      if (beforeLogicalOrder > 0) {
        return beforeLogicalOrder;
      }
      int afterLogicalOrder = string.CompareOrdinal(@this.afterLogicalShaValue, objTemp.afterLogicalShaValue);
      if (afterLogicalOrder < 0) {
        return afterLogicalOrder;
      }
      if (afterLogicalOrder > 0) {
        return afterLogicalOrder;
      }
      int beforeKindOrder = string.CompareOrdinal(@this.beforeKindValue, objTemp.beforeKindValue);
      if (beforeKindOrder < 0) {
        return beforeKindOrder;
      }
      if (beforeKindOrder > 0) {
        return beforeKindOrder;
      }
      return string.CompareOrdinal(@this.afterKindValue, objTemp.afterKindValue);
    }

    /// <summary>
    /// Starts from 0 and folds eight fields in, from afterKindValue through relPathValue. Each step
    /// computes constant + (fieldHash + (hash &lt;&lt; 6) + (hash &gt;&gt; 2)). A null field
    /// contributes 0. Because each step shifts the previous value, the same strings in different
    /// fields give different hashes. Arithmetic wraps silently on overflow in the default unchecked
    /// context.
    /// </summary>
    internal static int HashInputDelta(DiffReport.JsonProvenanceInputDelta @this, Unit unitVar) {
      int hash = 0;
      // Worked step: with hash at 0, both shift terms are 0, so the result is the constant plus
      // afterKindValue's hash code, or just the constant when afterKindValue is null.
      hash = -1640531527 + ((@this.afterKindValue == null ? 0 : @this.afterKindValue.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.beforeKindValue == null ? 0 : @this.beforeKindValue.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.afterLogicalShaValue == null ? 0 : @this.afterLogicalShaValue.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.beforeLogicalShaValue == null ? 0 : @this.beforeLogicalShaValue.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.afterFileShaValue == null ? 0 : @this.afterFileShaValue.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.beforeFileShaValue == null ? 0 : @this.beforeFileShaValue.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.kindValue == null ? 0 : @this.kindValue.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      // relPathValue is folded in last, so it is the field least mixed by later shifts.
      hash = -1640531527 + ((@this.relPathValue == null ? 0 : @this.relPathValue.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    /// <summary>
    /// Orders provenance records by comparing the input-delta arrays first, then the tooling,
    /// workspace and environment scalar-delta arrays, all through F#'s generic structural comparer.
    /// Ties are broken by an ordinal comparison of noteText. The state and the two equality flags
    /// are not among the keys.
    /// </summary>
    internal static int CompareProvenance(DiffReport.JsonProvenance @this, DiffReport.JsonProvenance obj, Unit unitVar) {
      // The generic comparison orders arrays element by element using each element's own
      // comparison, so the input-delta ordering rests on the delta type's comparison.
      int inputOrder = HashCompare.GenericComparisonWithComparerIntrinsic<DiffReport.JsonProvenanceInputDelta[]>(LanguagePrimitives.GenericComparer, @this.inputDeltas, obj.inputDeltas);
      if (inputOrder < 0) {
        return inputOrder;
      }
      if (inputOrder > 0) {
        return inputOrder;
      }
      int toolingOrder = HashCompare.GenericComparisonWithComparerIntrinsic<DiffReport.JsonProvenanceScalarDelta[]>(LanguagePrimitives.GenericComparer, @this.toolingDeltas, obj.toolingDeltas);
      if (toolingOrder < 0) {
        return toolingOrder;
      }
      if (toolingOrder > 0) {
        return toolingOrder;
      }
      int workspaceOrder = HashCompare.GenericComparisonWithComparerIntrinsic<DiffReport.JsonProvenanceScalarDelta[]>(LanguagePrimitives.GenericComparer, @this.workspaceDeltas, obj.workspaceDeltas);
      if (workspaceOrder < 0) {
        return workspaceOrder;
      }
      if (workspaceOrder > 0) {
        return workspaceOrder;
      }
      int environmentOrder = HashCompare.GenericComparisonWithComparerIntrinsic<DiffReport.JsonProvenanceScalarDelta[]>(LanguagePrimitives.GenericComparer, @this.environmentDeltas, obj.environmentDeltas);
      if (environmentOrder < 0) {
        return environmentOrder;
      }
      if (environmentOrder > 0) {
        return environmentOrder;
      }
      return string.CompareOrdinal(@this.noteText, obj.noteText);
    }

    /// <summary>
    /// Uses the same key order as CompareProvenance, but takes the element comparer from the
    /// caller. This lets structural comparison pass its comparer down into the arrays.
    /// </summary>
    internal static int CompareProvenanceWith(IComparer comp, DiffReport.JsonProvenance @this, DiffReport.JsonProvenance objTemp, Unit unitVar) {
      int inputOrder = HashCompare.GenericComparisonWithComparerIntrinsic<DiffReport.JsonProvenanceInputDelta[]>(comp, @this.inputDeltas, objTemp.inputDeltas);
      if (inputOrder < 0) {
        return inputOrder;
      }
      if (inputOrder > 0) {
        return inputOrder;
      }
      int toolingOrder = HashCompare.GenericComparisonWithComparerIntrinsic<DiffReport.JsonProvenanceScalarDelta[]>(comp, @this.toolingDeltas, objTemp.toolingDeltas);
      if (toolingOrder < 0) {
        return toolingOrder;
      }
      if (toolingOrder > 0) {
        return toolingOrder;
      }
      int workspaceOrder = HashCompare.GenericComparisonWithComparerIntrinsic<DiffReport.JsonProvenanceScalarDelta[]>(comp, @this.workspaceDeltas, objTemp.workspaceDeltas);
      if (workspaceOrder < 0) {
        return workspaceOrder;
      }
      if (workspaceOrder > 0) {
        return workspaceOrder;
      }
      int environmentOrder = HashCompare.GenericComparisonWithComparerIntrinsic<DiffReport.JsonProvenanceScalarDelta[]>(comp, @this.environmentDeltas, objTemp.environmentDeltas);
      if (environmentOrder < 0) {
        return environmentOrder;
      }
      if (environmentOrder > 0) {
        return environmentOrder;
      }
      return string.CompareOrdinal(@this.noteText, objTemp.noteText);
    }

    /// <summary>
    /// Folds the note, the environment, workspace, tooling and input delta arrays, both equality
    /// flags and the state into one int, using the shift-and-add step of HashInputDelta. The arrays
    /// are hashed through the supplied comparer, so the result follows that comparer's notion of
    /// element equality.
    /// </summary>
    internal static int HashProvenance(IEqualityComparer comp, DiffReport.JsonProvenance @this, Unit unitVar) {
      int hash = 0;
      hash = -1640531527 + ((@this.noteText == null ? 0 : @this.noteText.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<DiffReport.JsonProvenanceScalarDelta[]>(comp, @this.environmentDeltas) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<DiffReport.JsonProvenanceScalarDelta[]>(comp, @this.workspaceDeltas) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<DiffReport.JsonProvenanceScalarDelta[]>(comp, @this.toolingDeltas) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<DiffReport.JsonProvenanceInputDelta[]>(comp, @this.inputDeltas) + ((hash << 6) + (hash >> 2)));
      // Each bool contributes 1 when true and 0 when false before mixing.
      hash = -1640531527 + ((@this.semanticallyEqualValue ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.isEqualValue ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.stateValue == null ? 0 : @this.stateValue.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    /// <summary>
    /// A null obj gives false. Otherwise the fields are checked left to right and the &amp;&amp;
    /// chain stops at the first mismatch, so the cheap string and bool checks run before the array
    /// comparisons. The strings use ordinal string.Equals, and the arrays use structural equality
    /// through comp.
    /// </summary>
    internal static bool ProvenanceEquals(DiffReport.JsonProvenance @this, DiffReport.JsonProvenance obj, IEqualityComparer comp, Unit unitVar) {
      return obj != null && string.Equals(@this.stateValue, obj.stateValue) && @this.isEqualValue == obj.isEqualValue && @this.semanticallyEqualValue == obj.semanticallyEqualValue && HashCompare.GenericEqualityWithComparerIntrinsic<DiffReport.JsonProvenanceInputDelta[]>(comp, @this.inputDeltas, obj.inputDeltas) && HashCompare.GenericEqualityWithComparerIntrinsic<DiffReport.JsonProvenanceScalarDelta[]>(comp, @this.toolingDeltas, obj.toolingDeltas) && HashCompare.GenericEqualityWithComparerIntrinsic<DiffReport.JsonProvenanceScalarDelta[]>(comp, @this.workspaceDeltas, obj.workspaceDeltas) && HashCompare.GenericEqualityWithComparerIntrinsic<DiffReport.JsonProvenanceScalarDelta[]>(comp, @this.environmentDeltas, obj.environmentDeltas) && string.Equals(@this.noteText, obj.noteText);
    }

    /// <summary>
    /// Converts one provenance input delta into its flat JSON form. The case decides the kind label
    /// and which before/after slots are filled. Every slot the case does not carry is copied from
    /// emptyDelta, so the caller chooses the placeholder value for absent fields.
    /// </summary>
    internal static DiffReport.JsonProvenanceInputDelta ToJsonInputDelta(DiffReport.JsonProvenanceInputDelta emptyDelta, ProvenanceDiff.InputDelta d) {
      switch (d.Tag) {
        case 0: {
          ProvenanceDiff.InputDelta.InputAdded inputAdded = (ProvenanceDiff.InputDelta.InputAdded)d;
          // An added input has no before side, so the before file sha, before logical sha and
          // before kind come from emptyDelta, and the after slots take the input's values.
          return new DiffReport.JsonProvenanceInputDelta(inputAdded.relPath, "added", emptyDelta.beforeFileShaValue, inputAdded.fileSha, emptyDelta.beforeLogicalShaValue, inputAdded.logicalSha, emptyDelta.beforeKindValue, inputAdded.kind);
        }
        case 1: {
          ProvenanceDiff.InputDelta.InputRemoved inputRemoved = (ProvenanceDiff.InputDelta.InputRemoved)d;
          // A removed input mirrors the added case: before slots hold the input's values, and
          // after slots come from emptyDelta.
          return new DiffReport.JsonProvenanceInputDelta(inputRemoved.relPath, "removed", inputRemoved.fileSha, emptyDelta.afterFileShaValue, inputRemoved.logicalSha, emptyDelta.afterLogicalShaValue, inputRemoved.kind, emptyDelta.afterKindValue);
        }
        case 2: {
          ProvenanceDiff.InputDelta.InputKindChanged inputKindChanged = (ProvenanceDiff.InputDelta.InputKindChanged)d;
          // A kind change carries only the before and after kinds, so all four sha slots come from
          // emptyDelta.
          return new DiffReport.JsonProvenanceInputDelta(inputKindChanged.relPath, "kindChanged", emptyDelta.beforeFileShaValue, emptyDelta.afterFileShaValue, emptyDelta.beforeLogicalShaValue, emptyDelta.afterLogicalShaValue, inputKindChanged.before, inputKindChanged.after);
        }
        case 3: {
          ProvenanceDiff.InputDelta.InputContentChanged inputContentChanged = (ProvenanceDiff.InputDelta.InputContentChanged)d;
          return new DiffReport.JsonProvenanceInputDelta(inputContentChanged.relPath, "contentChanged", inputContentChanged.beforeFileSha, inputContentChanged.afterFileSha, inputContentChanged.beforeLogicalSha, inputContentChanged.afterLogicalSha, emptyDelta.beforeKindValue, emptyDelta.afterKindValue);
        }
        case 4: {
          ProvenanceDiff.InputDelta.InputBytesOnlyChanged inputBytesOnlyChanged = (ProvenanceDiff.InputDelta.InputBytesOnlyChanged)d;
          // A bytes-only change keeps one logical sha, written to both the before and after
          // logical slots; only the file shas differ.
          return new DiffReport.JsonProvenanceInputDelta(inputBytesOnlyChanged.relPath, "bytesOnlyChanged", inputBytesOnlyChanged.beforeFileSha, inputBytesOnlyChanged.afterFileSha, inputBytesOnlyChanged.logicalSha, inputBytesOnlyChanged.logicalSha, emptyDelta.beforeKindValue, emptyDelta.afterKindValue);
        }
        default: {
          ProvenanceDiff.InputDelta.InputNormalizationChanged inputNormalizationChanged = (ProvenanceDiff.InputDelta.InputNormalizationChanged)d;
          // A normalization change is the reverse: one file sha fills both file slots, and the
          // before and after logical shas differ.
          return new DiffReport.JsonProvenanceInputDelta(inputNormalizationChanged.relPath, "normalizationChanged", inputNormalizationChanged.fileSha, inputNormalizationChanged.fileSha, inputNormalizationChanged.beforeLogicalSha, inputNormalizationChanged.afterLogicalSha, emptyDelta.beforeKindValue, emptyDelta.afterKindValue);
        }
      }
    }

    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed partial class StreamReport : global::System.IEquatable<DiffReport.StreamReport>, global::System.Collections.IStructuralEquatable, global::System.IComparable<DiffReport.StreamReport>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      /// <summary>
      /// Backs RelativePath and is set from the constructor's relativePath argument.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal string relativePath2;
      /// <summary>
      /// Backs the ManifestFlagged property and is filled from the manifestFlagged constructor
      /// argument, despite the field name.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal bool headerMatches;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal StreamDiff.HeaderConsistency consistencyState;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal StreamDiff.RecordChange[] recordChanges;
      /// <summary>
      /// Each element pairs a string array with the field changes recorded against it. The record
      /// keeps the array reference it was given.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Tuple<string[], FieldDiff.FieldChange[]>[] fieldChanges;

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public string RelativePath {
        get { return this.relativePath2; }
      }

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool ManifestFlagged {
        get { return this.headerMatches; }
      }

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public StreamDiff.HeaderConsistency HeaderConsistency {
        get { return this.consistencyState; }
      }

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public StreamDiff.RecordChange[] RecordChanges {
        get { return this.recordChanges; }
      }

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public Tuple<string[], FieldDiff.FieldChange[]>[] FieldChanges {
        get { return this.fieldChanges; }
      }

      /// <summary>
      /// Stores the five values as given, with no copying or null checks. The arrays stay shared
      /// with the caller, so changing them later also changes this record.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StreamReport))]
      public StreamReport(string relativePath, bool manifestFlagged, StreamDiff.HeaderConsistency headerConsistency, StreamDiff.RecordChange[] recordChanges, Tuple<string[], FieldDiff.FieldChange[]>[] fieldChanges) {
        this.relativePath2 = relativePath;
        this.headerMatches = manifestFlagged;
        this.consistencyState = headerConsistency;
        this.recordChanges = recordChanges;
        this.fieldChanges = fieldChanges;
      }

      public override string ToString() {
        // Uses F#'s %+A structured formatting, which prints the record with its field names and
        // values.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DiffReport.StreamReport, string>>(new PrintfFormat<FSharpFunc<DiffReport.StreamReport, string>, Unit, string, string, DiffReport.StreamReport>("%+A")).Invoke(this);
      }

      /// <summary>
      /// A null obj sorts before this instance, so the method returns 1. Otherwise the ordering
      /// comes from DiffReport.CompareStreamReports.
      /// </summary>
      public int CompareTo(DiffReport.StreamReport obj) {
        if (this == null) {
          if ((DiffReport.StreamReport)obj == null) {
            return 0;
          }
          return -1;
        }
        if (obj == null) {
          return 1;
        }
        return DiffReport.CompareStreamReports(this, (DiffReport.StreamReport)obj, null);
      }

      public int CompareTo(object obj) {
        // Casts obj to StreamReport, so an argument of any other type throws InvalidCastException
        // before any comparison runs.
        return this.CompareTo((DiffReport.StreamReport)obj);
      }

      /// <summary>
      /// The structural form makes the same null checks as the typed CompareTo, then passes the
      /// caller's comparer on to CompareStreamReportsWith for the nested values.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        DiffReport.StreamReport streamReport = (DiffReport.StreamReport)obj;
        if (this == null) {
          if ((DiffReport.StreamReport)obj == null) {
            return 0;
          }
          return -1;
        }
        if ((DiffReport.StreamReport)obj == null) {
          return 1;
        }
        return DiffReport.CompareStreamReportsWith(comp, this, streamReport, null);
      }

      /// <summary>
      /// Folds fieldChanges, recordChanges, the header consistency, the flag and the path, in that
      /// order, with the shift-and-add step used elsewhere in this class. The arrays and the
      /// consistency value are hashed through comp, and a null path contributes 0.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this != null) {
          int hash = 0;
          hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<Tuple<string[], FieldDiff.FieldChange[]>[]>(comp, this.fieldChanges) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<StreamDiff.RecordChange[]>(comp, this.recordChanges) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (this.consistencyState.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + ((this.headerMatches ? 1 : 0) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + ((this.relativePath2 == null ? 0 : this.relativePath2.GetHashCode()) + ((hash << 6) + (hash >> 2)));
          return hash;
        }
        return 0;
      }

      public sealed override int GetHashCode() {
        // The plain hash goes through F#'s generic equality comparer, so two records with
        // structurally equal arrays hash alike even when the arrays are different instances.
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
    }
  }
}
