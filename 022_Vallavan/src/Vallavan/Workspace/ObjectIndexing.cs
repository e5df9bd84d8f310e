using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FSharp.Control;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.IO.FS;
using Vallavan.Syntax;

namespace Vallavan.Workspace;

/// <summary>
/// Reads a C/AL object text export line by line, keeping the byte offset of every line.
/// </summary>
public partial class StreamObjectEnumerator
{
  public StreamObjectEnumerator(Stream stream, Vallavan.ObjectParser.Parser.ObjectParser parser)
  {
    this.stream = stream;
    this.parser = parser;
    this.position = 0L;
    this.eos = false;
    this.objectStart = null;
  }

  /// <summary>
  /// The next line without its line break; position moves past the break. At the end of the stream eos
  /// is set and the text read so far (maybe empty) is returned.
  /// </summary>
  internal string ReadLine
  {
    get
    {
      var bytes = new List<byte>(128);
      while (true)
      {
        int b = stream.ReadByte();
        if (b < 0)
        {
          eos = true;
          break;
        }
        bytes.Add((byte)b);
        if (b == '\n') break;
      }
      position += bytes.Count;
      return parser.Encoding.GetString(bytes.ToArray()).TrimEnd('\r', '\n');
    }
  }
}

public partial class ObjectTextFileSystem
{
  public ObjectTextFileSystem(FileSystemResource textResource, Vallavan.ObjectParser.Parser.ObjectParser parser)
  {
    this.textResource = textResource;
    this.parser = parser;
    this.ResourceIndex = new Dictionary<ObjectReference, ObjectReferenceIndex>();
    this.Indexed = false;
    this.TypeNames = ObjectPaths.TypeNames;
  }

  /// <summary>
  /// Builds the index of all objects in the text once; later reads return it as it stands.
  /// </summary>
  internal Dictionary<ObjectReference, ObjectReferenceIndex> EnsureIndex
  {
    get
    {
      if (!Indexed)
      {
        using (var text = textResource.Read)
        {
          foreach (var index in new StreamObjectEnumerator(text, parser).EnumerateObjects)
            ResourceIndex[index.Reference] = index;
        }
        Indexed = true;
      }
      return ResourceIndex;
    }
  }
}

