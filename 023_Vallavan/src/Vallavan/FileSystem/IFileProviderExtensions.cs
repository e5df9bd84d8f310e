using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog.Events;

namespace Vallavan.FileSystem
{
    /// <summary>
    /// Reading, listing and lookup helpers over any IFileProvider.
    /// </summary>
    [AutoOpen]
    public static partial class IFileProviderExtensions
    {
        /// <summary>The file at path, or None when it is missing or a directory.</summary>
        public static FSharpOption<FileInfo> TryGetFile(IFileProvider @this, FilePath path) =>
            @this.TryGet(FileName.NewFile(path)) is { Value: FileSystemInfo.File file } ? FSharpOption<FileInfo>.Some(file.item) : null;

        /// <summary>The directory of the name, or None when it is missing or a file.</summary>
        public static FSharpOption<DirectoryInfo> TryGetDirectory(IFileProvider @this, FileName fileName) =>
            @this.TryGet(FileName.NewDirectory(fileName.Path)) is { Value: FileSystemInfo.Directory dir } ? FSharpOption<DirectoryInfo>.Some(dir.item) : null;

        /// <summary>The whole content of a file.</summary>
        public static byte[] ReadAllBytes(IFileProvider @this, FilePath path)
        {
            using var stream = @this.OpenRead(FileName.NewFile(path));
            using var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            return buffer.ToArray();
        }

        public static FSharpOption<long> TryGetFileSize(IFileProvider @this, FilePath path) =>
            TryGetFile(@this, path) is { Value: var info } ? FSharpOption<long>.Some(info.fileLength) : null;

        public static FSharpOption<long> TryGetFileLength(IFileProvider @this, FilePath path) => TryGetFileSize(@this, path);

        public static FSharpOption<DateTimeOffset> TryGetLastWriteTime(IFileProvider @this, FilePath path) =>
            TryGetFile(@this, path) is { Value: var info } ? FSharpOption<DateTimeOffset>.Some(info.lastWriteTime) : null;

        /// <summary>True when the provider's root directory exists.</summary>
        public static bool __n5c544cf3d3d9221825c61cd5(IFileProvider @this) => @this.Exists(FileName.EmptyDirectory);

        public static Stream OpenRead(IFileProvider @this, FileName fileName) => @this.OpenRead(fileName);

        public static Stream OpenFile(IFileProvider @this, FileName fileName) => @this.OpenRead(fileName);

        /// <summary>Opens the file for writing with its old content dropped.</summary>
        public static Stream OpenWriteTruncated(IFileProvider @this, FileName fileName)
        {
            var stream = @this.OpenWrite(fileName);
            if (stream.CanSeek) stream.SetLength(0L);
            return stream;
        }

        /// <summary>Opens the file for writing at its end, creating it when missing.</summary>
        public static Stream OpenAppend(this IFileProvider @this, FileName fileName)
        {
            // OpenWrite creates a missing file itself (a provider without overwrite refuses to open one Create made).
            if (!@this.Exists(fileName)) return @this.OpenWrite(fileName);
            var stream = @this.OpenWrite(fileName);
            if (stream.CanSeek) stream.Seek(0L, SeekOrigin.End);
            return stream;
        }

        /// <summary>The whole content of a file.</summary>
        public static byte[] Read(this IFileProvider @this, FilePath path) => ReadAllBytes(@this, path);

        public static string ReadAllText(this IFileProvider @this, FilePath path)
        {
            using var reader = new StreamReader(@this.OpenRead(FileName.NewFile(path)), Encoding.UTF8, true);
            return reader.ReadToEnd();
        }

        /// <summary>Reads the whole text of a file (UTF-8 unless a byte-order mark says otherwise).</summary>
        public static FSharpAsync<string> ReadAllTextAsync(this IFileProvider @this, FilePath path) =>
            FSharpAsync.AwaitTask(ReadAllTextTask(@this, path));

        public static FSharpAsync<string> ReadTextAsync(IFileProvider @this, FilePath path) => ReadAllTextAsync(@this, path);

