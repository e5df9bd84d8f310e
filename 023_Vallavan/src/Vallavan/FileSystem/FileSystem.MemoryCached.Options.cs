/*
 * Sets up a memory-cached provider. The options record fills a null filter and logger with
 * defaults, and each cached file keeps its bytes with a file info made when it is cached. The
 * provider starts with a lock, an empty MemoryCache and caching switched on. The extension methods
 * build or compose providers from these.
 */
using System;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem
{
    /// Options of a 'MemoryCachedFileProvider': the backing provider, which files to cache, a
    /// logger and an optional cache size (in bytes) that is reported when exceeded.
    [Serializable]
    public sealed record MemoryCachedFileProviderOptions
    {
        internal IFileProvider fileProvider;
        internal FileNameFilter cacheFilter;
        internal Serilog.ILogger logger;
        internal FSharpOption<long> maxCacheSize;

        public MemoryCachedFileProviderOptions(IFileProvider fileProvider, FileNameFilter cacheFilter, Serilog.ILogger logger, FSharpOption<long> maxCacheSize)
        {
            this.fileProvider = fileProvider;
            // A null filter becomes Accept, so every name is cached.
            this.cacheFilter = cacheFilter ?? FileNameFilter.Accept;
            // A null logger becomes Logger.None, which discards events.
            this.logger = logger ?? Serilog.Core.Logger.None;
            // None is kept; no size default is applied.
            this.maxCacheSize = maxCacheSize;
        }

        public IFileProvider FileProvider => fileProvider;
        public FileNameFilter CacheFilter => cacheFilter;
        public Serilog.ILogger Logger => logger;
        public FSharpOption<long> MaxCacheSize => maxCacheSize;
    }

    /// A cached file: its name, its content and the file info served for it.
    [Serializable]
    public sealed class MemoryCachedFileInfo
    {
        internal FileName fileName;
        internal byte[] data;
        internal FSharpOption<FileSystemInfo> info;

        public MemoryCachedFileInfo(FileName fileName, byte[] data)
        {
            this.fileName = fileName;
            // The array is kept by reference, so later writes to it change the cached content.
            this.data = data;
            // Computed once: length from the array, write time from the moment of caching, no
            // physical path or version; data must not be null.
            info = FSharpOption<FileSystemInfo>.Some(FileSystemInfo.NewFile(new FileInfo(fileName.Path, null, data.LongLength, DateTimeOffset.Now, null)));
        }

        public FileName FileName => fileName;
        public byte[] Data => data;
    }

    public sealed partial class MemoryCachedFileProvider
    {
        public MemoryCachedFileProvider(MemoryCachedFileProviderOptions options)
        {
            this.options = options;
            gate = new System.Threading.Lock();
            // Default MemoryCacheOptions set no size limit on the cache itself.
            cache = new MemoryCache(new MemoryCacheOptions());
            isCacheEnabled = true;
        }

        internal void checkDisposed()
        {
            if (isDisposed) throw new ObjectDisposedException(nameof(MemoryCachedFileProvider));
        }
    }

    public static partial class IFileProviderExtensions3
    {
        /// Puts a memory cache over the provider for the files the filter accepts.
        public static IFileProvider AddMemoryCache(IFileProvider @this, FileNameFilter cacheFilter, Serilog.ILogger logger, [OptionalArgument] FSharpOption<long> maxCacheSize) =>
            MemoryCachedFileProvider.New(new MemoryCachedFileProviderOptions(@this, cacheFilter, logger, maxCacheSize));

        /// <summary>
        /// Forwards to Compose, as CompositeFileProvider does.
        /// </summary>
        public static IFileProvider __ncb039b0fb65402918118cdc5(IFileProvider @this, IFileProvider extraFileProvider) => Compose(@this, extraFileProvider);
    }
}
