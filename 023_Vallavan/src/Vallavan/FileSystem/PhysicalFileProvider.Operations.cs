/*
 * Serves a directory on disk as a provider. The constructor fixes the full root path, the name
 * filter, the access token and the logger. Each operation first checks disposal, then asks the
 * access token for the matching kind of control, then applies the filter, and only then resolves
 * the provider name to a physical path and touches the disk. Enumeration walks directories
 * breadth-first and returns root-relative entries. A separate helper forwards FileSystemWatcher
 * events to an observer until its subscription is disposed.
 */
namespace Vallavan.FileSystem;

using System;
using System.Collections.Generic;
using System.IO;
using System.Reactive.Disposables;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;

public sealed partial class PhysicalFileProvider
{
    /// An entry found under the root, named relative to the root.
    internal readonly record struct PhysicalEntry(FilePath Path, bool IsDirectory)
    {
        public Vallavan.FileSystem.FileName FileName() => IsDirectory ? Vallavan.FileSystem.FileName.NewDirectory(Path) : Vallavan.FileSystem.FileName.NewFile(Path);
    }

    public PhysicalFileProvider(PhysicalFileProviderOptions options)
    {
        this.options = options;
        // The root becomes a full path without a trailing separator, so "data/" and "data" yield
        // the same root.
        var full = System.IO.Path.TrimEndingDirectorySeparator(System.IO.Path.GetFullPath(options.rootPath.item));
        // Existence is checked only when the options ask for it; otherwise a missing root is
        // accepted here.
        if (options.shouldEnsureExists && !Directory.Exists(full))
            throw new DirectoryNotFoundException("Root directory of physical file provider not found: " + full);
        root = FilePath.New(full);
        filter = options.fileFilter ?? FileNameFilter.Accept;
        accessToken = options.accessControlToken;
        // Without a logger, messages go to Serilog's silent logger.
        logger = options.logger ?? Serilog.Core.Logger.None;
        comparison = PathComparison.Platform;
    }

    /// Lists the entries below baseDir (a physical path) down to the given depth.
    internal IEnumerable<(PhysicalEntry, System.IO.FileSystemInfo)> enumerateFiles(string baseDir, PathRecursionDepth depth)
    {
        // A missing base directory yields no entries instead of throwing.
        if (!Directory.Exists(baseDir)) yield break;
        // This queue holds directories with their level below baseDir, which itself is level 0.
        var pending = new Queue<(string, int)>();
        pending.Enqueue((baseDir, 0));
        while (pending.Count > 0)
        {
            var (dir, level) = pending.Dequeue();
            foreach (var info in new System.IO.DirectoryInfo(dir).EnumerateFileSystemInfos())
            {
                // Every found path goes through validateResolvedPath before an entry is made from
                // it.
                validateResolvedPath(info.FullName);
                bool isDirectory = info is System.IO.DirectoryInfo;
                var entry = new PhysicalEntry(resolveOutput(FilePath.New(info.FullName)), isDirectory);
                // Every entry is yielded whether or not the filter accepts it. The filter decides
                // only whether a directory is descended into.
                yield return (entry, info);
                // Bottom descends at any level. With DownTo n, directories found at levels 0 to
                // n-1 are queued: DownTo 0 lists baseDir's children only, and DownTo 1 lists its
                // children and grandchildren.
                if (isDirectory && (depth.IsBottom || level < (int)depth.Item) && accepts(entry.FileName()))
                    pending.Enqueue((info.FullName, level + 1));
            }
        }
    }

    Stream IFileProvider.OpenRead(FileName fileName)
    {
        // The order is disposal, then access, then filter, so each failure throws before the disk
        // is touched.
        checkDisposed();
        accessToken.CheckControl(AccessControl.Read, fileName.Name);
        // Directories and filtered-out names both look like missing files to the caller.
        if (fileName.IsDirectory || !accepts(fileName))
            throw new FileNotFoundException("File not accessible through physical file provider.", fileName.Name);
        var path = resolve(fileName._filePath.item);
        // Custom FileStreamOptions are used when they are set; otherwise the file is opened with
        // File.OpenRead.
        return options.readOptions is { Value: var readOptions } ? new FileStream(path, readOptions) : File.OpenRead(path);
    }

    Stream IFileProvider.OpenWrite(FileName fileName)
    {
        checkDisposed();
        accessToken.CheckControl(AccessControl.Write, fileName.Name);
        if (fileName.IsDirectory || !accepts(fileName))
            throw new IOException("File not writable through physical file provider: " + fileName.Name);
        var path = resolve(fileName._filePath.item);
        // Missing parent directories are created first, so writing a/b/c.txt needs no earlier
        // Create of a/b.
        Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
        if (options.writeOptions is { Value: var writeOptions })
            return new FileStream(path, writeOptions);
        // allowOverwrite chooses Create, which truncates an existing file, or CreateNew, which
        // throws IOException when the file exists. Other readers may still open the file while it
        // is written.
        return new FileStream(path, options.allowOverwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write, FileShare.Read);
    }