/// <summary>
/// Finding objects in an object text export and ordering their index entries.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class ObjectIndexing
{
  static bool IsHeader(string line) => line.StartsWith("OBJECT ", StringComparison.Ordinal);

  /// <summary>
  /// The object that starts at <paramref name="start"/> runs up to the next header line or the end
  /// of the stream; the next header is remembered as the enumerator's next start.
  /// </summary>
  internal static FSharpOption<ObjectReferenceIndex> SearchFrom(StreamObjectEnumerator e, Vallavan.Syntax.ObjectDescriptor descriptor, long start)
  {
    while (true)
    {
      long lineStart = e.position;
      var line = e.ReadLine;
      if (IsHeader(line))
      {
        var next = Vallavan.ObjectParser.Parser.ParseObjectHeaderLine(line);
        if (next != null)
        {
          e.objectStart = FSharpOption<ObjectStart>.Some(new ObjectStart(next.Value, lineStart));
          return FSharpOption<ObjectReferenceIndex>.Some(new ObjectReferenceIndex(descriptor.Reference, descriptor.Name, start, lineStart - start));
        }
      }
      if (e.eos)
      {
        e.objectStart = null;
        return FSharpOption<ObjectReferenceIndex>.Some(new ObjectReferenceIndex(descriptor.Reference, descriptor.Name, start, e.position - start));
      }
    }
  }

  internal static int CompareIndexes(ObjectReferenceIndex @this, ObjectReferenceIndex obj, Unit _) =>
    CompareIndexesWithComparer(LanguagePrimitives.GenericComparer, @this, obj, obj, null);

  internal static int CompareIndexesWithComparer(IComparer comp, ObjectReferenceIndex @this, object obj, ObjectReferenceIndex other, Unit _)
  {
    if (other is null) return 1;
    int c = @this.reference is null ? (other.reference is null ? 0 : -1) : @this.reference.CompareTo(other.reference);
    if (c != 0) return c;
    c = string.CompareOrdinal(@this.name, other.name);
    if (c != 0) return c;
    c = @this.position.CompareTo(other.position);
    return c != 0 ? c : @this.length.CompareTo(other.length);
  }

  /// <summary>The objects of the stream, in text order, found while enumerating.</summary>
  internal sealed class ObjectEnumerable : IEnumerable<ObjectReferenceIndex>
  {
    readonly StreamObjectEnumerator enumerator;

    internal ObjectEnumerable(StreamObjectEnumerator enumerator, ObjectReferenceIndex current, int pc, FSharpOption<ObjectReferenceIndex> next)
    {
      this.enumerator = enumerator;
    }

    public IEnumerator<ObjectReferenceIndex> GetEnumerator()
    {
      while (true)
      {
        var next = enumerator.SearchNextObject();
        if (next == null) yield break;
        yield return next.Value;
      }
    }

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}

/// <summary>
/// The folder layout of an object text file system: "table/18.txt".
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class ObjectPaths
{
  internal static readonly FSharpList<string> TypeNames =
    ListModule.OfArray(new[] { "table", "form", "page", "report", "codeunit", "dataport", "xmlport", "menusuite", "query" });

  internal static FSharpOption<ObjectReference> ToObjectReference(string typeName, FSharpOption<int> id, Unit _) =>
    id == null ? null : ObjectReference.TryCreate(typeName, id.Value);

  /// <summary>True when a (one-segment) directory path names the given type folder; the root matches all.</summary>
  internal sealed class NameMatcher : FSharpFunc<string, bool>
  {
    readonly FileSystemPath path;
    internal NameMatcher(FileSystemPath path) { this.path = path; }
    public override bool Invoke(string name) => path.Length == 0 || string.Equals(path.Name, name, StringComparison.OrdinalIgnoreCase);
  }

  /// <summary>The root lists the type folders that hold objects; a type folder lists "id.txt" files.</summary>
  internal sealed class ScanSequence : FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<FileSystemResource>>
  {
    readonly ObjectTextFileSystem system;
    readonly FileSystemResource resource;

    internal ScanSequence(ObjectTextFileSystem system, FileSystemResource resource)
    {
      this.system = system;
      this.resource = resource;
    }

    public override FSharp.Control.IAsyncEnumerable<FileSystemResource> Invoke(Unit unitVar)
    {
      var index = system.EnsureIndex;
      var path = resource.Path;
      var fs = (IFileSystem)system;
      IEnumerable<FileSystemResource> items;
      if (path.Length == 0)
        items = index.Keys.Select(r => r.Type.ToString().ToLowerInvariant()).Distinct()
          .Select(t => FileSystemResource.NewDirectoryResource(fs, new FileSystemPath(new[] { t })))
          .ToList();
      else if (path.Length == 1)
        items = index.Keys.Where(r => string.Equals(r.Type.ToString(), path.Name, StringComparison.OrdinalIgnoreCase) && r.Id.IsSome)
          .Select(r => FileSystemResource.NewFileResource(fs, new FileSystemPath(new[] { path.Name, $"{r.Id.Value}.txt" })))
          .ToList();
      else
        items = Array.Empty<FileSystemResource>();
      return AsyncSeq.ofSeq(items);
    }
  }
}

/// <summary>The empty sources of the null object store.</summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class NullObjectStores
{
  internal sealed class EmptyDescriptorSource : FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor>>
  {
    internal static readonly EmptyDescriptorSource Instance = new EmptyDescriptorSource();
    public override FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor> Invoke(Unit unitVar) => AsyncSeq.empty<Vallavan.Syntax.ObjectDescriptor>();
  }

  internal sealed class EmptyNavObjectSource : FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<NavObject>>
  {
    internal static readonly EmptyNavObjectSource Instance = new EmptyNavObjectSource();
    public override FSharp.Control.IAsyncEnumerable<NavObject> Invoke(Unit unitVar) => AsyncSeq.empty<NavObject>();
  }
}
