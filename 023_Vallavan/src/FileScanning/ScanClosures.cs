/*
 * Lists the immediate contents of a directory resource as an asynchronous sequence of resources,
 * subdirectories first and then files, with each entry kept only if the owning NativeFileSystem's
 * filter accepts it. DirectoryScanSequence is the entry point: it unpacks the directory's path and
 * file system, enumerates subdirectories through DirectoryEntryScanner, and defers the file
 * listing to FileEnumerationScan, which applies FileEntryScanner to each file. Every scanner
 * shares the same NativeFileSystem for path resolution and filtering, and the same parent path and
 * IFileSystem for building child resources. Scanning is not recursive.
 */
using System.Collections.Generic;
using System.IO;
using FSharp.Control;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.IO.FS;

namespace FileScanning
{
    internal static class ScanClosures
    {
        /// <summary>
        /// Turns a subdirectory entry into a directory resource, if it passes the filter.
        /// </summary>
        internal sealed class DirectoryEntryScanner : FSharpFunc<string, FSharp.Control.IAsyncEnumerable<FileSystemResource>>
        {
            /// <summary>
            /// The NativeFileSystem that supplies the filter; path is the parent directory whose
            /// steps prefix each child, and fs is stored in every resource built.
            /// </summary>
            public NativeFileSystem @this;
            public FileSystemPath path;
            public IFileSystem fs;

            internal DirectoryEntryScanner(NativeFileSystem @this, FileSystemPath path, IFileSystem fs)
            {
                this.@this = @this;
                this.path = path;
                this.fs = fs;
            }

            public override FSharp.Control.IAsyncEnumerable<FileSystemResource> Invoke(string entry)
            {
                // Enumeration yields full paths, so only the last component is kept, e.g.
                // "C:\data\a\b\c" gives "c".
                string entryName = Path.GetFileName(entry);
                // Append builds a new array, so the parent's steps stay unchanged: steps ["a","b"]
                // plus "c" give ["a","b","c"].
                FileSystemPath childPath = new FileSystemPath(ArrayModule.Append<string>(path.steps, new string[] { entryName }));
                // The child is tied to the same file system, so it can be scanned or opened
                // through fs later.
                FileSystemResource resource = FileSystemResource.NewDirectoryResource(fs, childPath);
                // The filter is read on every call, so the one current on the file system at scan
                // time is used.
                FileSystemFilter filter = @this.filter;
                if (filter.item.Invoke(resource))
                {
                    return AsyncSeq.singleton<FileSystemResource>(resource);
                }
                // A rejected entry yields an empty sequence, which drops it from the concatenated
                // result without an error.
                return AsyncSeq.empty<FileSystemResource>();
            }
        }

        /// <summary>
        /// Turns a file entry into a file resource, if it passes the filter.
        /// </summary>
        internal sealed class FileEntryScanner : FSharpFunc<string, FSharp.Control.IAsyncEnumerable<FileSystemResource>>
        {
            public NativeFileSystem @this;
            public FileSystemPath path;
            public IFileSystem fs;

            internal FileEntryScanner(NativeFileSystem @this, FileSystemPath path, IFileSystem fs)
            {
                this.@this = @this;
                this.path = path;
                this.fs = fs;
            }

            public override FSharp.Control.IAsyncEnumerable<FileSystemResource> Invoke(string entry)
            {
                string entryName = Path.GetFileName(entry);
                FileSystemPath childPath = new FileSystemPath(ArrayModule.Append<string>(path.steps, new string[] { entryName }));
                // Built as a file resource; otherwise the same child path as a subdirectory entry.
                FileSystemResource resource = FileSystemResource.NewFileResource(fs, childPath);
                FileSystemFilter filter = @this.filter;
                if (filter.item.Invoke(resource))
                {
                    return AsyncSeq.singleton<FileSystemResource>(resource);
                }
                return AsyncSeq.empty<FileSystemResource>();
            }
        }

        /// <summary>
        /// Lists the files of a directory as resources.
        /// </summary>
        internal sealed class FileEnumerationScan : FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<FileSystemResource>>
        {
            public NativeFileSystem @this;
            public FileSystemPath path;
            public IFileSystem fs;

            internal FileEnumerationScan(NativeFileSystem @this, FileSystemPath path, IFileSystem fs)
            {
                this.@this = @this;
                this.path = path;
                this.fs = fs;
            }

            public override FSharp.Control.IAsyncEnumerable<FileSystemResource> Invoke(Unit unitVar)
            {
                // The directory is resolved and listed only when this runs, and each file path
                // becomes zero or one resource through FileEntryScanner.
                return AsyncSeqExtensions.asyncSeq.For<string, FileSystemResource>(
                    Directory.EnumerateFiles(@this.Resolve(path)),
                    new FileEntryScanner(@this, path, fs));
            }
        }

        /// <summary>
        /// Lists the subdirectories and then the files of a directory resource.
        /// </summary>
        internal sealed class DirectoryScanSequence : FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<FileSystemResource>>
        {
            public NativeFileSystem @this;
            public FileSystemResource resource;

            internal DirectoryScanSequence(NativeFileSystem @this, FileSystemResource resource)
            {
                this.@this = @this;
                this.resource = resource;
            }

            public override FSharp.Control.IAsyncEnumerable<FileSystemResource> Invoke(Unit unitVar)
            {
                // Any resource that is not a directory yields an empty sequence rather than an
                // error.
                if (!(resource is FileSystemResource.DirectoryResource directory))
                {
                    return AsyncSeq.empty<FileSystemResource>();
                }
                FileSystemPath path = directory.item2;
                IFileSystem fs = directory.item1;
                // Combine yields every accepted subdirectory before any file, and Delay postpones
                // the file listing until the subdirectory part has been consumed.
                return AsyncSeqExtensions.asyncSeq.Combine<FileSystemResource>(
                    AsyncSeqExtensions.asyncSeq.For<string, FileSystemResource>(
                        Directory.EnumerateDirectories(@this.Resolve(path)),
                        new DirectoryEntryScanner(@this, path, fs)),
                    AsyncSeqExtensions.asyncSeq.Delay<FileSystemResource>(new FileEnumerationScan(@this, path, fs)));
            }
        }
    }
}
