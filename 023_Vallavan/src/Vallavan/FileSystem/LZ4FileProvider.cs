/*
 * Decorates another file provider so file contents are LZ4-decoded on read and LZ4-encoded on
 * write at the configured level. Names, listing, metadata, events, moves and deletes pass straight
 * to the inner provider. Because TryGet delegates unchanged, reported file sizes are those of the
 * bytes the inner provider stores.
 */
namespace Vallavan.FileSystem;

using System;
using System.Collections.Generic;
using K4os.Compression.LZ4;
using K4os.Compression.LZ4.Streams;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

/// An extension file-provider that supports LZ4 compression transparently.
[Serializable]
public sealed partial class LZ4FileProvider : IFileProvider
{
    /// The provider to decorate with LZ4 compression support.
    internal IFileProvider innerProvider;

    /// The compression level to use when writing a file.
    internal LZ4Level level;

    /// Create a new LZ4FileProvider over the given base file provider.
    public static IFileProvider New(IFileProvider baseFileProvider) => new LZ4FileProvider(baseFileProvider);

    Uri IFileProvider.Address => innerProvider.Address;

    PathComparison IFileProvider.Comparison => innerProvider.Comparison;

    FileProviderInfo IFileProvider.Info
    {
        get
        {
            IFileProvider provider = this;
            // The inner provider's root directory is reused, and its info is listed as the only
            // child.
            return new FileProviderInfo(
                GetType(), "LZ4",
                provider.Address, provider.Comparison,
                innerProvider.Info.RootDirectory, null,
                FSharpList<FileProviderInfo>.Cons(innerProvider.Info, FSharpList<FileProviderInfo>.Empty));
        }
    }

    FSharpOption<FileSystemInfo> IFileProvider.TryGet(FileName fn) => innerProvider.TryGet(fn);

    bool IFileProvider.Exists(FileName fn) => innerProvider.Exists(fn);

    IObservable<FileProviderEvent> IFileProvider.Observe(FilePath path, PathRecursionDepth depth) => innerProvider.Observe(path, depth);

    IEnumerable<FileName> IFileProvider.List(FilePath path, PathRecursionDepth depth) => innerProvider.List(path, depth);

    void IFileProvider.Create(FileName fn) => innerProvider.Create(fn);

    void IFileProvider.Delete(FileName fn, PathRecursionDepth depth) => innerProvider.Delete(fn, depth);

    void IDisposable.Dispose() => innerProvider.Dispose();

    void IFileProvider.Move(FileName fn, FilePath path) => innerProvider.Move(fn, path);

    System.IO.Stream IFileProvider.OpenRead(FileName fn)
    {
        var stream = innerProvider.OpenRead(fn);
        try
        {
            // If setting up the decoder throws, the inner stream is disposed before rethrowing,
            // since nothing else holds it; on success it is handed to the LZ4 stream the caller
            // receives.
            return LZ4Stream.Decode(stream);
        }
        catch (Exception)
        {
            stream.Dispose();
            throw;
        }
    }

    System.IO.Stream IFileProvider.OpenWrite(FileName fn)
    {
        var stream = innerProvider.OpenWrite(fn);
        try
        {
            // Same cleanup rule as OpenRead: the inner write stream is disposed only when creating
            // the encoder fails.
            return LZ4Stream.Encode(stream, level);
        }
        catch (Exception)
        {
            stream.Dispose();
            throw;
        }
    }

    FSharpOption<IFileProvider> IFileProvider.TryAlias(FileName fn)
    {
        var alias = innerProvider.TryAlias(fn);
        if (alias == null) return FSharpOption<IFileProvider>.None;
        // An alias from the inner provider is wrapped again so files reached through it are
        // encoded and decoded too; a None from the inner provider passes through.
        return FSharpOption<IFileProvider>.Some(new LZ4FileProvider(alias.Value));
    }
}
