/*
 * Wraps another IFileProvider and keeps whole-file copies of selected files in a MemoryCache, so
 * repeated reads are served from memory. OpenRead is the only place entries are added: when
 * caching is on and the options' cacheFilter accepts the name, the backing file is read once into
 * a byte array and later reads share that array. Exists and TryGet check the cache before the
 * backing provider, and listing and observing always go to the backing provider. A gate lock
 * guards the byte and entry counters, the enabled flag and disposal. Writes, creates and moves are
 * refused while caching is on, and deletes also drop the affected entries. A small extension at
 * the end builds or extends a CompositeFileProvider.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Serilog.Events;
using Vallavan.Basis;

namespace Vallavan.FileSystem
{
    /// An 'IFileProvider' that follows its backing 'IFileProvider' strictly but caches the
    /// content of any files based on the FileNameFilter at MemoryCachedFileProviderOptions.
    [Serializable]
    public sealed partial class MemoryCachedFileProvider : IFileProvider, IDisposable
    {
        /// <summary>
        /// Supplies the backing provider, logger, cache filter and optional maximum size that every
        /// member reads.
        /// </summary>
        internal MemoryCachedFileProviderOptions options;
        internal bool copyMemory;
        internal System.Threading.Lock gate;
        /// <summary>
        /// Running total of the byte lengths of cached files, raised when an entry is created and
        /// lowered by that entry's eviction callback, both under gate.
        /// </summary>
        internal long memoryUsage;
        /// <summary>
        /// Number of live cache entries, kept in step with memoryUsage.
        /// </summary>
        internal int cacheEntryCount;
        internal bool isCacheEnabled;
        internal bool isDisposed;
        internal MemoryCache cache;

        /// Reference to this instance.
        public IFileProvider Provider => this;

        /// The backing 'IFileProvider'.
        public IFileProvider BackingProvider => options.fileProvider;

        /// Clears the cache.
        public void ClearCache()
        {
            checkDisposed();
            // After the compaction request, both counters are set to zero directly rather than
            // rebuilt from what is left in the cache.
            cache.Compact(100.0);
            memoryUsage = 0L;
            cacheEntryCount = 0;
            options.logger.Debug("Cleared memory cache for {fileProvider}.", options.fileProvider.Address);
        }

        /// The memory usage of the cache in bytes.
        public long CacheSize
        {
            get
            {
                checkDisposed();
                return memoryUsage;
            }
        }

        /// The number of cache entries.
        public int CacheEntryCount => cacheEntryCount;

        /// Indicates whether or not caching is active for this instance.
        public bool IsCacheEnabled
        {
            get => isCacheEnabled;
            // The change happens under gate, and nothing happens if the value is unchanged, so
            // setting the same value twice logs nothing and clears nothing.
            set => DefaultValueOperators.newLock(gate, FSharpFunc<Unit, Unit>.FromConverter(_ =>
            {
                if (value != isCacheEnabled)
                {
                    isCacheEnabled = value;
                    if (isCacheEnabled)
                    {
                        options.logger.Debug("Enabled memory cache for {fileProvider}.", options.fileProvider.Address);
                    }
                    else
                    {
                        options.logger.Debug("Disabled memory cache {fileProvider}.", options.fileProvider.Address);
                        // Turning caching off empties the cache, so turning it back on starts from
                        // fresh reads of the backing provider.
                        ClearCache();
                    }
                }
                return null;
            }));
        }

        /// Observes the contents of the specified directory for changes that are subsequently reported through
        /// the returned instance of 'IObservable'.
        public IObservable<FileProviderEvent> Observe(FilePath path, PathRecursionDepth recursion)
        {
            checkDisposed();
            return options.fileProvider.Observe(path, recursion);
        }

        /// Indirectly creates an instance of 'MemoryCachedFileProvider' through the provided
        /// options.
        public static IFileProvider New(MemoryCachedFileProviderOptions options)
        {
            return new MemoryCachedFileProvider(options);
        }

        void IDisposable.Dispose()
        {
            DefaultValueOperators.newLock(gate, FSharpFunc<Unit, Unit>.FromConverter(_ =>
            {
                if (!isDisposed)
                {
                    isDisposed = true;
                    // Disposal also disposes the backing provider, so the backing provider must
                    // not be used on its own after this wrapper is disposed.
                    Vallavan.Basis.Dispose.OfAggregate(new IDisposable[] { cache, options.fileProvider });
                    options.logger.Debug("Disposed memory cached file provider for backing file provider {fileProvider}.", options.fileProvider.Address);
                }
                return null;
            }));
        }

        Uri IFileProvider.Address => options.fileProvider.Address;

        PathComparison IFileProvider.Comparison => options.fileProvider.Comparison;

        FileProviderInfo IFileProvider.Info
        {
            get
            {
                IFileProvider provider = this;
                // For example, a maximum of 1000 gives "MemoryCache[Max=1000]", and no maximum
                // gives "MemoryCache[Max=]".
                string description = options.maxCacheSize != null
                    ? $"MemoryCache[Max={options.maxCacheSize.Value}]"
                    : "MemoryCache[Max=]";
                Uri address = provider.Address;
                PathComparison comparison = provider.Comparison;
                // The root directory is looked up through this provider's own TryGet, so a cached
                // entry for the empty path would be used before the backing provider.
                FSharpOption<FileSystemInfo> root = provider.TryGet(FileName.NewDirectory(FilePath.NewFilePath("")));
                FSharpOption<DirectoryInfo> rootDirectory =
                    root != null && root.Value is FileSystemInfo.Directory directory
                        ? FSharpOption<DirectoryInfo>.Some(directory.Item)
                        : null;
                // The backing provider's info is the only item in the list of inner providers,
                // which describes this wrapper as one layer over it.
                return new FileProviderInfo(GetType(), description, address, comparison, rootDirectory, null,
                    FSharpList<FileProviderInfo>.Cons(options.fileProvider.Info, FSharpList<FileProviderInfo>.Empty));
            }
        }

        IObservable<FileProviderEvent> IFileProvider.Observe(FilePath path, PathRecursionDepth recursion)
        {
            checkDisposed();
            return Observe(path, recursion);
        }

        IEnumerable<FileName> IFileProvider.List(FilePath path, PathRecursionDepth recursion)
        {
            checkDisposed();
            return options.fileProvider.List(path, recursion);
        }

        bool IFileProvider.Exists(FileName fileName)
        {
            checkDisposed();
            // A name with a cache entry counts as existing without asking the backing provider, so
            // a file that was read earlier is reported until its entry is evicted.
            if (containsKey(fileName))
            {
                return true;
            }
            return options.fileProvider.Exists(fileName);
        }

        FSharpOption<FileSystemInfo> IFileProvider.TryGet(FileName fileName)
        {
            checkDisposed();
            // When the file has a cache entry, the info stored with the cached bytes is returned
            // and the backing provider is not asked.
            FSharpOption<MemoryCachedFileInfo> entry = lookup(fileName);
            if (entry == null)
            {
                return options.fileProvider.TryGet(fileName);
            }
            return entry.Value.info;
        }

        Stream IFileProvider.OpenRead(FileName fileName)
        {
            checkDisposed();
            // Both conditions must hold: caching is enabled and the filter accepts this name.
            // Otherwise the read goes straight to the backing provider.
            if (isCacheEnabled && options.cacheFilter.Item.Invoke(fileName))
            {
                // Return the file from the cache, converting it to a 'MemoryStream'.
                MemoryCachedFileInfo entry = cache.GetOrCreate(fileName, createFactory =>
                {
                    // Entries expire five minutes after creation whether or not they are read, and
                    // NeverRemove keeps them from being evicted earlier under memory pressure.
                    createFactory.AbsoluteExpirationRelativeToNow = new TimeSpan(0, 5, 0); // 5 minutes.
                    createFactory.Priority = CacheItemPriority.NeverRemove;
                    // Each entry counts as 1 toward any size limit on the MemoryCache, whatever
                    // its byte length.
                    createFactory.Size = 1;
                    // Copy the file into a byte array before storing it in the cache. This way, we can allow parallel consumption later.
                    using Stream stream = options.fileProvider.OpenRead(fileName);
                    long length = stream.Length;
                    // The buffer is sized from the stream's reported Length, so the backing stream
                    // must report its length.
                    byte[] buffer = new byte[length];
                    // A single Read call may return fewer bytes than asked for, so Read is repeated
                    // until the buffer is full or the stream ends. The cast to int also limits how
                    // much can be read to int.MaxValue bytes.
                    int offset = 0;
                    while (offset < (int)length)
                    {
                        int read = stream.Read(buffer, offset, (int)length - offset);
                        if (read == 0)
                        {
                            break;
                        }
                        offset += read;
                    }
                    // The callback keeps the counters in step when the entry leaves the cache. A
                    // 4096-byte file lowers memoryUsage by 4096 and cacheEntryCount by 1.
                    createFactory.RegisterPostEvictionCallback((key, value, reason, state) =>
                    {
                        DefaultValueOperators.newLock(gate, FSharpFunc<Unit, Unit>.FromConverter(_ =>
                        {
                            memoryUsage = memoryUsage - length;
                            cacheEntryCount = cacheEntryCount - 1;
                            return null;
                        }));
                        if (options.logger.IsEnabled(LogEventLevel.Verbose))
                        {
                            options.logger.Verbose("Evicted cache entry ({length} bytes) in memory cached file provider ({fileProvider}) new usage is {memoryUsage} bytes.", length, options.fileProvider.Address, memoryUsage);
                        }
                    });
                    // Adding to the counters under gate matches the callback above. Caching a
                    // 4096-byte file into an empty cache gives memoryUsage 4096 and
                    // cacheEntryCount 1.
                    DefaultValueOperators.newLock(gate, FSharpFunc<Unit, Unit>.FromConverter(_ =>
                    {
                        memoryUsage = memoryUsage + length;
                        cacheEntryCount = cacheEntryCount + 1;
                        return null;
                    }));
                    copyMemory = true;
                    // Exceeding maxCacheSize only writes a verbose log line here and does not
                    // evict anything. The logged soft limit is 80 percent of the maximum, so a
                    // maximum of 1000 logs 800.
                    if (options.logger.IsEnabled(LogEventLevel.Verbose) && options.maxCacheSize != null && memoryUsage > options.maxCacheSize.Value)
                    {
                        options.logger.Verbose("Cache size of {memoryUsage} has exceeded the limit of {memoryUsageLimit} soft-limited to {memoryUsageLimit}.", memoryUsage, options.maxCacheSize.Value, (ulong)(options.maxCacheSize.Value * 0.8));
                    }
                    return new MemoryCachedFileInfo(fileName, buffer);
                });
                // A read-only MemoryStream over the shared buffer lets many readers use the same
                // cached bytes at once without copying them, and none can change them.
                MemoryStream result = new MemoryStream(entry.data, false);
                result.Position = 0L;
                return result;
            }
            options.logger.Verbose("Cache miss for {path}.", fileName.Name);
            return options.fileProvider.OpenRead(fileName);
        }

        Stream IFileProvider.OpenWrite(FileName fileName)
        {
            checkDisposed();
            if (isCacheEnabled)
            {
                // Writes are refused while caching is on, so cached bytes cannot change through
                // this provider without the cache noticing.
                throw new InvalidOperationException("Create/Update/Delete operations are not supported for this file provider while caching is enabled.");
            }
            return options.fileProvider.OpenWrite(fileName);
        }

        void IFileProvider.Create(FileName fileName)
        {
            checkDisposed();
            if (isCacheEnabled)
            {
                throw new InvalidOperationException("Create/Update/Delete operations are not supported for this file provider while caching is enabled.");
            }
            options.fileProvider.Create(fileName);
        }

        void IFileProvider.Move(FileName sourceFileName, FilePath targetFilePath)
        {
            checkDisposed();
            if (isCacheEnabled)
            {
                throw new InvalidOperationException("Create/Update/Delete operations are not supported for this file provider while caching is enabled.");
            }
            options.fileProvider.Move(sourceFileName, targetFilePath);
        }

        void IFileProvider.Delete(FileName fileName, PathRecursionDepth depth)
        {
            checkDisposed();
            if (isCacheEnabled)
            {
                // A single file deleted with depth exactly 0 only needs its own entry removed, and
                // other entries stay.
                if (!fileName.IsDirectory && depth.IsSpecific && depth.Item == 0u)
                {
                    // The delete and the cache removal happen only when the backing provider
                    // reports the file exists, so deleting a missing file does nothing.
                    if (options.fileProvider.Exists(fileName))
                    {
                        options.fileProvider.Delete(fileName, depth);
                        cache.Remove(fileName);
                    }
                }
                else if (options.fileProvider.Exists(fileName))
                {
                    options.fileProvider.Delete(fileName, depth);
                    ClearCache();
                }
            }
            else
            {
                options.fileProvider.Delete(fileName, depth);
            }
        }

        FSharpOption<IFileProvider> IFileProvider.TryAlias(FileName fileName)
        {
            checkDisposed();
            // Returns none, so this provider never offers an alias for any name.
            return null;
        }

        /// <summary>
        /// Returns none when the key is not cached. A hit is cast to MemoryCachedFileInfo, which is
        /// the only type OpenRead stores.
        /// </summary>
        internal FSharpOption<MemoryCachedFileInfo> lookup<TKey>(TKey key)
        {
            if (cache.TryGetValue(key, out object value))
            {
                return FSharpOption<MemoryCachedFileInfo>.Some((MemoryCachedFileInfo)value);
            }
            return null;
        }

        internal bool containsKey<TKey>(TKey key)
        {
            return lookup(key) != null;
        }
    }

    public static partial class IFileProviderExtensions3
    {
        /// <summary>
        /// If the provider is already a CompositeFileProvider it is changed in place and returned,
        /// with the extra provider put at the front of its list.
        /// </summary>
        public static IFileProvider Compose(IFileProvider @this, IFileProvider extraFileProvider)
        {
            if (@this is CompositeFileProvider current)
            {
                current.providers = FSharpList<IFileProvider>.Cons(extraFileProvider, current.providers);
                return @this;
            }
            // Otherwise a new composite is made that accepts every name. The original is added
            // first and the extra provider second, so the extra provider ends up at the front of
            // the list.
            CompositeFileProvider newComposite = new CompositeFileProvider(FileNameFilter.Accept, new Uri("urn:composite"));
            newComposite.providers = FSharpList<IFileProvider>.Cons(@this, newComposite.providers);
            newComposite.providers = FSharpList<IFileProvider>.Cons(extraFileProvider, newComposite.providers);
            return newComposite;
        }
    }
}
