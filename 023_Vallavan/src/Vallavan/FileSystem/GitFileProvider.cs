/*
 * Exposes a LibGit2Sharp repository as a read-only, case-sensitive file provider. Each path is
 * resolved through gitRoot.Item. The last ref of that lookup drives Exists, TryGet, OpenRead and
 * TryAlias, and listing walks refs through FileSystemUtilities. Writing, moving, creating and
 * deleting throw NotSupportedException, and Observe never emits. New opens a repository at a
 * rooted path and marks the provider as its owner. TryAlias hands the same repository to a new
 * provider rooted at a directory's ref. Lookups, listing and the unsupported operations call
 * checkDisposed first, so they throw ObjectDisposedException after Dispose.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Reactive.Linq;
using LibGit2Sharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using FileSystemHelpers;

namespace Vallavan.FileSystem;

[Serializable]
public sealed partial class GitFileProvider : IFileProvider, IDisposable
{
    /// <summary>
    /// Held for the provider's lifetime and shared with every alias made by TryAlias; only the
    /// provider made by New disposes the repository.
    /// </summary>
    internal global::LibGit2Sharp.Repository repository;
    /// <summary>
    /// New sets this after construction. Dispose disposes repository only when it is true.
    /// </summary>
    internal bool ownsRepository = false;
    internal string resourcePath;
    /// <summary>
    /// Ref that every path lookup starts from; for an alias it is the directory ref passed in by
    /// TryAlias.
    /// </summary>
    internal GitRef gitRoot;
    /// <summary>
    /// Returned as this provider's Address.
    /// </summary>
    internal Uri addresss;
    /// <summary>
    /// Set by the first Dispose call. checkDisposed reads it.
    /// </summary>
    internal bool isDisposed = false;

    public static GitFileProvider New(FilePath path) {
        // A relative path is rejected with a formatted failure before any repository access.
        if (!Path.IsPathRooted(path.item)) {
            PrintfModule.PrintFormatToStringThenFail<Unit, Unit>(new PrintfFormat<Unit, Unit, string, Unit, string>("Expected git path to be rooted : \"%s%P()\".", new object[] { path.item }, null));
        }
        // The path must hold a valid repository before one is opened on it.
        if (!global::LibGit2Sharp.Repository.IsValid(path.item)) {
            PrintfModule.PrintFormatToStringThenFail<Unit, Unit>(new PrintfFormat<Unit, Unit, string, Unit, string>("Expected git path to be valid repoitory: \"%s%P()\".", new object[] { path.item }, null));
        }

        global::LibGit2Sharp.Repository repo = new global::LibGit2Sharp.Repository(path.item);
        GitFileProvider provider = new GitFileProvider(repo, null);
        provider.ownsRepository = true;
        return provider;
    }

    void IDisposable.Dispose()
    {
        // A second Dispose returns at once, so an owned repository is disposed at most once.
        if (isDisposed) { return; }
        isDisposed = true;
        if (ownsRepository) { repository.Dispose(); }
    }

    Uri IFileProvider.Address => addresss;

    PathComparison IFileProvider.Comparison => PathComparison.CaseSensitive;

    FileProviderInfo IFileProvider.Info {
        get {
            IFileProvider provider = this;
            return new FileProviderInfo(
                GetType(),
                $"Git[{resourcePath}]",
                provider.Address,
                provider.Comparison,
                provider.TryGet(FileName.NewDirectory(FilePath.NewFilePath(""))) is { Value: FileSystemInfo.Directory dir }
                    ? FSharpOption<DirectoryInfo>.Some(dir.item)
                    : null,
                null,
                FSharpList<FileProviderInfo>.Empty);
        }
    }

    IObservable<FileProviderEvent> IFileProvider.Observe(FilePath _path, PathRecursionDepth _recursion)
    {
        // Git content is not watched. The returned stream neither emits nor completes.
        return Observable.Never<FileProviderEvent>();
    }

    IEnumerable<FileName> IFileProvider.List(FilePath path, PathRecursionDepth recursion)
    {
        this.checkDisposed();
        IFileProvider provider = this;
        // There are three outcomes. _Context lists from the empty path under gitRoot. Path lists
        // from the lookup's file path under its last ref. Any other result yields an empty
        // sequence.
        GitLookupResult lookup = gitRoot.Item(path);
        if (lookup is GitLookupResult._Context) {
            return FileSystemUtilities.EnumerateRecursive(recursion, provider, FileSystemUtilities.EnumerateRefFiles(FilePath.NewFilePath(""), gitRoot));
        }
        if (lookup is GitLookupResult.Path) {
            return FileSystemUtilities.EnumerateRecursive(recursion, provider, FileSystemUtilities.EnumerateRefFiles(OptionModule.GetValue(lookup.TryFilePath), lookup.LastRef));
        }
        return SeqModule.Empty<FileName>();
    }

    bool IFileProvider.Exists(FileName fileName)
    {
        this.checkDisposed();
        // Both conditions must hold: a ref must exist for the path, and its kind must match the
        // requested name. For example, asking for a directory name where the ref is a file returns
        // false.
        return gitRoot.Item(fileName.Path).TryLast is { Value: var gitRef } && gitRef.IsFile == (fileName.Tag == FileName.Tags.File);
    }

    void IFileProvider.Create(FileName _fileName)
    {
        this.checkDisposed();
        throw new NotSupportedException("Create not supported.");
    }

    FSharpOption<FileSystemInfo> IFileProvider.TryGet(FileName fileName)
    {
        this.checkDisposed();
        // No ref for the path gives None. Otherwise the ref builds the info from the requested
        // name.
        return gitRoot.Item(fileName.Path).TryLast is { Value: var gitRef }
            ? FSharpOption<FileSystemInfo>.Some(gitRef.CreateFileInfo(fileName))
            : (FSharpOption<FileSystemInfo>)null;
    }

    Stream IFileProvider.OpenRead(FileName fileName)
    {
        this.checkDisposed();
        // A directory name fails before any lookup is made.
        if (fileName.Tag == FileName.Tags.Directory) {
            return PrintfModule.PrintFormatToStringThenFail<Stream, Stream>(new PrintfFormat<Stream, Unit, string, Stream, string>("Cannot open stream from directory %s%P()", new object[] { fileName.Name }, null));
        }
        if (gitRoot.Item(fileName.Path).TryLast is { Value: var gitRef }) {
            // The stream comes straight from the ref's TryOpenRead.
            return gitRef.TryOpenRead();
        }
        else {
            return PrintfModule.PrintFormatToStringThenFail<Stream, Stream>(new PrintfFormat<Stream, Unit, string, Stream, string>("Could not find Git reference for file %s%P()", new object[] { fileName.Name }, null));
        }
    }

    Stream IFileProvider.OpenWrite(FileName _fileName)
    {
        this.checkDisposed();
        throw new NotSupportedException("Git file provider does not support writable streams.");
    }

    void IFileProvider.Move(FileName _sourceFileName, FilePath _targetFilePath)
    {
        this.checkDisposed();
        throw new NotSupportedException("Git file provider does not support moving files.");
    }

    void IFileProvider.Delete(FileName _fileName, PathRecursionDepth _recursion)
    {
        this.checkDisposed();
        throw new NotSupportedException("Cannot delete in Git repository.");
    }

    FSharpOption<IFileProvider> IFileProvider.TryAlias(FileName fileName)
    {
        this.checkDisposed();
        // Only a directory name with a ref yields an alias. The alias shares this provider's
        // repository rather than opening a new one.
        return fileName.Tag == FileName.Tags.Directory && gitRoot.Item(fileName.Path).TryLast is { Value: var gitRef }
            ? FSharpOption<IFileProvider>.Some(new GitFileProvider(repository, FSharpOption<GitRef>.Some(gitRef)))
            : (FSharpOption<IFileProvider>)null;
    }

    internal void checkDisposed() {
        if (isDisposed) {
            // The exception message is resourcePath.
            throw new ObjectDisposedException(resourcePath);
        }
    }
}
