/*
 * Compares two record stream dumps, each a header plus one JSON line per record, and reports
 * header mismatches and per-record additions, removals and changes. diffParsed drives the flow: it
 * sets HeaderConsistency flags from the two headers and picks one list of sort-key fields. It then
 * turns every body line into an IndexedRecord through indexRecords, stably sorts both sides with
 * compareSortKeys, and hands them to mergeSorted, which walks the two arrays once and emits
 * RecordChange values. The outcome is packed into a StreamDiffResult with both headers and a
 * contentEqual flag. readLines separately splits a dump file into its first line and its non-empty
 * remaining lines.
 */
namespace Vallavan.Services.Dump.Canonical.Diff;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Services.Dump.Canonical;

/// <summary>
/// Deterministic two-file diff over canonical record stream dump files.
///
/// Compares the records of a before and after dump by sort key, plus
/// headers, and returns structured change classifications.
/// </summary>
public static partial class StreamDiff {
  // ---------------------------------------------------------------------------
  // Types
  // ---------------------------------------------------------------------------

  /// <summary>
  /// A single record change collected during merge diff.
  ///
  /// Carries the original JSON lines from the dump files.
  /// </summary>
  [Serializable]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class RecordChange
    : IEquatable<RecordChange>, IStructuralEquatable, IComparable<RecordChange>, IComparable, IStructuralComparable {
    /// <summary>
    /// The internal constructor means only the three nested case classes in this assembly can
    /// derive from RecordChange. DynamicDependency asks the trimmer to keep the fields, properties
    /// and nested types of this type, so reflection-based formatting still finds them after
    /// trimming.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RecordChange))]
    internal RecordChange() { }

    /// <summary>
    /// Factory methods are the only public way to build a case, because the case constructors are
    /// internal. The arrays and strings passed in are stored as given.
    /// </summary>
    public static RecordChange NewRecordAdded(string[] _sortKey, string _afterJson) => new RecordChange.RecordAdded(_sortKey, _afterJson);
    public static RecordChange NewRecordRemoved(string[] _sortKey, string _beforeJson) => new RecordChange.RecordRemoved(_sortKey, _beforeJson);
    public static RecordChange NewRecordChanged(string[] _sortKey, string _beforeJson, string _afterJson) => new RecordChange.RecordChanged(_sortKey, _beforeJson, _afterJson);
    public bool IsRecordAdded => this is RecordChange.RecordAdded;
    public bool IsRecordRemoved => this is RecordChange.RecordRemoved;
    public bool IsRecordChanged => this is RecordChange.RecordChanged;
    /// <summary>
    /// Tag numbers the cases for ordering and hashing: RecordAdded is 0, RecordRemoved is 1 and
    /// RecordChanged is 2. Any instance that is neither RecordChanged nor RecordRemoved falls
    /// through to 0.
    /// </summary>
    public int Tag => this is RecordChange.RecordChanged ? 2 : this is RecordChange.RecordRemoved ? 1 : 0;
    /// <summary>
    /// Debugger display text, built with the F# structured "%A" printf formatting from the F# core
    /// library.
    /// </summary>
    [SpecialName]
    internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RecordChange, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    /// <summary>
    /// Structured "%+A" text of the case and its fields, for logs and test output.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RecordChange, string>, Unit, string, string, RecordChange>("%+A")).Invoke(this);
    /// <summary>
    /// Orders first by Tag, so every RecordAdded sorts before every RecordRemoved, which sorts
    /// before every RecordChanged; for example Added against Changed gives 0 - 2 = -2. Only when
    /// the tags match are the fields compared, through CompareRecordChanges.
    /// </summary>
    public int CompareTo(RecordChange obj) {
      if (this != null) {
        if (obj != null) {
          int thisTag = this.Tag;
          int objTag = obj.Tag;
          return thisTag == objTag ? CompareRecordChanges(this, obj, null) : thisTag - objTag;
        }
        return 1;
      }
      // A null argument sorts after nothing and before any instance, so a non-null receiver
      // returns 1 against null.
      return !(obj != null) ? 0 : -1;
    }
    /// <summary>
    /// Casts directly, so an argument that is not a RecordChange throws InvalidCastException rather
    /// than returning a result.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((RecordChange)obj);
    /// <summary>
    /// Same tag-first ordering as CompareTo(RecordChange), but field comparison goes through the
    /// supplied comparer, so callers such as array comparison can pass their own IComparer.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      RecordChange other = (RecordChange)obj;
      if (this != null) {
        if (other != null) {
          int thisTag = this.Tag;
          int otherTag = other.Tag;
          return thisTag == otherTag ? CompareRecordChangesWith(comp, this, other, null) : thisTag - otherTag;
        }
        return 1;
      }
      return !(other != null) ? 0 : -1;
    }
    /// <summary>
    /// Hash is built per case by HashRecordChange using the supplied comparer for the sort-key
    /// array.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => this != null ? HashRecordChange(comp, this, null) : 0;
    /// <summary>
    /// Default hash uses the F# generic equality comparer, so two changes that are equal under
    /// Equals hash alike.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Null arguments are never equal to an instance. Equal instances must have the same Tag and
    /// field-by-field equal sort keys and JSON strings, as checked in RecordChangesEqualWith.
    /// </summary>
    public bool Equals(RecordChange obj, IEqualityComparer comp) => this != null ? obj != null && RecordChangesEqualWith(this, obj, comp, null) : !(obj != null);
    public bool Equals(object obj, IEqualityComparer comp) => this.Equals(obj as RecordChange, comp);
    /// <summary>
    /// Uses the F# equality-relation comparer for the sort-key array, through RecordChangesEqual,
    /// which also returns false for a null argument.
    /// </summary>
    public bool Equals(RecordChange obj) => this != null ? RecordChangesEqual(this, obj, null) : !(obj != null);
    /// <summary>
    /// The "as" cast yields null for any non-RecordChange object, which then compares unequal.
    /// </summary>
    public sealed override bool Equals(object obj) => Equals(obj as RecordChange);

