/*
 * Immutable record types for a version signature (name, email, timestamp), a file entry and a
 * directory entry, each with structural equality, hashing and ordering. Each type stores its
 * values in internal fields that only the constructor sets, and exposes them through read-only
 * properties. Equality walks the fields in declaration order and stops at the first mismatch,
 * while hashing mixes the same fields in reverse order with one shared shift-and-add formula.
 * Signatures and directories order field by field in-line, but file ordering is handed to a helper
 * in FileSystemHelpers.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem;

/// <summary>
/// Author signature. Names and emails compare ordinally, so "Ann" and "ann" are distinct and "B"
/// sorts before "a".
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class VersionSignature : IEquatable<VersionSignature>, IStructuralEquatable, IComparable<VersionSignature>, IComparable, IStructuralComparable
{
    internal string authorName;
    internal string authorEmail;
    internal DateTimeOffset signedAt;

    public VersionSignature(string name, string email, DateTimeOffset @when)
    {
        authorName = name;
        authorEmail = email;
        signedAt = @when;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Name => authorName;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Email => authorEmail;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public DateTimeOffset When => signedAt;

    public override string ToString()
    {
        // The "%+A" format prints the record in F# structured form, with each field named.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<VersionSignature, string>>(
            new PrintfFormat<FSharpFunc<VersionSignature, string>, Unit, string, string, VersionSignature>("%+A")).Invoke(this);
    }

    public int CompareTo(VersionSignature obj)
    {
        // A null argument sorts before any instance, so this returns 1 rather than throwing.
        if (obj is null)
        {
            return 1;
        }
        int result = string.CompareOrdinal(authorName, obj.authorName);
        if (result != 0)
        {
            return result;
        }
        result = string.CompareOrdinal(authorEmail, obj.authorEmail);
        if (result != 0)
        {
            return result;
        }
        // The timestamp only breaks ties once name and email match. DateTimeOffset compares
        // instants, so 10:00+02:00 and 08:00+00:00 give 0.
        return LanguagePrimitives.GenericComparisonWithComparer(LanguagePrimitives.GenericComparer, signedAt, obj.signedAt);
    }

    public int CompareTo(object obj)
    {
        // The cast throws InvalidCastException for any other type, while a null object becomes a
        // null record and yields 1.
        return CompareTo((VersionSignature)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        // The supplied comparer is used only for the timestamp, because both strings are always
        // compared ordinally.
        var other = (VersionSignature)obj;
        if (other is null)
        {
            return 1;
        }
        int result = string.CompareOrdinal(authorName, other.authorName);
        if (result != 0)
        {
            return result;
        }
        result = string.CompareOrdinal(authorEmail, other.authorEmail);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.GenericComparisonWithComparer(comp, signedAt, other.signedAt);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Each step adds the fixed constant, the field's hash and (hash << 6) + (hash >> 2) of the
        // running value, with wrap-around on overflow. Starting from 0, the first step gives the
        // constant plus the timestamp's hash. Fields are mixed as time, email, name.
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, signedAt) + ((hash << 6) + (hash >> 2)));
        // A null email or name adds 0 instead of throwing. String hashes come from
        // string.GetHashCode and ignore comp.
        hash = -1640531527 + ((authorEmail?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((authorName?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(VersionSignature obj, IEqualityComparer comp)
    {
        if (obj is null)
        {
            return false;
        }
        // The check short-circuits: the timestamp is only consulted when both strings match.
        // Static string.Equals treats two nulls as equal.
        return string.Equals(authorName, obj.authorName)
            && string.Equals(authorEmail, obj.authorEmail)
            && LanguagePrimitives.GenericEqualityWithComparer(comp, signedAt, obj.signedAt);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        // The type test makes a null or a differently typed argument return false, not throw.
        return obj is VersionSignature other && Equals(other, comp);
    }

    public bool Equals(VersionSignature obj)
    {
        if (obj is null)
        {
            return false;
        }
        // Same field order as the comparer overload, but the timestamp uses F#'s default
        // equivalence equality.
        return string.Equals(authorName, obj.authorName)
            && string.Equals(authorEmail, obj.authorEmail)
            && LanguagePrimitives.GenericEqualityER(signedAt, obj.signedAt);
    }

    public override bool Equals(object obj)
    {
        return obj is VersionSignature other && Equals(other);
    }
}

/// <summary>
/// File entry: logical path, optional physical path, length, last write time and optional version.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class FileInfo : IEquatable<FileInfo>, IStructuralEquatable, IComparable<FileInfo>, IComparable, IStructuralComparable
{
    internal FilePath filePath;
    internal FSharpOption<FilePath> physicalFilePath;
    internal long fileLength;
    internal DateTimeOffset lastWriteTime;
    internal FSharpOption<VersionInfo> fileVersion;

    public FileInfo(FilePath path, FSharpOption<FilePath> physicalPath, long length, DateTimeOffset lastWrite, FSharpOption<VersionInfo> version)
    {
        filePath = path;
        physicalFilePath = physicalPath;
        fileLength = length;
        lastWriteTime = lastWrite;
        fileVersion = version;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FilePath Path => filePath;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<FilePath> PhysicalPath => physicalFilePath;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public long Length => fileLength;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public DateTimeOffset LastWrite => lastWriteTime;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpOption<VersionInfo> Version => fileVersion;

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FileInfo, string>>(
            new PrintfFormat<FSharpFunc<FileInfo, string>, Unit, string, string, FileInfo>("%+A")).Invoke(this);
    }

    public int CompareTo(FileInfo obj)
    {
        if (obj is null)
        {
            return 1;
        }
        // Ordering is delegated to the helper with a null third argument. The comparer-taking
        // overload below uses a different helper that also receives the caller's comparer.
        return FileSystemHelpers.VersionInfoComparers.CompareFileInfo(this, obj, null);
    }

    public int CompareTo(object obj)
    {
        return CompareTo((FileInfo)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        // A wrong type throws InvalidCastException, and a null object yields 1 as in the typed
        // overload.
        var other = (FileInfo)obj;
        if (other is null)
        {
            return 1;
        }
        return FileSystemHelpers.VersionInfoComparers.CompareFileInfoWith(comp, this, other, null);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Same mixing formula as VersionSignature, applied as version, last write, length,
        // physical path, path.
        hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, fileVersion) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, lastWriteTime) + ((hash << 6) + (hash >> 2)));
        long length = fileLength;
        // The 64-bit length is folded by XOR-ing its low and high 32 bits. For example,
        // 0x1_0000_0005 gives 5 ^ 1 = 4, and any length below 2^31 hashes to itself.
        hash = -1640531527 + (((int)length ^ (int)(length >> 32)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, physicalFilePath) + ((hash << 6) + (hash >> 2)));
        FilePath path = filePath;
        // The path is hashed through its own comparer-aware GetHashCode and is mixed last.
        hash = -1640531527 + (path.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(FileInfo obj, IEqualityComparer comp)
    {
        if (obj is null)
        {
            return false;
        }
        // The paths are compared through their underlying Item strings ordinally, and the length
        // with ==. The option and timestamp fields go through comp.
        return string.Equals(filePath.Item, obj.filePath.Item)
            && LanguagePrimitives.GenericEqualityWithComparer(comp, physicalFilePath, obj.physicalFilePath)
            && fileLength == obj.fileLength
            && LanguagePrimitives.GenericEqualityWithComparer(comp, lastWriteTime, obj.lastWriteTime)
            && LanguagePrimitives.GenericEqualityWithComparer(comp, fileVersion, obj.fileVersion);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is FileInfo other && Equals(other, comp);
    }

    public bool Equals(FileInfo obj)
    {
        if (obj is null)
        {
            return false;
        }
        // Same order as the overload above, but uses default equivalence equality instead of a
        // supplied comparer.
        return string.Equals(filePath.Item, obj.filePath.Item)
            && LanguagePrimitives.GenericEqualityER(physicalFilePath, obj.physicalFilePath)
            && fileLength == obj.fileLength
            && LanguagePrimitives.GenericEqualityER(lastWriteTime, obj.lastWriteTime)
            && LanguagePrimitives.GenericEqualityER(fileVersion, obj.fileVersion);
    }

    public override bool Equals(object obj)
    {
        return obj is FileInfo other && Equals(other);
    }
}

/// <summary>
/// Directory entry: like FileInfo but without a length. Unlike FileInfo, it keeps its ordering in
/// CompareFields.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class DirectoryInfo : IEquatable<DirectoryInfo>, IStructuralEquatable, IComparable<DirectoryInfo>, IComparable, IStructuralComparable
{
    internal FilePath dirPath;
    internal FSharpOption<FilePath> dirPhysicalPath;
    internal DateTimeOffset dirLastWriteTime;
    internal FSharpOption<VersionInfo> dirVersion;

    public DirectoryInfo(FilePath path, FSharpOption<FilePath> physicalPath, DateTimeOffset lastWrite, FSharpOption<VersionInfo> version)
    {
        dirPath = path;
        dirPhysicalPath = physicalPath;
        dirLastWriteTime = lastWrite;
        dirVersion = version;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FilePath Path => dirPath;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<FilePath> PhysicalPath => dirPhysicalPath;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public DateTimeOffset LastWrite => dirLastWriteTime;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpOption<VersionInfo> Version => dirVersion;

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DirectoryInfo, string>>(
            new PrintfFormat<FSharpFunc<DirectoryInfo, string>, Unit, string, string, DirectoryInfo>("%+A")).Invoke(this);
    }

    public int CompareTo(DirectoryInfo obj)
    {
        if (obj is null)
        {
            return 1;
        }
        // The typed overload reuses CompareFields with F#'s default generic comparer.
        return CompareFields(obj, LanguagePrimitives.GenericComparer);
    }

    public int CompareTo(object obj)
    {
        return CompareTo((DirectoryInfo)obj);
    }

    /// <summary>
    /// A wrong type throws InvalidCastException, and null yields 1, before the caller's comparer
    /// reaches CompareFields.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (DirectoryInfo)obj;
        if (other is null)
        {
            return 1;
        }
        return CompareFields(other, comp);
    }

    /// <summary>
    /// Orders by path, then physical path, then last write, then version, and returns the first
    /// non-zero result. Under F# option ordering, a missing physical path (None) sorts before a
    /// present one. For example, for two entries with equal paths, the one with no physical path
    /// sorts first whatever its timestamps are.
    /// </summary>
    private int CompareFields(DirectoryInfo other, IComparer comp)
    {
        FilePath path = dirPath;
        // The path is cast to object so that the comparer-taking structural overload is called.
        int result = path.CompareTo((object)other.dirPath, comp);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.GenericComparisonWithComparer(comp, dirPhysicalPath, other.dirPhysicalPath);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.GenericComparisonWithComparer(comp, dirLastWriteTime, other.dirLastWriteTime);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.GenericComparisonWithComparer(comp, dirVersion, other.dirVersion);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Mixing order is version, last write, physical path, path, so the path's hash has the
        // most influence on the final value.
        hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, dirVersion) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, dirLastWriteTime) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, dirPhysicalPath) + ((hash << 6) + (hash >> 2)));
        FilePath path = dirPath;
        hash = -1640531527 + (path.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(DirectoryInfo obj, IEqualityComparer comp)
    {
        if (obj is null)
        {
            return false;
        }
        // The paths compare by their Item strings ordinally, and the remaining fields go through
        // comp in declaration order, stopping at the first mismatch.
        return string.Equals(dirPath.Item, obj.dirPath.Item)
            && LanguagePrimitives.GenericEqualityWithComparer(comp, dirPhysicalPath, obj.dirPhysicalPath)
            && LanguagePrimitives.GenericEqualityWithComparer(comp, dirLastWriteTime, obj.dirLastWriteTime)
            && LanguagePrimitives.GenericEqualityWithComparer(comp, dirVersion, obj.dirVersion);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is DirectoryInfo other && Equals(other, comp);
    }

    public bool Equals(DirectoryInfo obj)
    {
        if (obj is null)
        {
            return false;
        }
        // Same sequence as above, but uses default equivalence equality with no comparer.
        return string.Equals(dirPath.Item, obj.dirPath.Item)
            && LanguagePrimitives.GenericEqualityER(dirPhysicalPath, obj.dirPhysicalPath)
            && LanguagePrimitives.GenericEqualityER(dirLastWriteTime, obj.dirLastWriteTime)
            && LanguagePrimitives.GenericEqualityER(dirVersion, obj.dirVersion);
    }

    public override bool Equals(object obj)
    {
        return obj is DirectoryInfo other && Equals(other);
    }
}
