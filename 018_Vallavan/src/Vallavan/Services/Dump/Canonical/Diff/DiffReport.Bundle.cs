/*
 * Holds the pieces of a finished diff report and the options that steer how a report is produced.
 * DiffResult is a record that bundles the manifest diff, the changed stream reports, a label
 * resolver, the provenance comparison and an overall flag, and stores exactly what its constructor
 * receives. StreamReport contributes equality members that compare a stream's path, header state,
 * record changes and field changes. DetailLevel (Summary, Changes, Full) and OutputFormat (Text,
 * Json) are fieldless unions: each case is one shared instance, and equality, hashing and ordering
 * use only its integer tag.
 */
namespace Vallavan.Services.Dump.Canonical.Diff {

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static partial class DiffReport {

/// <summary>Top-level view over a completed diff.</summary><param name="manifest">The manifest-level diff result.</param><param name="changedStreams">The reports of the streams that changed.</param><param name="labels">Slot-to-path label resolver.</param><param name="provenance">Provenance comparison outcome.</param><param name="allEqual">True when the comparison found no difference.</param>
[global::System.Serializable]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public sealed class DiffResult : global::System.IEquatable<DiffReport.DiffResult>, global::System.Collections.IStructuralEquatable {
  
  // Instance properties
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public ManifestDiff.ManifestDiffResult Manifest {
    // Field index 0 in the record's CompilationMapping order. The order runs manifest, changed
    // streams, labels, provenance, flag, and matches the constructor's parameter order.
    [global::System.Diagnostics.DebuggerNonUserCode]
    get {
      return this.manifestResult;
    }
  }
  
  /// <summary>
  /// Returns the stored array itself rather than a copy. Changing its elements also changes what
  /// Equals and GetHashCode see for this record.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public global::Vallavan.Services.Dump.Canonical.Diff.DiffReport.StreamReport[] ChangedStreams {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get {
      return this.streamChanges;
    }
  }
  
