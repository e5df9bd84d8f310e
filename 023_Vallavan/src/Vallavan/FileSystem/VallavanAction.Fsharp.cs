/*
 * Helpers over IFileProvider that find a provider's root path, scope a provider to a subpath, and
 * open an LZ4-compressed write stream.
 */
using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using K4os.Compression.LZ4;
using K4os.Compression.LZ4.Streams;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem
{
    [AutoOpen]
    public static partial class IFileProviderExtensions2
    {
        /// <summary>
        /// Physical providers yield their root directly; others are asked for the directory at the
        /// empty path, and null (None) results if none exists.
        /// </summary>
        public static FSharpOption<FilePath> TryGetRootPath(IFileProvider provider) => provider is PhysicalFileProvider physical ? FSharpOption<FilePath>.Some(physical.root) : IFileProviderExtensions.TryGetDirectory(provider, FileName.NewDirectory(FilePath.NewFilePath(""))) is { } directory ? FSharpOption<FilePath>.Some(directory.Value.Path) : null;

        /// <summary>
        /// An empty path returns the provider itself instead of wrapping it.
        /// </summary>
        public static IFileProvider Descend(IFileProvider @this, FilePath path) => string.Equals(path.Item, "") ? @this : new DownFileProvider(@this, path);

        /// <summary>
        /// Level defaults to L00_FAST; leaveOpen false means disposing the encoder also closes the
        /// truncated file stream.
        /// </summary>
        public static System.IO.Stream OpenLz4Stream(IFileProvider @this, FileName fileName, [OptionalArgument] FSharpOption<LZ4Level> level) => LZ4Stream.Encode(IFileProviderExtensions.OpenWriteTruncated(@this, fileName), level != null ? level.Value : LZ4Level.L00_FAST, 0, false);
    }
}
