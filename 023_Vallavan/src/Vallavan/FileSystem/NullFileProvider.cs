/*
 * A provider with no content. Exists is true only for a directory name whose path is empty. List
 * returns an empty sequence, and TryGet and TryAlias return None. Reading, writing, creating,
 * moving and deleting throw NotSupportedException. Observe never emits. One shared instance is
 * exposed as Singleton. Dispose marks an instance disposed, after which the members that call
 * checkDisposed throw ObjectDisposedException; Observe, Address, Comparison and Info do not check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reactive.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem;

[Serializable]
public sealed partial class NullFileProvider : IFileProvider, IDisposable
{
    /// <summary>
    /// Set by Dispose and never cleared. checkDisposed reads it.
    /// </summary>
    internal bool isDisposed = false;

    /// <summary>
    /// Every caller of Singleton gets this same instance. Disposing it through any caller makes it
    /// throw for all the others.
    /// </summary>
    internal static IFileProvider singleton = new NullFileProvider(isDisposed: false);
    public static IFileProvider Singleton => singleton;

    void IDisposable.Dispose()
    {
        // Not guarded: repeated calls just set the flag again.
        isDisposed = true;
    }

    /// <summary>
    /// A new Uri is built on each access.
    /// </summary>
    Uri IFileProvider.Address => new Uri("dev://null");

    PathComparison IFileProvider.Comparison => PathComparison.CaseInsensitive;

    FileProviderInfo IFileProvider.Info {
        get {
            IFileProvider provider = this;
            var addr = provider.Address;
            var comp = provider.Comparison;
            // The info has no root directory and no nested providers.
            return new FileProviderInfo(
                GetType(),
                $"Null",
                addr,
                comp,
                null,
                null,
                FSharpList<FileProviderInfo>.Empty);
        }
    }

    IObservable<FileProviderEvent> IFileProvider.Observe(FilePath _path, PathRecursionDepth _recursion)
    {
        // Nothing is watched. The stream neither emits nor completes.
        return Observable.Never<FileProviderEvent>();
    }

    bool IFileProvider.Exists(FileName fileName)
    {
        this.checkDisposed();
        // Examples: a directory name with path "" gives true, a directory name with path "a" gives
        // false, and any file name gives false.
        return fileName.Tag == FileName.Tags.File
            ? false
            : string.Equals(fileName.Path.item, "");
    }

    IEnumerable<FileName> IFileProvider.List(FilePath _path, PathRecursionDepth _recursion)
    {
        this.checkDisposed();
        // An empty collection on every call, whatever the path or recursion depth.
        return [];
    }

    FSharpOption<FileSystemInfo> IFileProvider.TryGet(FileName _fileName)
    {
        this.checkDisposed();
        return null;
    }

    Stream IFileProvider.OpenRead(FileName _fileName)
    {
        this.checkDisposed();
        throw new NotSupportedException("OpenRead not supported.");
    }

    Stream IFileProvider.OpenWrite(FileName _fileName)
    {
        this.checkDisposed();
        throw new NotSupportedException("OpenWrite not supported.");
    }

    void IFileProvider.Create(FileName _fileName)
    {
        this.checkDisposed();
        throw new NotSupportedException("Create not supported.");
    }

    void IFileProvider.Move(FileName _sourceFileName, FilePath _targetFilePath)
    {
        this.checkDisposed();
        throw new NotSupportedException("Move not supported.");
    }

    void IFileProvider.Delete(FileName _fileName, PathRecursionDepth _recursion)
    {
        this.checkDisposed();
        throw new NotSupportedException("Delete not supported.");
    }

    FSharpOption<IFileProvider> IFileProvider.TryAlias(FileName _fileName)
    {
        this.checkDisposed();
        return null;
    }

    internal void checkDisposed() {
        if (isDisposed) {
            // The exception names the provider's fixed address text.
            throw new ObjectDisposedException("dev://null");
        }
    }
}
