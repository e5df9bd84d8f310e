/*
 * Holds, as an immutable record, the settings for loading a workspace: which object store and path
 * to read, what the index should cover, and three integer tuning values. Default builds a typical
 * set of these settings from a store and a path. ParseParallelism and Topological are derived from
 * the stored fields rather than stored themselves. Equality compares all six fields in declaration
 * order, while hashing folds them in the reverse order.
 */
using Vallavan.Index;
using Vallavan.Workspace;
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
namespace Vallavan.Index;

/// <summary>
/// Record type. All fields are set only by the constructor, and there are no setters.
/// </summary>
[CompilationMapping(SourceConstructFlags.RecordType)]
[Serializable]
public sealed class WorkspaceLoadOptions :
  global::System.IEquatable<WorkspaceLoadOptions>,
  global::System.Collections.IStructuralEquatable
{
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal ObjectStore _store;
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal ObjectStorePath _path;
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal IndexControl _indexControl;
  /// <summary>
  /// Read both through Parallelism and through ParseParallelism, so changing it affects both.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal int _parallelism;
  /// <summary>
  /// Kept separate from _parallelism so the load stage can use a different concurrency level from
  /// the parse stage.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal int _loadParallelism;
  /// <summary>
  /// Exposed as ChannelCapacity. Default sets it to 64.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal int _channelCapacity;

  [CompilationMapping(SourceConstructFlags.Field, 0)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public ObjectStore Store => _store;

  [CompilationMapping(SourceConstructFlags.Field, 1)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public ObjectStorePath Path => _path;

  [CompilationMapping(SourceConstructFlags.Field, 2)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public IndexControl IndexControl => _indexControl;

  [CompilationMapping(SourceConstructFlags.Field, 3)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public int Parallelism => _parallelism;

  [CompilationMapping(SourceConstructFlags.Field, 4)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public int LoadParallelism => _loadParallelism;

  [CompilationMapping(SourceConstructFlags.Field, 5)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public int ChannelCapacity => _channelCapacity;

  /// <summary>The parse stage runs with the index parallelism.</summary>
  public int ParseParallelism => _parallelism;

  /// <summary>Objects are ordered topologically when usages are indexed, since the order follows the usage edges.</summary>
  public bool Topological => _indexControl.Usages;

  /// <summary>
  /// Does no validation, so zero or negative counts are stored as given.
  /// </summary>
  [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceLoadOptions))]
  public WorkspaceLoadOptions(ObjectStore store, ObjectStorePath path, IndexControl indexControl, int parallelism, int loadParallelism, int channelCapacity) : base()
  {
    _store = store;
    _path = path;
    _indexControl = indexControl;
    _parallelism = parallelism;
    _loadParallelism = loadParallelism;
    _channelCapacity = channelCapacity;
  }

  #region Equality and comparison operations

  public override string ToString() =>
    ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkspaceLoadOptions, string>>(
      new PrintfFormat<FSharpFunc<WorkspaceLoadOptions, string>, Unit, string, string, WorkspaceLoadOptions>("%+A")).Invoke(this);

  /// <summary>
  /// Each int field adds its own value as its hash, starting with _channelCapacity. With capacity
  /// 64 and num starting at 0, the first step gives C + 64 + 0 + 0. _store comes last and is hashed
  /// through the F# generic hasher.
  /// </summary>
  public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
    if (this is null) { return 0; }
    unchecked {
      int num = 0;
      num = -1640531527 + (_channelCapacity + ((num << 6) + (num >> 2)));
      num = -1640531527 + (_loadParallelism + ((num << 6) + (num >> 2)));
      num = -1640531527 + (_parallelism + ((num << 6) + (num >> 2)));
      num = -1640531527 + (_indexControl.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (_path.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ObjectStore>(comp, _store) + ((num << 6) + (num >> 2)));
      return num;
    }
  }


  public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  /// <summary>
  /// Compares the store, path and index control through comp, then the three ints by value. The
  /// first mismatch returns false.
  /// </summary>
  public bool Equals(WorkspaceLoadOptions obj, global::System.Collections.IEqualityComparer comp) {
    if (this is null) { return obj is null; }
    if (!(obj is null)) {
      if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ObjectStore>(comp, _store, obj._store)) {
        ObjectStorePath path = _path;
        ObjectStorePath path2 = obj._path;
        if (path.Equals((object)path2, comp)) {
          IndexControl indexControl = _indexControl;
          IndexControl indexControl2 = obj._indexControl;
          if (indexControl.Equals(indexControl2, comp)) {
            if (_parallelism != obj._parallelism) { return false; }
            if (_loadParallelism != obj._loadParallelism) { return false; }
            return _channelCapacity == obj._channelCapacity;
          }
        }
      }
    }
    return false;
  }

  /// <summary>
  /// If obj is null or not a WorkspaceLoadOptions, the type pattern fails and the result is false.
  /// </summary>
  public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
    WorkspaceLoadOptions workspaceLoadOptions = this;
    return obj is WorkspaceLoadOptions obj2 && workspaceLoadOptions.Equals(obj2, comp);
  }

  /// <summary>
  /// Parallelism, and therefore ParseParallelism, follows Environment.ProcessorCount. On an 8-core
  /// machine this gives 8, with load parallelism 2 and channel capacity 64.
  /// </summary>
  public static WorkspaceLoadOptions Default(ObjectStore store, ObjectStorePath path) =>
    new WorkspaceLoadOptions(store, path, new IndexControl(true, false), global::System.Environment.ProcessorCount, 2, 64);

  /// <summary>
  /// Compares the store with the F# library's equivalence-relation equality instead of a supplied
  /// comparer. The remaining fields are checked in the same order as the comparer overload.
  /// </summary>
  public bool Equals(WorkspaceLoadOptions obj) {
    if (this is null) { return obj is null; }
    if (!(obj is null)) {
      if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ObjectStore>(_store, obj._store)) {
        if (_path.Equals(obj._path)) {
          if (_indexControl.Equals(obj._indexControl)) {
            if (_parallelism != obj._parallelism) { return false; }
            if (_loadParallelism != obj._loadParallelism) { return false; }
            return _channelCapacity == obj._channelCapacity;
          }
        }
      }
    }
    return false;
  }

  /// <summary>
  /// Sealed together with GetHashCode, so that equal options always hash alike.
  /// </summary>
  public sealed override bool Equals(object obj) =>
    obj is WorkspaceLoadOptions obj2 && Equals(obj2);

  #endregion

}