    void IFileProvider.Move(FileName source, FilePath target)
    {
        checkDisposed();
        // The source needs Move control and the target path needs Write control.
        accessToken.CheckControl(AccessControl.Move, source.Name);
        accessToken.CheckControl(AccessControl.Write, target.item);
        if (!accepts(source)) throw new FileNotFoundException("Source not accessible through physical file provider.", source.Name);
        var sourcePath = resolve(source.Path.item);
        var targetPath = resolve(target.item);
        logger.Debug("PhysicalFileProvider.Move({source}, {target}).", sourcePath, targetPath);
        // Directory.Move throws when the target exists, so allowOverwrite only affects files.
        if (source.IsDirectory) Directory.Move(sourcePath, targetPath);
        else File.Move(sourcePath, targetPath, options.allowOverwrite);
    }

    void IFileProvider.Delete(FileName fileName, PathRecursionDepth depth)
    {
        checkDisposed();
        accessToken.CheckControl(AccessControl.Delete, fileName.Name);
        // A filtered-out name is skipped silently rather than reported.
        if (!accepts(fileName)) return;
        var path = resolve(fileName.Path.item);
        // The root itself is never deleted.
        if (string.Equals(path, root.item, comparison.StringComparison))
            throw new IOException("Cannot delete the root of a physical file provider: " + path);
        logger.Debug("PhysicalFileProvider.Delete({path}, {depth}).", path, depth);
        // File.Delete does not throw for a missing file. A directory is removed recursively unless
        // depth is Top, and with Top only an empty directory can be deleted.
        if (!fileName.IsDirectory) File.Delete(path);
        else if (Directory.Exists(path)) Directory.Delete(path, !depth.IsTop);
    }

    void IFileProvider.Create(FileName fileName)
    {
        checkDisposed();
        accessToken.CheckControl(AccessControl.Create, fileName.Name);
        // Unlike Delete, a filtered-out name throws here.
        if (!accepts(fileName)) throw new IOException("Name not accepted by physical file provider: " + fileName.Name);
        var path = resolve(fileName.Path.item);
        if (fileName.IsDirectory)
        {
            Directory.CreateDirectory(path);
        }
        else
        {
            // The parent chain is created first. The new file is then opened and closed at once:
            // with allowOverwrite an existing file is truncated to zero length, otherwise
            // CreateNew throws.
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            using (new FileStream(path, options.allowOverwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write)) { }
        }
    }

    public void Dispose()
    {
        // Repeated calls set the flag and log only once.
        if (isDisposed) return;
        isDisposed = true;
        logger.Debug("PhysicalFileProvider disposed, root {root}.", root.item);
    }
}

public static partial class FileSystemObservable
{
    /// <summary>
    /// Starts a FileSystemWatcher on path and forwards its events to the observer until the
    /// subscription is disposed; Dispose is sent when the watcher goes away.
    /// </summary>
    internal static IDisposable SubscribeWatcher(FilePath path, ILogger logger, PathRecursionDepth depth, IAccessControlToken accessToken, IObserver<FileSystemEvent> observer)
    {
        // Read control on the watched path is needed before the watcher is made.
        accessToken.CheckControl(AccessControl.Read, path.Item);
        // Subdirectories are watched only for Bottom; any DownTo depth watches the directory
        // itself alone.
        var watcher = new FileSystemWatcher(path.Item)
        {
            IncludeSubdirectories = depth.IsBottom,
            NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite | NotifyFilters.Size,
        };
        watcher.Created += (_, e) => observer.OnNext(FileSystemEvent.NewCreated(e));
        watcher.Changed += (_, e) => observer.OnNext(FileSystemEvent.NewChanged(e));
        watcher.Renamed += (_, e) => observer.OnNext(FileSystemEvent.NewRenamed(e));
        watcher.Deleted += (_, e) => observer.OnNext(FileSystemEvent.NewDeleted(e));
        // Errors are logged as warnings and forwarded without completing the observer.
        watcher.Error += (_, e) =>
        {
            logger.Warning(e.GetException(), "FileSystemWatcher error on {path}.", path.Item);
            observer.OnNext(FileSystemEvent.NewError(e));
        };
        // Disposing the watcher, which the returned subscription does, sends the Dispose event and
        // then completes the observer.
        watcher.Disposed += (_, _) =>
        {
            observer.OnNext(FileSystemEvent.Dispose);
            observer.OnCompleted();
        };
        // Events are raised only after every handler is attached.
        watcher.EnableRaisingEvents = true;
        return System.Reactive.Disposables.Disposable.Create(() =>
        {
            logger.Debug("FileSystemObservable disposed for {path}.", path.Item);
            // Raising is turned off before disposal so that the watcher stops producing new
            // events.
            watcher.EnableRaisingEvents = false;
            watcher.Dispose();
        });
    }
}