  /// <summary>
  /// The resolver that maps slots to path labels. Equals and hashing call its Equals(…, comp) and
  /// GetHashCode(comp) directly, so it must be non-null for those calls.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public LabelResolver.Resolver Labels {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get {
      return this.labelResolver;
    }
  }
  
  /// <summary>
  /// Compared and hashed through FSharp.Core generic equality instead of a direct method call, so
  /// the type's own structural equality decides.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public ProvenanceDiff.ProvenanceComparison Provenance {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get {
      return this.provenanceComparison;
    }
  }
  
  /// <summary>
  /// Returned exactly as passed to the constructor. Nothing here derives it from ChangedStreams or
  /// Manifest, so keeping the flag consistent with them is the caller's job.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool AllEqual {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get {
      return this.isEqualOverall;
    }
  }
  
  // Constructors
  [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.Dump.Canonical.Diff.DiffReport.DiffResult))]
  public DiffResult(ManifestDiff.ManifestDiffResult manifest, global::Vallavan.Services.Dump.Canonical.Diff.DiffReport.StreamReport[] changedStreams, LabelResolver.Resolver labels, ProvenanceDiff.ProvenanceComparison provenance, bool allEqual) {
    // Stores each argument without checks. A null manifest or label resolver is accepted here, but
    // Equals and GetHashCode call methods on both, so those calls would then throw
    // NullReferenceException.
    this.manifestResult = manifest;
    this.streamChanges = changedStreams;
    this.labelResolver = labels;
    this.provenanceComparison = provenance;
    this.isEqualOverall = allEqual;
  }
  
  // Instance members
  public override string ToString() {
    // Uses F# structured "%A" printing, which renders the record as its field names and values.
    // The stream array and nested records are printed recursively.
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<DiffReport.DiffResult, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<DiffReport.DiffResult,string>,global::Microsoft.FSharp.Core.Unit,string,string,DiffReport.DiffResult>("%+A")).Invoke(this);
  }
  
  /// <summary>
  /// Folds the five fields into one int, hashing them in reverse declaration order: flag,
  /// provenance, labels, streams, manifest. Each step adds the constant, the field's hash and a mix
  /// of the previous value (num shifted left 6 plus num shifted right 2). Arithmetic wraps on
  /// overflow in C#'s default unchecked context.
  /// </summary>
  public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
    if (this != null) {
      int num = 0;
      // Worked example: num starts at 0, so both shifts give 0. A true flag gives -1640531527 + 1
      // + 0 = -1640531526, and a false flag gives -1640531527.
      num = -1640531527 + (this.isEqualOverall ? 1 : 0) + ((num << 6) + (num >> 2));
      // The provenance value is hashed through the supplied comparer, which keeps the hash
      // consistent with Equals(…, comp).
      num = -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.provenanceComparison) + ((num << 6) + (num >> 2));
      num = -1640531527 + this.labelResolver.GetHashCode(comp) + ((num << 6) + (num >> 2));
      // For an array, FSharp.Core generic hashing combines the element hashes. Two arrays with
      // equal contents therefore hash alike even when they are different array objects.
      num = -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DiffReport.StreamReport[]>(comp, this.streamChanges) + ((num << 6) + (num >> 2));
      // The manifest is mixed in last, so it has the least repeated shifting of all the fields.
      num = -1640531527 + this.manifestResult.GetHashCode(comp) + ((num << 6) + (num >> 2));
      return num;
    }
    else {
      return 0;
    }
  }
  
  /// <summary>
  /// The parameterless override delegates to the comparer overload with FSharp.Core's
  /// GenericEqualityComparer. Both overloads therefore produce the same number for the same record.
  /// </summary>
  public sealed override int GetHashCode() {
    return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
  }
  
  /// <summary>
  /// Compares fields in declaration order and stops at the first mismatch, so the cheap bool is
  /// checked only after the manifest, the streams, the labels and the provenance have all matched.
  /// A null argument gives false.
  /// </summary>
  public bool Equals(DiffReport.DiffResult obj, global::System.Collections.IEqualityComparer comp) {
    if (this != null) {
      if (obj != null) {
        ManifestDiff.ManifestDiffResult a = this.manifestResult;
        ManifestDiff.ManifestDiffResult b = obj.manifestResult;
        if (a.Equals(b, comp)) {
          // Arrays are equal here when they have the same length and pairwise-equal elements under
          // comp. Two distinct array objects with the same reports therefore count as equal.
          if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DiffReport.StreamReport[]>(comp, this.streamChanges, obj.streamChanges)) {
            LabelResolver.Resolver c = this.labelResolver;
            LabelResolver.Resolver d = obj.labelResolver;
            if (c.Equals(d, comp)) {
              ProvenanceDiff.ProvenanceComparison e = this.provenanceComparison;
              ProvenanceDiff.ProvenanceComparison f = obj.provenanceComparison;
              // Provenance goes through generic equality with the comparer, and the overall flag
              // is the last tie-breaker.
              if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, e, f)) {return this.isEqualOverall == obj.isEqualOverall;}
              else {return false;}
            }
            else {return false;}
          }
          else {return false;}
        }
        else {return false;}
      }
      else {return false;}
    }
    else {return obj == null;}
  }
  
  /// <summary>
  /// A null argument, or one of another type, makes the "as" cast yield null, and the result is
  /// false. Otherwise the typed comparer overload decides.
  /// </summary>
  public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
    DiffReport.DiffResult b = this;
    DiffReport.DiffResult a = obj as DiffReport.DiffResult;
    if (a != null) {return b.Equals(a, comp);}
    else {return false;}
  }
  
  /// <summary>
  /// Follows the same field order as the comparer overload, but calls each component's own Equals.
  /// The stream array is compared with FSharp.Core's ER generic equality instead of a supplied
  /// comparer.
  /// </summary>
  public bool Equals(DiffReport.DiffResult obj) {
    if (this != null) {
      if (obj != null) {
        if (this.manifestResult.Equals(obj.manifestResult)) {
          if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DiffReport.StreamReport[]>(this.streamChanges, obj.streamChanges)) {
            if (this.labelResolver.Equals(obj.labelResolver)) {
              if (this.provenanceComparison.Equals(obj.provenanceComparison)) {return this.isEqualOverall == obj.isEqualOverall;}
              else {return false;}
            }
            else {return false;}
          }
          else {return false;}
        }
        else {return false;}
      }
      else {return false;}
    }
    else {return obj == null;}
  }
  
  /// <summary>
  /// Object equality goes through the typed Equals(DiffResult). Nulls and other types return false.
  /// </summary>
  public sealed override bool Equals(object obj) {
    DiffReport.DiffResult a = obj as DiffReport.DiffResult;
    if (a != null) {return this.Equals(a);}
    else {return false;}
  }
  
  // Fields
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal ManifestDiff.ManifestDiffResult manifestResult;
  /// <summary>
  /// Backing store for ChangedStreams. The getter hands out this reference itself.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal DiffReport.StreamReport[] streamChanges;
  /// <summary>
  /// Backing store for Labels. It is dereferenced directly by Equals and GetHashCode.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal LabelResolver.Resolver labelResolver;
  /// <summary>
  /// Backing store for Provenance. It is compared and hashed only through FSharp.Core generic
  /// helpers.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal ProvenanceDiff.ProvenanceComparison provenanceComparison;
  /// <summary>
  /// Backing store for AllEqual. It holds the constructor's flag as given.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal bool isEqualOverall;
}