        private static async System.Threading.Tasks.Task<string> ReadAllTextTask(IFileProvider provider, FilePath path)
        {
            using var reader = new StreamReader(provider.OpenRead(FileName.NewFile(path)), Encoding.UTF8, true);
            return await reader.ReadToEndAsync();
        }

        public static IEnumerable<FilePath> ListFilePaths(this IFileProvider @this, FilePath path, PathRecursionDepth depth) =>
            @this.List(path, depth).Where(n => n.IsFile).Select(n => n._filePath);

        public static IEnumerable<FilePath> ListDirectoryPaths(this IFileProvider @this, FilePath path, PathRecursionDepth depth) =>
            @this.List(path, depth).Where(n => n.IsDirectory).Select(n => n._directoryPath);

        /// <summary>The files under path, to the depth, whose paths match the pattern.</summary>
        public static IEnumerable<FilePath> EnumerateFiles(this IFileProvider @this, FilePath path, PathRecursionDepth depth, FilePathPattern pattern)
        {
            var matches = pattern.Compile;
            return ListFilePaths(@this, path, depth).Where(p => matches.Invoke(p.item));
        }

        public static IEnumerable<FilePath> FindFiles(this IFileProvider @this, FilePath path, PathRecursionDepth depth, FilePathPattern pattern) =>
            EnumerateFiles(@this, path, depth, pattern);

        public static IEnumerable<FilePath> EnumerateFiles(this IFileProvider @this, FilePath path, PathRecursionDepth depth) =>
            ListFilePaths(@this, path, depth);

        public static IEnumerable<FilePath> AllFiles(this IFileProvider @this, FilePath path, PathRecursionDepth depth) =>
            ListFilePaths(@this, path, depth);

        /// <summary>Puts the other provider in front of this one (see IFileProviderExtensions3.Compose).</summary>
        public static IFileProvider CompositeFileProvider(this IFileProvider @this, IFileProvider extraFileProvider) =>
            IFileProviderExtensions3.Compose(@this, extraFileProvider);

        public static IEnumerable<FilePath> EnumerateDirectories(IFileProvider @this, FilePath path, PathRecursionDepth depth) =>
            ListDirectoryPaths(@this, path, depth);

        /// <summary>Creates the directory (dir combined with the relative name) when it is missing.</summary>
        public static FilePath EnsureDirectory(IFileProvider @this, FilePath dir, string name)
        {
            var path = OptionModule.GetValue(dir.TryCombine(name));
            var directory = FileName.NewDirectory(path);
            if (!@this.Exists(directory)) @this.Create(directory);
            return path;
        }

        /// <summary>The physical location of a name, when the provider keeps it on disk.</summary>
        public static FSharpOption<FileName> TryGetPhysicalPath(this IFileProvider @this, FileName fileName) => TryResolveFileName(@this, fileName);

        public static FSharpOption<FileName> TryGetPhysicalFileName(this IFileProvider @this, FileName fileName) => TryResolveFileName(@this, fileName);

        public static FSharpOption<FileName> TryMakeAbsolutePath(this IFileProvider @this, FileName fileName) => TryResolveFileName(@this, fileName);

        public static FSharpOption<FileName> TryResolveFileName(this IFileProvider @this, FileName fileName)
        {
            FSharpOption<FilePath> physical = @this.TryGet(fileName) switch
            {
                { Value: FileSystemInfo.File f } => f.item.physicalFilePath,
                { Value: FileSystemInfo.Directory d } => d.item.dirPhysicalPath,
                _ => null,
            };
            if (physical is null) return null;
            return FSharpOption<FileName>.Some(fileName.With(physical.Value));
        }

        /// <summary>The physical path to search below: the physical location when known, else the name.</summary>
        public static FileName PhysicalSearchPath(IFileProvider @this, FileName fileName) =>
            TryGetPhysicalPath(@this, fileName) is { Value: var physical } ? physical : fileName;

        public static FSharpOption<FileName> __nbb55db4a35ccf957c6a2648b(IFileProvider @this, FileName fileName) => TryGetPhysicalPath(@this, fileName);

