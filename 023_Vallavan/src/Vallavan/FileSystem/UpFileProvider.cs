/*
 * Presents an inner file provider one level down, so that its contents appear under a context path
 * rather than at the root. Each operation first passes the caller's name through resolveInput,
 * which sorts it into the outer root, a name inside the inner provider, or a name with no
 * counterpart, and then forwards, returns a default or fails. Events from the inner provider are
 * mapped back to outer paths. The wrapper owns the inner provider: disposing it disposes the inner
 * one, and most operations throw after disposal.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reactive.Linq;

namespace Vallavan.FileSystem;

/// <summary>
/// A bridge to an owning file provider.
/// </summary>
[Serializable]
sealed partial class UpFileProvider : IFileProvider, IDisposable
{
    internal IFileProvider fileProvider;
    internal FilePath contextPath;
    internal uint segmentCount;
    internal bool isDisposed;

    /// <summary>
    /// The flag is set before the inner provider is disposed, so checkDisposed rejects later calls
    /// even if the inner dispose throws.
    /// </summary>
    void IDisposable.Dispose()
    {
        this.isDisposed = true;
        this.fileProvider.Dispose();
    }

    /// <summary>
    /// Composes the address from the inner scheme, the context path and the inner address's path
    /// and query.
    /// </summary>
    Uri IFileProvider.Address =>
        new(new Uri(new($"{this.fileProvider.Address.Scheme}://"), this.contextPath.item), this.fileProvider.Address.PathAndQuery);

    PathComparison IFileProvider.Comparison =>
        this.fileProvider.Comparison;

    FileProviderInfo IFileProvider.Info
    {
        get
        {
            IFileProvider self = this;
            // An empty directory name resolves to Root, so this looks up the inner provider's root
            // directory.
            var root = self.TryGet(FileName.NewDirectory(FilePath.NewFilePath("")));
            var directory = root is { Value: FileSystemInfo.Directory dir }
                ? FSharpOption<DirectoryInfo>.Some(dir.item)
                : FSharpOption<DirectoryInfo>.None;
            // The inner provider's info is listed as the single child, which records the wrapping
            // chain.
            return new FileProviderInfo(
                GetType(),
                $"Up[{this.contextPath.item}]",
                self.Address,
                self.Comparison,
                directory,
                FSharpOption<FilePath>.Some(this.contextPath),
                FSharpList<FileProviderInfo>.Cons(this.fileProvider.Info, FSharpList<FileProviderInfo>.Empty));
        }
    }

    IObservable<FileProviderEvent> IFileProvider.Observe(FilePath path, PathRecursionDepth depth)
    {
        // A name with no counterpart still observes the whole inner provider unless depth is
        // finite and zero, where no event could apply, so an empty stream is returned. Each event
        // path is then mapped back through this wrapper.
        return
            (this.resolveInput(FileName.NewFile(path)) switch
            {
                MappedFileName._Root => this.fileProvider.Observe(FilePath.NewFilePath(""), depth),
                MappedFileName.Sub sub => this.fileProvider.Observe(sub.item.Path, depth),
                _ when depth.Tag != PathRecursionDepth.Tags.Infinite && depth.item == 0u => Observable.Never<FileProviderEvent>(),
                _ => this.fileProvider.Observe(FilePath.NewFilePath(""), depth)
            }).
            Select(new FileSystemHelpers.UpFileProviderHelpers.MapEventPathMapper(this).Invoke);
    }

    IEnumerable<FileName> IFileProvider.List(FilePath path, PathRecursionDepth depth)
    {
        this.checkDisposed();
        return new FileSystemHelpers.UpFileProviderHelpers.ResolvedFileSequence(this, path, depth, null, null, 0, default(FileName));
    }

    bool IFileProvider.Exists(FileName fileName)
    {
        this.checkDisposed();

        // A name with no counterpart never exists.
        return this.resolveInput(fileName) switch
        {
            MappedFileName._Root => this.fileProvider.Exists(FileName.NewDirectory(FilePath.NewFilePath(""))),
            MappedFileName.Sub sub => this.fileProvider.Exists(sub.item),
            _ => false,
        };
    }

    FSharpOption<FileSystemInfo> IFileProvider.TryGet(FileName fileName)
    {
        this.checkDisposed();

        return this.resolveInput(fileName) switch
        {
            MappedFileName._Root => FileSystemHelpers.UpFileProviderHelpers.TryGetResolvedInfo(this, fileName.IsFile ? FileName.NewFile(FilePath.NewFilePath("")) : FileName.NewDirectory(FilePath.NewFilePath(""))),
            MappedFileName.Sub sub => FileSystemHelpers.UpFileProviderHelpers.TryGetResolvedInfo(this, sub.item),
            _ => FSharpOption<FileSystemInfo>.None,
        };
    }

    Stream IFileProvider.OpenRead(FileName fileName)
    {
        this.checkDisposed();

        // Root keeps the file or directory kind of the input. A name with no counterpart throws an
        // exception with a formatted message.
        return this.resolveInput(fileName) switch
        {
            MappedFileName._Root => this.fileProvider.OpenRead(fileName.IsFile ? FileName.NewFile(FilePath.NewFilePath("")) : FileName.NewDirectory(FilePath.NewFilePath(""))),
            MappedFileName.Sub sub => this.fileProvider.OpenRead(sub.item),
            _ => PrintfModule.PrintFormatToStringThenFail<Stream, Stream>(
                new PrintfFormat<Stream, Unit, string, Stream, FileName>("File not found %A%P()", new object[] { fileName }, new[] { typeof(FileName) })),
        };
    }

    Stream IFileProvider.OpenWrite(FileName fileName)
    {
        this.checkDisposed();

        return this.resolveInput(fileName) switch
        {
            MappedFileName._Root => this.fileProvider.OpenWrite(fileName.IsFile ? FileName.NewFile(FilePath.NewFilePath("")) : FileName.NewDirectory(FilePath.NewFilePath(""))),
            MappedFileName.Sub sub => this.fileProvider.OpenWrite(sub.item),
            _ => PrintfModule.PrintFormatToStringThenFail<Stream, Stream>(
                new PrintfFormat<Stream, Unit, string, Stream, FileName>("Invalid file name %A%P()", new object[] { fileName }, new[] { typeof(FileName) })),
        };
    }

    void IFileProvider.Create(FileName fileName)
    {
        this.checkDisposed();

        switch (this.resolveInput(fileName))
        {
            // Names with no counterpart throw; Root and Sub forward to the inner provider with the
            // mapped name.
            default: PrintfModule.PrintFormatToStringThenFail<Unit, Unit>(new PrintfFormat<Unit, Unit, string, Unit, FileName>("Invalid file name %A%P()", new object[] { fileName }, new[] { typeof(FileName) })); break;
            case MappedFileName._Root: this.fileProvider.Create(fileName.IsFile ? FileName.NewFile(FilePath.NewFilePath("")) : FileName.NewDirectory(FilePath.NewFilePath(""))); break;
            case MappedFileName.Sub subOfOne: this.fileProvider.Create(subOfOne.item); break;
        }
    }

    void IFileProvider.Move(FileName sourceFileName, FilePath targetFilePath)
    {
        this.checkDisposed();

        var a = this.resolveInput(sourceFileName);
        // The target keeps the source's file or directory kind. A move happens only when both
        // source and target resolve to names inside the inner provider; any other pair is ignored
        // without error.
        var b = this.resolveInput(sourceFileName.With(targetFilePath));
        switch ((a, b))
        {
            case (MappedFileName.Sub sa, MappedFileName.Sub { item: var fileName }): this.fileProvider.Move(sa.item, fileName.Path); break;
            default: break;
        }
    }

    void IFileProvider.Delete(FileName fileName, PathRecursionDepth recursion)
    {
        this.checkDisposed();

        // Only names inside the inner provider are deleted; the root and names with no counterpart
        // are ignored.
        if (this.resolveInput(fileName) is MappedFileName.Sub sub)
        {
            this.fileProvider.Delete(sub.item, recursion);
        }
    }

    FSharpOption<IFileProvider> IFileProvider.TryAlias(FileName fileName)
    {
        this.checkDisposed();
        if (fileName.IsDirectory)
        {
            // A directory is aliased by a DownFileProvider over this wrapper, rooted at that
            // directory.
            return FSharpOption<IFileProvider>.Some(new DownFileProvider(this, fileName.directoryPath));
        }
        else
        {
            // A null option is None, so files cannot be aliased.
            return null;
        }
    }

    /// <summary>
    /// Maps an outer name to the inner provider. For example, with context path "a", a file
    /// "a/b.txt" has "a" as an ancestor, so its first name is stripped to file "b.txt". A path
    /// "c/d" maps to Void.
    /// </summary>
    internal MappedFileName resolveInput(FileName fileName)
    {
        // The empty directory is the outer root, which is above the context path itself.
        if (fileName.Equals(FileName.NewDirectory(FilePath.NewFilePath(""))))
        {
            return MappedFileName.Root;
        }
        else if (PathSyntax.IsAncestorOf(this.contextPath.item, fileName.Path.item, this.fileProvider.Comparison))
        {
            // Void if the first name cannot be stripped.
            return fileName.TryStripFirstName is FSharpOption<FileName> fn ? MappedFileName.NewSub(fn.Value) : MappedFileName.Void;
        }
        else if (this.contextPath.HasName(fileName.Path, this.fileProvider.Comparison))
        {
            // A path matched by HasName under the inner comparison, such as the context directory
            // itself, maps to the inner root directory.
            return MappedFileName.NewSub(FileName.NewDirectory(FilePath.NewFilePath("")));
        }
        else
        {
            return MappedFileName.Void;
        }
    }

    /// <summary>
    /// The reverse of resolveInput: prefixes an inner path with the context path.
    /// OptionModule.GetValue throws if the two paths cannot be combined.
    /// </summary>
    internal FilePath resolvePath(FilePath filePath) =>
        OptionModule.GetValue(contextPath.TryCombine(filePath));

    /// <summary>
    /// Keeps the file or directory kind while prefixing the context path.
    /// </summary>
    internal FileName resolveFileName(FileName fileName) =>
        fileName.IsFile
            ? FileName.NewFile(OptionModule.GetValue(contextPath.TryCombine(fileName.filePath)))
            : FileName.NewDirectory(OptionModule.GetValue(contextPath.TryCombine(fileName.directoryPath)));

    internal void checkDisposed()
    {
        if (this.isDisposed)
        {
            // The exception names the context path to show which wrapper was disposed.
            throw new ObjectDisposedException(this.contextPath.item);
        }
    }
}
