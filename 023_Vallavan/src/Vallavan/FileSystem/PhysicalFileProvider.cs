/*
 * Exposes a directory tree on disk through provider-relative names: each relative path is combined
 * with the root, and the result is checked to lie under the root before any disk call. Public
 * operations check disposal first; Exists, List and TryGet then consult the access token for read
 * control, and names are then passed through the file-name filter, with rejected names reading as
 * absent. Watching is delegated to FileSystemObservable. Aliases are new providers rooted deeper
 * in the tree that reuse the same options.
 */
namespace Vallavan.FileSystem;

using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;

/// Represents a file provider implementation working on an underlying local or network file-system.
[Serializable]
public sealed partial class PhysicalFileProvider : IFileProvider, IDisposable
{
    /// The options passed at instantiation using the defined PhysicalFileProvider.New.
    internal PhysicalFileProviderOptions options;
    /// The root directory of the provider.
    internal FilePath root;
    /// The filter used to match file names.
    internal FileNameFilter filter;
    /// The access token used for accessing underlaying resources.
    internal IAccessControlToken accessToken;
    /// The logger.
    internal ILogger logger;
    /// The string comparison at physical file level.
    internal PathComparison comparison;
    /// Whether the instance has been disposed.
    internal bool isDisposed;

    public static IFileProvider New(PhysicalFileProviderOptions options) => new PhysicalFileProvider(options);

    /// The root directory of the physical file provider.
    public FilePath Root => root;

    /// Converts the given path to the physical counterpart combined with the root of the provider, e.g.
    ///   A := provider.Root.Combine fileName.ParentPath
    ///   provider.Physical(fileName).ParentPath = A
    public FilePath ToPhysical(FilePath path) => CombineWithRoot(path);

    // IFileProvider
    Uri IFileProvider.Address => root.FileUri;

    FileProviderInfo IFileProvider.Info
    {
        get
        {
            IFileProvider provider = this;
            // The empty directory path resolves to the root itself, so this reports the root's
            // DirectoryInfo, or None when the root doesn't exist or the filter rejects it.
            FSharpOption<DirectoryInfo> rootDirectory =
                provider.TryGet(FileName.NewDirectory(FilePath.NewFilePath(""))) is { Value: FileSystemInfo.Directory directory }
                    ? FSharpOption<DirectoryInfo>.Some(directory.item)
                    : FSharpOption<DirectoryInfo>.None;
            return new FileProviderInfo(
                GetType(), "Physical[" + root.item + "]",
                provider.Address, provider.Comparison,
                rootDirectory, null, FSharpList<FileProviderInfo>.Empty);
        }
    }

    PathComparison IFileProvider.Comparison => comparison;

    IObservable<FileProviderEvent> IFileProvider.Observe(FilePath path, PathRecursionDepth recursion)
    {
        checkDisposed();
        if (((IFileProvider)this).Exists(FileName.NewDirectory(path)))
        {
            // The watcher gets the physical path, its stream ends at the Dispose event, and each
            // remaining event is mapped back to provider terms by Map. A directory that doesn't
            // exist or fails the filter yields an empty stream.
            return FileSystemObservable.Create(CombineWithRoot(path), recursion, options.accessControlToken, options.logger)
                .TakeWhile(fileSystemEvent => !fileSystemEvent.Equals(FileSystemEvent.Dispose))
                .Select(fileSystemEvent => ((IFileProvider)this).Map(fileSystemEvent));
        }
        return Observable.Empty<FileProviderEvent>();
    }

    bool IFileProvider.Exists(FileName fileName)
    {
        checkDisposed();
        // The access token is consulted before the filter, so it sees every name, including ones
        // the filter would reject.
        accessToken.CheckControl(AccessControl.Read, fileName.Name);
        if (accepts(fileName))
        {
            // Directory and file names are checked with the matching System.IO call, so a file
            // sitting at a directory name's path reports false, and vice versa.
            return fileName.IsDirectory
                ? System.IO.Directory.Exists(resolve(fileName._directoryPath.item))
                : System.IO.File.Exists(resolve(fileName._filePath.item));
        }
        return false;
    }

    IEnumerable<FileName> IFileProvider.List(FilePath path, PathRecursionDepth depth)
    {
        checkDisposed();
        accessToken.CheckControl(AccessControl.Read, path.item);
        // Resolved before the deferred listFiles iterator, so the disposal check, access check and
        // root validation run at the call rather than on first enumeration.
        var baseDir = resolve(path.item);
        return listFiles();

        IEnumerable<FileName> listFiles()
        {
            // Yield sub-directory and sub-file elements.
            foreach (var (fp, _) in enumerateFiles(baseDir, depth))
            {
                // Entries are filtered one by one; a rejected entry is dropped without ending the
                // listing.
                if (accepts(fp.FileName()))
                {
                    yield return fp.FileName();
                }
            }
        }
    }

