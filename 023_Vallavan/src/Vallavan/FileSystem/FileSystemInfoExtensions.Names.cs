/*
 * Turns file and directory infos into FileNames of the matching kind, forwards option-returning
 * lookups, builds FileName comparers over a path comparer and creates missing physical
 * directories.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem
{
    public static partial class FileSystemInfoExtensions
    {
        /// <summary>
        /// Always Some; the path keeps the directory kind.
        /// </summary>
        internal static FSharpOption<FileName> FileNameOfDirectory(DirectoryInfo info) => FSharpOption<FileName>.Some(FileName.NewDirectory(info.dirPath));

        internal static FSharpOption<FileName> FileNameOfFile(FileInfo info) => FSharpOption<FileName>.Some(FileName.NewFile(info.filePath));

        public static FSharpOption<FileName> tryFileName(FileSystemInfo info) => ToFileName(info);

        public static FSharpOption<VersionInfo> tryVersionInfo(FileSystemInfo info) => GetVersionInfo(info);
    }

    public sealed partial class FileNameEqualityComparer
    {
        public FileNameEqualityComparer(IEqualityComparer<FilePath> comparer)
        {
            this.comparer = comparer;
        }

        public static IEqualityComparer<FileName> New(IEqualityComparer<FilePath> comparer) => new FileNameEqualityComparer(comparer);
    }

    internal static class PhysicalPathExtensions
    {
        /// <summary>Creates the directory at the path when it does not exist yet.</summary>
        internal static void EnsureExists(this string path)
        {
            // CreateDirectory also creates any missing parent directories.
            if (!System.IO.Directory.Exists(path)) System.IO.Directory.CreateDirectory(path);
        }
    }
}
