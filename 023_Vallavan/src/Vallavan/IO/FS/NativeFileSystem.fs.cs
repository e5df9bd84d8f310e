/*
 * Exposes a directory on the local disk as an IFileSystem by mapping each resource's path steps
 * onto a location under the root directory. Every operation first asks the filter predicate about
 * the resource. When the filter rejects it, Exists answers false, Delete does nothing, and Alloc,
 * Read and Write throw. Directory and file resources are told apart by their union case and sent
 * to the matching Directory or File call, while scanning is handed to a delayed asynchronous
 * sequence. The module functions build a resource for a single file and move a resource onto
 * another file system.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using FSharp.Control;

namespace Vallavan.IO.FS
{
  using CompilationMappingAttribute = Microsoft.FSharp.Core.CompilationMappingAttribute;
  using SourceConstructFlags = Microsoft.FSharp.Core.SourceConstructFlags;
  using SealedAttribute = Microsoft.FSharp.Core.SealedAttribute;
  using AutoOpenAttribute = Microsoft.FSharp.Core.AutoOpenAttribute;

  [Serializable]
  [SealedAttribute]
  [CompilationMappingAttribute(SourceConstructFlags.ObjectType)]
  public sealed partial class NativeFileSystem : IFileSystem
  {
    /// <summary>
    /// Base directory that Resolve combines every relative path with; its text also forms Address.
    /// </summary>
    internal DirectoryInfo root;

    internal FileSystemFilter filter;

    /// <summary>
    /// Splits on the platform separator only after trimming outer whitespace, so " a/b " on Unix
    /// gives the steps a and b; empty segments from doubled separators are kept.
    /// </summary>
    internal FileSystemPath Locate(string path) => new FileSystemPath(path.Trim().Split(Path.DirectorySeparatorChar));

    internal string Resolve(FileSystemPath path) => Path.Combine(this.root.FullName, this.Local(path));

    /// <summary>
    /// An empty step array yields "", so Resolve returns the root's full name itself; the steps a
    /// and b under root /data give /data/a/b on Unix.
    /// </summary>
    internal string Local(FileSystemPath path) => path.steps.Length == 0 ? "" : Path.Combine(path.steps);

    Uri IFileSystem.Address => new Uri($"file://" + this.root.ToString().Replace("\\", "/"));

    bool IFileSystem.Exists(FileSystemResource resource)
    {
      if (!this.filter.item.Invoke(resource))
      {
        return false;
      }
      switch (resource)
      {
        case var _ when resource is FileSystemResource.DirectoryResource _1:
          var path = ((FileSystemResource.DirectoryResource)resource).Item2;
          return Directory.Exists(this.Resolve(path));
        default:
          var path2 = ((FileSystemResource.FileResource)resource).Item2;
          return File.Exists(this.Resolve(path2));
      }
    }

    void IFileSystem.Alloc(FileSystemResource resource)
    {
      if (!this.filter.item.Invoke(resource))
      {
        throw new Exception("Invalid resource - filtered out - cannot allocate directory");
      }
      switch (resource)
      {
        case var _ when resource is FileSystemResource.FileResource _1:
          throw new Exception("Cannot allocate files");
        default:
          // CreateDirectory also creates any missing parent folders and does nothing if the
          // directory already exists.
          var directory = Directory.CreateDirectory(this.Resolve(resource.Path));
          break;
      }
    }

    void IFileSystem.Delete(FileSystemResource resource)
    {
      // A rejected resource is skipped silently here, unlike in Alloc, Read and Write, which
      // throw.
      if (this.filter.item.Invoke(resource))
      {
        switch (resource)
        {
          case var _ when resource is FileSystemResource.DirectoryResource _1:
            var path = ((FileSystemResource.DirectoryResource)resource).Item2;
            // The true flag removes the directory together with all of its contents.
            Directory.Delete(this.Resolve(path), true);
            break;
          default:
            var path2 = ((FileSystemResource.FileResource)resource).Item2;
            File.Delete(this.Resolve(path2));
            break;
        }
      }
    }

    FSharp.Control.IAsyncEnumerable<FileSystemResource> IFileSystem.Scan(FileSystemResource resource) =>
      AsyncSeqExtensions.asyncSeq.Delay<FileSystemResource>(new FileScanning.ScanClosures.DirectoryScanSequence(this, resource));

    Stream IFileSystem.Read(FileSystemResource resource)
    {
      if (!this.filter.item.Invoke(resource))
      {
        throw new Exception("Invalid resource - filtered out");
      }
      // OpenRead returns a read-only stream that the caller must dispose.
      return File.OpenRead(this.Resolve(resource.Path));
    }

    Stream IFileSystem.Write(FileSystemResource resource)
    {
      if (!this.filter.item.Invoke(resource))
      {
        throw new Exception("Invalid resource - filtered out");
      }
      // Create truncates an existing file, so no bytes of an older, longer content remain.
      return File.Create(this.Resolve(resource.Path));
    }

    /// <summary>
    /// A null FSharpOption is F# None, so this file system reports no parallelism value.
    /// </summary>
    FSharpOption<int> IFileSystem.MaxDegreeOfParallelism => null;
  }

  [AutoOpenAttribute]
  [CompilationMappingAttribute(SourceConstructFlags.Module)]
  public static class NativeFileSystemModule
  {
    [CompilationArgumentCountsAttribute(new [] { 1, 0 })]
    public static FileSystemResource FromFileInfo(FileInfo file)
    {
      var directory = file.Directory;
      // A new NativeFileSystem is rooted at the file's own folder, so the resource path is just
      // the file name.
      var root = FileSystemExtensions.ResourceAt(new NativeFileSystem(directory.FullName), FSharpList<string>.Empty);
      var resource = root / file.Name;
      // Rebuilt as a FileResource with the same system and path, so the result is a file whatever
      // kind root / file.Name produced.
      return FileSystemResource.NewFileResource(resource.System, resource.Path);
    }
  }

  [AutoOpenAttribute]
  [CompilationMappingAttribute(SourceConstructFlags.Module)]
  public static partial class FileSystemExtensions
  {
    [CompilationArgumentCountsAttribute(new [] { 1, 1 })]
    public static FileSystemResource RebaseResource(IFileSystem @this, FileSystemResource resource) =>
      resource is FileSystemResource.DirectoryResource { Item2: var path } ? FileSystemResource.NewDirectoryResource(@this, path) : FileSystemResource.NewFileResource(@this, ((FileSystemResource.FileResource)resource).Item2);
  }
}