public sealed partial class StreamReport : global::System.IEquatable<DiffReport.StreamReport>, global::System.Collections.IStructuralEquatable, global::System.IComparable<DiffReport.StreamReport>, global::System.IComparable, global::System.Collections.IStructuralComparable {
  
  // Instance members
  public bool Equals(DiffReport.StreamReport obj, global::System.Collections.IEqualityComparer comp) {
    // Structural equality over five fields, stopping at the first mismatch. The order is relative
    // path, header-match value, header consistency, record changes, then field changes.
    if (this != null) {
      if (obj != null) {
        // Static string.Equals compares ordinally and case-sensitively. Two null paths count as
        // equal, and a null path never equals a non-null one.
        if (string.Equals(this.relativePath2, obj.relativePath2)) {
          if (this.headerMatches == obj.headerMatches) {
            StreamDiff.HeaderConsistency a = this.consistencyState;
            StreamDiff.HeaderConsistency b = obj.consistencyState;
            // Header consistency is compared with the supplied comparer, so any nested structural
            // data inside it follows the same equality rules.
            if (a.Equals(b, comp)) {
              // Record changes and field changes are both arrays. Field changes pair a
              // string-array path with its field changes, and generic equality walks each tuple's
              // two arrays element by element.
              if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<StreamDiff.RecordChange[]>(comp, this.recordChanges, obj.recordChanges)) {return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Tuple<string[],FieldDiff.FieldChange[]>[]>(comp, this.fieldChanges, obj.fieldChanges);}
              else {return false;}
            }
            else {return false;}
          }
          else {return false;}
        }
        else {return false;}
      }
      else {return false;}
    }
    else {return obj == null;}
  }
  
  /// <summary>
  /// A null argument, or one of another type, gives false. A matching type is passed to the
  /// comparer overload.
  /// </summary>
  public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
    DiffReport.StreamReport a = obj as DiffReport.StreamReport;
    if (a != null) {return this.Equals(a, comp);}
    else {return false;}
  }
  
  /// <summary>
  /// Checks the same fields in the same order as the comparer overload, but uses direct Equals and
  /// ER generic equality for the arrays.
  /// </summary>
  public bool Equals(DiffReport.StreamReport obj) {
    if (this != null) {
      if (obj != null) {
        if (string.Equals(this.relativePath2, obj.relativePath2)) {
          if (this.headerMatches == obj.headerMatches) {
            if (this.consistencyState.Equals(obj.consistencyState)) {
              // Both change arrays must match for the reports to be equal. The field-change array
              // is compared last.
              if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<StreamDiff.RecordChange[]>(this.recordChanges, obj.recordChanges)) {return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Tuple<string[],FieldDiff.FieldChange[]>[]>(this.fieldChanges, obj.fieldChanges);}
              else {return false;}
            }
            else {return false;}
          }
          else {return false;}
        }
        else {return false;}
      }
      else {return false;}
    }
    else {return obj == null;}
  }
  
  /// <summary>
  /// Object equality delegates to the typed Equals. Nulls and other types return false.
  /// </summary>
  public sealed override bool Equals(object obj) {
    DiffReport.StreamReport a = obj as DiffReport.StreamReport;
    if (a != null) {return this.Equals(a);}
    else {return false;}
  }
}

