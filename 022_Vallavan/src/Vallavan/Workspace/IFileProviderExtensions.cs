/*
 * Builds source-file records and file stamps from a file provider. CreateSourceFileInfo and its
 * async form either read the file's text at once or, when isLazy is Some true, store an accessor
 * that reads it later. Both attach a stamp from GetFileStamp, offset 0 and no symbol. GetFileStamp
 * throws when the path is missing or names a directory. TryGetFileStamp turns that failure into
 * None, and GetLastWriteTimeUtcSafe into a dummy stamp. EnumerateMatchingFiles filters the
 * provider's file listing by a pattern.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vallavan.FileSystem;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Vallavan.Workspace;

[AutoOpen]
public static class IFileProviderExtensions
{
    public static SourceFileInfo CreateSourceFileInfo(
        IFileProvider @this,
        FilePath path,
        Guid moduleId,
        FSharpOption<bool> isLazy = null)
    {
        Source src;
        // A missing isLazy (null, the default) and Some false both take the eager branch, which
        // reads the whole text now.
        if (isLazy != null && isLazy.Value)
        {
            src = Source.NewAccess(new FileProviderFileAccessor(@this, path));
        }
        else
        {
            src = Source.NewText(@this.ReadAllText(path));
        }
        // GetFileStamp throws if the file does not exist. This happens even in the lazy case,
        // where nothing has been read yet.
        return new SourceFileInfo(
            filestamp: GetFileStamp(@this, path),
            source: src,
            offset: 0,
            symbol: FSharpValueOption<SymbolRef>.ValueNone,
            moduleId: moduleId);
    }

    public static FSharpAsync<SourceFileInfo> CreateSourceFileInfoAsync(
        IFileProvider @this,
        FilePath path,
        Guid moduleId,
        FSharpOption<bool> isLazy = null)
    {
        FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        return builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<SourceFileInfo>>(unit =>
        {
            FSharpAsync<Source> src;
            if (isLazy != null && isLazy.Value)
            {
                src = builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Source>>(unitVar =>
                    builder.Return(Source.NewAccess(new FileProviderFileAccessor(@this, path)))));
            }
            else
            {
                src = builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Source>>(unitVar =>
                    builder.Bind(
                        @this.ReadAllTextAsync(path),
                        FuncConvert.FromFunc<string, FSharpAsync<Source>>(text => builder.Return(Source.NewText(text))))));
            }
            // The stamp is computed only after src has produced its Source. In the eager case,
            // this means after the text has been read.
            return builder.Bind(src, FuncConvert.FromFunc<Source, FSharpAsync<SourceFileInfo>>(source =>
                builder.Return(new SourceFileInfo(
                    filestamp: GetFileStamp(@this, path),
                    source: source,
                    offset: 0,
                    symbol: FSharpValueOption<SymbolRef>.ValueNone,
                    moduleId: moduleId))));
        }));
    }

    public static FileStamp GetFileStamp(IFileProvider @this, FilePath filePath)
    {
        FileName name = FileName.NewFile(filePath);
        FSharpOption<FileSystemInfo> info = @this.TryGet(name);
        // When TryGet returns None, the file does not exist, and control falls through to the
        // failure at the end.
        if (info != null)
        {
            FileSystemInfo value = info.Value;
            if (!(value is FileSystemInfo.File))
            {
                // PrintFormatToStringThenFail formats the message and throws, so this return never
                // actually yields a value.
                return PrintfModule.PrintFormatToStringThenFail<FileStamp, FileStamp>(
                    new PrintfFormat<FileStamp, Unit, string, FileStamp>("Unexpected directory when asking for file"));
            }
            var fileInfoCase = value as FileSystemInfo.File;
            FileInfo fileInfo = fileInfoCase.Item;
            FilePath path = fileInfo.Path;
            FSharpOption<FilePath> physicalPath = fileInfo.PhysicalPath;
            long length = fileInfo.Length;
            DateTimeOffset lastWrite = fileInfo.LastWrite;
            // DateTimeOffset.Now records when the stamp was taken, alongside the file's reported
            // length and last-write time.
            return new FileStamp(path, physicalPath, DateTimeOffset.Now, length, lastWrite);
        }
        // The %s is filled with the file name taken from the FileName case. The formatted message
        // is then thrown as an exception.
        return PrintfModule.PrintFormatToStringThenFail<FileStamp, FileStamp>(
            new PrintfFormat<FileStamp, Unit, string, FileStamp, string>("File does not exist %s%P()", new object[] { name.Name }, null));
    }

    /// <summary>
    /// The stamp of the file, or a dummy stamp (length -1, taken now) when the file cannot be read.
    /// </summary>
    public static FileStamp GetLastWriteTimeUtcSafe(IFileProvider @this, FilePath filePath)
    {
        FSharpOption<FileStamp> stamp = TryGetFileStamp(@this, filePath);
        return stamp != null ? stamp.Value : FileStamp.Dummy(filePath);
    }

    public static FSharpOption<FileStamp> TryGetFileStamp(IFileProvider @this, FilePath filePath)
    {
        // Any exception from Exists or GetFileStamp becomes None, including the failure raised for
        // a directory.
        try
        {
            bool exists = @this.Exists(FileName.NewFile(filePath));
            if (exists)
            {
                return FSharpOption<FileStamp>.Some(GetFileStamp(@this, filePath));
            }
            return null;
        }
        catch (Exception)
        {
            return null;
        }
    }

    public static IEnumerable<FilePath> EnumerateMatchingFiles(
        IFileProvider @this,
        FilePath path,
        PathRecursionDepth recursion,
        FilePathPattern pattern)
    {
        IEnumerable<FilePath> filesEnumerable = @this.AllFiles(path, recursion);
        // Where is deferred, so AllFiles' results are filtered only as the caller enumerates them.
        return filesEnumerable.Where(f => f.Matches(pattern));
    }
}
