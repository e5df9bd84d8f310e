using System;
using System.IO;
using Microsoft.FSharp.Core;
using Vallavan.IO.FS;
using Vallavan.Syntax;

namespace Vallavan.Workspace;

/// <summary>
/// The object text file is read only: an object file reads the byte range its index entry names.
/// </summary>
public partial class ObjectTextFileSystem
{
    Stream IFileSystem.Read(FileSystemResource resource)
    {
        if (!Indexed)
            BuildIndex();
        FSharpOption<ObjectReference> reference = PathToObjectReference(resource);
        if (reference == null || !ResourceIndex.TryGetValue(reference.Value, out ObjectReferenceIndex index))
            throw new FileNotFoundException($"No object at {resource} in {textResource}");
        byte[] buffer = new byte[index.length];
        using (Stream text = textResource.Read)
        {
            text.Seek(index.position, SeekOrigin.Begin);
            text.ReadExactly(buffer);
        }
        return new MemoryStream(buffer, false);
    }

    Stream IFileSystem.Write(FileSystemResource resource) =>
        throw new NotSupportedException($"The object text {textResource} is read only");

    void IFileSystem.Alloc(FileSystemResource resource) =>
        throw new NotSupportedException($"The object text {textResource} is read only");

    void IFileSystem.Delete(FileSystemResource resource) =>
        throw new NotSupportedException($"The object text {textResource} is read only");

    /// <summary>All objects come from one file, read one at a time.</summary>
    FSharpOption<int> IFileSystem.MaxDegreeOfParallelism => FSharpOption<int>.Some(1);
}
