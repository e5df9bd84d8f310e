/*
 * Converts file-change notifications into FileProviderEvent values. FileProviderEvents.mapPath
 * rewrites the path inside an existing event. FileSystemEvents turns a FileSystemEvent, which
 * wraps .NET FileSystemEventArgs or ErrorEventArgs, into a FileProviderEvent. It either lets the
 * caller derive the FilePath from the whole event args or builds the FilePath from FullPath and
 * then applies a path mapping. Every function keeps the case (Created stays Created, and so on),
 * and an Error never passes through the mapping.
 */
using System;
using System.IO;
using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem
{
    /// <summary>
    /// F# callers must write FileProviderEvents.mapPath rather than opening the module and calling
    /// mapPath bare.
    /// </summary>
    [RequireQualifiedAccess]
    public static class
        FileProviderEvents
    {
        /// <summary>
        /// Tags 0 to 3 are the path cases; any other tag falls to default and is cast as Error.
        /// </summary>
        public static FileProviderEvent mapPath(FSharpFunc<FilePath, FilePath> mapping, FileProviderEvent ev) {
            switch (ev.Tag) {
                case 0:
                    FileProviderEvent.Created created = (FileProviderEvent.Created)(object)ev;
                    FilePath filePath = created.item;
                    // mapping is invoked exactly once per path event, and its result goes into a
                    // new event of the same case.
                    return FileProviderEvent.NewCreated(mapping.Invoke(filePath));
                case 1:
                    FileProviderEvent.Changed changed = (FileProviderEvent.Changed)(object)ev;
                    filePath = changed.item;
                    return FileProviderEvent.NewChanged(mapping.Invoke(filePath));
                case 2:
                    FileProviderEvent.Renamed renamed = (FileProviderEvent.Renamed)(object)ev;
                    filePath = renamed.item;
                    return FileProviderEvent.NewRenamed(mapping.Invoke(filePath));
                case 3:
                    FileProviderEvent.Deleted deleted = (FileProviderEvent.Deleted)(object)ev;
                    filePath = deleted.item;
                    return FileProviderEvent.NewDeleted(mapping.Invoke(filePath));
                default:
                    FileProviderEvent.Error error = (FileProviderEvent.Error)(object)ev;
                    Exception error2 = error.item;
                    // The same exception object is wrapped in a new Error event, with no mapping
                    // applied.
                    return FileProviderEvent.NewError(error2);
            }
        }
    }

    [RequireQualifiedAccess]
    public static class
        FileSystemEvents
    {
        /// <summary>
        /// mapping receives the whole FileSystemEventArgs, so the caller can use any of its
        /// properties to build the FilePath.
        /// </summary>
        public static FileProviderEvent toCustomFileProviderEvent(FSharpFunc<FileSystemEventArgs, FilePath> mapping, FileSystemEvent ev) {
            switch (ev.Tag) {
                case 0:
                    FileSystemEvent.Created created = (FileSystemEvent.Created)(object)ev;
                    FileSystemEventArgs fileSystemEventArgs = created.item;
                    return FileProviderEvent.NewCreated(mapping.Invoke(fileSystemEventArgs));
                case 1:
                    FileSystemEvent.Changed changed = (FileSystemEvent.Changed)(object)ev;
                    fileSystemEventArgs = changed.item;
                    return FileProviderEvent.NewChanged(mapping.Invoke(fileSystemEventArgs));
                case 2:
                    FileSystemEvent.Renamed renamed = (FileSystemEvent.Renamed)(object)ev;
                    fileSystemEventArgs = renamed.item;
                    return FileProviderEvent.NewRenamed(mapping.Invoke(fileSystemEventArgs));
                case 3:
                    FileSystemEvent.Deleted deleted = (FileSystemEvent.Deleted)(object)ev;
                    fileSystemEventArgs = deleted.item;
                    return FileProviderEvent.NewDeleted(mapping.Invoke(fileSystemEventArgs));
                default:
                    FileSystemEvent.Error error = (FileSystemEvent.Error)(object)ev;
                    ErrorEventArgs errorEventArgs = error.item;
                    // GetException takes out the exception carried by the ErrorEventArgs, so both
                    // conversion functions yield the same Error shape.
                    return FileProviderEvent.NewError(errorEventArgs.GetException());
            }
        }

        /// <summary>
        /// Unlike toCustomFileProviderEvent, this reads only FullPath from the event args, and
        /// mapping then adjusts the FilePath built from it.
        /// </summary>
        public static FileProviderEvent toFileProviderEvent(FSharpFunc<FilePath, FilePath> mapping, FileSystemEvent ev) {
            switch (ev.Tag) {
                case 0:
                    FileSystemEvent.Created created = (FileSystemEvent.Created)(object)ev;
                    FileSystemEventArgs fileSystemEventArgs = created.item;
                    // FullPath is passed as the single element of the array given to FilePath.New,
                    // and mapping runs on the result.
                    return FileProviderEvent.NewCreated(mapping.Invoke(FilePath.New(new string[] { fileSystemEventArgs.FullPath })));
                case 1:
                    FileSystemEvent.Changed changed = (FileSystemEvent.Changed)(object)ev;
                    fileSystemEventArgs = changed.item;
                    return FileProviderEvent.NewChanged(mapping.Invoke(FilePath.New(new string[] { fileSystemEventArgs.FullPath })));
                case 2:
                    FileSystemEvent.Renamed renamed = (FileSystemEvent.Renamed)(object)ev;
                    fileSystemEventArgs = renamed.item;
                    // Renamed is converted like the other cases, reading FullPath alone.
                    return FileProviderEvent.NewRenamed(mapping.Invoke(FilePath.New(new string[] { fileSystemEventArgs.FullPath })));
                case 3:
                    FileSystemEvent.Deleted deleted = (FileSystemEvent.Deleted)(object)ev;
                    fileSystemEventArgs = deleted.item;
                    return FileProviderEvent.NewDeleted(mapping.Invoke(FilePath.New(new string[] { fileSystemEventArgs.FullPath })));
                default:
                    FileSystemEvent.Error error = (FileSystemEvent.Error)(object)ev;
                    ErrorEventArgs errorEventArgs = error.item;
                    return FileProviderEvent.NewError(errorEventArgs.GetException());
            }
        }
    }
}
