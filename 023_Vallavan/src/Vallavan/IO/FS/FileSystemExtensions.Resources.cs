using System.IO;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.IO.FS
{
  public static partial class FileSystemExtensions
  {
    public static FileSystemResource ToDirectoryResource(FileSystemPath path, IFileSystem system) => FileSystemResource.NewDirectoryResource(system, path);

    public static FileSystemResource ToFileResource(FileSystemPath path, IFileSystem system) => FileSystemResource.NewFileResource(system, path);

    /// <summary>
    /// The directory at the given steps below the root of the file system; no steps give the root.
    /// </summary>
    [CompilationArgumentCounts(new[] { 1, 1 })]
    public static FileSystemResource ResourceAt(IFileSystem system, FSharpList<string> steps) => ToDirectoryResource(new FileSystemPath(ArrayModule.OfList(steps)), system);

    [CompilationArgumentCounts(new[] { 1, 1 })]
    public static FileSystemResource Resource(IFileSystem system, FSharpList<string> steps) => ResourceAt(system, steps);

    [CompilationArgumentCounts(new[] { 1, 1 })]
    public static FileSystemResource op_Divide(IFileSystem system, FSharpList<string> steps) => ResourceAt(system, steps);
  }

  public sealed partial class NativeFileSystem
  {
    public NativeFileSystem(string root) : this(root, FileSystemFilter.Empty)
    {
    }

    public NativeFileSystem(string root, FileSystemFilter filter)
    {
      this.root = new DirectoryInfo(root);
      this.filter = filter;
    }
  }

  public abstract partial class FileSystemResource
  {
    /// <summary>
    /// The whole content of the resource.
    /// </summary>
    public byte[] ReadData
    {
      get
      {
        using var stream = Read;
        using var buffer = new MemoryStream();
        stream.CopyTo(buffer);
        return buffer.ToArray();
      }
    }

    /// <summary>
    /// Replaces the content of the resource with the bytes.
    /// </summary>
    public void WriteData(byte[] data)
    {
      using var stream = Write;
      stream.Write(data, 0, data.Length);
      stream.SetLength(data.Length);
    }
  }
}