/// <summary>Controls how much detail a Report carries.</summary>
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
[global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
public sealed class DetailLevel : global::System.IEquatable<DiffReport.DetailLevel>, global::System.Collections.IStructuralEquatable, global::System.IComparable<DiffReport.DetailLevel>, global::System.IComparable, global::System.Collections.IStructuralComparable {
  
  /// <summary>
  /// Case number: 0 for Summary, 1 for Changes, 2 for Full. Comparison, hashing and equality read
  /// only this value.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal readonly int _tag;
  /// <summary>
  /// Shared Summary instance, created once in the static initializer. The Summary property always
  /// returns this same object.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly DiffReport.DetailLevel _unique_Summary = new DetailLevel(0);
  
  // Constructors
  [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.Dump.Canonical.Diff.DiffReport.DetailLevel))]
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal DetailLevel(int _tag) {
    // The constructor is internal, so outside code cannot mint new cases. Instances are obtained
    // through the static case properties.
    this._tag = _tag;
  }
  
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static DiffReport.DetailLevel Summary {
    // Marked as union case 0, which matches tag 0 of the instance it returns.
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return global::Vallavan.Services.Dump.Canonical.Diff.DiffReport.DetailLevel._unique_Summary; }
  }
  
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool IsSummary {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get {
      // True only for tag 0. Reading Tag, rather than comparing references, also recognises any
      // other instance built with tag 0.
      return this.Tag == 0;
    }
  }
  
  /// <summary>
  /// Shared Changes instance, tag 1. It sits between Summary and Full in the ordering.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly DiffReport.DetailLevel _unique_Changes = new DetailLevel(1);
  
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static DiffReport.DetailLevel Changes {
    // Marked as union case 1, matching the tag of the instance it returns.
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return global::Vallavan.Services.Dump.Canonical.Diff.DiffReport.DetailLevel._unique_Changes; }
  }
  
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool IsChanges {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get {
      // True only for tag 1.
      return this.Tag == 1;
    }
  }
  
  /// <summary>
  /// Shared Full instance, tag 2. It is the highest case in the ordering.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly DiffReport.DetailLevel _unique_Full = new DetailLevel(2);
  
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static DiffReport.DetailLevel Full {
    // Marked as union case 2, matching the tag of the instance it returns.
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return global::Vallavan.Services.Dump.Canonical.Diff.DiffReport.DetailLevel._unique_Full; }
  }
  
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool IsFull {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get {
      // True only for tag 2.
      return this.Tag == 2;
    }
  }
  
  // Instance properties
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public int Tag {
    // Exposes the case number so callers can switch on it. The values are 0, 1 or 2.
    [global::System.Diagnostics.DebuggerNonUserCode]
    get {
      return this._tag;
    }
  }
  
  // Instance members
  [global::System.Runtime.CompilerServices.SpecialName]
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal object __DebugDisplay() {
    // Backs the DebuggerDisplay attribute, so a debugger shows the case name instead of the type
    // name.
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<DiffReport.DetailLevel, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<DiffReport.DetailLevel,string>,global::Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this);
  }
  
  public override string ToString() {
    // Structured "%A" printing writes a fieldless case as its name, for example Summary.
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<DiffReport.DetailLevel, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<DiffReport.DetailLevel,string>,global::Microsoft.FSharp.Core.Unit,string,string,DiffReport.DetailLevel>("%+A")).Invoke(this);
  }
  
  /// <summary>
  /// Orders by tag, so Summary &lt; Changes &lt; Full. A null argument sorts before any instance,
  /// which makes this return 1.
  /// </summary>
  public int CompareTo(DiffReport.DetailLevel obj) {
    if (this != null) {
      if (obj != null) {
        int a = this._tag;
        int b = obj._tag;
        // Equal tags give 0. Otherwise the sign of the tag difference is returned. Example: Full
        // against Summary gives Sign(2 - 0) = 1, and Changes against Full gives Sign(1 - 2) = -1.
        // Tags stay within 0 to 2, so the subtraction cannot overflow.
        if (a == b) {return 0;}
        else {return global::System.Math.Sign(a - b);}
      }
      else {return 1;}
    }
    else {
      if (obj != null) {return -1;}
      else {return 0;}
    }
  }
  
  /// <summary>
  /// Casts the argument before comparing. A non-null object of another type throws
  /// InvalidCastException, and null is handled as in the typed overload.
  /// </summary>
  public int CompareTo(object obj) {
    return this.CompareTo((DiffReport.DetailLevel)obj);
  }
  
  /// <summary>
  /// The comparer argument is not consulted; ordering depends on the tags alone, as in the typed
  /// overload. The cast throws InvalidCastException for a non-null argument of another type.
  /// </summary>
  public int CompareTo(object obj, global::System.Collections.IComparer comp) {
    DiffReport.DetailLevel a = (DiffReport.DetailLevel)obj;
    if (this != null) {
      if ((DiffReport.DetailLevel)obj != null) {
        int b = this._tag;
        int c = a._tag;
        if (b == c) {return 0;}
        else {return global::System.Math.Sign(b - c);}
      }
      else {return 1;}
    }
    else {
      if ((DiffReport.DetailLevel)obj != null) {return -1;}
      else {return 0;}
    }
  }
  
  /// <summary>
  /// The hash is the tag itself: 0, 1 or 2. Equal cases therefore always hash alike.
  /// </summary>
  public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
    if (this != null) {return this._tag;}
    else {return 0;}
  }
  
  /// <summary>
  /// Delegates to the comparer overload, so both hash methods return the tag.
  /// </summary>
  public sealed override int GetHashCode() {
    return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
  }
  
  /// <summary>
  /// Two instances are equal when their tags match, even if they are different objects. The
  /// comparer is not used.
  /// </summary>
  public bool Equals(DiffReport.DetailLevel obj, global::System.Collections.IEqualityComparer comp) {
    if (this != null) {
      if (obj != null) {
        int a = this._tag;
        int b = obj._tag;
        return a == b;
      }
      else {return false;}
    }
    else {return obj == null;}
  }
  
  /// <summary>
  /// Returns false for null or any other type. Otherwise it falls through to the tag comparison.
  /// </summary>
  public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
    DiffReport.DetailLevel b = this;
    DiffReport.DetailLevel a = obj as DiffReport.DetailLevel;
    if (a != null) {return b.Equals(a, comp);}
    else {return false;}
  }
  
  /// <summary>
  /// The same tag comparison as the comparer overload, without the comparer.
  /// </summary>
  public bool Equals(DiffReport.DetailLevel obj) {
    if (this != null) {
      if (obj != null) {
        int a = this._tag;
        int b = obj._tag;
        return a == b;
      }
      else {return false;}
    }
    else {return obj == null;}
  }
  
  /// <summary>
  /// Object equality goes through the typed Equals. Nulls and other types return false.
  /// </summary>
  public sealed override bool Equals(object obj) {
    DiffReport.DetailLevel a = obj as DiffReport.DetailLevel;
    if (a != null) {return this.Equals(a);}
    else {return false;}
  }
}

