/*
 * Serves a MemoryDirectory tree through IFileProvider as a read-only provider. Lookups go through
 * resolve, which maps the empty path to the root entry and sends any other path to
 * MemoryEntry.Resolve. Listing, existence, info, reading and aliasing are answered from that tree,
 * while write, create, move and delete throw NotSupportedException after the disposal check.
 * MirrorAsync builds snapshots of another provider asynchronously, and Dispose runs under the gate
 * lock.
 */
namespace Vallavan.FileSystem;

using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Vallavan.Basis;


/// <summary>
/// A file provider for memory-backed data.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
[Sealed]
public sealed partial class MemoryFileProvider : IFileProvider, IDisposable
{
    /// <summary>
    /// Tree that OpenRead resolves file names against, while resolve and TryAlias use rootDir
    /// instead.
    /// </summary>
    internal MemoryDirectory root;
    internal PathComparison comparison;
    internal Lock gate;
    internal DateTimeOffset created;
    internal Uri resource;
    /// <summary>
    /// Read by checkDisposed; once true, every member that calls it throws ObjectDisposedException.
    /// </summary>
    internal bool disposed;
    internal MemoryEntry rootDir;

    /// <summary>
    /// Makes an in-memory snapshot of a provider.
    /// </summary>
    /// <param name="provider">The provider to mirror.</param>
    /// <returns>A mirrored version of the root directory against the provider.</returns>
    public static FSharpAsync<IFileProvider> MirrorAsync(IFileProvider provider)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<IFileProvider>(new FileSystemHelpers.DirectoryLoaders.LoadAndWrapProvider(provider));
    }

    /// <summary>
    /// Makes an in-memory snapshot of a path on this file provider.
    /// </summary>
    /// <param name="provider">The provider to mirror.</param>
    /// <param name="subpath">The path to mirror into a file provider.</param>
    /// <returns>A mirrored version of the root directory against the provider.</returns>
    public static FSharpAsync<IFileProvider> MirrorAsync(IFileProvider provider, FilePath subpath)
    {
        // An empty subpath mirrors the whole provider; otherwise the provider is descended first,
        // so the snapshot's root is the subpath itself.
        return string.Equals(subpath.item, "") ? MirrorAsync(provider) : MirrorAsync(IFileProviderExtensions2.Descend(provider, subpath));
    }
    /// <summary>
    /// Creates a new memory file provider around an existing structure.
    /// </summary>
    /// <param name="root">The root directory to mimic</param>
    /// <param name="comparison">The comparison to use for paths.</param>
    public static IFileProvider New(MemoryDirectory root, PathComparison comparison)
    {
        return new MemoryFileProvider(root, comparison);
    }

    void IDisposable.Dispose()
    {
        // The dispose action runs while holding gate, so concurrent Dispose calls are serialized.
        DefaultValueOperators.newLock<Unit>(gate, new FileSystemHelpers.DirectoryLoaders.DisposeProviderAction(this));
    }
    Uri IFileProvider.Address => resource;
    PathComparison IFileProvider.Comparison => comparison;
    IObservable<FileProviderEvent> IFileProvider.Observe(FilePath _path, PathRecursionDepth _recursion)
    {
        // Returns a sequence that never emits, so subscribers get no change events for any path or
        // depth.
        return Observable.Never<FileProviderEvent>();
    }
    FileProviderInfo IFileProvider.Info
    {
        get
        {
            IFileProvider @this = this;
            // Goes through this provider's own TryGet with an empty directory name, so it hits
            // checkDisposed; rootInfo is Some only when the result is the Directory case.
            FSharpOption<DirectoryInfo> rootInfo = @this.TryGet(FileName.NewDirectory(FilePath.NewFilePath(""))) is { Value: FileSystemInfo.Directory dir } ? FSharpOption<DirectoryInfo>.Some(dir.item) : null;
            return new FileProviderInfo(this.GetType(), "Memory", @this.Address, @this.Comparison, rootInfo, null, FSharpList<FileProviderInfo>.Empty);
        }
    }
    IEnumerable<FileName> IFileProvider.List(FilePath path, PathRecursionDepth recursion)
    {
        MemoryFileProvider @this = this;
        @this.checkDisposed();
        var entry = @this.resolve(path);
        // An unresolvable path yields an empty sequence instead of throwing.
        return entry is null ? SeqModule.Empty<FileName>() : entry.Value.Enumerate(recursion);
    }

    bool IFileProvider.Exists(FileName fileName)
    {
        MemoryFileProvider @this = this;
        @this.checkDisposed();
        return @this.resolve(fileName.Path) is not null;
    }
    FSharpOption<FileSystemInfo> IFileProvider.TryGet(FileName fileName)
    {
        MemoryFileProvider @this = this;
        @this.checkDisposed();
        var entry = @this.resolve(fileName.Path);
        // The requested kind must match the entry: Tag 0 is treated as a file, so a Tag 0 name
        // that resolves to a directory gives HasFile false against true and returns None, as does
        // a directory name that resolves to a file.
        if (entry is null || entry.Value.HasFile != (fileName.Tag is 0))
        {
            return null;
        }
        return FSharpOption<FileSystemInfo>.Some(entry.Value.Info);
    }
    Stream IFileProvider.OpenRead(FileName fileName)
    {
        MemoryFileProvider @this = this;
        @this.checkDisposed();
        // Only Tag 0 (file) names are read; directory names fall through to the exception below.
        if (fileName.Tag is 0)
        {
            // Resolves through root rather than resolve; a missing entry throws, and TryOpenRead
            // throws if the match is a directory.
            var entry = @this.root.Resolve(fileName);
            if (entry is null)
            {
                throw new Exception($"Could not resolve file {fileName.Name}");
            }
            return entry.Value.TryOpenRead;
        }
        throw new Exception($"Cannot open read strom from directory {fileName.Name}");
    }
    Stream IFileProvider.OpenWrite(FileName _fileName)
    {
        MemoryFileProvider @this = this;
        @this.checkDisposed();
        // Every mutating member checks disposal first, so a disposed provider reports
        // ObjectDisposedException rather than NotSupportedException.
        throw new NotSupportedException("Write not supported.");
    }
    void IFileProvider.Create(FileName _fileName)
    {
        MemoryFileProvider @this = this;
        @this.checkDisposed();
        throw new NotSupportedException("Create not supported.");
    }
    void IFileProvider.Move(FileName _fileName, FilePath _path)
    {
        MemoryFileProvider @this = this;
        @this.checkDisposed();
        throw new NotSupportedException("Move not supported.");
    }
    void IFileProvider.Delete(FileName _fileName, PathRecursionDepth _recursion)
    {
        MemoryFileProvider @this = this;
        @this.checkDisposed();
        throw new NotSupportedException("Delete not supported.");
    }

    FSharpOption<IFileProvider> IFileProvider.TryAlias(FileName fileName)
    {
        MemoryFileProvider @this = this;
        @this.checkDisposed();
        // A missing path yields a fresh empty provider stamped with this provider's created time;
        // a directory yields a provider over that same subtree node; a file yields None.
        return @this.rootDir.Resolve(fileName.Path) switch
        {
            null => FSharpOption<IFileProvider>.Some(new MemoryFileProvider(new MemoryDirectory("", created, comparison), comparison)),
            { Value: MemoryEntry.Directory dir } => FSharpOption<IFileProvider>.Some(new MemoryFileProvider(dir._dir, comparison)),
            _ => null
        };
    }

    internal FSharpOption<MemoryEntry> resolve(FilePath path)
    {
        // The empty path short-circuits to the root entry instead of being split into segments and
        // resolved.
        return string.Equals(path.item, "") ? FSharpOption<MemoryEntry>.Some(rootDir) : rootDir.Resolve(path);
    }
    internal void checkDisposed()
    {
        if(disposed) throw new ObjectDisposedException("MemoryFileProvider is disposed");
    }

}
