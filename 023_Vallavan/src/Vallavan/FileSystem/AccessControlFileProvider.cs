/*
 * Wraps another file provider (impl) and runs accessToken.CheckControl before forwarding each
 * operation to it. Each check names an operation kind (Read, Write, Move, Create or Delete) and
 * the path involved, and it runs before impl is called. Observe has no single path to check in
 * advance, so it filters impl's events through ReadAccessEventFilter instead. Info describes this
 * wrapper and nests impl's Info as its one child entry.
 */
using System;
using System.Reactive.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using FileSystemHelpers;

namespace Vallavan.FileSystem;

[Serializable]
public sealed partial class AccessControlFileProvider : IFileProvider, IDisposable
{
    /// <summary>
    /// Provider that every operation is forwarded to once its access check has run.
    /// </summary>
    internal IFileProvider impl;
    /// <summary>
    /// Token consulted for every operation; it is asked with an operation kind and a path string.
    /// </summary>
    internal IAccessControlToken accessToken;

    FileProviderInfo IFileProvider.Info {
        get {
            IFileProvider provider = this;
            var addr = provider.Address;
            var comp = provider.Comparison;
            // The root is fetched through this wrapper's own TryGet, so the Read check on the
            // empty path applies here too. root is None unless the result is a directory.
            var root = provider.TryGet(FileName.NewDirectory(FilePath.NewFilePath(""))) is { Value: FileSystemInfo.Directory dir }
                ? FSharpOption<DirectoryInfo>.Some(dir.item)
                : null;
            // The label embeds the token's long, non-mnemonic text, so two wrappers with different
            // tokens can be told apart.
            return new FileProviderInfo(
                GetType(),
                $"AccessControl[{accessToken.ToString(mnemonic: false, @short: false)}]",
                addr,
                comp,
                root,
                null,
                FSharpList<FileProviderInfo>.Cons(impl.Info, FSharpList<FileProviderInfo>.Empty));
        }
    }

    System.IObservable<FileProviderEvent> IFileProvider.Observe(FilePath path, PathRecursionDepth recursion)
    {
        // The stream is impl's stream with a filter added. Each event reaches the subscriber only
        // if the ReadAccessEventFilter built for this provider accepts it.
        return this.impl.Observe(path, recursion).Where(new System.Func<FileProviderEvent, bool>(new AccessControlCallbacks.ReadAccessEventFilter(this).Invoke));
    }

    System.Collections.Generic.IEnumerable<FileName> IFileProvider.List(FilePath path, PathRecursionDepth recursion)
    {
        // List checks the directory path and the single-name members below check the file's path
        // (FileName.Name is the whole path); the token grants by operation, not by path.
        accessToken.CheckControl(AccessControl.Read, path.item);
        return this.impl.List(path, recursion);
    }

    bool IFileProvider.Exists(FileName fileName)
    {
        accessToken.CheckControl(AccessControl.Read, fileName.Name);
        return this.impl.Exists(fileName);
    }

    FSharpOption<FileSystemInfo> IFileProvider.TryGet(FileName fileName)
    {
        accessToken.CheckControl(AccessControl.Read, fileName.Name);
        return this.impl.TryGet(fileName);
    }

    System.IO.Stream IFileProvider.OpenRead(FileName fileName)
    {
        accessToken.CheckControl(AccessControl.Read, fileName.Name);
        return this.impl.OpenRead(fileName);
    }

    System.IO.Stream IFileProvider.OpenWrite(FileName fileName)
    {
        accessToken.CheckControl(AccessControl.Write, fileName.Name);
        return this.impl.OpenWrite(fileName);

    }

    /// <summary>
    /// Move needs two rights: Move on the source name and Write on the target path. Both checks run
    /// before impl.Move is called.
    /// </summary>
    void IFileProvider.Move(FileName sourceFileName, FilePath targetFilePath)
    {
        accessToken.CheckControl(AccessControl.Move, sourceFileName.Name);
        accessToken.CheckControl(AccessControl.Write, targetFilePath.item);
        this.impl.Move(sourceFileName, targetFilePath);
    }

    void IFileProvider.Create(FileName fileName)
    {
        // Creating a file is checked as its own Create right, separate from Write.
        accessToken.CheckControl(AccessControl.Create, fileName.Name);
        this.impl.Create(fileName);
    }

    void IFileProvider.Delete(FileName fileName, PathRecursionDepth recursion)
    {
        // Only the named path is checked, whatever recursion depth is requested for the delete.
        accessToken.CheckControl(AccessControl.Delete, fileName.Name);
        this.impl.Delete(fileName, recursion);
    }
}