        public static string __n55d4cb35d637a5d9ecde8b22(IFileProvider @this, FilePath path) => ReadAllText(@this, path);

        /// <summary>The physical path of the name when the provider keeps it on disk, else its provider path.</summary>
        public static string Resolve(IFileProvider @this, FileName fileName) =>
            (TryGetPhysicalPath(@this, fileName) is { Value: var physical } ? physical : fileName).Name;

        /// <summary>Shows the file in the system file explorer, when it is kept on disk.</summary>
        public static void RevealInFileExplorer(IFileProvider @this, FilePath path)
        {
            if (TryGetPhysicalPath(@this, FileName.NewFile(path)) is { Value: var physical })
                Vallavan.Basis.Shell.RevealInFileExplorer(physical.Name);
        }

        /// <summary>Rewrites an OS event of the provider's root folder into a provider event.</summary>
        public static FileProviderEvent Map(this IFileProvider @this, FileSystemEvent ev)
        {
            var root = IFileProviderExtensions2.TryGetRootPath(@this);
            return FileSystemEvents.toFileProviderEvent(FSharpFunc<FilePath, FilePath>.FromConverter(path =>
                root is { Value: var r } && path.item.StartsWith(r.item, @this.Comparison.StringComparison)
                    ? FilePath.NewFilePath(PathSyntax.NormalizePathSeparator(path.item.Substring(r.item.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)))
                    : path), ev);
        }

        /// <summary>Logs the provider tree (its info and its providers).</summary>
        public static void LogProviders(IFileProvider @this, Serilog.ILogger logger, LogEventLevel level, FSharpOption<string> title)
        {
            if (!logger.IsEnabled(level)) return;
            void Log(FileProviderInfo info, int indent)
            {
                logger.Write(level, "{title:l}{indent:l}{description:l} {address}", title?.Value ?? "", new string(' ', 2 * indent), info.Descriptor, info.Address);
                foreach (var child in info.Composition) Log(child, indent + 1);
            }
            Log(@this.Info, 0);
        }

        /// <summary>Logs every name under the root.</summary>
        public static void LogTree(IFileProvider @this, Serilog.ILogger logger, LogEventLevel level, FSharpOption<string> title)
        {
            if (!logger.IsEnabled(level)) return;
            LogProviders(@this, logger, level, title);
            foreach (var name in @this.List(FilePath.Empty, PathRecursionDepth.Bottom))
                logger.Write(level, "{title:l}  {name}", title?.Value ?? "", name.Mnemonic);
        }

        public static void LogFileHierarchy(this IFileProvider @this, Serilog.ILogger logger, LogEventLevel level, FSharpOption<string> title) =>
            LogTree(@this, logger, level, title);

        /// <summary>Logs the number of files and directories under the root.</summary>
        public static void LogSummary(IFileProvider @this, Serilog.ILogger logger, LogEventLevel level, FSharpOption<string> title)
        {
            if (!logger.IsEnabled(level)) return;
            int files = 0, directories = 0;
            foreach (var name in @this.List(FilePath.Empty, PathRecursionDepth.Bottom))
                if (name.IsFile) files++; else directories++;
            logger.Write(level, "{title:l} {address}: {files} files, {directories} directories.", title?.Value ?? "", @this.Address, files, directories);
        }
    }

    public static class IFileAccessorExtensions
    {
        /// <summary>Reads the whole text of the file (UTF-8 unless a byte-order mark says otherwise).</summary>
        public static FSharpAsync<string> ReadTextAsync(this IFileAccessor @this) =>
            FSharpAsync.AwaitTask(ReadTextTask(@this));

        private static async System.Threading.Tasks.Task<string> ReadTextTask(IFileAccessor accessor)
        {
            using var reader = new StreamReader(accessor.OpenRead(), Encoding.UTF8, true);
            return await reader.ReadToEndAsync();
        }
    }

    public sealed partial class MemoryFileProvider
    {
        /// <summary>A view of this provider whose content appears below the directory path.</summary>
        public IFileProvider GetDirectory(FilePath path) => UpFileProvider.New(this, path);
    }
}