    /// <summary>
    /// A record whose sort key is present only in the after dump; afterJson is that record's JSON
    /// line as read.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(RecordChange.RecordAddedDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RecordAdded : RecordChange {
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RecordChange))]
      internal RecordAdded(string[] _sortKey, string _afterJson) : base() {
        this._sortKey = _sortKey;
        this._afterJson = _afterJson;
      }
      [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string[] _sortKey;
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      public string[] sortKey => this._sortKey;
      [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _afterJson;
      [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
      public string afterJson => this._afterJson;
    }

    /// <summary>
    /// A record whose sort key is present only in the before dump; beforeJson is that record's JSON
    /// line as read.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(RecordChange.RecordRemovedDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RecordRemoved : RecordChange {
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RecordChange))]
      internal RecordRemoved(string[] _sortKey, string _beforeJson) : base() {
        this._sortKey = _sortKey;
        this._beforeJson = _beforeJson;
      }
      [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string[] _sortKey;
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public string[] sortKey => this._sortKey;
      [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _beforeJson;
      [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
      public string beforeJson => this._beforeJson;
    }

    /// <summary>
    /// A record whose sort key appears on both sides but whose JSON lines differ as strings; both
    /// lines are kept so callers can show the two versions.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(RecordChange.RecordChangedDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RecordChanged : RecordChange {
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RecordChange))]
      internal RecordChanged(string[] _sortKey, string _beforeJson, string _afterJson) : base() {
        this._sortKey = _sortKey;
        this._beforeJson = _beforeJson;
        this._afterJson = _afterJson;
      }
      [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string[] _sortKey;
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      public string[] sortKey => this._sortKey;
      [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _beforeJson;
      [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
      public string beforeJson => this._beforeJson;
      [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _afterJson;
      [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
      public string afterJson => this._afterJson;
    }

    /// <summary>
    /// Debugger proxy: when expanded in a debugger, a RecordAdded shows only its sortKey and
    /// afterJson instead of its raw backing fields.
    /// </summary>
    [DebuggerNonUserCode]
    internal class RecordAddedDebugView {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal RecordChange.RecordAdded _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RecordChange))]
      public RecordAddedDebugView(RecordChange.RecordAdded obj) {
        this._obj = obj;
      }
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      public string[] sortKey => this._obj.sortKey;
      [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
      public string afterJson => this._obj.afterJson;
    }

    /// <summary>
    /// Debugger proxy that shows a RecordRemoved as its sortKey and beforeJson.
    /// </summary>
    [DebuggerNonUserCode]
    internal class RecordRemovedDebugView {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal RecordChange.RecordRemoved _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RecordChange))]
      public RecordRemovedDebugView(RecordChange.RecordRemoved obj) {
        this._obj = obj;
      }
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public string[] sortKey => this._obj.sortKey;
      [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
      public string beforeJson => this._obj.beforeJson;
    }

    /// <summary>
    /// Debugger proxy that shows a RecordChanged as its sortKey, beforeJson and afterJson.
    /// </summary>
    [DebuggerNonUserCode]
    internal class RecordChangedDebugView {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal RecordChange.RecordChanged _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RecordChange))]
      public RecordChangedDebugView(RecordChange.RecordChanged obj) {
        this._obj = obj;
      }
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      public string[] sortKey => this._obj.sortKey;
      [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
      public string beforeJson => this._obj.beforeJson;
      [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
      public string afterJson => this._obj.afterJson;
    }
  }

  /// <summary>
  /// Header consistency check between two dump files.
  ///
  /// The fields name which header dimensions differ.
  /// IsConsistent = all four mismatch flags are false.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class HeaderConsistency
    : IEquatable<HeaderConsistency>, IStructuralEquatable, IComparable<HeaderConsistency>, IComparable, IStructuralComparable {
    /// <summary>
    /// Each flag is true when that header dimension differs between the before and after dumps;
    /// diffParsed sets all four.
    /// </summary>
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool streamNameMismatch;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public bool StreamNameMismatch => this.streamNameMismatch;
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool schemaMismatch;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public bool SchemaMismatch => this.schemaMismatch;
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool sortKeyMismatch;
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public bool SortKeyMismatch => this.sortKeyMismatch;
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool orderingSemanticsMismatch;
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public bool OrderingSemanticsMismatch => this.orderingSemanticsMismatch;
    /// <summary>
    /// Plain value record; the flags are fixed at construction and never change.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(HeaderConsistency))]
    public HeaderConsistency(bool streamNameMismatch, bool schemaMismatch, bool sortKeyMismatch, bool orderingSemanticsMismatch) {
      this.streamNameMismatch = streamNameMismatch;
      this.schemaMismatch = schemaMismatch;
      this.sortKeyMismatch = sortKeyMismatch;
      this.orderingSemanticsMismatch = orderingSemanticsMismatch;
    }
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<HeaderConsistency, string>, Unit, string, string, HeaderConsistency>("%+A")).Invoke(this);
    /// <summary>
    /// Compares the four flags in declaration order (stream name, schema, sort key, ordering
    /// semantics), with false below true. For example, (false, true, false, false) against (false,
    /// false, true, true) returns 1 at the schema flag, before the later flags are looked at.
    /// </summary>
    public int CompareTo(HeaderConsistency obj) => this != null ? obj != null ? (((this.streamNameMismatch ? 1 : 0) - (obj.streamNameMismatch ? 1 : 0) == 0 ? ((this.schemaMismatch ? 1 : 0) - (obj.schemaMismatch ? 1 : 0) == 0 ? ((this.sortKeyMismatch ? 1 : 0) - (obj.sortKeyMismatch ? 1 : 0) == 0 ? (this.orderingSemanticsMismatch ? 1 : 0) - (obj.orderingSemanticsMismatch ? 1 : 0) : (this.sortKeyMismatch ? 1 : 0) - (obj.sortKeyMismatch ? 1 : 0)) : (this.schemaMismatch ? 1 : 0) - (obj.schemaMismatch ? 1 : 0)) : (this.streamNameMismatch ? 1 : 0) - (obj.streamNameMismatch ? 1 : 0))) : 1 : !(obj != null) ? 0 : -1;
    public int CompareTo(object obj) => CompareTo((HeaderConsistency)obj);
    /// <summary>
    /// The supplied comparer is ignored, because all fields are booleans and compare the same way
    /// under any comparer.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      HeaderConsistency other = (HeaderConsistency)obj;
      if (this != null) {
        return other != null ? CompareTo(other) : 1;
      }
      return !(other != null) ? 0 : -1;
    }
    /// <summary>
    /// Folds the four flags into the hash in reverse declaration order, starting from 0, with a
    /// fixed constant and shifts mixed in at each step.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        int hash = 0;
        hash = -1640531527 + ((this.orderingSemanticsMismatch ? 1 : 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((this.sortKeyMismatch ? 1 : 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((this.schemaMismatch ? 1 : 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((this.streamNameMismatch ? 1 : 0) + ((hash << 6) + (hash >> 2)));
        return hash;
      }
      return 0;
    }
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Equal only when all four flags match; a null argument is unequal to an instance.
    /// </summary>
    public bool Equals(HeaderConsistency obj, IEqualityComparer comp) => this != null ? obj != null ? this.streamNameMismatch == obj.streamNameMismatch && this.schemaMismatch == obj.schemaMismatch && this.sortKeyMismatch == obj.sortKeyMismatch && this.orderingSemanticsMismatch == obj.orderingSemanticsMismatch : false : !(obj != null);
    public bool Equals(object obj, IEqualityComparer comp) => this.Equals(obj as HeaderConsistency, comp);
    // true when all four mismatch flags are false (the comparison is clean)

    public bool IsConsistent => !this.streamNameMismatch && !this.schemaMismatch && !this.sortKeyMismatch && !this.orderingSemanticsMismatch;
    /// <summary>
    /// Same flag-by-flag equality as the comparer overload above; no comparer is needed for
    /// booleans.
    /// </summary>
    public bool Equals(HeaderConsistency obj) => this != null ? obj != null ? this.streamNameMismatch == obj.streamNameMismatch && this.schemaMismatch == obj.schemaMismatch && this.sortKeyMismatch == obj.sortKeyMismatch && this.orderingSemanticsMismatch == obj.orderingSemanticsMismatch : false : !(obj != null);
    public sealed override bool Equals(object obj) => Equals(obj as HeaderConsistency);
  }

  /// <summary>
  /// Result of a canonical diff comparison.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class StreamDiffResult
    : IEquatable<StreamDiffResult>, IStructuralEquatable, IComparable<StreamDiffResult>, IComparable, IStructuralComparable {
    /// <summary>
    /// StreamName holds the after header's stream name, or the before header's when the after one
    /// is null or empty, as chosen in diffParsed.
    /// </summary>
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string streamName;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string StreamName => this.streamName;
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly RecordContracts.StreamHeader beforeHeader;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public RecordContracts.StreamHeader BeforeHeader => this.beforeHeader;
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly RecordContracts.StreamHeader afterHeader;
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public RecordContracts.StreamHeader AfterHeader => this.afterHeader;
    /// <summary>
    /// True only when the headers are fully consistent, no record changes were found and both
    /// bodies have the same number of lines.
    /// </summary>
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool contentEqual;
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public bool ContentEqual => this.contentEqual;
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly HeaderConsistency headerConsistency;
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public HeaderConsistency HeaderConsistency => this.headerConsistency;
    /// <summary>
    /// Changes come in merge order: ascending by sort key, with leftover removals and then leftover
    /// additions at the end.
    /// </summary>
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly StreamDiff.RecordChange[] changes;
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public StreamDiff.RecordChange[] Changes => this.changes;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StreamDiffResult))]
    public StreamDiffResult(string streamName, RecordContracts.StreamHeader beforeHeader, RecordContracts.StreamHeader afterHeader, bool contentEqual, HeaderConsistency headerConsistency, StreamDiff.RecordChange[] changes) {
      this.streamName = streamName;
      this.beforeHeader = beforeHeader;
      this.afterHeader = afterHeader;
      this.contentEqual = contentEqual;
      this.headerConsistency = headerConsistency;
      this.changes = changes;
    }
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StreamDiffResult, string>, Unit, string, string, StreamDiffResult>("%+A")).Invoke(this);
    /// <summary>
    /// Orders by stream name (ordinal), then before header, after header, contentEqual (false
    /// first), header consistency and finally the changes array via the F# generic comparer.
    /// </summary>
    public int CompareTo(StreamDiffResult obj) => this != null ? obj != null ? (string.CompareOrdinal(this.streamName, obj.streamName) == 0 ? (this.beforeHeader.CompareTo(obj.beforeHeader) == 0 ? (this.afterHeader.CompareTo(obj.afterHeader) == 0 ? ((this.contentEqual ? 1 : 0) - (obj.contentEqual ? 1 : 0) == 0 ? this.headerConsistency.CompareTo(obj.headerConsistency) == 0 ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<StreamDiff.RecordChange[]>(LanguagePrimitives.GenericComparer, this.changes, obj.changes) : this.headerConsistency.CompareTo(obj.headerConsistency) : (this.contentEqual ? 1 : 0) - (obj.contentEqual ? 1 : 0)) : this.afterHeader.CompareTo(obj.afterHeader)) : this.beforeHeader.CompareTo(obj.beforeHeader)) : string.CompareOrdinal(this.streamName, obj.streamName)) : 1 : !(obj != null) ? 0 : -1;
    public int CompareTo(object obj) => CompareTo((StreamDiffResult)obj);
    /// <summary>
    /// Same field order as CompareTo(StreamDiffResult), but the headers, the consistency flags and
    /// the changes array are compared with the supplied comparer.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      StreamDiffResult other = (StreamDiffResult)obj;
      if (this != null) {
        if (other == null) {
          return 1;
        }
        int cmp = string.CompareOrdinal(this.streamName, other.streamName);
        if (cmp != 0) {
          return cmp;
        }
        cmp = this.beforeHeader.CompareTo((object)other.beforeHeader, comp);
        if (cmp != 0) {
          return cmp;
        }
        cmp = this.afterHeader.CompareTo((object)other.afterHeader, comp);
        if (cmp != 0) {
          return cmp;
        }
        cmp = (this.contentEqual ? 1 : 0) - (other.contentEqual ? 1 : 0);
        if (cmp != 0) {
          return cmp;
        }
        cmp = this.headerConsistency.CompareTo((object)other.headerConsistency, comp);
        if (cmp != 0) {
          return cmp;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<StreamDiff.RecordChange[]>(comp, this.changes, other.changes);
      }
      return !(other != null) ? 0 : -1;
    }
    /// <summary>
    /// Folds the fields into the hash in reverse declaration order, from changes back to
    /// streamName; a null streamName contributes 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<StreamDiff.RecordChange[]>(comp, this.changes) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this.headerConsistency.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((this.contentEqual ? 1 : 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this.afterHeader.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this.beforeHeader.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((this.streamName == null ? 0 : this.streamName.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        return hash;
      }
      return 0;
    }
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Field-by-field equality in declaration order; the stream name uses ordinal string.Equals and
    /// the headers, consistency and changes use the supplied comparer.
    /// </summary>
    public bool Equals(StreamDiffResult obj, IEqualityComparer comp) => this != null ? obj != null && string.Equals(this.streamName, obj.streamName) && this.beforeHeader.Equals(obj.beforeHeader, comp) && this.afterHeader.Equals(obj.afterHeader, comp) && this.contentEqual == obj.contentEqual && this.headerConsistency.Equals(obj.headerConsistency, comp) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<StreamDiff.RecordChange[]>(comp, this.changes, obj.changes) : !(obj != null);
    public bool Equals(object obj, IEqualityComparer comp) => this.Equals(obj as StreamDiffResult, comp);
    /// <summary>
    /// Same as the comparer overload, but uses each field's default Equals and the F#
    /// equality-relation comparer for the changes array.
    /// </summary>
    public bool Equals(StreamDiffResult obj) => this != null ? obj != null && string.Equals(this.streamName, obj.streamName) && this.beforeHeader.Equals(obj.beforeHeader) && this.afterHeader.Equals(obj.afterHeader) && this.contentEqual == obj.contentEqual && this.headerConsistency.Equals(obj.headerConsistency) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<StreamDiff.RecordChange[]>(this.changes, obj.changes) : !(obj != null);
    public sealed override bool Equals(object obj) => Equals(obj as StreamDiffResult);
  }

  // ---------------------------------------------------------------------------
  // IndexedRecord: carries sort keys + original JSON for deterministic merge
  // ---------------------------------------------------------------------------

  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
  internal sealed class IndexedRecord
    : IEquatable<IndexedRecord>, IStructuralEquatable, IComparable<IndexedRecord>, IComparable, IStructuralComparable {
    /// <summary>
    /// Sort-key values of one record, in the same order as the sort-key field list passed to
    /// indexRecords; mergeSorted and diffParsed read this field directly.
    /// </summary>
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string[] sortKey2;
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string json;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    internal string[] SortKey => this.sortKey2;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    internal string Json => this.json;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IndexedRecord))]
    internal IndexedRecord(string[] sortKey, string json) {
      this.sortKey2 = sortKey;
      this.json = json;
    }
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<IndexedRecord, string>, Unit, string, string, IndexedRecord>("%+A")).Invoke(this);
    /// <summary>
    /// Orders by the key array through the F# generic comparer and breaks ties with an ordinal
    /// comparison of the JSON line. diffParsed sorts with compareSortKeys on the keys alone
    /// instead.
    /// </summary>
    public int CompareTo(IndexedRecord obj) => this != null ? obj != null ? (LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(LanguagePrimitives.GenericComparer, this.sortKey2, obj.sortKey2) == 0 ? string.CompareOrdinal(this.json, obj.json) : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(LanguagePrimitives.GenericComparer, this.sortKey2, obj.sortKey2)) : 1 : !(obj != null) ? 0 : -1;
    public int CompareTo(object obj) => CompareTo((IndexedRecord)obj);
    public int CompareTo(object obj, IComparer comp) {
      IndexedRecord other = (IndexedRecord)obj;
      if (this != null) {
        if (other == null) {
          return 1;
        }
        int cmp = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(comp, this.sortKey2, other.sortKey2);
        return cmp != 0 ? cmp : string.CompareOrdinal(this.json, other.json);
      }
      return !(other != null) ? 0 : -1;
    }
    /// <summary>
    /// The JSON line is folded in first and the key array second, starting from 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        int hash = 0;
        hash = -1640531527 + ((this.json == null ? 0 : this.json.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, this.sortKey2) + ((hash << 6) + (hash >> 2)));
        return hash;
      }
      return 0;
    }
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Equal only when both the key arrays (under the supplied comparer) and the JSON lines match.
    /// </summary>
    internal bool Equals(IndexedRecord obj, IEqualityComparer comp) => this != null ? obj != null ? LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp, this.sortKey2, obj.sortKey2) ? string.Equals(this.json, obj.json) : false : false : !(obj != null);
    public bool Equals(object obj, IEqualityComparer comp) => this.Equals(obj as IndexedRecord, comp);
    public bool Equals(IndexedRecord obj) => this != null ? obj != null ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string[]>(this.sortKey2, obj.sortKey2) ? string.Equals(this.json, obj.json) : false : false : !(obj != null);
    public sealed override bool Equals(object obj) => Equals(obj as IndexedRecord);
  }

  // ---------------------------------------------------------------------------
  // Sort key comparison
  // ---------------------------------------------------------------------------

  /// Compares two sort-key value arrays lexicographically.
  /// Shorter prefix (true prefix when sort keys differ in length) sorts first.
  internal static int compareSortKeys(string[] xs, string[] ys) {
    // Compares position by position up to the shorter length and stops at the first unequal value.
    // For ["a","c"] against ["a","b","z"], index 1 compares "c" to "b" ordinally and returns a
    // positive value.
    int i = 0, cmp = 0;
    var minLen = xs.Length < ys.Length ? xs.Length : ys.Length;
    while (cmp == 0 && i < minLen) { cmp = string.CompareOrdinal(xs[i], ys[i]); i += 1; }
    // When all shared positions match, length decides: ["a","b"] against ["a","b","c"] compares 2
    // to 3 and returns a negative value, so the shorter key sorts first.
    if (cmp != 0) return cmp;
    return xs.Length.CompareTo(ys.Length);
  }

  // ---------------------------------------------------------------------------
  // File reading: header + body lines (body lines are non-empty JSON strings)
  // ---------------------------------------------------------------------------

  /// Reads a dump file and returns its header line plus body JSON lines.
  internal static Tuple<string, string[]> readLines(string path) {
    // The whole file is read into memory at once; a missing file or unreadable path throws from
    // File.ReadAllLines.
    var allLines = File.ReadAllLines(path);
    // A file with no lines has no header at all, which is reported as an error instead of
    // returning an empty header.
    if (allLines.Length == 0) {
      var msg = "Stream file is empty (no header): " + path;
      throw new InvalidOperationException(msg);
    }
    // The first line is always taken as the header, and blank lines after it are dropped. Lines
    // that contain only whitespace are not empty, so they stay in the body.
    var body = Microsoft.FSharp.Collections.ArrayModule.Filter(
      FuncConvert.FromFunc<string, bool>(line => !string.IsNullOrEmpty(line)),
      Microsoft.FSharp.Collections.ArrayModule.Skip(1, allLines));
    // The header line is returned unparsed; parsing it is left to the caller.
    return Tuple.Create(allLines[0], body);
  }

  // ---------------------------------------------------------------------------
  // Build IndexedRecords: extract sort keys from body lines
  // ---------------------------------------------------------------------------

  /// Pairs each body JSON line with its sort key values.
  /// Sort key value order matches the sortKeyFields parameter order.
  internal static IndexedRecord[] indexRecords(
    string[] sortKeyFields,
    string[] lines) {
    // A null lines array is rejected up front; an empty array yields an empty result.
    if ((object)lines == null) {
      throw new ArgumentNullException(nameof(lines));
    }

    // Output keeps the input order one-to-one, so the stable sort in diffParsed can preserve file
    // order among records with equal keys.
    var result = new IndexedRecord[lines.Length];
    for (int idx = 0; idx < result.Length; ++idx) {
      string line = lines[idx];
      // The key is taken from the JSON line using the given field names; the line itself is kept
      // unchanged for later string comparison.
      string[] key = extractSortKey(sortKeyFields, line);
      result[idx] = new IndexedRecord(key, line);
    }
    return result;
  }

  // ---------------------------------------------------------------------------
  // Merge-compare over pre-sorted IndexedRecord lists -> RecordChange[]
  //
  // Uses compareSortKeys on field values so prefix ordering is correct:
  // shorter keys sort before longer ones.
  // ---------------------------------------------------------------------------

  internal static RecordChange[] mergeSorted(
    IndexedRecord[] before,
    IndexedRecord[] after) {
    // Both inputs must already be sorted ascending by compareSortKeys. The walk then needs one
    // pass: for before keys [1],[2],[4] and after keys [2],[3],[4] it emits Removed [1], compares
    // the two [2] lines, emits Added [3] and compares the two [4] lines.
    var changes = new List<RecordChange>();

    int bi = 0, ai = 0;
    // Runs while both sides have records left; whichever side is exhausted first leaves a tail
    // handled by the loops below.
    while (bi < before.Length && ai < after.Length) {
      var rb = before[bi];
      var ra = after[ai];

      // Only the sort keys decide pairing; JSON content is looked at only when the keys are equal.
      int cmp = compareSortKeys(rb.sortKey2, ra.sortKey2);
      if (cmp < 0) {
        // before sort key not in after -> removed
        changes.Add(RecordChange.NewRecordRemoved(rb.sortKey2, rb.json));
        bi += 1;
      }
      else if (cmp > 0) {
        // after sort key not in before -> added
        changes.Add(RecordChange.NewRecordAdded(ra.sortKey2, ra.json));
        ai += 1;
      }
      else {
        // Same sort key: compare body content
        if (!string.Equals(rb.json, ra.json)) {
          // Body lines are compared as exact strings, so any difference in whitespace or field
          // order counts as a change. The before side's key is recorded because both keys are
          // equal here.
          changes.Add(RecordChange.NewRecordChanged(rb.sortKey2, rb.json, ra.json));
        }
        // Both cursors advance together, so duplicate keys pair up by position: two before records
        // with key [k] against one after record pairs the first two and reports the second before
        // record as removed.
        bi += 1;
        ai += 1;
      }
    }

    // Remaining before records -> removed
    while (bi < before.Length) {
      // Once the after side is exhausted, every before record left over has no partner and is
      // reported as removed.
      var rb = before[bi];
      changes.Add(RecordChange.NewRecordRemoved(rb.sortKey2, rb.json));
      bi += 1;
    }

    // Remaining after records -> added
    while (ai < after.Length) {
      // Once the before side is exhausted, every after record left over is reported as added.
      var ra = after[ai];
      changes.Add(RecordChange.NewRecordAdded(ra.sortKey2, ra.json));
      ai += 1;
    }

    // An empty array here means every record paired with an identical line on the other side.
    return changes.ToArray();
  }

  // ---------------------------------------------------------------------------
  // Takes already-parsed headers + body JSON arrays
  // ---------------------------------------------------------------------------

  /// Compares two parsed stream dumps: checks header consistency, indexes the
  /// body lines by sort key and merge-compares them.
  ///
  /// Returns a StreamDiffResult with per-record Changes and header consistency
  /// flags.
  public static StreamDiffResult diffParsed(
    RecordContracts.StreamHeader beforeHeader,
    string[] beforeBody,
    RecordContracts.StreamHeader afterHeader,
    string[] afterBody) {
    // -- Header consistency checks ------------------------------------------
    bool streamNameMismatch = !string.Equals(beforeHeader.streamName, afterHeader.streamName);
    // Compares the two schemaVersion values with the != operator of their type.
    bool schemaMismatch = beforeHeader.schemaVersion != afterHeader.schemaVersion;
    // The length check comes first and short-circuits, so Exists2, which needs arrays of equal
    // length, only runs on same-length field lists; the lists must also match element by element
    // in order.
    bool sortKeyMismatch = beforeHeader.sortKeyParts.Length != afterHeader.sortKeyParts.Length
      || Microsoft.FSharp.Collections.ArrayModule.Exists2(
        FuncConvert.FromFunc<string, string, bool>((x, y) => !string.Equals(x, y)), beforeHeader.sortKeyParts, afterHeader.sortKeyParts);
    // Ordering semantics are compared by name only, with ordinal string equality.
    bool orderingSemanticsMismatch = !string.Equals(beforeHeader.orderingSemanticsName, afterHeader.orderingSemanticsName);

    // These flags are computed and reported, but diffParsed still diffs the bodies whatever they
    // say; only the sort-key flag changes which field list is used below.
    var consistency = new HeaderConsistency(streamNameMismatch, schemaMismatch,
      sortKeyMismatch, orderingSemanticsMismatch);

    // -- Determine sort keys: before header when they differ, else after ----
    string[] sortKeyFields = consistency.sortKeyMismatch
      ? beforeHeader.sortKeyParts       // prefer before when sortKey headers differ
      : afterHeader.sortKeyParts;

    // -- Index records by sort key ------------------------------------------
    var beforeIdx = indexRecords(sortKeyFields, beforeBody);
    // Both bodies are indexed with the same field list, so keys from the two sides are comparable
    // even when the headers disagree on sort keys.
    var afterIdx = indexRecords(sortKeyFields, afterBody);

    // Sort both sides into compareSortKeys order, then merge-compare. The sort is stable, so
    // records with equal keys keep their file order and still pair up by position.
    var byKey = FuncConvert.FromFunc<IndexedRecord, IndexedRecord, int>((x, y) => compareSortKeys(x.sortKey2, y.sortKey2));
    // The sort uses only the key values, not the JSON, so mergeSorted sees the same grouping of
    // equal keys that it pairs on.
    var changes = mergeSorted(SeqModule.ToArray(SeqModule.SortWith(byKey, beforeIdx)), SeqModule.ToArray(SeqModule.SortWith(byKey, afterIdx)));

    // -- Content equality ---------------------------------------------------
    bool contentEqual = consistency.IsConsistent
      && changes.Length == 0
      && beforeBody.Length == afterBody.Length;

    // The after header's name wins unless it is null or empty; for example, an empty after name
    // with a before name "orders" yields "orders".
    string streamName = string.IsNullOrEmpty(afterHeader.streamName)
      ? beforeHeader.streamName
      : afterHeader.streamName;

    // Both original headers are kept in the result, so callers can show the actual values behind
    // any mismatch flag.
    return new StreamDiffResult(
      streamName: streamName,
      beforeHeader: beforeHeader,
      afterHeader: afterHeader,
      contentEqual: contentEqual,
      headerConsistency: consistency,
      changes: changes);
  }

  // ---------------------------------------------------------------------------
  // Structural comparison, hashing and equality for RecordChange cases
  // ---------------------------------------------------------------------------

  internal static int CompareRecordChanges(RecordChange @this, RecordChange obj, Unit unitVar) =>
    CompareRecordChangesWith(LanguagePrimitives.GenericComparer, @this, obj, unitVar);

  /// <summary>
  /// Called only when both arguments have the same Tag, so the casts of objTemp to the matching
  /// case cannot fail. Within a case, fields are compared in order: the sort key through the
  /// comparer, then each JSON string ordinally.
  /// </summary>
  internal static int CompareRecordChangesWith(IComparer comp, RecordChange @this, RecordChange objTemp, Unit unitVar) {
    switch (@this) {
      case RecordChange.RecordRemoved removed: {
        var other = (RecordChange.RecordRemoved)objTemp;
        int cmp = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(comp, removed._sortKey, other._sortKey);
        return cmp != 0 ? cmp : string.CompareOrdinal(removed._beforeJson, other._beforeJson);
      }
      case RecordChange.RecordChanged changed: {
        var other = (RecordChange.RecordChanged)objTemp;
        int cmp = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(comp, changed._sortKey, other._sortKey);
        if (cmp != 0) {
          return cmp;
        }
        cmp = string.CompareOrdinal(changed._beforeJson, other._beforeJson);
        return cmp != 0 ? cmp : string.CompareOrdinal(changed._afterJson, other._afterJson);
      }
      default: {
        var added = (RecordChange.RecordAdded)@this;
        var other = (RecordChange.RecordAdded)objTemp;
        int cmp = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(comp, added._sortKey, other._sortKey);
        return cmp != 0 ? cmp : string.CompareOrdinal(added._afterJson, other._afterJson);
      }
    }
  }

  /// <summary>
  /// Each case seeds the hash with its Tag (0, 1 or 2), so cases with identical fields still tend
  /// to hash apart. The JSON strings are folded in last to first, and the sort key last.
  /// </summary>
  internal static int HashRecordChange(IEqualityComparer comp, RecordChange @this, Unit unitVar) {
    switch (@this) {
      case RecordChange.RecordRemoved removed: {
        int hash = 1;
        hash = -1640531527 + ((removed._beforeJson == null ? 0 : removed._beforeJson.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, removed._sortKey) + ((hash << 6) + (hash >> 2)));
        return hash;
      }
      case RecordChange.RecordChanged changed: {
        int hash = 2;
        hash = -1640531527 + ((changed._afterJson == null ? 0 : changed._afterJson.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((changed._beforeJson == null ? 0 : changed._beforeJson.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, changed._sortKey) + ((hash << 6) + (hash >> 2)));
        return hash;
      }
      default: {
        var added = (RecordChange.RecordAdded)@this;
        int hash = 0;
        hash = -1640531527 + ((added._afterJson == null ? 0 : added._afterJson.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, added._sortKey) + ((hash << 6) + (hash >> 2)));
        return hash;
      }
    }
  }

  /// <summary>
  /// The Tag check runs first so that the casts in each case branch only see arguments of the same
  /// case.
  /// </summary>
  internal static bool RecordChangesEqualWith(RecordChange @this, RecordChange obj, IEqualityComparer comp, Unit unitVar) {
    if (@this.Tag != obj.Tag) {
      return false;
    }
    switch (@this) {
      case RecordChange.RecordRemoved removed: {
        var other = (RecordChange.RecordRemoved)obj;
        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp, removed._sortKey, other._sortKey)
          && string.Equals(removed._beforeJson, other._beforeJson);
      }
      case RecordChange.RecordChanged changed: {
        var other = (RecordChange.RecordChanged)obj;
        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp, changed._sortKey, other._sortKey)
          && string.Equals(changed._beforeJson, other._beforeJson)
          && string.Equals(changed._afterJson, other._afterJson);
      }
      default: {
        var added = (RecordChange.RecordAdded)@this;
        var other = (RecordChange.RecordAdded)obj;
        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp, added._sortKey, other._sortKey)
          && string.Equals(added._afterJson, other._afterJson);
      }
    }
  }

  /// <summary>
  /// A null argument is unequal; otherwise the field check uses the F# equality-relation comparer
  /// for the sort-key arrays.
  /// </summary>
  internal static bool RecordChangesEqual(RecordChange @this, RecordChange obj, Unit unitVar) =>
    obj != null && RecordChangesEqualWith(@this, obj, LanguagePrimitives.GenericEqualityERComparer, unitVar);
}
