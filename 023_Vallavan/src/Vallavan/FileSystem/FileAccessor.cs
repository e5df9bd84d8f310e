/*
 * Gives two ways to read one file through IFileAccessor. PhysicalFileAccessor goes straight to the
 * local disk with System.IO and calls DemandAccess for Read access before every member.
 * FileProviderFileAccessor forwards each member to an IFileProvider, always treating its path as a
 * file.
 */
using System;
using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem;

[Serializable]
public class PhysicalFileAccessor(FilePath path, Vallavan.Basis.IAccessControlToken accessToken) : IFileAccessor
{
    internal FilePath path = path;
    internal Vallavan.Basis.IAccessControlToken accessToken = accessToken;

    FilePath IFileAccessor.Path => this.path;

    FSharpOption<FileInfo> IFileAccessor.Info
    {
        get
        {
            // The access check comes before the existence test, so a denied token fails even for a
            // missing file.
            Vallavan.Basis.IAccessControlTokenExtensions.DemandAccess(this.accessToken, Vallavan.Basis.AccessControl.Read);
            if (global::System.IO.File.Exists(this.path.item))
            {
                var fileInfo = new System.IO.FileInfo(
                    this.path.item);
                // The logical path doubles as the physical path. File.LastWriteTime is local time,
                // so the offset becomes the machine's local offset. The version is left as None.
                return FSharpOption<FileInfo>.Some(new FileInfo(
                    this.path,
                    FSharpOption<FilePath>.Some(this.path),
                    fileInfo.Length,
                    new global::System.DateTimeOffset(fileInfo.LastWriteTime),
                    null));
            }
            return null;
        }
    }

    long IFileAccessor.Length
    {
        get
        {
            Vallavan.Basis.IAccessControlTokenExtensions.DemandAccess(this.accessToken, Vallavan.Basis.AccessControl.Read);
            // Unlike Info, this does not test for existence first, so a missing file makes
            // System.IO.FileInfo.Length throw FileNotFoundException.
            return new global::System.IO.FileInfo(this.path.item).Length;
        }
    }

    bool IFileAccessor.Exists
    {
        get
        {
            Vallavan.Basis.IAccessControlTokenExtensions.DemandAccess(this.accessToken, Vallavan.Basis.AccessControl.Read);
            // File.Exists returns false for directories and for paths it cannot check, rather than
            // throwing.
            return global::System.IO.File.Exists(this.path.item);
        }
    }

    global::System.IO.Stream IFileAccessor.OpenRead()
    {
        Vallavan.Basis.IAccessControlTokenExtensions.DemandAccess(this.accessToken, Vallavan.Basis.AccessControl.Read);
        return global::System.IO.File.OpenRead(this.path.item);
    }
}

[Serializable]
public class FileProviderFileAccessor(IFileProvider provider, FilePath path) : IFileAccessor
{
    internal IFileProvider provider = provider;
    internal FilePath path = path;

    FilePath IFileAccessor.Path => this.path;

    bool IFileAccessor.Exists => this.provider.Exists(FileName.NewFile(this.path));

    global::System.IO.Stream IFileAccessor.OpenRead() => this.provider.OpenRead(FileName.NewFile(this.path));

    FSharpOption<FileInfo> IFileAccessor.Info
    {
        get
        {
            FSharpOption<FileSystemInfo> result = this.provider.TryGet(FileName.NewFile(this.path));
            if (result is null)
            {
                return null;
            }
            FileSystemInfo info = result.Value;
            // The path is looked up as a file, so a directory result counts as a contract break
            // and raises a plain Exception.
            if (info is FileSystemInfo.Directory)
            {
                throw new global::System.Exception("Unexpected discriminator");
            }
            return FSharpOption<FileInfo>.Some(((FileSystemInfo.File)info).item);
        }
    }

    /// <summary>
    /// A None size, for a missing or unreadable file, becomes an exception whose message contains
    /// the path.
    /// </summary>
    long IFileAccessor.Length => 
        IFileProviderExtensions.TryGetFileSize(this.provider, this.path) is FSharpOption<long> x0
            ? x0.Value
            : throw new global::System.Exception("Could not open file " + this.path.item);
}