    FSharpOption<FileSystemInfo> IFileProvider.TryGet(FileName fileName)
    {
        checkDisposed();
        accessToken.CheckControl(AccessControl.Read, fileName.Name);
        if (accepts(fileName))
        {
            if (!fileName.IsDirectory)
            {
                var path = fileName._filePath;
                var physicalFile = new System.IO.FileInfo(resolve(path.item));
                if (!physicalFile.Exists) return FSharpOption<FileSystemInfo>.None;
                // The info keeps the relative path and records the full physical path alongside
                // it, with size and last write time read from disk.
                var info = new FileInfo(
                    path, FSharpOption<FilePath>.Some(FilePath.New(physicalFile.FullName)),
                    physicalFile.Length, new DateTimeOffset(physicalFile.LastWriteTime), null);
                return FSharpOption<FileSystemInfo>.Some(FileSystemInfo.NewFile(info));
            }
            else
            {
                var path = fileName._directoryPath;
                var physicalDirectory = new System.IO.DirectoryInfo(resolve(path.item));
                if (!physicalDirectory.Exists) return FSharpOption<FileSystemInfo>.None;
                // Directories carry no size: only the relative path, the physical path and the
                // last write time.
                var info = new DirectoryInfo(
                    path, FSharpOption<FilePath>.Some(FilePath.New(physicalDirectory.FullName)),
                    new DateTimeOffset(physicalDirectory.LastWriteTime), null);
                return FSharpOption<FileSystemInfo>.Some(FileSystemInfo.NewDirectory(info));
            }
        }
        return FSharpOption<FileSystemInfo>.None;
    }

    FSharpOption<IFileProvider> IFileProvider.TryAlias(FileName fileName)
    {
        checkDisposed();
        if (accepts(fileName))
        {
            if (!fileName.IsDirectory) return FSharpOption<IFileProvider>.None;
            var path = fileName._directoryPath;
            try
            {
                // Every option but the root is copied, so the alias keeps the filter, access
                // token, logger and overwrite settings while being rooted at the combined path.
                var aliasOptions = new PhysicalFileProviderOptions(
                    CombineWithRoot(path),
                    options.shouldEnsureExists, options.allowOverwrite, options.fileFilter,
                    options.readOptions, options.writeOptions, options.accessControlToken, options.logger);
                return FSharpOption<IFileProvider>.Some(new PhysicalFileProvider(aliasOptions));
            }
            catch (Exception ex)
            {
                // A combined path failing root validation throws inside the try, so such failures
                // are logged and turned into None instead of propagating.
                logger.Warning(ex, "TryAlias failure for root {root} with alias {alias}.", root.item, fileName.Name);
                return FSharpOption<IFileProvider>.None;
            }
        }
        return FSharpOption<IFileProvider>.None;
    }

    // Internal logic

    internal void checkDisposed()
    {
        // The root path serves as the exception's object name.
        if (isDisposed) throw new ObjectDisposedException(root.item);
    }

    internal void validateResolvedPath(string path)
    {
        // Tag 1 selects case-insensitive matching; any other comparison matches case exactly.
        var stringComparison = comparison.Tag == 1
            ? StringComparison.InvariantCultureIgnoreCase
            : StringComparison.InvariantCulture;
        // Prefix check against the root string, ending at a separator (so root "C:\data" does not
        // admit "C:\data2"); a resolved path outside the root is logged and rejected with an
        // exception, so no provider call reaches outside the root.
        if (root.item.Length > 0 && path.StartsWith(root.item, stringComparison)
            && (path.Length == root.item.Length
                || PathSyntax.IsPathSeparatorChar(root.item[root.item.Length - 1])
                || PathSyntax.IsPathSeparatorChar(path[root.item.Length])))
        {
            // For root C:\data, the path C:\data passes by equal length and C:\data\a passes
            // because the next character is a separator. A root ending in a separator passes on
            // the prefix alone, and an empty root rejects every path.
            return; // Validated; critical safety check.
        }
        logger.Error("Resolved path outside scope of physical file provider:\n{path}", path);
        throw new Exception($"Critical error: resolved physical path outside scope of file provider\n  ProviderRoot={root.item}\n   ResolvedPath={path}");
    }

    internal string check(string path)
    {
        // Returns its input unchanged so validation can sit inside an expression, as resolve uses
        // it.
        validateResolvedPath(path);
        return path;
    }

    /// <summary>
    /// Combines with the root and validates in one step; every disk access in this class goes
    /// through here or through CombineWithRoot.
    /// </summary>
    internal string resolve(string path) => check(root.Combine(path).item);

    internal FilePath CombineWithRoot(FilePath path)
    {
        // OptionModule.GetValue throws when TryCombine gives None, so a path that cannot be
        // combined fails here and never reaches validation.
        var combined = OptionModule.GetValue(root.TryCombine(path));
        validateResolvedPath(combined.item);
        return combined;
    }

    /// <summary>
    /// Drops the root and one separator character, e.g. root C:\data and C:\data\a\b.txt give
    /// a\b.txt. The input must start with the root plus a separator; otherwise the cut lands in the
    /// wrong place or Substring throws.
    /// </summary>
    internal FilePath resolveOutput(FilePath path) => FilePath.New(path.item.Substring(root.item.Length + 1));

    internal bool accepts(FileName fileName) => filter.item.Invoke(fileName);
}
