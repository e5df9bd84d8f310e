/*
 * Exposes only the part of another file provider that lies at or below restrictedPath. The folders
 * above restrictedPath can still be listed and checked for existence. Queries outside that area
 * answer empty, false or None. Reads, writes, creation, deletion and moves outside it throw.
 * Address, Comparison and Info pass through unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

namespace Vallavan.Workspace;

/// <summary>
/// Shows only the part of a provider at or below one folder; paths keep their full form. The wrapped provider is
/// shared and is not disposed with this view.
/// </summary>
[Serializable]
public sealed class PathRestrictedFileProvider(IFileProvider fileProvider, FilePath restrictedPath) : IFileProvider
{
    /// <summary>
    /// All path checks use this provider's Comparison, so case rules follow the wrapped provider.
    /// </summary>
    internal readonly IFileProvider fileProvider = fileProvider;
    internal readonly FilePath restrictedPath = restrictedPath;

    /// <summary>
    /// Restricted to /ws/app: /ws/app and /ws/app/src/a.al are visible, /ws is only on the way, and
    /// /ws/other is neither.
    /// </summary>
    internal bool IsVisible(FilePath path) =>
        restrictedPath.HasName(path, fileProvider.Comparison) || restrictedPath.IsAncestorOf(path, fileProvider.Comparison);

    /// <summary>Folders above the restricted folder stay reachable, so a walk from the root finds it.</summary>
    internal bool IsOnTheWay(FilePath path) => path.IsAncestorOf(restrictedPath, fileProvider.Comparison);

    /// <summary>
    /// Returns the path unchanged when it is allowed, so calls can wrap their argument in it.
    /// </summary>
    internal FileName Check(FileName path) =>
        IsVisible(path.Path) ? path : throw new FileNotFoundException($"{path.Name} is outside {restrictedPath.Name}");

    public Uri Address => fileProvider.Address;

    public PathComparison Comparison => fileProvider.Comparison;

    public FileProviderInfo Info => fileProvider.Info;

    /// <summary>
    /// A path outside the area is not rejected. Instead, restrictedPath is watched at the requested
    /// depth.
    /// </summary>
    public IObservable<FileProviderEvent> Observe(FilePath path, PathRecursionDepth depth) =>
        fileProvider.Observe(IsVisible(path) ? path : restrictedPath, depth);

    /// <summary>
    /// Listing /ws in the example gives only /ws/app among its children. Listing deeper under
    /// /ws/app passes everything found there.
    /// </summary>
    public IEnumerable<FileName> List(FilePath directory, PathRecursionDepth depth) =>
        IsVisible(directory) || IsOnTheWay(directory)
            ? fileProvider.List(directory, depth).Where(name => IsVisible(name.Path) || IsOnTheWay(name.Path))
            : Enumerable.Empty<FileName>();

    /// <summary>
    /// Short-circuits, so the wrapped provider is never asked about hidden paths.
    /// </summary>
    public bool Exists(FileName path) => (IsVisible(path.Path) || IsOnTheWay(path.Path)) && fileProvider.Exists(path);

    public FSharpOption<Vallavan.FileSystem.FileSystemInfo> TryGet(FileName path) =>
        IsVisible(path.Path) || IsOnTheWay(path.Path) ? fileProvider.TryGet(path) : null;

    public Stream OpenRead(FileName path) => fileProvider.OpenRead(Check(path));

    public Stream OpenWrite(FileName path) => fileProvider.OpenWrite(Check(path));

    /// <summary>
    /// A source outside the area throws FileNotFoundException through Check. A target folder must
    /// itself be visible, so ancestors throw IOException.
    /// </summary>
    public void Move(FileName source, FilePath targetDir)
    {
        Check(source);
        if (!IsVisible(targetDir))
            throw new IOException($"{targetDir.Name} is outside {restrictedPath.Name}");
        fileProvider.Move(source, targetDir);
    }

    public void Delete(FileName path, PathRecursionDepth depth) => fileProvider.Delete(Check(path), depth);

    public void Create(FileName path) => fileProvider.Create(Check(path));

    /// <summary>
    /// Unlike the query methods, ancestors of restrictedPath get None here, not just paths outside
    /// the area.
    /// </summary>
    public FSharpOption<IFileProvider> TryAlias(FileName path) =>
        IsVisible(path.Path) ? fileProvider.TryAlias(path) : null;

    public void Dispose()
    {
    }
}
