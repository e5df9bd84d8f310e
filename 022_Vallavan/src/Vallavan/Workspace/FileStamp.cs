/*
 * Holds a file's path, an optional physical path, a stamp time, a length and a last write time as
 * one immutable value with structural equality, hashing and ordering. Stamps come from the
 * constructor, from FromPhysical (which reads the file on disk), from Dummy, or from
 * TimestampToday (which copies a stamp with a new time). Equals and both GetHashCode paths use all
 * five fields. Ordering is handed to PackageCacheAsync.FileStampComparer, so any field change must
 * be matched in all of these.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

namespace Vallavan.Workspace;

[Serializable]
[DebuggerDisplay("{Path}")]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed partial class FileStamp : IEquatable<FileStamp>, IStructuralEquatable, IComparable<FileStamp>, IComparable, IStructuralComparable {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FilePath filePath;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<FilePath> physicalFilePath;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal DateTimeOffset timestampValue;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal long sizeInBytes;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal DateTimeOffset modifiedValue;

    public FileStamp(FilePath path, FSharpOption<FilePath> physicalPath, DateTimeOffset timestamp, long length, DateTimeOffset lastModified) {
        this.filePath = path;
        this.physicalFilePath = physicalPath;
        this.timestampValue = timestamp;
        this.sizeInBytes = length;
        this.modifiedValue = lastModified;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FilePath Path => filePath;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<FilePath> PhysicalPath => physicalFilePath;
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public DateTimeOffset Timestamp => timestampValue;

    /// <summary>
    /// Copies every field except the stamp time, which becomes local midnight of the current day at
    /// the local offset.
    /// </summary>
    public FileStamp TimestampToday => new FileStamp(filePath, physicalFilePath, new DateTimeOffset(DateTime.Today), sizeInBytes, modifiedValue);

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public long Length => sizeInBytes;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public DateTimeOffset LastModified => modifiedValue;

    /// <summary>
    /// No physical path (None, which F# represents as null) falls back to the virtual path.
    /// </summary>
    public FilePath PhysicalOrVirtualPath => physicalFilePath == null ? filePath : physicalFilePath.Value;

    /// <summary>
    /// The placeholder has no physical path and a length of -1, which no real file can report, and
    /// its two times come from separate clock reads.
    /// </summary>
    public static FileStamp Dummy(FilePath path) => new FileStamp(path, null, DateTimeOffset.Now, -1L, DateTimeOffset.Now);

    public static FileStamp FromPhysical(FilePath path) {
        // The file is opened by the virtual path's Name, so that name must resolve on disk, either
        // as an absolute path or from the current directory; if the file is missing, reading
        // Length throws FileNotFoundException.
        var fi = new System.IO.FileInfo(path.Name);
        return new FileStamp(path, FSharpOption<FilePath>.Some(FilePath.New(new[] { fi.FullName })), DateTimeOffset.Now, fi.Length, new DateTimeOffset(fi.LastWriteTime));
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FileStamp, string>>(new PrintfFormat<FSharpFunc<FileStamp, string>, Unit, string, string, FileStamp>("%+A")).Invoke(this);

    /// <summary>
    /// Fields are compared in declaration order and the check stops at the first difference;
    /// DateTimeOffset equality compares instants, so equal UTC moments with different offsets count
    /// as equal.
    /// </summary>
    public bool Equals(FileStamp obj) {
        if (obj == null) return false;
        return filePath.Equals(obj.filePath)
            && LanguagePrimitives.GenericEqualityER(physicalFilePath, obj.physicalFilePath)
            && LanguagePrimitives.GenericEqualityER(timestampValue, obj.timestampValue)
            && sizeInBytes == obj.sizeInBytes
            && LanguagePrimitives.GenericEqualityER(modifiedValue, obj.modifiedValue);
    }

    public override bool Equals(object obj) => obj is FileStamp item && this.Equals(item);

    public bool Equals(FileStamp obj, IEqualityComparer comp) {
        if (obj == null) return false;
        return filePath.Equals((object)obj.filePath, comp)
            && LanguagePrimitives.GenericEqualityWithComparer(comp, physicalFilePath, obj.physicalFilePath)
            && LanguagePrimitives.GenericEqualityWithComparer(comp, timestampValue, obj.timestampValue)
            && sizeInBytes == obj.sizeInBytes
            && LanguagePrimitives.GenericEqualityWithComparer(comp, modifiedValue, obj.modifiedValue);
    }

    public bool Equals(object obj, IEqualityComparer comp) => obj is FileStamp item && this.Equals(item, comp);

    public int CompareTo(FileStamp obj) {
        // A null other makes this stamp the greater; every other case is decided by the shared
        // comparer.
        if (obj == null) return 1;
        return PackageCacheAsync.FileStampComparer.CompareStamps(this, obj, null);
    }

    public int CompareTo(object obj) => this.CompareTo((FileStamp)obj);

    public int CompareTo(object obj, IComparer comp) {
        var other = (FileStamp)obj;
        if (other == null) return 1;
        return PackageCacheAsync.FileStampComparer.CompareStampsWith(comp, this, other, null);
    }

    public int GetHashCode(IEqualityComparer comp) {
        int hash = 0;
        // Fields are folded in reverse declaration order, starting from 0: each step adds the
        // constant, the field hash and the previous hash shifted left 6 and right 2, with overflow
        // wrapping. The first step, with hash 0, gives the constant plus the last-modified hash.
        hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, modifiedValue) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (sizeInBytes.GetHashCode() + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, timestampValue) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, physicalFilePath) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (filePath.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
}
