/*
 * Gives three diff-report records value equality, a total ordering, hashing and F# "%+A" text
 * output: a field-level scalar delta, the provenance section and the report root. Each ordering
 * walks the fields in a fixed order and stops at the first nonzero result. Strings are compared
 * ordinally, and false sorts before true. The provenance record hands its array-level comparison,
 * hashing and comparer-aware equality to DiffReport helpers. The report root compares its
 * provenance through that record's comparer-aware CompareTo, and the provenance and report records
 * can be filled empty through public setters.
 */
namespace Vallavan.Services.Dump.Canonical.Diff {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Diagnostics.CodeAnalysis;
  using System.Runtime.CompilerServices;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;


  public static partial class DiffReport {
    public sealed partial class JsonProvenanceScalarDelta : IEquatable<JsonProvenanceScalarDelta>, IStructuralEquatable, IComparable<JsonProvenanceScalarDelta>, IComparable, IStructuralComparable {
      /// <summary>
      /// Renders the delta with F#'s printf "%+A" structured format, so the text follows F#'s
      /// record layout rather than the JSON shape.
      /// </summary>
      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<JsonProvenanceScalarDelta, string>>(
          new PrintfFormat<FSharpFunc<JsonProvenanceScalarDelta, string>, Unit, string, string, JsonProvenanceScalarDelta>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by fieldText, then before2, then after2, each with String.CompareOrdinal, so the
      /// result does not depend on culture and a null string sorts before any other string. If
      /// fieldText is "b" here and "a" in the other delta, the result is positive at once and
      /// neither before2 nor after2 is read.
      /// </summary>
      public int CompareTo(JsonProvenanceScalarDelta obj) {
        // A null other always sorts this instance after it.
        if (obj == null) {
          return 1;
        }
        int result = String.CompareOrdinal(fieldText, obj.fieldText);
        if (result != 0) {
          return result;
        }
        result = String.CompareOrdinal(before2, obj.before2);
        if (result != 0) {
          return result;
        }
        return String.CompareOrdinal(after2, obj.after2);
      }

      /// <summary>
      /// Direct cast: null reaches the typed overload and yields 1, while an object of another type
      /// throws InvalidCastException at the cast instead of being compared.
      /// </summary>
      public int CompareTo(object obj) {
        return CompareTo((JsonProvenanceScalarDelta)obj);
      }

      /// <summary>
      /// The comparer is never consulted; all three fields are strings, so this repeats the same
      /// ordinal steps as the typed CompareTo and both overloads give the same answer.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        JsonProvenanceScalarDelta other = (JsonProvenanceScalarDelta)obj;
        if (other == null) {
          return 1;
        }
        int result = String.CompareOrdinal(fieldText, other.fieldText);
        if (result != 0) {
          return result;
        }
        result = String.CompareOrdinal(before2, other.before2);
        if (result != 0) {
          return result;
        }
        return String.CompareOrdinal(after2, other.after2);
      }

