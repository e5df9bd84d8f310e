namespace Vallavan.FileSystem;

using System;
using System.IO;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using Vallavan.Basis;
using System.Runtime.CompilerServices;

/// <summary>
/// An represents an in-memory file.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
[Sealed]
public sealed partial class MemoryFile
{
    internal string name;
    internal byte[] data;
    internal DateTimeOffset created;
    internal FSharpOption<MemoryDirectory> parent;
    internal DateTimeOffset lastWrite;
    internal LazyCache<string> path;
    /// <summary>Gets the parent of this file (or None for root).</summary>
    /// <value>The memory directory (if any).</value>
    public FSharpOption<MemoryDirectory> Parent { get => parent; set
    {
        // Changing the parent changes where the file sits, so the cached path is dropped and
        // rebuilt on next read.
        parent = value;
        path.Invalidate();
        // A move counts as a write, so LastWrite is updated even though the bytes did not change.
        lastWrite = DateTimeOffset.Now;
    } }
    /// <summary>Gets the name of this file.</summary>
    /// <value>The name.</value>
    public string Name => name;
    /// <summary>Gets the computed path of this file./</summary>
    /// <value>The path.</value>
    public ReadOnlySpan<char> Path => path.Value;
    /// <summary>Gets the data of this file.</summary>
    /// <value>The data.</value>
    public byte[] Data => data;
    /// <summary>Gets when this file was created.</summary>
    /// <value>The created timestamp.</value>
    public DateTimeOffset Created => created;
    /// <summary>Gets when this file was last written.</summary>
    /// <value>The last write timestamp.</value>
    public DateTimeOffset LastWrite => lastWrite;
    /// <summary>Invalidates the computed path.</summary>
    public void InvalidatePath()
    {
        // A parent directory calls this when its own path changes, so the cached file path does
        // not go stale.
        path.Invalidate();
    }

    /// <summary>
    /// Attempts to read this file as a readable Stream.
    /// </summary>
    public Stream OpenRead => new MemoryStream(data);

    /// <summary>Gets the file-info of an in-memory file.</summary>
    /// <value>The resulting FileInfo object.</value>
    public FileInfo Info => new FileInfo(FilePath.Make(path.Value).Value, null, data.LongLength, created, null);

    /// <summary>Create an in-memory file from a physical one.</summary>
    /// <param name="path">The file path.</param>
    /// <returns>A new <see cref="MemoryFile"/>.</returns>
    public static MemoryFile FromPhysical(string path)
    {
        // Only the file name is kept; the folder part of the path is dropped, and the file has no
        // parent until one is set.
        var name = System.IO.Path.GetFileName(path);
        // The whole file is read into memory in one call, and I/O errors such as a missing file
        // pass straight through.
        var data = System.IO.File.ReadAllBytes(path);
        // Created is the time of loading, not the timestamp of the file on disk.
        return new MemoryFile(name, data, DateTimeOffset.Now);
    }

    /// <summary>Create an in-memory file from a physical one.</summary>
    /// <param name="path">The file path.</param>
    /// <returns>A new <see cref="MemoryFile"/>.</returns>
    public static FSharpAsync<MemoryFile> FromPhysicalAsync(string path)
    {
        // Delay defers the read until the async is run, and each run reads the file again.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<MemoryFile>(new FileSystemHelpers.DirectoryLoaders.ReadFileWithToken(path));
    }
}