/// <summary>Output rendering of a Report.</summary>
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
[global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
public sealed class OutputFormat : global::System.IEquatable<DiffReport.OutputFormat>, global::System.Collections.IStructuralEquatable, global::System.IComparable<DiffReport.OutputFormat>, global::System.IComparable, global::System.Collections.IStructuralComparable {
  
  /// <summary>
  /// Case number: 0 for Text, 1 for Json. Equality, hashing and ordering read only this value.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal readonly int _tag;
  /// <summary>
  /// Shared Text instance, created once in the static initializer.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly DiffReport.OutputFormat _unique_Text = new OutputFormat(0);
  
  // Constructors
  [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.Dump.Canonical.Diff.DiffReport.OutputFormat))]
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal OutputFormat(int _tag) {
    // Internal constructor, so outside code obtains cases only through the Text and Json
    // properties.
    this._tag = _tag;
  }
  
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static DiffReport.OutputFormat Text {
    // Marked as union case 0, matching the tag of the instance it returns.
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return global::Vallavan.Services.Dump.Canonical.Diff.DiffReport.OutputFormat._unique_Text; }
  }
  
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool IsText {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get {
      // True only for tag 0.
      return this.Tag == 0;
    }
  }
  
  /// <summary>
  /// Shared Json instance, tag 1. It orders after Text.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly DiffReport.OutputFormat _unique_Json = new OutputFormat(1);
  
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static DiffReport.OutputFormat Json {
    // Marked as union case 1, matching the tag of the instance it returns.
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return global::Vallavan.Services.Dump.Canonical.Diff.DiffReport.OutputFormat._unique_Json; }
  }
  
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool IsJson {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get {
      // True only for tag 1.
      return this.Tag == 1;
    }
  }
  
  // Instance properties
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public int Tag {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get {
      // Exposes the case number, 0 or 1, for callers that switch on the format.
      return this._tag;
    }
  }
  
  // Instance members
  [global::System.Runtime.CompilerServices.SpecialName]
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal object __DebugDisplay() {
    // Backs the DebuggerDisplay attribute, so a debugger shows the case name.
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<DiffReport.OutputFormat, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<DiffReport.OutputFormat,string>,global::Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this);
  }
  
  public override string ToString() {
    // Structured "%A" printing writes the case name, for example Json.
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<DiffReport.OutputFormat, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<DiffReport.OutputFormat,string>,global::Microsoft.FSharp.Core.Unit,string,string,DiffReport.OutputFormat>("%+A")).Invoke(this);
  }
  
  /// <summary>
  /// Orders Text before Json by tag. A null argument sorts first, so a non-null receiver returns 1.
  /// </summary>
  public int CompareTo(DiffReport.OutputFormat obj) {
    if (this != null) {
      if (obj != null) {
        int a = this._tag;
        int b = obj._tag;
        // Equal tags give 0. Otherwise the sign of the difference is returned. Example: Json
        // against Text gives Sign(1 - 0) = 1.
        if (a == b) {return 0;}
        else {return global::System.Math.Sign(a - b);}
      }
      else {return 1;}
    }
    else {
      if (obj != null) {return -1;}
      else {return 0;}
    }
  }
  
  /// <summary>
  /// The cast throws InvalidCastException for a non-null argument of another type. Null falls
  /// through to the typed overload's null handling.
  /// </summary>
  public int CompareTo(object obj) {
    return this.CompareTo((DiffReport.OutputFormat)obj);
  }
  
  /// <summary>
  /// The comparer argument is ignored, and the result depends only on the two tags.
  /// </summary>
  public int CompareTo(object obj, global::System.Collections.IComparer comp) {
    DiffReport.OutputFormat a = (DiffReport.OutputFormat)obj;
    if (this != null) {
      if ((DiffReport.OutputFormat)obj != null) {
        int b = this._tag;
        int c = a._tag;
        if (b == c) {return 0;}
        else {return global::System.Math.Sign(b - c);}
      }
      else {return 1;}
    }
    else {
      if ((DiffReport.OutputFormat)obj != null) {return -1;}
      else {return 0;}
    }
  }
  
  /// <summary>
  /// The hash equals the tag, so Text hashes to 0 and Json to 1.
  /// </summary>
  public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
    if (this != null) {return this._tag;}
    else {return 0;}
  }
  
  /// <summary>
  /// Delegates to the comparer overload, so both hash methods agree.
  /// </summary>
  public sealed override int GetHashCode() {
    return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
  }
  
  /// <summary>
  /// Equal when the tags match, even if the two references differ.
  /// </summary>
  public bool Equals(DiffReport.OutputFormat obj, global::System.Collections.IEqualityComparer comp) {
    if (this != null) {
      if (obj != null) {
        int a = this._tag;
        int b = obj._tag;
        return a == b;
      }
      else {return false;}
    }
    else {return obj == null;}
  }
  
  /// <summary>
  /// Returns false for null or any other type. Otherwise it compares tags.
  /// </summary>
  public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
    DiffReport.OutputFormat b = this;
    DiffReport.OutputFormat a = obj as DiffReport.OutputFormat;
    if (a != null) {return b.Equals(a, comp);}
    else {return false;}
  }
  
  /// <summary>
  /// The same tag comparison as the comparer overload, without the comparer.
  /// </summary>
  public bool Equals(DiffReport.OutputFormat obj) {
    if (this != null) {
      if (obj != null) {
        int a = this._tag;
        int b = obj._tag;
        return a == b;
      }
      else {return false;}
    }
    else {return obj == null;}
  }
  
  /// <summary>
  /// Object equality goes through the typed Equals. Nulls and other types return false.
  /// </summary>
  public sealed override bool Equals(object obj) {
    DiffReport.OutputFormat a = obj as DiffReport.OutputFormat;
    if (a != null) {return this.Equals(a);}
    else {return false;}
  }
}

}
}
