/*
 * Compares two manifest documents and reports their differences as a ManifestDiffResult. The
 * public diff entry point first compares root hashes and schema versions, and unless both agree it
 * calls WalkSections. WalkSections indexes each document's sections by name, and the streams of
 * each section present on both sides, then walks the ordinal-sorted union of names to emit
 * SectionChange and StreamChange values. The two change types are case hierarchies with internal
 * constructors, factory methods and debugger views. They, and the result record, get structural
 * equality, hashing and ordering from the static Compare, Equal and Hash helpers at the end of the
 * module. Those helpers cast the second argument to the first one's case, so callers must match
 * tags first, as the instance members do.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Vallavan.Services.Dump.Canonical.Manifest;
using fsdiff = Vallavan.Services.Dump.Canonical.Diff.ManifestDiff;

namespace Vallavan.Services.Dump.Canonical.Diff;

/// <summary>
/// Canonical dump comparison on manifest documents. Reports
/// added/removed/changed sections and streams. Pure — no IO. Streams are
/// keyed by name within a section.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class ManifestDiff {
  /// <summary>
  /// A change to one stream, as WalkSections produces them for sections present on both sides. Each
  /// instance is one of four nested case classes. The case is stored as an integer tag at
  /// construction, so code can branch on Tag or the Is* properties without type tests.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class StreamChange : IEquatable<StreamChange>, IStructuralEquatable, IComparable<StreamChange>, IComparable, IStructuralComparable {
    /// <summary>
    /// Each case's constructor fixes the tag: 0 for StreamAdded, 1 for StreamRemoved, 2 for
    /// StreamCountChanged and 3 for StreamContentChanged. The constructor is internal, so outside
    /// the assembly instances come only from the New* factories.
    /// </summary>
    [DebuggerNonUserCode]
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StreamChange))]
    internal StreamChange(int _tag) { this._tag = _tag; }
    /// <summary>
    /// The factories return the base type, so callers keep working with StreamChange and test the
    /// case through Tag, the Is* properties or a type pattern.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static StreamChange NewStreamAdded(ManifestStreamEntry _after) => new StreamAdded(_after);
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public bool IsStreamAdded {
      [DebuggerNonUserCode]
      get => _tag == 0;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static StreamChange NewStreamRemoved(ManifestStreamEntry _before) => new StreamRemoved(_before);
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public bool IsStreamRemoved {
      [DebuggerNonUserCode]
      get => _tag == 1;
    }

    /// <summary>
    /// Count and content changes carry the stream name separately from the two entries.
    /// WalkSections passes the dictionary key, which is the entries' stream field, so the three
    /// agree for values built there.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    public static StreamChange NewStreamCountChanged(string _name, ManifestStreamEntry _before, ManifestStreamEntry _after) => new StreamCountChanged(_name, _before, _after);
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public bool IsStreamCountChanged {
      [DebuggerNonUserCode]
      get => _tag == 2;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    [DebuggerNonUserCode]
    public static StreamChange NewStreamContentChanged(string _name, ManifestStreamEntry _before, ManifestStreamEntry _after) => new StreamContentChanged(_name, _before, _after);
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public bool IsStreamContentChanged {
      [DebuggerNonUserCode]
      get => _tag == 3;
    }

    /// <summary>
    /// Exposes the stored case number. CompareTo uses it to order different cases, so StreamAdded
    /// sorts before StreamRemoved, which sorts before the two change cases.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public int Tag {
      [DebuggerNonUserCode]
      get => _tag;
    }

    /// <summary>
    /// Debugger display text, produced by F# %A structured formatting of the whole value, with the
    /// case name and its fields.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() => PrintFormatToString<FSharpFunc<StreamChange, string>>(new PrintfFormat<FSharpFunc<StreamChange, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    /// <summary>
    /// Uses the same %A structured formatting, so the text shows the case name and the nested
    /// entries rather than just the type name.
    /// </summary>
    public override string ToString() => PrintFormatToString<FSharpFunc<StreamChange, string>>(new PrintfFormat<FSharpFunc<StreamChange, string>, Unit, string, string, StreamChange>("%+A")).Invoke(this);
    /// <summary>
    /// Backing store for the case number, read directly by the equality and comparison members and
    /// by EqualStreamChanges.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    /// <summary>
    /// Orders by tag first and compares fields only when both sides are the same case, because
    /// CompareStreamChanges casts the second value to the first one's case. Example: a StreamAdded
    /// (tag 0) against a StreamContentChanged (tag 3) returns 0 - 3 = -3 without touching the
    /// entries. A null argument gives 1.
    /// </summary>
    [DebuggerNonUserCode]
    public int CompareTo(StreamChange obj) =>
      !(this is null) ? !(obj is null) ? _tag == obj._tag ? fsdiff.CompareStreamChanges(this, obj, null) : _tag - obj._tag : 1 : !(obj is null) ? -1 : 0;

    /// <summary>
    /// The cast throws InvalidCastException when the argument is not a StreamChange. A null
    /// argument passes the cast and is handled by the typed overload.
    /// </summary>
    [DebuggerNonUserCode]
    public int CompareTo(object obj) => CompareTo((StreamChange)obj);

    /// <summary>
    /// Same tag-first ordering as the typed overload, but it passes the supplied comparer down to
    /// the entry comparisons instead of the F# generic comparer.
    /// </summary>
    [DebuggerNonUserCode]
    public int CompareTo(object obj, IComparer comp) {
      var obj2 = (StreamChange)obj;
      return !(this is null) ? !(obj2 is null) ? _tag == obj2._tag ? fsdiff.CompareStreamChangesWith(comp, this, obj2, null) : _tag - obj2._tag : 1 : !(obj2 is null) ? -1 : 0;
    }

    /// <summary>
    /// Mixes the tag into the hash of the case fields, so equal fields in different cases usually
    /// hash differently. HashStreamChange holds the arithmetic.
    /// </summary>
    [DebuggerNonUserCode]
    public int GetHashCode(IEqualityComparer comp) => !(this is null) ? fsdiff.HashStreamChange(comp, this, null) : 0;
    [DebuggerNonUserCode]
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// The tag check must come before the helper call. EqualStreamChangesWith casts the other value
    /// to this value's case and would throw InvalidCastException for a different case. A null
    /// argument gives false.
    /// </summary>
    [DebuggerNonUserCode]
    public bool Equals(StreamChange obj, IEqualityComparer comp) => !(this is null) ? !(obj is null) ? _tag == obj._tag ? fsdiff.EqualStreamChangesWith(this, obj, comp, null) : false : false : obj is null;
    [DebuggerNonUserCode]
    public bool Equals(object obj, IEqualityComparer comp) => obj is StreamChange other ? Equals(other, comp) : false;
    /// <summary>
    /// EqualStreamChanges checks the tags itself, so no check is needed here before delegating.
    /// </summary>
    [DebuggerNonUserCode]
    public bool Equals(StreamChange obj) => !(this is null) ? !(obj is null) ? fsdiff.EqualStreamChanges(this, obj, null) : false : obj is null;
    /// <summary>
    /// The as-cast turns an argument that is not a StreamChange into null, which the typed overload
    /// reports as unequal.
    /// </summary>
    [DebuggerNonUserCode]
    public sealed override bool Equals(object obj) => Equals(obj as StreamChange);
    /// <summary>
    /// Case 0: a stream present only in the after section. It holds just the after entry, since
    /// there is no before entry.
    /// </summary>
    [Serializable]
    [SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(StreamAddedView))]
    public class StreamAdded : StreamChange {
      /// <summary>
      /// base(0) sets the tag that every comparison and equality check branches on. A different
      /// number here would send those checks into the wrong casts.
      /// </summary>
      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StreamChange))]
      internal StreamAdded(ManifestStreamEntry _after) : base(0) => this._after = _after;

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public ManifestStreamEntry after {
        [DebuggerNonUserCode]
        get => _after;
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ManifestStreamEntry _after;
    }

    /// <summary>
    /// Case 1: a stream present only in the before section. It keeps the before entry.
    /// </summary>
    [Serializable]
    [SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(StreamRemovedView))]
    public class StreamRemoved : StreamChange {
      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StreamChange))]
      internal StreamRemoved(ManifestStreamEntry _before) : base(1) => this._before = _before;

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public ManifestStreamEntry before {
        [DebuggerNonUserCode]
        get => _before;
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ManifestStreamEntry _before;
    }

    /// <summary>
    /// Case 2: a stream present in both sections whose count differs. It is reported even when the
    /// content hash also differs, because WalkSections checks counts before hashes.
    /// </summary>
    [Serializable]
    [SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(StreamCountChangedView))]
    public class StreamCountChanged : StreamChange {
      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StreamChange))]
      internal StreamCountChanged(string _name, ManifestStreamEntry _before, ManifestStreamEntry _after) : base(2) {
        this._name = _name;
        this._before = _before;
        this._after = _after;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public string name {
        [DebuggerNonUserCode]
        get => _name;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
      [DebuggerNonUserCode]
      public ManifestStreamEntry before {
        [DebuggerNonUserCode]
        get => _before;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
      [DebuggerNonUserCode]
      public ManifestStreamEntry after {
        [DebuggerNonUserCode]
        get => _after;
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _name;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ManifestStreamEntry _before;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ManifestStreamEntry _after;
    }

    /// <summary>
    /// Case 3: a stream present in both sections with the same count but a sha256 that differs
    /// under ordinal comparison.
    /// </summary>
    [Serializable]
    [SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(StreamContentChangedView))]
    public class StreamContentChanged : StreamChange {
      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StreamChange))]
      internal StreamContentChanged(string _name, ManifestStreamEntry _before, ManifestStreamEntry _after) : base(3) {
        this._name = _name;
        this._before = _before;
        this._after = _after;
      }

      [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
      [DebuggerNonUserCode]
      public string name {
        [DebuggerNonUserCode]
        get => _name;
      }

      [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
      [DebuggerNonUserCode]
      public ManifestStreamEntry before {
        [DebuggerNonUserCode]
        get => _before;
      }

      [CompilationMapping(SourceConstructFlags.Field, 3, 2)]
      [DebuggerNonUserCode]
      public ManifestStreamEntry after {
        [DebuggerNonUserCode]
        get => _after;
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _name;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ManifestStreamEntry _before;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ManifestStreamEntry _after;
    }

    /// <summary>
    /// Debugger proxy named by StreamAdded's DebuggerTypeProxy attribute. It shows the case's
    /// internal field under the public property name; the other stream views follow the same
    /// pattern.
    /// </summary>
    [SpecialName]
    internal class StreamAddedView {
      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StreamChange))]
      public StreamAddedView(StreamAdded obj) { _obj = obj; }
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public ManifestStreamEntry after {
        [DebuggerNonUserCode]
        get => _obj._after;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal StreamAdded _obj;
    }

    [SpecialName]
    internal class StreamRemovedView {
      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StreamChange))]
      public StreamRemovedView(StreamRemoved obj) { _obj = obj; }
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public ManifestStreamEntry before {
        [DebuggerNonUserCode]
        get => _obj._before;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal StreamRemoved _obj;
    }

    /// <summary>
    /// Like the other views, this one reads the case's internal fields directly, so renaming those
    /// fields means updating the view as well.
    /// </summary>
    [SpecialName]
    internal class StreamCountChangedView {
      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StreamChange))]
      public StreamCountChangedView(StreamCountChanged obj) { _obj = obj; }
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public string name {
        [DebuggerNonUserCode]
        get => _obj._name;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
      [DebuggerNonUserCode]
      public ManifestStreamEntry before {
        [DebuggerNonUserCode]
        get => _obj._before;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
      [DebuggerNonUserCode]
      public ManifestStreamEntry after {
        [DebuggerNonUserCode]
        get => _obj._after;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal StreamCountChanged _obj;
    }

    [SpecialName]
    internal class StreamContentChangedView {
      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StreamChange))]
      public StreamContentChangedView(StreamContentChanged obj) { _obj = obj; }
      [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
      [DebuggerNonUserCode]
      public string name {
        [DebuggerNonUserCode]
        get => _obj._name;
      }

      [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
      [DebuggerNonUserCode]
      public ManifestStreamEntry before {
        [DebuggerNonUserCode]
        get => _obj._before;
      }

      [CompilationMapping(SourceConstructFlags.Field, 3, 2)]
      [DebuggerNonUserCode]
      public ManifestStreamEntry after {
        [DebuggerNonUserCode]
        get => _obj._after;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal StreamContentChanged _obj;
    }
  }

  /// <summary>
  /// A change to one named section. Unlike StreamChange it stores no tag field; its Tag is worked
  /// out from the runtime case type on each read.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class SectionChange : IEquatable<SectionChange>, IStructuralEquatable, IComparable<SectionChange>, IComparable, IStructuralComparable {
    /// <summary>
    /// The DynamicDependency attributes here and on the case constructors keep the fields,
    /// properties and nested case types from being trimmed, which reflection-based %A printing
    /// needs.
    /// </summary>
    [DebuggerNonUserCode]
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SectionChange))]
    internal SectionChange() { }
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static SectionChange NewSectionAdded(ManifestSection _after) => new SectionAdded(_after);
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public bool IsSectionAdded {
      [DebuggerNonUserCode]
      get => this is SectionAdded;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static SectionChange NewSectionRemoved(ManifestSection _before) => new SectionRemoved(_before);
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public bool IsSectionRemoved {
      [DebuggerNonUserCode]
      get => this is SectionRemoved;
    }

    /// <summary>
    /// Stores the stream change array as passed in. WalkSections supplies it already sorted by
    /// ordinal stream name.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    public static SectionChange NewSectionChanged(string _name, ManifestSection _before, ManifestSection _after, StreamChange[] _streamChanges) => new SectionChanged(_name, _before, _after, _streamChanges);
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public bool IsSectionChanged {
      [DebuggerNonUserCode]
      get => this is SectionChanged;
    }

    /// <summary>
    /// Type tests run from SectionChanged down. Any instance that is neither SectionChanged nor
    /// SectionRemoved reports 0, the SectionAdded number.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public int Tag {
      [DebuggerNonUserCode]
      get => this is SectionChanged ? 2 : this is SectionRemoved ? 1 : 0;
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() => PrintFormatToString<FSharpFunc<SectionChange, string>>(new PrintfFormat<FSharpFunc<SectionChange, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    public override string ToString() => PrintFormatToString<FSharpFunc<SectionChange, string>>(new PrintfFormat<FSharpFunc<SectionChange, string>, Unit, string, string, SectionChange>("%+A")).Invoke(this);
    /// <summary>
    /// Tag-first ordering as in StreamChange: SectionAdded (0) sorts before SectionRemoved (1),
    /// which sorts before SectionChanged (2). For example, Added against Changed gives 0 - 2 = -2.
    /// Equal tags go to CompareSectionChanges, which casts the argument to the same case.
    /// </summary>
    [DebuggerNonUserCode]
    public int CompareTo(SectionChange obj) =>
      !(this is null) ? !(obj is null) ? Tag == obj.Tag ? fsdiff.CompareSectionChanges(this, obj, null) : Tag - obj.Tag : 1 : !(obj is null) ? -1 : 0;

    [DebuggerNonUserCode]
    public int CompareTo(object obj) => CompareTo((SectionChange)obj);

    [DebuggerNonUserCode]
    public int CompareTo(object obj, IComparer comp) {
      var obj2 = (SectionChange)obj;
      return !(this is null) ? !(obj2 is null) ? Tag == obj2.Tag ? fsdiff.CompareSectionChangesWith(comp, this, obj2, null) : Tag - obj2.Tag : 1 : !(obj2 is null) ? -1 : 0;
    }

    /// <summary>
    /// HashSectionChange folds the case number and the fields together.
    /// </summary>
    [DebuggerNonUserCode]
    public int GetHashCode(IEqualityComparer comp) => !(this is null) ? fsdiff.HashSectionChange(comp, this, null) : 0;
    [DebuggerNonUserCode]
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// No tag check is needed here, because EqualSectionChangesWith starts with one before its
    /// casts.
    /// </summary>
    [DebuggerNonUserCode]
    public bool Equals(SectionChange obj, IEqualityComparer comp) => !(this is null) ? !(obj is null) ? fsdiff.EqualSectionChangesWith(this, obj, comp, null) : false : obj is null;
    [DebuggerNonUserCode]
    public bool Equals(object obj, IEqualityComparer comp) => obj is SectionChange other ? Equals(other, comp) : false;
    /// <summary>
    /// Checks the tag before the switch because each arm casts the argument to this value's case.
    /// For SectionChanged, the name, both sections and the stream change arrays must all match; the
    /// arrays are compared element by element through F# generic equality.
    /// </summary>
    [DebuggerNonUserCode]
    public bool Equals(SectionChange obj) =>
      !(this is null) ? !(obj is null) ? this.Tag == obj.Tag ? this switch
      {
        SectionAdded edA       => edA._after.Equals(((SectionAdded)obj)._after),
        SectionRemoved edA     => edA._before.Equals(((SectionRemoved)obj)._before),
        SectionChanged edA =>
          string.Equals(edA._name, ((SectionChanged)obj)._name)
          && edA._before.Equals(((SectionChanged)obj)._before)
          && edA._after.Equals(((SectionChanged)obj)._after)
          && HashCompare.GenericEqualityERIntrinsic(
               edA._streamChanges, ((SectionChanged)obj)._streamChanges),
        _                      => false
      } : false : false : obj is null;

    /// <summary>
    /// An argument that is not a SectionChange becomes null through the as-cast and compares
    /// unequal.
    /// </summary>
    [DebuggerNonUserCode]
    public sealed override bool Equals(object obj) => Equals(obj as SectionChange);
    /// <summary>
    /// Case 0: a section name found only in the after document. It holds that section.
    /// </summary>
    [Serializable]
    [SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(SectionAddedView))]
    public class SectionAdded : SectionChange {
      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SectionChange))]
      internal SectionAdded(ManifestSection _after) => this._after = _after;

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public ManifestSection after {
        [DebuggerNonUserCode]
        get => _after;
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ManifestSection _after;
    }

    /// <summary>
    /// Case 1: a section name found only in the before document. It holds that section.
    /// </summary>
    [Serializable]
    [SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(SectionRemovedView))]
    public class SectionRemoved : SectionChange {
      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SectionChange))]
      internal SectionRemoved(ManifestSection _before) => this._before = _before;

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public ManifestSection before {
        [DebuggerNonUserCode]
        get => _before;
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ManifestSection _before;
    }

    /// <summary>
    /// Case 2: a section present in both documents whose streams differ or whose own sha256
    /// differs. In the second situation the stream change array can be empty.
    /// </summary>
    [Serializable]
    [SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(SectionChangedView))]
    public class SectionChanged : SectionChange {
      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SectionChange))]
      internal SectionChanged(string _name, ManifestSection _before, ManifestSection _after, StreamChange[] _streamChanges) {
        this._name = _name;
        this._before = _before;
        this._after = _after;
        this._streamChanges = _streamChanges;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public string name {
        [DebuggerNonUserCode]
        get => _name;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
      [DebuggerNonUserCode]
      public ManifestSection before {
        [DebuggerNonUserCode]
        get => _before;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
      [DebuggerNonUserCode]
      public ManifestSection after {
        [DebuggerNonUserCode]
        get => _after;
      }

      /// <summary>
      /// The getter hands out the stored array itself, so writes into it are seen by this change
      /// and alter its equality, hash and ordering.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
      [DebuggerNonUserCode]
      public StreamChange[] streamChanges {
        [DebuggerNonUserCode]
        get => _streamChanges;
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _name;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ManifestSection _before;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ManifestSection _after;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly StreamChange[] _streamChanges;
    }

    /// <summary>
    /// Debugger proxy for SectionAdded. The removed and changed views follow the same pattern for
    /// their cases.
    /// </summary>
    [SpecialName]
    internal class SectionAddedView {
      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SectionChange))]
      public SectionAddedView(SectionAdded obj) { _obj = obj; }
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public ManifestSection after {
        [DebuggerNonUserCode]
        get => _obj._after;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal SectionAdded _obj;
    }

    [SpecialName]
    internal class SectionRemovedView {
      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SectionChange))]
      public SectionRemovedView(SectionRemoved obj) { _obj = obj; }
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public ManifestSection before {
        [DebuggerNonUserCode]
        get => _obj._before;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal SectionRemoved _obj;
    }

    [SpecialName]
    internal class SectionChangedView {
      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SectionChange))]
      public SectionChangedView(SectionChanged obj) { _obj = obj; }
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public string name {
        [DebuggerNonUserCode]
        get => _obj._name;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
      [DebuggerNonUserCode]
      public ManifestSection before {
        [DebuggerNonUserCode]
        get => _obj._before;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
      [DebuggerNonUserCode]
      public ManifestSection after {
        [DebuggerNonUserCode]
        get => _obj._after;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
      [DebuggerNonUserCode]
      public StreamChange[] streamChanges {
        [DebuggerNonUserCode]
        get => _obj._streamChanges;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal SectionChanged _obj;
    }
  }

  /// <summary>
  /// The result of diff: the root comparison flag, both root hashes, an optional pair of differing
  /// schema versions and the section changes. It is a record with field-by-field structural
  /// equality, hashing and ordering.
  /// </summary>
  [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class ManifestDiffResult : IEquatable<ManifestDiffResult>, IStructuralEquatable, IComparable<ManifestDiffResult>, IComparable, IStructuralComparable {
    /// <summary>
    /// Computed in diff by ordinal string equality of the two root hashes and passed through
    /// WalkSections unchanged.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public bool RootEqual {
      [DebuggerNonUserCode]
      get => this.rootEqual;
    }

    /// <summary>
    /// Copied from the before document's rootSha256 without checks. AfterRootSha256 mirrors it for
    /// the after document.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string BeforeRootSha256 {
      [DebuggerNonUserCode]
      get => this.beforeRootSha256;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string AfterRootSha256 {
      [DebuggerNonUserCode]
      get => this.afterRootSha256;
    }

    /// <summary>
    /// Null (F# None) when both schema versions are equal. Otherwise it is Some of (before version,
    /// after version), for example Some((2, 3)) when going from version 2 to 3.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpOption<Tuple<int, int>> SchemaVersionMismatch {
      [DebuggerNonUserCode]
      get => this.schemaVersionMismatch;
    }

    /// <summary>
    /// Empty, never null, when the roots match and the schemas agree; other cases come from WalkSections.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public SectionChange[] SectionChanges {
      [DebuggerNonUserCode]
      get => this.sectionChanges;
    }

    /// <summary>
    /// Stores each argument as given, with no checks. In this file, diff and WalkSections build the
    /// results.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ManifestDiffResult))]
    public ManifestDiffResult(bool rootEqual, string beforeRootSha256, string afterRootSha256, FSharpOption<Tuple<int, int>> schemaVersionMismatch, SectionChange[] sectionChanges) {
      this.rootEqual = rootEqual;
      this.beforeRootSha256 = beforeRootSha256;
      this.afterRootSha256 = afterRootSha256;
      this.schemaVersionMismatch = schemaVersionMismatch;
      this.sectionChanges = sectionChanges;
    }

    public override string ToString() => PrintFormatToString<FSharpFunc<ManifestDiffResult, string>>(new PrintfFormat<FSharpFunc<ManifestDiffResult, string>, Unit, string, string, ManifestDiffResult>("%+A")).Invoke(this);
    /// <summary>
    /// There is no tag to compare first, so this goes straight to the field-by-field comparison in
    /// CompareManifestDiffResults. A null argument gives 1.
    /// </summary>
    [DebuggerNonUserCode]
    public int CompareTo(ManifestDiffResult obj) =>
      !(this is null) ? !(obj is null) ? fsdiff.CompareManifestDiffResults(this, obj, null) : 1 : !(obj is null) ? -1 : 0;

    [DebuggerNonUserCode]
    public int CompareTo(object obj) => CompareTo((ManifestDiffResult)obj);

    [DebuggerNonUserCode]
    public int CompareTo(object obj, IComparer comp) {
      var obj2 = (ManifestDiffResult)obj;
      return !(this is null) ? !(obj2 is null) ? fsdiff.CompareManifestDiffResultsWith(comp, this, obj2, null) : 1 : !(obj2 is null) ? -1 : 0;
    }

    /// <summary>
    /// Folds the fields in reverse declaration order, starting from 0, with the same shift-and-add
    /// step as the change hashes. The string hashes come from string.GetHashCode, which .NET
    /// randomizes per process, so these values should not be stored or compared across runs.
    /// </summary>
    [DebuggerNonUserCode]
    public int GetHashCode(IEqualityComparer comp) {
      if (this is null) return 0;
      var a = 0;
      // On the first step a is 0, so both shift terms are 0 and a becomes the constant plus the
      // section change array hash.
      a = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, this.sectionChanges) + ((a << 6) + (a >> 2)));
      a = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, this.schemaVersionMismatch) + ((a << 6) + (a >> 2)));
      a = -1640531527 + ((this.afterRootSha256 == null ? 0 : this.afterRootSha256.GetHashCode()) + ((a << 6) + (a >> 2)));
      a = -1640531527 + ((this.beforeRootSha256 == null ? 0 : this.beforeRootSha256.GetHashCode()) + ((a << 6) + (a >> 2)));
      // rootEqual is added last as 1 or 0, so two results that differ only in that flag get hashes
      // exactly 1 apart.
      a = -1640531527 + ((this.rootEqual ? 1 : 0) + ((a << 6) + (a >> 2)));
      return a;
    }

    [DebuggerNonUserCode]
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Compares the flag and both hash strings first, with ordinal string equality. The structural
    /// comparisons of the option and the section array run only when those agree.
    /// </summary>
    [DebuggerNonUserCode]
    public bool Equals(ManifestDiffResult obj, IEqualityComparer comp) =>
      !(this is null) ? !(obj is null) ?
        this.rootEqual == obj.rootEqual
        && string.Equals(this.beforeRootSha256, obj.beforeRootSha256)
        && string.Equals(this.afterRootSha256, obj.afterRootSha256)
        && HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.schemaVersionMismatch, obj.schemaVersionMismatch)
        && HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.sectionChanges, obj.sectionChanges)
      : false : obj is null;

    [DebuggerNonUserCode]
    public bool Equals(object obj, IEqualityComparer comp) => obj is ManifestDiffResult other ? Equals(other, comp) : false;
    /// <summary>
    /// Same field order as the comparer overload, but it uses F# equivalence-relation equality for
    /// the option and the array instead of a supplied comparer.
    /// </summary>
    [DebuggerNonUserCode]
    public bool Equals(ManifestDiffResult obj) =>
      !(this is null) ? !(obj is null) ?
        this.rootEqual == obj.rootEqual
        && string.Equals(this.beforeRootSha256, obj.beforeRootSha256)
        && string.Equals(this.afterRootSha256, obj.afterRootSha256)
        && HashCompare.GenericEqualityERIntrinsic(this.schemaVersionMismatch, obj.schemaVersionMismatch)
        && HashCompare.GenericEqualityERIntrinsic(this.sectionChanges, obj.sectionChanges)
      : false : obj is null;

    [DebuggerNonUserCode]
    public sealed override bool Equals(object obj) => Equals(obj as ManifestDiffResult);
    /// <summary>
    /// Backing fields, written by the constructor and read directly by the comparison helpers
    /// below.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool rootEqual;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string beforeRootSha256;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string afterRootSha256;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<Tuple<int, int>> schemaVersionMismatch;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SectionChange[] sectionChanges;
  }

  /// <summary>
  /// Indexes a section's streams by their stream field with case-sensitive ordinal keys. Indexer
  /// assignment means a repeated stream name keeps the last entry instead of throwing, and a null
  /// name throws ArgumentNullException from the dictionary.
  /// </summary>
  internal static IReadOnlyDictionary<string, ManifestStreamEntry> streamsByName(ManifestSection section) {
    var d = new Dictionary<string, ManifestStreamEntry>(section.streams.Length, StringComparer.Ordinal);
    foreach (var s in section.streams) d[s.stream] = s;
    return d;
  }
  /// <summary>
  /// Indexes a document's sections by name in the same way: ordinal, case-sensitive, last duplicate
  /// wins. So "Data" and "data" are distinct sections.
  /// </summary>
  internal static IReadOnlyDictionary<string, ManifestSection> sectionsByName(ManifestDocument doc) {
    var d = new Dictionary<string, ManifestSection>(doc.sections.Length, StringComparer.Ordinal);
    foreach (var sec in doc.sections) d[sec.name] = sec;
    return d;
  }

  /// <summary>
  /// The section walk: sections and streams are matched by name (ordinal order); a section appears when it was added,
  /// removed, or when any of its streams was added, removed or changed in count or content.
  /// </summary>
  internal static ManifestDiffResult WalkSections(ManifestDocument before, ManifestDocument after, bool rootEqual, FSharpOption<Tuple<int, int>> schemaMismatch, Unit unitVar) {
    // Both documents are indexed up front, so each name lookup below is a dictionary hit rather
    // than a scan of the section arrays.
    var b = sectionsByName(before);
    var a = sectionsByName(after);
    // The union of names from both sides, deduplicated and sorted ordinally, fixes the output
    // order. Example: before has A and B, after has B and C, so the walk visits A (removed), B
    // (compared) and C (added). Ordinal order puts "Z" before "a".
    var names = new SortedSet<string>(b.Keys.Concat(a.Keys), StringComparer.Ordinal);
    var changes = new List<SectionChange>();
    foreach (var name in names) {
      // Each name came from the keys of at least one dictionary, so at most one of inB and inA is
      // false.
      bool inB = b.TryGetValue(name, out var bs), inA = a.TryGetValue(name, out var as_);
      // Checked before !inB. A name missing from after is reported as removed with its before
      // section, and no stream details are produced for it.
      if (!inA) { changes.Add(SectionChange.NewSectionRemoved(bs)); continue; }
      if (!inB) { changes.Add(SectionChange.NewSectionAdded(as_)); continue; }
      var bStreams = streamsByName(bs);
      var aStreams = streamsByName(as_);
      var streamChanges = new List<StreamChange>();
      foreach (var sn in new SortedSet<string>(bStreams.Keys.Concat(aStreams.Keys), StringComparer.Ordinal)) {
        bool sB = bStreams.TryGetValue(sn, out var be), sA = aStreams.TryGetValue(sn, out var ae);
        // The branches run in a fixed order, so each stream gets at most one change: removed, then
        // added, then count, then content. Example: a count going from 10 to 12 with a new sha256
        // gives only StreamCountChanged. Equal counts with ordinally equal hashes give nothing.
        if (!sA) streamChanges.Add(StreamChange.NewStreamRemoved(be));
        else if (!sB) streamChanges.Add(StreamChange.NewStreamAdded(ae));
        else if (be.count != ae.count) streamChanges.Add(StreamChange.NewStreamCountChanged(sn, be, ae));
        else if (!string.Equals(be.sha256, ae.sha256, StringComparison.Ordinal)) streamChanges.Add(StreamChange.NewStreamContentChanged(sn, be, ae));
      }
      // A section is reported when any stream changed, or when its own sha256 differs ordinally;
      // in that second case, with no stream differences, the change carries an empty stream array.
      // Sections equal on both tests are left out, even if other fields differ.
      if (streamChanges.Count > 0 || !string.Equals(bs.sha256, as_.sha256, StringComparison.Ordinal))
        changes.Add(SectionChange.NewSectionChanged(name, bs, as_, streamChanges.ToArray()));
    }
    // The section changes are already in ordinal name order. The result copies both root hashes
    // from the documents.
    var result = new ManifestDiffResult(rootEqual, before.rootSha256, after.rootSha256, schemaMismatch, changes.ToArray());
    return result;
  }

  [CompilationArgumentCounts(new[] { 1, 1 })]
  public static ManifestDiffResult diff(ManifestDocument before, ManifestDocument after) {
    // == on strings is ordinal equality in C#, so hashes that differ only in letter case count as
    // different.
    var rootEqual = before.rootSha256 == after.rootSha256;
    // Example: versions 2 and 3 give Some((2, 3)). Equal versions give null, which is F# None.
    var schemaMismatch =
      before.schemaVersion == after.schemaVersion ? null : FSharpOption<Tuple<int, int>>.Some(new Tuple<int, int>(before.schemaVersion, after.schemaVersion));
    // The early exit fires only when the root hashes are equal and the schema versions match; the
    // result then carries no schema mismatch and an empty section change array, and the section
    // walk is skipped entirely. Any other outcome is handed to WalkSections together with the already
    // computed root flag and mismatch, so those two values are worked out once here.
    return !(rootEqual && schemaMismatch is null) ? fsdiff.WalkSections(before, after, rootEqual, schemaMismatch, null) :
      new ManifestDiffResult(
        true, before.rootSha256, after.rootSha256, null,
        Array.Empty<SectionChange>());
  }

  /// <summary>
  /// Field-wise ordering for two values of the same case. The caller must already have matched
  /// tags, because obj is cast to self's case and a mismatch throws InvalidCastException. Entries
  /// are compared with the F# generic comparer.
  /// </summary>
  internal static int CompareStreamChanges(StreamChange self, StreamChange obj, Unit unitVar) {
    IComparer comp = LanguagePrimitives.GenericComparer;
    switch (self) {
      case StreamChange.StreamAdded added:
        return added._after.CompareTo(((StreamChange.StreamAdded)obj)._after, comp);
      case StreamChange.StreamRemoved removed:
        return removed._before.CompareTo(((StreamChange.StreamRemoved)obj)._before, comp);
      case StreamChange.StreamCountChanged counted: {
        var other = (StreamChange.StreamCountChanged)obj;
        // Compares names ordinally first, then the before entries, then the after entries; the
        // first nonzero result decides. Example: names "a" and "b" give a negative result whatever
        // the entries hold.
        var c = string.CompareOrdinal(counted._name, other._name);
        if (c != 0) return c;
        c = counted._before.CompareTo(other._before, comp);
        if (c != 0) return c;
        return counted._after.CompareTo(other._after, comp);
      }
      // With tags matched, only tag 3 reaches here, so both casts to StreamContentChanged succeed.
      default: {
        var changed = (StreamChange.StreamContentChanged)self;
        var other = (StreamChange.StreamContentChanged)obj;
        var c = string.CompareOrdinal(changed._name, other._name);
        if (c != 0) return c;
        c = changed._before.CompareTo(other._before, comp);
        if (c != 0) return c;
        return changed._after.CompareTo(other._after, comp);
      }
    }
  }

  /// <summary>
  /// Same field order as CompareStreamChanges, but it passes the caller's comparer to the entry
  /// comparisons. The same matched-tag precondition applies.
  /// </summary>
  internal static int CompareStreamChangesWith(IComparer comp, StreamChange self, StreamChange objTemp, Unit unitVar) {
    switch (self) {
      case StreamChange.StreamAdded added:
        return added._after.CompareTo(((StreamChange.StreamAdded)objTemp)._after, comp);
      case StreamChange.StreamRemoved removed:
        return removed._before.CompareTo(((StreamChange.StreamRemoved)objTemp)._before, comp);
      case StreamChange.StreamCountChanged counted: {
        var other = (StreamChange.StreamCountChanged)objTemp;
        var c = string.CompareOrdinal(counted._name, other._name);
        if (c != 0) return c;
        c = counted._before.CompareTo(other._before, comp);
        if (c != 0) return c;
        return counted._after.CompareTo(other._after, comp);
      }
      default: {
        var changed = (StreamChange.StreamContentChanged)self;
        var other = (StreamChange.StreamContentChanged)objTemp;
        var c = string.CompareOrdinal(changed._name, other._name);
        if (c != 0) return c;
        c = changed._before.CompareTo(other._before, comp);
        if (c != 0) return c;
        return changed._after.CompareTo(other._after, comp);
      }
    }
  }

  /// <summary>
  /// Each case seeds a with its tag and folds in the fields in reverse order with a = C +
  /// (fieldHash + (a &lt;&lt; 6) + (a &gt;&gt; 2)), where C is the constant used in every hash in
  /// this file.
  /// </summary>
  internal static int HashStreamChange(IEqualityComparer comp, StreamChange self, Unit unitVar) {
    int a;
    switch (self) {
      case StreamChange.StreamAdded added:
        a = 0;
        // With a = 0 both shift terms vanish, so the result is the constant plus the after entry's
        // hash.
        return -1640531527 + (added._after.GetHashCode(comp) + ((a << 6) + (a >> 2)));
      case StreamChange.StreamRemoved removed:
        a = 1;
        // With a = 1 the shift terms add (1 << 6) + (1 >> 2) = 64 + 0 = 64 on top of the before
        // entry's hash.
        return -1640531527 + (removed._before.GetHashCode(comp) + ((a << 6) + (a >> 2)));
      case StreamChange.StreamCountChanged counted:
        a = 2;
        // Tag 2 adds (2 << 6) + (2 >> 2) = 128 on the first step, then after, before and name are
        // folded in that order. The content case below starts from 3, which adds 192.
        a = -1640531527 + (counted._after.GetHashCode(comp) + ((a << 6) + (a >> 2)));
        a = -1640531527 + (counted._before.GetHashCode(comp) + ((a << 6) + (a >> 2)));
        return -1640531527 + ((counted._name == null ? 0 : counted._name.GetHashCode()) + ((a << 6) + (a >> 2)));
      default: {
        var changed = (StreamChange.StreamContentChanged)self;
        a = 3;
        a = -1640531527 + (changed._after.GetHashCode(comp) + ((a << 6) + (a >> 2)));
        a = -1640531527 + (changed._before.GetHashCode(comp) + ((a << 6) + (a >> 2)));
        return -1640531527 + ((changed._name == null ? 0 : changed._name.GetHashCode()) + ((a << 6) + (a >> 2)));
      }
    }
  }

  /// <summary>
  /// Has the same matched-tag precondition as the comparison helpers. It does not check tags
  /// itself, which is why the instance Equals with a comparer checks them first.
  /// </summary>
  internal static bool EqualStreamChangesWith(StreamChange self, StreamChange obj, IEqualityComparer comp, Unit unitVar) {
    switch (self) {
      case StreamChange.StreamAdded added:
        return added._after.Equals(((StreamChange.StreamAdded)obj)._after, comp);
      case StreamChange.StreamRemoved removed:
        return removed._before.Equals(((StreamChange.StreamRemoved)obj)._before, comp);
      case StreamChange.StreamCountChanged counted: {
        var other = (StreamChange.StreamCountChanged)obj;
        return string.Equals(counted._name, other._name)
          && counted._before.Equals(other._before, comp)
          && counted._after.Equals(other._after, comp);
      }
      default: {
        var changed = (StreamChange.StreamContentChanged)self;
        var other = (StreamChange.StreamContentChanged)obj;
        return string.Equals(changed._name, other._name)
          && changed._before.Equals(other._before, comp)
          && changed._after.Equals(other._after, comp);
      }
    }
  }

  /// <summary>
  /// Unlike the comparer overload, this one checks the tags itself and returns false for different
  /// cases before any cast. Names are compared with string.Equals, which is ordinal.
  /// </summary>
  internal static bool EqualStreamChanges(StreamChange self, StreamChange obj, Unit unitVar) {
    var n = self._tag;
    var m = obj._tag;
    return n == m ? self switch
    {
      StreamChange.StreamAdded edA       => edA._after.Equals(((StreamChange.StreamAdded)obj)._after),
      StreamChange.StreamRemoved edA     => edA._before.Equals(((StreamChange.StreamRemoved)obj)._before),
      StreamChange.StreamCountChanged edA =>
        string.Equals(edA._name, ((StreamChange.StreamCountChanged)obj)._name)
        && edA._before.Equals(((StreamChange.StreamCountChanged)obj)._before)
        && edA._after.Equals(((StreamChange.StreamCountChanged)obj)._after),
      _                       =>
        string.Equals(((StreamChange.StreamContentChanged)self)._name, ((StreamChange.StreamContentChanged)obj)._name)
        && ((StreamChange.StreamContentChanged)self)._before.Equals(((StreamChange.StreamContentChanged)obj)._before)
        && ((StreamChange.StreamContentChanged)self)._after.Equals(((StreamChange.StreamContentChanged)obj)._after)
    } : false;
  }

  /// <summary>
  /// Section counterpart of CompareStreamChanges, with the same matched-tag precondition.
  /// SectionChanged values compare the name, before, after, then the stream change arrays.
  /// </summary>
  internal static int CompareSectionChanges(SectionChange self, SectionChange obj, Unit unitVar) {
    IComparer comp = LanguagePrimitives.GenericComparer;
    switch (self) {
      case SectionChange.SectionAdded added:
        return added._after.CompareTo(((SectionChange.SectionAdded)obj)._after, comp);
      case SectionChange.SectionRemoved removed:
        return removed._before.CompareTo(((SectionChange.SectionRemoved)obj)._before, comp);
      default: {
        var changed = (SectionChange.SectionChanged)self;
        var other = (SectionChange.SectionChanged)obj;
        var c = string.CompareOrdinal(changed._name, other._name);
        if (c != 0) return c;
        c = changed._before.CompareTo(other._before, comp);
        if (c != 0) return c;
        c = changed._after.CompareTo(other._after, comp);
        if (c != 0) return c;
        // The stream change arrays are compared structurally through the F# generic comparer,
        // element by element using StreamChange's own ordering.
        return HashCompare.GenericComparisonWithComparerIntrinsic(
          LanguagePrimitives.GenericComparer,
          changed._streamChanges, other._streamChanges);
      }
    }
  }

  /// <summary>
  /// Same as CompareSectionChanges, but passes the caller's comparer to both the sections and the
  /// stream change arrays.
  /// </summary>
  internal static int CompareSectionChangesWith(IComparer comp, SectionChange self, SectionChange objTemp, Unit unitVar) {
    switch (self) {
      case SectionChange.SectionAdded added:
        return added._after.CompareTo(((SectionChange.SectionAdded)objTemp)._after, comp);
      case SectionChange.SectionRemoved removed:
        return removed._before.CompareTo(((SectionChange.SectionRemoved)objTemp)._before, comp);
      default: {
        var changed = (SectionChange.SectionChanged)self;
        var other = (SectionChange.SectionChanged)objTemp;
        var c = string.CompareOrdinal(changed._name, other._name);
        if (c != 0) return c;
        c = changed._before.CompareTo(other._before, comp);
        if (c != 0) return c;
        c = changed._after.CompareTo(other._after, comp);
        if (c != 0) return c;
        return HashCompare.GenericComparisonWithComparerIntrinsic(
          comp,
          changed._streamChanges, other._streamChanges);
      }
    }
  }

  /// <summary>
  /// Tags 0 and 1 seed a with 0 and 1, as in HashStreamChange. SectionChanged starts from 2 and
  /// folds in the stream change array, after, before and name in that order.
  /// </summary>
  internal static int HashSectionChange(IEqualityComparer comp, SectionChange self, Unit unitVar) {
    int a;
    switch (self) {
      case SectionChange.SectionAdded added:
        a = 0;
        return -1640531527 + (added._after.GetHashCode(comp) + ((a << 6) + (a >> 2)));
      case SectionChange.SectionRemoved removed:
        a = 1;
        return -1640531527 + (removed._before.GetHashCode(comp) + ((a << 6) + (a >> 2)));
      default: {
        var changed = (SectionChange.SectionChanged)self;
        a = 2;
        // The array is hashed by its contents through the F# generic hasher with the given
        // comparer, not by reference.
        a = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, changed._streamChanges) + ((a << 6) + (a >> 2)));
        a = -1640531527 + (changed._after.GetHashCode(comp) + ((a << 6) + (a >> 2)));
        a = -1640531527 + (changed._before.GetHashCode(comp) + ((a << 6) + (a >> 2)));
        return -1640531527 + ((changed._name == null ? 0 : changed._name.GetHashCode()) + ((a << 6) + (a >> 2)));
      }
    }
  }

  /// <summary>
  /// Checks tags itself before the casts, so SectionChange.Equals with a comparer can delegate
  /// without its own check. A different case returns false.
  /// </summary>
  internal static bool EqualSectionChangesWith(SectionChange self, SectionChange obj, IEqualityComparer comp, Unit unitVar) {
    if (self.Tag != obj.Tag) return false;
    switch (self) {
      case SectionChange.SectionAdded added:
        return added._after.Equals(((SectionChange.SectionAdded)obj)._after, comp);
      case SectionChange.SectionRemoved removed:
        return removed._before.Equals(((SectionChange.SectionRemoved)obj)._before, comp);
      default: {
        var changed = (SectionChange.SectionChanged)self;
        var other = (SectionChange.SectionChanged)obj;
        return string.Equals(changed._name, other._name)
          && changed._before.Equals(other._before, comp)
          && changed._after.Equals(other._after, comp)
          && HashCompare.GenericEqualityWithComparerIntrinsic(comp, changed._streamChanges, other._streamChanges);
      }
    }
  }

  /// <summary>
  /// Orders results field by field in declaration order, returning the first nonzero step.
  /// </summary>
  internal static int CompareManifestDiffResults(ManifestDiffResult @this, ManifestDiffResult obj, Unit unitVar) {
    var a = @this.rootEqual;
    var b = obj.rootEqual;
    // The flags are turned into integers: false against true gives 0 - 1 = -1, so a result with
    // differing roots sorts before one with equal roots.
    var c = (a ? 1 : 0) - (b ? 1 : 0);
    if (c < 0) return c; if (c > 0) return c;
    // Compares the root hash strings ordinally, the before hash first. String.CompareOrdinal sorts
    // null before any string.
    var a2 = string.CompareOrdinal(@this.beforeRootSha256, obj.beforeRootSha256);
    if (a2 < 0) return a2; if (a2 > 0) return a2;
    var b2 = string.CompareOrdinal(@this.afterRootSha256, obj.afterRootSha256);
    if (b2 < 0) return b2; if (b2 > 0) return b2;
    // Compares the schema option, then the section change array, through F# generic comparison,
    // which accepts null (None) and compares arrays structurally.
    var c2 = HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @this.schemaVersionMismatch, obj.schemaVersionMismatch);
    if (c2 < 0) return c2; if (c2 > 0) return c2;
    return HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @this.sectionChanges, obj.sectionChanges);
  }

  /// <summary>
  /// Same field order as CompareManifestDiffResults, but it passes the caller's comparer to the
  /// option and array comparisons.
  /// </summary>
  internal static int CompareManifestDiffResultsWith(IComparer comp, ManifestDiffResult @this, ManifestDiffResult objTemp, Unit unitVar) {
    var a = @this.rootEqual;
    var b = objTemp.rootEqual;
    var c = (a ? 1 : 0) - (b ? 1 : 0);
    if (c < 0) return c; if (c > 0) return c;
    var a2 = string.CompareOrdinal(@this.beforeRootSha256, objTemp.beforeRootSha256);
    if (a2 < 0) return a2; if (a2 > 0) return a2;
    var b2 = string.CompareOrdinal(@this.afterRootSha256, objTemp.afterRootSha256);
    if (b2 < 0) return b2; if (b2 > 0) return b2;
    var c2 = HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.schemaVersionMismatch, objTemp.schemaVersionMismatch);
    if (c2 < 0) return c2; if (c2 > 0) return c2;
    return HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.sectionChanges, objTemp.sectionChanges);
  }
}
