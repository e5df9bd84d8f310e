/*
 * Defines the contract for a file store identified by a Uri, with its own path comparison and
 * info. A provider lists and observes paths to a given recursion depth, tests and fetches entries,
 * and opens read and write streams. It also moves, deletes and creates entries, and may expose an
 * aliased provider for a path. The provider is IDisposable, so whoever owns it disposes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem;

[CompilationMapping(SourceConstructFlags.ObjectType)]
[Interface]
public interface IFileProvider : IDisposable
{
    Uri Address { get; }

    PathComparison Comparison { get; }

    FileProviderInfo Info { get; }


    IObservable<FileProviderEvent> Observe(FilePath path, PathRecursionDepth depth);

    IEnumerable<FileName> List(
        FilePath directory,
        PathRecursionDepth depth);


    bool Exists(FileName path);

    FSharpOption<FileSystemInfo> TryGet(FileName path);


    Stream OpenRead(FileName path);

    Stream OpenWrite(FileName path);

    /// <summary>
    /// Moves the file (or folder) to targetPath, its new path.
    /// </summary>
    void Move(FileName source, FilePath targetPath);

    void Delete(FileName path, PathRecursionDepth depth);

    void Create(FileName path);

    FSharpOption<IFileProvider> TryAlias(FileName path);
}