      /// <summary>
      /// Folds the three field hashes in the order after2, before2, fieldText. Each step adds the
      /// constant, the field's hash and two shifted copies of the running hash, and a null field
      /// contributes 0. The comparer is unused; string.GetHashCode agrees with the ordinal
      /// string.Equals used by Equals, so equal deltas hash alike.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        int hash = 0;
        // Example: hash starts at 0, so with after2 null this step gives -1640531527 + (0 + (0 +
        // 0)) = -1640531527.
        hash = -1640531527 + ((after2 == null ? 0 : ((object)after2).GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((before2 == null ? 0 : ((object)before2).GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((fieldText == null ? 0 : ((object)fieldText).GetHashCode()) + ((hash << 6) + (hash >> 2)));
        return hash;
      }

      /// <summary>
      /// Uses F#'s generic equality comparer, so the default hash is the same value the structural
      /// overload returns.
      /// </summary>
      public override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// The comparer is ignored. Equality is ordinal string equality on each field, where two
      /// nulls match but null and "" do not.
      /// </summary>
      public bool Equals(JsonProvenanceScalarDelta obj, IEqualityComparer comp) {
        if (obj == null) {
          return false;
        }
        return string.Equals(fieldText, obj.fieldText) && string.Equals(before2, obj.before2) && string.Equals(after2, obj.after2);
      }

      /// <summary>
      /// A null or non-delta argument returns false instead of throwing, unlike CompareTo(object).
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        JsonProvenanceScalarDelta other = obj as JsonProvenanceScalarDelta;
        if (other != null) {
          return Equals(other, comp);
        }
        return false;
      }

      public bool Equals(JsonProvenanceScalarDelta obj) {
        if (obj == null) {
          return false;
        }
        return string.Equals(fieldText, obj.fieldText) && string.Equals(before2, obj.before2) && string.Equals(after2, obj.after2);
      }

      public override bool Equals(object obj) {
        JsonProvenanceScalarDelta other = obj as JsonProvenanceScalarDelta;
        if (other != null) {
          return Equals(other);
        }
        return false;
      }
    }

    /// <summary>
    /// Provenance section of the report: a state string, two equality flags, per-input deltas,
    /// three groups of scalar deltas and a note. The parameterless constructor and setters let it
    /// be created empty and filled field by field.
    /// </summary>
    [Serializable]
    [CLIMutable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class JsonProvenance : IEquatable<JsonProvenance>, IStructuralEquatable, IComparable<JsonProvenance>, IComparable, IStructuralComparable {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal string stateValue;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal bool isEqualValue;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal bool semanticallyEqualValue;
      /// <summary>
      /// The delta arrays are stored exactly as passed to the constructor or setters, so changes
      /// made later to a passed array are visible through this record.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal DiffReport.JsonProvenanceInputDelta[] inputDeltas;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal DiffReport.JsonProvenanceScalarDelta[] toolingDeltas;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal DiffReport.JsonProvenanceScalarDelta[] workspaceDeltas;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal DiffReport.JsonProvenanceScalarDelta[] environmentDeltas;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal string noteText;

      public string state {
        [DebuggerNonUserCode]get {return stateValue;}[DebuggerNonUserCode]set {stateValue = value;}}

      public bool isEqual {
        [DebuggerNonUserCode]get {return isEqualValue;}[DebuggerNonUserCode]set {isEqualValue = value;}}

      public bool semanticallyEqual {
        [DebuggerNonUserCode]get {return semanticallyEqualValue;}[DebuggerNonUserCode]set {semanticallyEqualValue = value;}}

      public DiffReport.JsonProvenanceInputDelta[] inputs {
        [DebuggerNonUserCode]get {return inputDeltas;}[DebuggerNonUserCode]set {inputDeltas = value;}}

      public DiffReport.JsonProvenanceScalarDelta[] tooling {
        [DebuggerNonUserCode]get {return toolingDeltas;}[DebuggerNonUserCode]set {toolingDeltas = value;}}

      public DiffReport.JsonProvenanceScalarDelta[] workspace {
        [DebuggerNonUserCode]get {return workspaceDeltas;}[DebuggerNonUserCode]set {workspaceDeltas = value;}}

      public DiffReport.JsonProvenanceScalarDelta[] environment {
        [DebuggerNonUserCode]get {return environmentDeltas;}[DebuggerNonUserCode]set {environmentDeltas = value;}}

      public string note {
        [DebuggerNonUserCode]get {return noteText;}[DebuggerNonUserCode]set {noteText = value;}}

      /// <summary>
      /// DynamicDependency keeps this type's public and non-public fields and properties from being
      /// trimmed away whenever this constructor is kept, so reflection over them still works.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.Dump.Canonical.Diff.DiffReport.JsonProvenance))]
      public JsonProvenance(string state, bool isEqual, bool semanticallyEqual, DiffReport.JsonProvenanceInputDelta[] inputs, DiffReport.JsonProvenanceScalarDelta[] tooling, DiffReport.JsonProvenanceScalarDelta[] workspace, DiffReport.JsonProvenanceScalarDelta[] environment, string note) {
        stateValue = state;
        isEqualValue = isEqual;
        semanticallyEqualValue = semanticallyEqual;
        inputDeltas = inputs;
        toolingDeltas = tooling;
        workspaceDeltas = workspace;
        environmentDeltas = environment;
        noteText = note;
      }

      /// <summary>
      /// Leaves every field at its default: null strings and arrays, false flags.
      /// </summary>
      public JsonProvenance() {}

      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<JsonProvenance, string>>(
          new PrintfFormat<FSharpFunc<JsonProvenance, string>, Unit, string, string, JsonProvenance>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Compares state ordinally, then isEqual, then semanticallyEqual as 0 or 1. Only when all
      /// three tie does it hand the remaining fields to DiffReport.CompareProvenance, passing no
      /// comparer. A null other gives 1.
      /// </summary>
      public int CompareTo(JsonProvenance obj) {
        if (obj == null) {
          return 1;
        }
        int result = String.CompareOrdinal(stateValue, obj.stateValue);
        if (result != 0) {
          return result;
        }
        // Example: this.isEqual true and other.isEqual false gives 1 - 0 = 1, so this record sorts
        // after and semanticallyEqual is never read.
        result = (isEqualValue ? 1 : 0) - (obj.isEqualValue ? 1 : 0);
        if (result != 0) {
          return result;
        }
        result = (semanticallyEqualValue ? 1 : 0) - (obj.semanticallyEqualValue ? 1 : 0);
        if (result != 0) {
          return result;
        }
        return DiffReport.CompareProvenance(this, obj, null);
      }

      public int CompareTo(object obj) {
        return CompareTo((JsonProvenance)obj);
      }

      /// <summary>
      /// Same first three steps as the typed overload. On a tie, DiffReport.CompareProvenanceWith
      /// receives the caller's comparer, and JsonReport's ordering comes through this overload.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        JsonProvenance other = (JsonProvenance)obj;
        if (other == null) {
          return 1;
        }
        int result = String.CompareOrdinal(stateValue, other.stateValue);
        if (result != 0) {
          return result;
        }
        result = (isEqualValue ? 1 : 0) - (other.isEqualValue ? 1 : 0);
        if (result != 0) {
          return result;
        }
        result = (semanticallyEqualValue ? 1 : 0) - (other.semanticallyEqualValue ? 1 : 0);
        if (result != 0) {
          return result;
        }
        return DiffReport.CompareProvenanceWith(comp, this, other, null);
      }

      /// <summary>
      /// Hashing is delegated to DiffReport.HashProvenance with the given comparer; the
      /// parameterless GetHashCode supplies F#'s generic equality comparer.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        return DiffReport.HashProvenance(comp, this, null);
      }

      public override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Comparer-aware equality is delegated to DiffReport.ProvenanceEquals; obj is passed on
      /// without a null check here.
      /// </summary>
      public bool Equals(JsonProvenance obj, IEqualityComparer comp) {
        return DiffReport.ProvenanceEquals(this, obj, comp, null);
      }

      public bool Equals(object obj, IEqualityComparer comp) {
        JsonProvenance other = obj as JsonProvenance;
        if (other != null) {
          return Equals(other, comp);
        }
        return false;
      }

      /// <summary>
      /// Checks all eight fields directly. Strings use ordinal equality and flags are compared as
      /// values. Each delta array goes through F# generic equality, which matches arrays by length
      /// and element by element rather than by reference; two null arrays count as equal.
      /// </summary>
      public bool Equals(JsonProvenance obj) {
        if (obj == null) {
          return false;
        }
        return string.Equals(stateValue, obj.stateValue)
          && isEqualValue == obj.isEqualValue
          && semanticallyEqualValue == obj.semanticallyEqualValue
          && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DiffReport.JsonProvenanceInputDelta[]>(inputDeltas, obj.inputDeltas)
          && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DiffReport.JsonProvenanceScalarDelta[]>(toolingDeltas, obj.toolingDeltas)
          && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DiffReport.JsonProvenanceScalarDelta[]>(workspaceDeltas, obj.workspaceDeltas)
          && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DiffReport.JsonProvenanceScalarDelta[]>(environmentDeltas, obj.environmentDeltas)
          && string.Equals(noteText, obj.noteText);
      }

      public override bool Equals(object obj) {
        JsonProvenance other = obj as JsonProvenance;
        if (other != null) {
          return Equals(other);
        }
        return false;
      }
    }

    /// <summary>
    /// JSON report root: root hashes, schema-version mismatch, `allEqual`, `provenance` and one `streams` row per stream.
    /// </summary>
    [Serializable]
    [CLIMutable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class JsonReport : IEquatable<JsonReport>, IStructuralEquatable, IComparable<JsonReport>, IComparable, IStructuralComparable {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal string BeforeRoot;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal string AfterRoot;
      /// <summary>
      /// Backs schemaVersionMismatch; the array is kept as passed, not copied.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal int[] Counts;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal bool allEqualValue;
      /// <summary>
      /// Backs provenance. The report ordering compares it through JsonProvenance's comparer-aware
      /// CompareTo.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal DiffReport.JsonProvenance Provenance2;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal DiffReport.JsonStreamReport[] Streams;
/// <summary>
/// SHA-256 of the "before" root.
/// </summary>
public string beforeRootSha256 { 
      [DebuggerNonUserCode]get {return BeforeRoot;}[DebuggerNonUserCode]set {BeforeRoot = value;}}/// <summary>
/// SHA-256 of the "after" root.
/// </summary>
public string afterRootSha256 { 
      [DebuggerNonUserCode]get {return AfterRoot;}[DebuggerNonUserCode]set {AfterRoot = value;}}
public int[] schemaVersionMismatch { 
      [DebuggerNonUserCode]get {return Counts;}[DebuggerNonUserCode]set {Counts = value;}}
public bool allEqual { 
      [DebuggerNonUserCode]get {return allEqualValue;}[DebuggerNonUserCode]set {allEqualValue = value;}}
public DiffReport.JsonProvenance provenance { 
      [DebuggerNonUserCode]get {return Provenance2;}[DebuggerNonUserCode]set {Provenance2 = value;}}/// <summary>
/// One row per stream.
/// </summary>
public DiffReport.JsonStreamReport[] streams { 
      [DebuggerNonUserCode]get {return Streams;}[DebuggerNonUserCode]set {Streams = value;}}

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.Dump.Canonical.Diff.DiffReport.JsonReport))]
      public JsonReport(string beforeRootSha256, string afterRootSha256, int[] schemaVersionMismatch, bool allEqual, DiffReport.JsonProvenance provenance, DiffReport.JsonStreamReport[] streams) {BeforeRoot=(beforeRootSha256);AfterRoot=(afterRootSha256);Counts=(schemaVersionMismatch);allEqualValue=(allEqual);Provenance2=(provenance);Streams=(streams);}
      /// <summary>
      /// Leaves both root hashes, the arrays and provenance null and allEqual false until setters
      /// fill them.
      /// </summary>
      public JsonReport() {}

      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<JsonReport, string>>(
          new PrintfFormat<FSharpFunc<JsonReport, string>, Unit, string, string, JsonReport>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by the before and after root hashes ordinally, then the mismatch array, allEqual,
      /// provenance and the streams array, stopping at the first difference. This overload always
      /// uses F#'s generic comparer for the nested steps.
      /// </summary>
      public int CompareTo(JsonReport obj) {
        if (obj == null) {
          return 1;
        }
        int result = String.CompareOrdinal(BeforeRoot, obj.BeforeRoot);
        if (result != 0) {
          return result;
        }
        result = String.CompareOrdinal(AfterRoot, obj.AfterRoot);
        if (result != 0) {
          return result;
        }
        // F# generic comparison orders the int arrays by their contents, not by reference.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<int[]>(LanguagePrimitives.GenericComparer, Counts, obj.Counts);
        if (result != 0) {
          return result;
        }
        // Example: allEqual true here and false in the other report gives 1 - 0 = 1, so this
        // report sorts after.
        result = (allEqualValue ? 1 : 0) - (obj.allEqualValue ? 1 : 0);
        if (result != 0) {
          return result;
        }
        // Goes through JsonProvenance.CompareTo(object, IComparer), so a null provenance in the
        // other report gives 1 and a tie is settled by DiffReport.CompareProvenanceWith.
        result = Provenance2.CompareTo((object)obj.Provenance2, LanguagePrimitives.GenericComparer);
        if (result != 0) {
          return result;
        }
        // The stream rows decide the order only when every earlier field ties, and each row is
        // compared through the generic comparer.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DiffReport.JsonStreamReport[]>(LanguagePrimitives.GenericComparer, Streams, obj.Streams);
      }

      /// <summary>
      /// Direct cast, as in the other records: null reaches the typed overload and gives 1, while
      /// another type throws at the cast.
      /// </summary>
      public int CompareTo(object obj) {
        return CompareTo((JsonReport)obj);
      }

      /// <summary>
      /// Same field order as the typed overload, but the caller's comparer flows into both array
      /// comparisons and the provenance comparison. The root hashes and the allEqual flag are still
      /// compared ordinally and as 0 or 1 whatever comparer is given.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        JsonReport other = (JsonReport)obj;
        if (other == null) {
          return 1;
        }
        int result = String.CompareOrdinal(BeforeRoot, other.BeforeRoot);
        if (result != 0) {
          return result;
        }
        result = String.CompareOrdinal(AfterRoot, other.AfterRoot);
        if (result != 0) {
          return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<int[]>(comp, Counts, other.Counts);
        if (result != 0) {
          return result;
        }
        result = (allEqualValue ? 1 : 0) - (other.allEqualValue ? 1 : 0);
        if (result != 0) {
          return result;
        }
        result = Provenance2.CompareTo((object)other.Provenance2, comp);
        if (result != 0) {
          return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DiffReport.JsonStreamReport[]>(comp, Streams, other.Streams);
      }
    }
  }
}
