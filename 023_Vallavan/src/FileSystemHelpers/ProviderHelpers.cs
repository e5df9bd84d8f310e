/*
 * Adapts file-provider logic to F# function values and hashes file-system events.
 * FileSystemEventHashing folds an event's tag into the hash of its payload. The DownFileProvider
 * helpers wrap resolveInput and resolveOutput as FSharpFunc values, so paths can be mapped inside
 * FileName values and FileProviderEvents. The UpFileProvider helpers re-root wrapped paths through
 * resolvePath and resolveFileName, both for single lookups and for lazily produced listings. Each
 * helper holds only its provider and calls into it at invoke time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

namespace FileSystemHelpers
{
    /// <summary>
    /// Hashing of FileSystemEvent values; each case hashes its args and mixes in its tag.
    /// </summary>
    internal static class FileSystemEventHashing
    {
        /// <summary>
        /// The payload is hashed with the supplied comparer, so the caller's equality rules apply
        /// to the item; a case not matched below hashes a null payload.
        /// </summary>
        internal static int GetHashWithComparer(IEqualityComparer comp, FileSystemEvent @this, Unit unitVar)
        {
            object payload = @this switch
            {
                FileSystemEvent.Created c => c.item,
                FileSystemEvent.Changed c => c.item,
                FileSystemEvent.Renamed c => c.item,
                FileSystemEvent.Deleted c => c.item,
                FileSystemEvent.Error e => e.item,
                _ => null,
            };
            int tag = @this.Tag;
            // Computed as constant + (payload hash + (tag << 6) + (tag >> 2)); for tag 4 the tag
            // part is 256 + 1 = 257, for tag 0 it adds nothing.
            return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, payload) + ((tag << 6) + (tag >> 2)));
        }
    }

    /// <summary>
    /// Path mappings of DownFileProvider: inputs get the down path prepended, outputs lose it.
    /// </summary>
    internal static class DownFileProviderHelpers
    {
        /// <summary>
        /// Base of the resolveInput forwarders: it keeps the provider and calls resolveInput on
        /// every Invoke, so no result is captured ahead of time.
        /// </summary>
        internal abstract class ResolveInput(DownFileProvider provider) : FSharpFunc<FilePath, FilePath>
        {
            public override FilePath Invoke(FilePath path) => provider.resolveInput(path);
        }

        /// <summary>
        /// These seven sealed types add no behaviour to ResolveInput and differ only in their type
        /// names.
        /// </summary>
        internal sealed class ResolveInputPathMapper(DownFileProvider provider) : ResolveInput(provider);
        internal sealed class ResolveInputPathForwarder(DownFileProvider provider) : ResolveInput(provider);
        internal sealed class ResolveInputPathAdapter(DownFileProvider provider) : ResolveInput(provider);
        internal sealed class ResolveInputPathWrapper(DownFileProvider provider) : ResolveInput(provider);
        internal sealed class ResolveInputPathRelay(DownFileProvider provider) : ResolveInput(provider);
        internal sealed class ResolveInputPathDelegate(DownFileProvider provider) : ResolveInput(provider);
        internal sealed class ResolveInputPathConverter(DownFileProvider provider) : ResolveInput(provider);

        internal sealed class ResolveOutputForwarder(DownFileProvider provider) : FSharpFunc<FilePath, FilePath>
        {
            public override FilePath Invoke(FilePath path) => provider.resolveOutput(path);
        }

        /// <summary>
        /// Works with any path function, not only a provider's, applying it to the path inside a
        /// FileName through FileNameModule.Map.
        /// </summary>
        internal sealed class MapFileNameMapper(FSharpFunc<FilePath, FilePath> resolveOutput) : FSharpFunc<FileName, FileName>
        {
            public override FileName Invoke(FileName fileName) => FileNameModule.Map(resolveOutput, fileName);
        }

        internal sealed class MapEventOutputMapper(DownFileProvider provider) : FSharpFunc<FileProviderEvent, FileProviderEvent>
        {
            /// <summary>
            /// A new ResolveOutputForwarder is made for each event; it holds only the provider.
            /// </summary>
            public override FileProviderEvent Invoke(FileProviderEvent ev) => FileProviderEvents.mapPath(new ResolveOutputForwarder(provider), ev);
        }
    }

    /// <summary>
    /// Path mappings of UpFileProvider: the wrapped provider's paths appear under the context path.
    /// </summary>
    internal static class UpFileProviderHelpers
    {
        internal sealed class ResolvePath(UpFileProvider provider) : FSharpFunc<FilePath, FilePath>
        {
            public override FilePath Invoke(FilePath path) => provider.resolvePath(path);
        }

        internal sealed class MapEventPathMapper(UpFileProvider provider) : FSharpFunc<FileProviderEvent, FileProviderEvent>
        {
            public override FileProviderEvent Invoke(FileProviderEvent ev) => FileProviderEvents.mapPath(new ResolvePath(provider), ev);
        }

        /// <summary>
        /// Asks the wrapped provider and moves the answer's path under the context path.
        /// </summary>
        internal static FSharpOption<FileSystemInfo> TryGetResolvedInfo(UpFileProvider provider, FileName fileName)
        {
            // The wrapped provider is asked with the caller's name unchanged; only the returned
            // path is re-rooted.
            var result = provider.fileProvider.TryGet(fileName);
            if (result is null) return null;
            // Only the logical path goes through resolvePath; physical path, length, write time
            // and version are copied, and a result of any other case is returned as it was.
            return result.Value switch
            {
                FileSystemInfo.Directory d => FSharpOption<FileSystemInfo>.Some(FileSystemInfo.NewDirectory(new Vallavan.FileSystem.DirectoryInfo(
                    provider.resolvePath(d.item.dirPath), d.item.dirPhysicalPath, d.item.dirLastWriteTime, d.item.dirVersion))),
                FileSystemInfo.File f => FSharpOption<FileSystemInfo>.Some(FileSystemInfo.NewFile(new Vallavan.FileSystem.FileInfo(
                    provider.resolvePath(f.item.filePath), f.item.physicalFilePath, f.item.fileLength, f.item.lastWriteTime, f.item.fileVersion))),
                _ => result,
            };
        }

        /// <summary>
        /// The listing of an UpFileProvider: at its root the context directory (and, depth
        /// permitting, the wrapped contents under it); below it the wrapped listing, re-rooted.
        /// </summary>
        internal sealed class ResolvedFileSequence(UpFileProvider provider, FilePath path, PathRecursionDepth depth, IEnumerator<FileName> inner, IEnumerator<FileName> outer, int pc, FileName current) : IEnumerable<FileName>
        {
            /// <summary>
            /// Builds a new iterator on each call from provider, path and depth, so every
            /// enumeration lists the wrapped provider again, and nothing runs before the first
            /// MoveNext.
            /// </summary>
            public IEnumerator<FileName> GetEnumerator()
            {
                // Lists the wrapped provider lazily and maps each name into this provider's
                // namespace with resolveFileName.
                IEnumerable<FileName> Mapped(FilePath innerPath, PathRecursionDepth innerDepth)
                {
                    foreach (var name in provider.fileProvider.List(innerPath, innerDepth))
                        yield return provider.resolveFileName(name);
                }
                IEnumerable<FileName> Run()
                {
                    // A resolveInput result that is neither _Root nor Sub yields an empty listing.
                    switch (provider.resolveInput(FileName.NewDirectory(path)))
                    {
                        case MappedFileName._Root:
                            yield return FileName.NewDirectory(provider.contextPath);
                            // A finite depth of 0 stops at the context directory; any other depth
                            // also lists the wrapped root, passing depth.Up.
                            if (depth.IsInfinite || depth.item != 0u)
                                foreach (var name in Mapped(FilePath.NewFilePath(""), depth.Up)) yield return name;
                            break;
                        case MappedFileName.Sub sub:
                            // Below the context directory the wrapped listing uses the sub path
                            // with the depth unchanged.
                            foreach (var name in Mapped(sub.item.Path, depth)) yield return name;
                            break;
                    }
                }
                return Run().GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }

    /// <summary>
    /// Helpers of LoggingFileProvider.
    /// </summary>
    internal static class LoggingFileProviderHelpers
    {
        /// <summary>
        /// An alias of a logging provider logs as well.
        /// </summary>
        internal static FSharpOption<IFileProvider> TryAlias(LoggingFileProvider provider, FileName fileName, Unit unitVar) =>
            provider.impl.TryAlias(fileName) is { Value: var alias }
                ? FSharpOption<IFileProvider>.Some(new LoggingFileProvider(alias, provider.logger, provider.canDisableLogging))
                : null;
    }
}
