/*
 * Scopes an inner IFileProvider to the sub-path downPath, so callers see that folder as their
 * root. Incoming paths go through resolveInput, which joins them onto downPath before the call is
 * passed to the inner provider. Outgoing paths in TryGet and List results go through
 * resolveOutput, which strips the downPath prefix again. Every operation except Address and
 * Observe first calls checkDisposed. Disposing also disposes the wrapped provider, so each
 * instance owns the provider it was given. TryAlias stacks a second DownFileProvider on top of
 * this one, so a path crosses both layers in turn.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem;

[Serializable]
public class DownFileProvider(IFileProvider fileProvider, FilePath downPath) : IFileProvider, global::System.IDisposable
{
    internal IFileProvider fileProvider = fileProvider;
    internal FilePath downPath = downPath;
    internal bool isDisposed = false;

    /// <summary>
    /// Marks the instance disposed before disposing the inner provider, so later calls on this
    /// wrapper throw ObjectDisposedException through checkDisposed.
    /// </summary>
    void global::System.IDisposable.Dispose()
    {
        this.isDisposed = true;
        this.fileProvider.Dispose();
    }

    /// <summary>
    /// Builds the address with System.Uri relative resolution against the inner provider's address,
    /// so whether that base ends in a separator decides if its last segment is kept or replaced.
    /// </summary>
    global::System.Uri IFileProvider.Address =>
        new global::System.Uri(
            this.fileProvider.Address,
            this.downPath.item);

    PathComparison IFileProvider.Comparison =>
        ((global::System.Func<PathComparison>)(() =>
        {
            DownFileProvider self = this;
            self.checkDisposed();
            return self.fileProvider.Comparison;
        }))();

    FileProviderInfo IFileProvider.Info
    {
        get
        {
            // Reads Address, Comparison and TryGet through the interface, so the same disposal
            // check and path mapping used by callers also apply while building Info.
            var self = this as IFileProvider;
            // The root directory entry is the result of looking up the empty path through TryGet,
            // which maps it via resolveInput; it is included only when the lookup yields a
            // directory. The parent list holds just the inner provider's Info.
            return new FileProviderInfo(
                this.GetType(),
                "Down[" + this.downPath.item + "]",
                self.Address,
                self.Comparison,
                self.TryGet(FileName.NewDirectory(FilePath.NewFilePath(""))) is { } root
                    && root.Value is FileSystemInfo.Directory directory
                    ? FSharpOption<DirectoryInfo>.Some(directory.item)
                    : null,
                FSharpOption<FilePath>.Some(this.downPath),
                FSharpList<FileProviderInfo>.Cons(
                    this.fileProvider.Info,
                    FSharpList<FileProviderInfo>.Empty));
        }
    }

    /// <summary>
    /// The watched path is joined onto downPath, and each inner event passes through
    /// MapEventOutputMapper, built on this instance, before subscribers see it.
    /// </summary>
    IObservable<FileProviderEvent> IFileProvider.Observe(FilePath path, PathRecursionDepth depth) =>
        System.Reactive.Linq.Observable.Select(
            this.fileProvider.Observe(this.resolveInput(path), depth),
            new global::System.Func<
                FileProviderEvent,
                FileProviderEvent>(
                    new FileSystemHelpers.DownFileProviderHelpers.MapEventOutputMapper(this).Invoke));

    global::System.Collections.Generic.IEnumerable<FileName> IFileProvider.List(FilePath path, PathRecursionDepth depth) =>
        ((global::System.Func<global::System.Collections.Generic.IEnumerable<FileName>>)(() =>
        {
            DownFileProvider self = this;
            // The disposal check runs when List is called, not when the returned sequence is
            // enumerated.
            self.checkDisposed();
            FSharpFunc<FilePath, FilePath> resolveOutput =
                new FileSystemHelpers.DownFileProviderHelpers.ResolveOutputForwarder(this);
            // SeqModule.Map is lazy, so each name is converted to the outer view only as the
            // caller enumerates; the inner List call itself runs at once.
            return Microsoft.FSharp.Collections.SeqModule.Map(
                (FSharpFunc<FileName, FileName>)new FileSystemHelpers.DownFileProviderHelpers.MapFileNameMapper(resolveOutput),
                self.fileProvider.List(self.resolveInput(path), depth));
        }))();

    bool IFileProvider.Exists(FileName fileName) =>
        ((global::System.Func<bool>)(() =>
        {
            DownFileProvider self = this;
            self.checkDisposed();
            // Only the path inside the FileName is rewritten into the inner provider's
            // coordinates; the file or directory case is kept by FileNameModule.Map.
            FileName fileName_ = FileNameModule.Map(new FileSystemHelpers.DownFileProviderHelpers.ResolveInputPathMapper(this), fileName);
            return self.fileProvider.Exists(fileName_);
        }))();

    FSharpOption<FileSystemInfo> IFileProvider.TryGet(FileName fileName) =>
        ((global::System.Func<FSharpOption<FileSystemInfo>>)(() =>
        {
            DownFileProvider self = this;
            self.checkDisposed();
            FileName fileName_ = FileNameModule.Map(new FileSystemHelpers.DownFileProviderHelpers.ResolveInputPathForwarder(this), fileName);
            FSharpOption<FileSystemInfo> result = self.fileProvider.TryGet(fileName_);
            // An F# None option is null here, so a missing entry passes straight through as None.
            if (result is null)
                return null;
            if (result.Value is FileSystemInfo.Directory directory)
            {
                DirectoryInfo item1 = directory.item;
                // Rebuilds the directory record with its logical path mapped back out, keeping the
                // physical path, last write time and version unchanged.
                return FSharpOption<FileSystemInfo>.Some(
                    FileSystemInfo.NewDirectory(new DirectoryInfo(
                        self.resolveOutput(item1.dirPath),
                        item1.dirPhysicalPath,
                        item1.dirLastWriteTime,
                        item1.dirVersion)));
            }
            // Any result that is not a directory is cast to the File case; a different case would
            // throw InvalidCastException here.
            FileInfo item2 = ((FileSystemInfo.File)result.Value).item;
            return FSharpOption<FileSystemInfo>.Some(
                FileSystemInfo.NewFile(new FileInfo(
                    self.resolveOutput(item2.filePath),
                    item2.physicalFilePath,
                    item2.fileLength,
                    item2.lastWriteTime,
                    item2.fileVersion)));
        }))();

    global::System.IO.Stream IFileProvider.OpenRead(FileName fileName) =>
        ((global::System.Func<global::System.IO.Stream>)(() =>
        {
            DownFileProvider self = this;
            self.checkDisposed();
            FileName fileName_ = FileNameModule.Map(new FileSystemHelpers.DownFileProviderHelpers.ResolveInputPathAdapter(this), fileName);
            return self.fileProvider.OpenRead(fileName_);
        }))();

    global::System.IO.Stream IFileProvider.OpenWrite(FileName fileName) =>
        ((global::System.Func<global::System.IO.Stream>)(() =>
        {
            DownFileProvider self = this;
            self.checkDisposed();
            FileName fileName_ = FileNameModule.Map(new FileSystemHelpers.DownFileProviderHelpers.ResolveInputPathWrapper(this), fileName);
            return self.fileProvider.OpenWrite(fileName_);
        }))();

    void IFileProvider.Create(FileName fileName)
    {
        DownFileProvider self = this;
        self.checkDisposed();
        FileName fileName_ = FileNameModule.Map(new FileSystemHelpers.DownFileProviderHelpers.ResolveInputPathRelay(this), fileName);
        self.fileProvider.Create(fileName_);
    }

    void IFileProvider.Move(FileName sourceFileName, FilePath targetFilePath)
    {
        DownFileProvider self = this;
        self.checkDisposed();
        // Both the source and the target are translated into inner coordinates, so a move cannot
        // leave the downPath subtree unless TryCombine allows it.
        FileName sourceFileName_ = FileNameModule.Map(new FileSystemHelpers.DownFileProviderHelpers.ResolveInputPathDelegate(this), sourceFileName);
        self.fileProvider.Move(sourceFileName_, self.resolveInput(targetFilePath));
    }

    void IFileProvider.Delete(FileName fileName, PathRecursionDepth recursion)
    {
        DownFileProvider self = this;
        self.checkDisposed();
        FileName fileName_ = FileNameModule.Map(new FileSystemHelpers.DownFileProviderHelpers.ResolveInputPathConverter(this), fileName);
        self.fileProvider.Delete(fileName_, recursion);
    }

    FSharpOption<IFileProvider> IFileProvider.TryAlias(FileName fileName)
    {
        DownFileProvider self = this;
        self.checkDisposed();
        // Only directories can be aliased; a file name yields None.
        if (!fileName.IsDirectory)
        {
            return null;
        }
        FilePath path = fileName._directoryPath;
        // The new provider wraps this one, not the inner provider, so its paths are joined onto
        // the alias path and then onto downPath. Disposing the alias also disposes this instance.
        return FSharpOption<IFileProvider>.Some(new DownFileProvider(this, path));
    }

    /// <summary>
    /// OptionModule.GetValue throws ArgumentException when TryCombine returns None, so a path that
    /// cannot be joined fails here and is never passed down.
    /// </summary>
    internal FilePath resolveInput(FilePath path) =>
        OptionModule.GetValue(
            this.downPath.TryCombine(path));
    /// <summary>
    /// Assumes the incoming path starts with downPath; e.g. downPath "a/b" and path "a/b/c.txt"
    /// give "c.txt" (the separator after downPath is cut off); a shorter path makes Substring throw.
    /// </summary>
    internal FilePath resolveOutput(FilePath path) =>
        FilePath.New(
            new[] { path.item.Substring(this.downPath.item.Length).TrimStart(global::System.IO.Path.DirectorySeparatorChar, global::System.IO.Path.AltDirectorySeparatorChar) });
    internal void checkDisposed()
    {
        // The exception's object name is the downPath text, which identifies which scoped view was
        // used after disposal.
        if (this.isDisposed)
            throw new global::System.ObjectDisposedException(this.downPath.item);
    }
}
