using System;
using System.Reactive.Linq;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;

namespace Vallavan.FileSystem;

/// <summary>
/// Provides an observable for file and directory system events, e.g. for observing changes made by external processes.
/// </summary>
[RequireQualifiedAccess]
public static partial class FileSystemObservable
{
    /// <summary>
    /// Creates an observable for file and directory system events, e.g. for observing changes made by external processes.
    /// </summary>
    public static IObservable<FileSystemEvent> Create(FilePath path, PathRecursionDepth depth, IAccessControlToken accessToken, ILogger logger)
    {
        logger.Debug("FileSystemObservable.Create({path}, {recursion}).", path.Item, depth);
        // Only Bottom or a depth whose Item is zero gets through; any other specific depth throws
        // here, before an observable exists.
        if (depth == PathRecursionDepth.Bottom) {} // ok
        else if (depth.Item != 0)
        {
            throw new NotSupportedException(
                "Cannot handle specific recursion depth; choose either top or bottom level.");
        }
        // Observable.Create defers the work: SubscribeWatcher runs once per subscription, so
        // nothing is watched until someone subscribes.
        return Observable.Create((IObserver<FileSystemEvent> eventObserver) =>
            SubscribeWatcher(path, logger, depth, accessToken, eventObserver));
    }
}
