/*
 * Defines identifiers and index records for objects kept in a text file, along with the file
 * system and object stores built on them. WorkspaceId wraps a Ulid with value equality.
 * ObjectReferenceIndex records where one object lies in the text, and ObjectStart records a header
 * found in the stream. StreamObjectEnumerator reads a header line and hands off to ObjectIndexing
 * to locate each object, exposing the results as an enumerable. ObjectTextFileSystem answers
 * lookups and existence checks from a dictionary of index entries, treating an object as a type
 * directory with a numbered file beneath it, while BasisObjectStore loads objects lazily from
 * scanned descriptors.
 */
namespace Vallavan.Workspace;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using FSharp.Control;
using MirrorSupport;
using Vallavan.Basis;
using Vallavan.ObjectParser;
using Vallavan.IO.FS;
using Vallavan.Syntax;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;

/// <summary>
/// Single-case wrapper around a Ulid; equality, ordering and hashing all defer to the wrapped
/// value, so two ids are equal exactly when their Ulids are.
/// </summary>
[Serializable]
[Struct]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct WorkspaceId : IEquatable<WorkspaceId>, IStructuralEquatable, IComparable<WorkspaceId>, IComparable, IStructuralComparable {
  /// <summary>
  /// The wrapped Ulid; Item and Value both return it unchanged.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly Ulid item;
  private WorkspaceId(Ulid item) {
    this.item = item;
  }
  [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
  [DebuggerNonUserCode]
  public Ulid Item { get => this.item; }
  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  [DebuggerNonUserCode]
  public static WorkspaceId NewWorkspaceId(Ulid item) {
  return new WorkspaceId(item);
  }
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int Tag {
    // Only one case exists, so the tag is always 0.
    get {
      return 0;
    }
  }
  [SpecialName]
  [DebuggerNonUserCode]
  internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkspaceId, string>>(new PrintfFormat<FSharpFunc<WorkspaceId, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
  public override string ToString() => $"WorkspaceId {this.item}";
  /// <summary>
  /// Ordering follows the Ulid's own comparison under the generic comparer.
  /// </summary>
  public int CompareTo(WorkspaceId obj) => GenericComparisonWithComparerIntrinsic(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.item, obj.item);
  /// <summary>
  /// Casts the argument, so passing anything other than a WorkspaceId throws instead of returning a
  /// result.
  /// </summary>
  public int CompareTo(object obj) => this.CompareTo((WorkspaceId)obj);
  public int CompareTo(object obj, IComparer comp) {
  WorkspaceId that = (WorkspaceId)obj;
  return GenericComparisonWithComparerIntrinsic(comp, this.item, that.item);
  }
  /// <summary>
  /// Mixes the Ulid's hash into a seed of 0 by shifting and adding; with one field this is a single
  /// step, and the parameterless GetHashCode reuses it with the generic equality comparer.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp) {
    int num = 0;
  num = -1640531527 + (GenericHashWithComparerIntrinsic(comp, this.item) + ((num << 6) + (num >> 2)));
  return num;
  }
  public override int GetHashCode() => this.GetHashCode(GenericEqualityComparer);
  public bool Equals(WorkspaceId obj, IEqualityComparer comp) => GenericEqualityWithComparerIntrinsic(comp, this.item, obj.item);
  public bool Equals(object obj, IEqualityComparer comp) {
  if (obj is WorkspaceId) {
  var that = (WorkspaceId)obj;
  return this.Equals(that, comp);
  } else {
  return false;
  }
  }
  public Ulid Value { get => this.item; }
  /// <summary>
  /// Builds an id from a freshly generated Ulid, so each call yields a new value.
  /// </summary>
  public static WorkspaceId New() => new WorkspaceId(Ulid.NewUlid());
  public bool Equals(WorkspaceId obj) => GenericEqualityERIntrinsic(this.item, obj.item);
  public override bool Equals(object obj) {
  if (obj is WorkspaceId) {
  var that = (WorkspaceId)obj;
  var this1 = this;
  return GenericEqualityERIntrinsic(this1.item, that.item);
  } else {
  return false;
  }
  }
}
/// <summary>
/// Record of one object's location in the text: its reference, a name that may be null, its
/// starting offset and its length. Equality compares all four fields, so two entries for the same
/// reference at different positions are not equal.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ObjectReferenceIndex : IEquatable<ObjectReferenceIndex>, IStructuralEquatable, IComparable<ObjectReferenceIndex>, IComparable, IStructuralComparable {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly ObjectReference reference;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly string name;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly long position;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly long length;
  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public ObjectReference Reference { [DebuggerNonUserCode] get => this.reference; }
  [CompilationMapping(SourceConstructFlags.Field, 1)]
  public string Name { [DebuggerNonUserCode] get => this.name; }
  [CompilationMapping(SourceConstructFlags.Field, 2)]
  public long Position { [DebuggerNonUserCode] get => this.position; }
  [CompilationMapping(SourceConstructFlags.Field, 3)]
  public long Length { [DebuggerNonUserCode] get => this.length; }
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectReferenceIndex))]
  public ObjectReferenceIndex(ObjectReference reference, string name, long position, long length) {
    this.reference = reference;
    this.name = name;
    this.position = position;
    this.length = length;
  }
  public override string ToString() => $"{{ Reference = {this.reference}; Name = {this.name}; Position = {this.position}; Length = {this.length} }}";
  /// <summary>
  /// Ordering is delegated to ObjectIndexing rather than derived from the fields here.
  /// </summary>
  public int CompareTo(ObjectReferenceIndex obj) => ObjectIndexing.CompareIndexes(this, obj, null);
  public int CompareTo(object obj) => this.CompareTo((ObjectReferenceIndex)obj);
  public int CompareTo(object obj, IComparer comp) {
  var objTyped = (ObjectReferenceIndex)obj;
  return ObjectIndexing.CompareIndexesWithComparer(comp, this, obj, objTyped, null);
  }
  public int GetHashCode(IEqualityComparer comp) {
    int num = 0;
  // Combines length, position, name and reference in that order; a null name contributes 0, so
  // unnamed entries still hash.
  num = -1640531527 + (this.length.GetHashCode() + ((num << 6) + (num >> 2)));
  num = -1640531527 + (this.position.GetHashCode() + ((num << 6) + (num >> 2)));
  num = -1640531527 + ((this.name == null ? 0 : this.name.GetHashCode()) + ((num << 6) + (num >> 2)));
  num = -1640531527 + (this.reference.GetHashCode(comp) + ((num << 6) + (num >> 2)));
  return num;
  }
  public override sealed int GetHashCode() => this.GetHashCode(GenericEqualityComparer);
  public bool Equals(ObjectReferenceIndex obj, IEqualityComparer comp) => !(obj is null) && this.reference.Equals(obj.reference, comp) && string.Equals(this.name, obj.name) && this.position == obj.position && this.length == obj.length;
  public bool Equals(object obj, IEqualityComparer comp) {
  var this1 = this;
  var obj1 = obj as ObjectReferenceIndex;
  return obj1 is null ? false : this1.Equals(obj1, comp);
  }
  /// <summary>
  /// Builds a fresh descriptor from the reference and name only. Position and length are dropped,
  /// so entries that differ only in location give descriptors with the same contents.
  /// </summary>
  public Vallavan.Syntax.ObjectDescriptor ObjectDescriptor => new Vallavan.Syntax.ObjectDescriptor(this.reference, this.name);
  public bool Equals(ObjectReferenceIndex obj) => !(obj is null) && this.reference.Equals(obj.reference) && string.Equals(this.name, obj.name) && this.position == obj.position && this.length == obj.length;
  public override sealed bool Equals(object obj) {
  var obj1 = obj as ObjectReferenceIndex;
  return obj1 is null ? false : this.Equals(obj1);
  }
}
/// <summary>
/// Marks a header seen in the stream: the object it announces and the offset where it was found.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ObjectStart : IEquatable<ObjectStart>, IStructuralEquatable, IComparable<ObjectStart>, IComparable, IStructuralComparable {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly Vallavan.Syntax.ObjectDescriptor descriptor;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly long position;
  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public Vallavan.Syntax.ObjectDescriptor Descriptor { [DebuggerNonUserCode] get => this.descriptor; }
  [CompilationMapping(SourceConstructFlags.Field, 1)]
  public long Position { [DebuggerNonUserCode] get => this.position; }
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectStart))]
  public ObjectStart(Vallavan.Syntax.ObjectDescriptor descriptor, long position) {
    this.descriptor = descriptor;
    this.position = position;
  }
  public override string ToString() => $"{{ Descriptor = {this.descriptor}; Position = {this.position} }}";
  public int CompareTo(ObjectStart obj) {
  // A null argument sorts before any instance, so the result is 1.
  if (obj is null) {
  return 1;
  } else {
  // Orders by descriptor first and uses position only to break ties; for example, two starts for
  // the same descriptor at 10 and 40 sort with 10 first.
  int num = this.descriptor.CompareTo(obj.descriptor, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
  return num != 0 ? num : this.position.CompareTo(obj.position);
  }
  }
  public int CompareTo(object obj) => this.CompareTo((ObjectStart)obj);
  public int CompareTo(object obj, IComparer comp) {
  var objTyped = (ObjectStart)obj;
  // Casting a null object yields null here, so a null argument also returns 1 rather than
  // throwing.
  if (objTyped is null) {
  return 1;
  } else {
  int num = this.descriptor.CompareTo(objTyped.descriptor, comp);
  return num != 0 ? num : this.position.CompareTo(objTyped.position);
  }
  }
  public int GetHashCode(IEqualityComparer comp) {
    int num = 0;
  num = -1640531527 + (this.position.GetHashCode() + ((num << 6) + (num >> 2)));
  num = -1640531527 + (this.descriptor.GetHashCode(comp) + ((num << 6) + (num >> 2)));
  return num;
  }
  public override sealed int GetHashCode() => this.GetHashCode(GenericEqualityComparer);
  public bool Equals(ObjectStart obj, IEqualityComparer comp) => !(obj is null) && this.descriptor.Equals(obj.descriptor, comp) && this.position == obj.position;
  public bool Equals(object obj, IEqualityComparer comp) {
  var this1 = this;
  var obj1 = obj as ObjectStart;
  return obj1 is null ? false : this1.Equals(obj1, comp);
  }
  public bool Equals(ObjectStart obj) => !(obj is null) && this.descriptor.Equals(obj.descriptor) && this.position == obj.position;
  public override sealed bool Equals(object obj) {
  var obj1 = obj as ObjectStart;
  return obj1 is null ? false : this.Equals(obj1);
  }
}
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public partial class StreamObjectEnumerator {
  /// <summary>
  /// Stream and parser shared by each search; position, eos and objectStart carry progress from one
  /// SearchNextObject call to the next.
  /// </summary>
  internal readonly Stream stream;
  internal readonly Vallavan.ObjectParser.Parser.ObjectParser parser;
  internal long position;
  internal bool eos;
  internal FSharpOption<ObjectStart> objectStart;
  internal FSharpOption<ObjectReferenceIndex> SearchNextObject() {
    var _this = this;
  // Once the end of the stream is flagged, every later call returns None.
  if (this.eos) {
    return null;
  } else if (this.objectStart == null) {
  // With no header pending, the next line must itself be an object header. Anything else raises,
  // so the stream must sit at an object boundary.
  var s = _this.ReadLine;
  var optDescriptor = Vallavan.ObjectParser.Parser.ParseObjectHeaderLine(s);
  if (optDescriptor == null) {
  throw new Exception("Expected to find NAV object starting at this position");
  } else {
  // A freshly read header starts its search from offset 0.
  return ObjectIndexing.SearchFrom(this, optDescriptor.Value, 0L);
  }
  } else {
      // A header remembered from the previous search resumes from the offset recorded with it.
      return ObjectIndexing.SearchFrom(this, this.objectStart.Value.descriptor, this.objectStart.Value.position);
    }
  }
  public IEnumerable<ObjectReferenceIndex> EnumerateObjects {
    get {
      // Each read of the property builds a new enumerable that wraps this enumerator.
      return new ObjectIndexing.ObjectEnumerable(this, null, 0, null);
    }
  }
}
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public partial class ObjectTextFileSystem : IFileSystem {
  /// <summary>
  /// The single text resource whose objects this file system exposes; Address is derived from it.
  /// </summary>
  internal readonly FileSystemResource textResource;
  internal readonly Vallavan.ObjectParser.Parser.ObjectParser parser;
  /// <summary>
  /// Maps each reference to its index entry; the name, length and position lookups read it
  /// directly.
  /// </summary>
  internal readonly Dictionary<ObjectReference, ObjectReferenceIndex> ResourceIndex;
  internal bool Indexed;
  internal readonly FSharpList<string> TypeNames;
  public void BuildIndex() {
    var _this = this;
    // Reads EnsureIndex only for its effect and discards the value.
    _ = _this.EnsureIndex;
  }
  public FSharpOption<string> GetObjectName(ObjectReference reference) {
  // Does not call EnsureIndex, so an entry is found only if the index already holds it, for
  // example after BuildIndex.
  var optIndex = IDictionaryExtensions.TryFindReadOnly<ObjectReference, ObjectReferenceIndex>((IReadOnlyDictionary<ObjectReference, ObjectReferenceIndex>)this.ResourceIndex, reference);
  if (optIndex != null) {
  var index = optIndex.Value;
  // A stored entry with a null name still yields None, so None here does not prove the reference
  // is missing.
  return index.name == null ? null : FSharpOption<string>.Some(index.name);
  } else {
  return null;
  }
  }
  public FSharpOption<long> GetObjectLength(ObjectReference reference) {
  var optIndex = IDictionaryExtensions.TryFindReadOnly<ObjectReference, ObjectReferenceIndex>((IReadOnlyDictionary<ObjectReference, ObjectReferenceIndex>)this.ResourceIndex, reference);
  if (optIndex != null) {
  var index = optIndex.Value;
  // The length and position lookups return Some for any indexed reference and None otherwise.
  return FSharpOption<long>.Some(index.length);
  } else {
  return null;
  }
  }
  public FSharpOption<long> GetObjectPosition(ObjectReference reference) {
  var optIndex = IDictionaryExtensions.TryFindReadOnly<ObjectReference, ObjectReferenceIndex>((IReadOnlyDictionary<ObjectReference, ObjectReferenceIndex>)this.ResourceIndex, reference);
  if (optIndex != null) {
  var index = optIndex.Value;
  return FSharpOption<long>.Some(index.position);
  } else {
  return null;
  }
  }
  public FSharpOption<ObjectReference> PathToObjectReference(FileSystemResource resource) {
    var _this = this;
  var path = resource.Path;
  // Only two-segment paths, a type directory followed by an object file, can name an object.
  if (path.Length != 2) {
    return null;
  } else if (!((IFileSystem)this).Exists(resource.Parent)) {
    return null;
  } else {
  // The type name is lower-cased before conversion, so directory names match in any case.
  var typeName = path.Parent.Name.ToLower();
  var optId = _this.ObjectId(path.Name);
  // A non-numeric file name gives None; otherwise ObjectPaths combines the type name and number
  // into a reference.
  return optId is null ? null : ObjectPaths.ToObjectReference(typeName, optId, null);
  }
  }
  bool IFileSystem.Exists(FileSystemResource resource) {
    var _this = this;
    // Forces the index to be built before any lookup below.
    _ = _this.EnsureIndex;
    if (resource is FileSystemResource.DirectoryResource) {
      var typeName = ((FileSystemResource.DirectoryResource)resource).Item2;
      if (typeName.Length > 1) {
        return false;
      } else {
        // A directory exists when one of TypeNames matches its name through NameMatcher.
        return ListModule.Exists<string>(new ObjectPaths.NameMatcher(typeName), this.TypeNames);
      }
    } else {
      var optReference = _this.PathToObjectReference(resource);
      // A file exists only when its path converts to a reference that has an entry in the index.
      return optReference != null && this.ResourceIndex.ContainsKey(optReference.Value);
    }
  }
  /// <summary>
  /// Joins the underlying system's address and the text resource's string form with a slash.
  /// </summary>
  Uri IFileSystem.Address => new Uri(this.textResource.System.Address.ToString() + "/" + this.textResource.ToString());
  FSharp.Control.IAsyncEnumerable<FileSystemResource> IFileSystem.Scan(FileSystemResource resource) {
  // The sequence is delayed, so the scan of the resource starts only when it is enumerated.
  return AsyncSeqExtensions.asyncSeq.Delay<FileSystemResource>(new ObjectPaths.ScanSequence(this, resource));
  }
  internal FSharpOption<int> ObjectId(string name) {
  try {
  // Trims the name, splits it on dots and parses the first piece; for example, " 50000.TXT" gives
  // 50000, while "abc.txt" makes Parse throw and the catch returns None.
  return FSharpOption<int>.Some(int.Parse(ListModule.Head<string>(ListModule.OfArray<string>(name.Trim().Split('.', StringSplitOptions.None)))));
  } catch (Exception) {
  return null;
  }
  }
}
[Serializable]
[AbstractClass]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public abstract partial class BasisObjectStore : ObjectStore {
  /// <summary>
  /// Two lazy mapping stages turn each scanned descriptor into a reference, then have BasisLoader
  /// load the object for it, so nothing is loaded until enumeration reaches it.
  /// </summary>
  public override FSharp.Control.IAsyncEnumerable<NavObject> All() {
  return AsyncSeq.map<ObjectReference, NavObject>(new BasisLoaders.BasisLoader(this), AsyncSeq.map<Vallavan.Syntax.ObjectDescriptor, ObjectReference>(BasisLoaders.DescriptorToReference.Instance, this.Scan()));
  }
}
[Serializable]
[Sealed]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed partial class NullObjectStoreSingleton : BasisObjectStore {
  internal readonly Vallavan.ObjectParser.Parser.ObjectParser parser;
  public override FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor> Scan() {
  // Both Scan and All return empty delayed sequences; All is overridden, so the base class's
  // loading path is not used.
  return AsyncSeqExtensions.asyncSeq.Delay<Vallavan.Syntax.ObjectDescriptor>(NullObjectStores.EmptyDescriptorSource.Instance);
  }
  public override FSharp.Control.IAsyncEnumerable<NavObject> All() {
  return AsyncSeqExtensions.asyncSeq.Delay<NavObject>(NullObjectStores.EmptyNavObjectSource.Instance);
  }
}
