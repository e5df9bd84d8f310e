/*
 * Models a recorded workspace as nested values: a WorkspaceRecording bundles options, an optional
 * main file reference, an optional user-settings reference, a Scan of the scanned tree plus
 * package cache, and a list of FileData entries that each hold a Sha256 string, an encoding name
 * and raw bytes. The tree is built from Directory, FileRef and AlPackageCachePath records, wrapped
 * as cases of the DirectoryContent union and grouped in DirectoryContents lists. ScanContents
 * chooses between one such listing and a list of workspace Folders. Each record and union type
 * offers structural equality and a hash folded from all of its fields, and all of them except
 * FileData and WorkspaceRecording also offer a lexicographic ordering that recurses through the
 * nested values. IFileContainer exposes the immediate children of a node, and for a
 * DirectoryContent those children come from the lazy DirectoryContentsSequence.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Vallavan.Workspace.Recorder;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class DataTypes
{
    /// <summary>
    /// Holds one recorded file payload: a Sha256 string, an encoding name and the raw bytes as a
    /// ReadOnlyMemory&lt;byte&gt;. It implements equality and hashing but no comparison interface,
    /// unlike most records here, and WorkspaceRecording, whose FileData list contains these
    /// records, has no ordering either.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class FileData : IEquatable<FileData>, IStructuralEquatable
    {
        /// <summary>
        /// Backing field of Sha256. The fields are internal, so the equality and hash methods
        /// below, and other code in the assembly, read them directly instead of going through the
        /// getters.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string sha256Value;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string encodingName;
        /// <summary>
        /// Assigning a ReadOnlyMemory&lt;byte&gt; copies only the view (buffer, start, length), not
        /// the bytes it covers, so this record shares its buffer with whoever built it, and later
        /// writes to that buffer through a writable view show up in Data.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ReadOnlyMemory<byte> dataBytes;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Sha256
        {
            [DebuggerNonUserCode]
            get
            {
                return sha256Value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Encoding
        {
            [DebuggerNonUserCode]
            get
            {
                return encodingName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public ReadOnlyMemory<byte> Data
        {
            [DebuggerNonUserCode]
            get
            {
                return dataBytes;
            }
        }

        /// <summary>
        /// DynamicDependency asks the IL trimmer to keep every field and property of FileData,
        /// which reflection-based consumers such as the %A formatting in ToString need at run time;
        /// the other constructors in this module carry the same attribute for their own types.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FileData))]
        public FileData(string sha256, string encoding, ReadOnlyMemory<byte> data)
        {
            // No argument is checked: null strings and an empty Data are accepted, and the later
            // methods cope with null strings, hashing them as 0 and letting string.Equals treat
            // two nulls as equal.
            sha256Value = sha256;
            encodingName = encoding;
            dataBytes = data;
        }

        public override string ToString()
        {
            // Formats through FSharp.Core's structured %A printer with the + flag instead of a
            // hand-written layout, so the text follows the record's shape and changes whenever a
            // field is added or renamed.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<FileData, string>, Unit, string, string, FileData>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Folds the fields in reverse declaration order, Data, then Encoding, then Sha256, each
        /// step computing num = -1640531527 + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2)). On
        /// the first step num is 0, so both shift terms are 0 and num becomes just the constant
        /// plus the Data hash; each later step mixes the running value back in. Strings use their
        /// own GetHashCode and give 0 when null, so comp reaches only Data.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                // Data is the only field hashed through comp; the library's generic hashing
                // decides how the ReadOnlyMemory<byte> value itself turns into a number.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, dataBytes) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((encodingName != null ? ((object)encodingName).GetHashCode() : 0) + ((num << 6) + (num >> 2)));
                // String hash codes are randomized per process on .NET Core and later, which this
                // code targets given its DynamicDependency attributes, so these record hashes are
                // stable only within one run and suit in-memory dictionaries, not storage.
                num = -1640531527 + ((sha256Value != null ? ((object)sha256Value).GetHashCode() : 0) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        /// <summary>
        /// Routes the ordinary override to the comparer overload with F#'s generic equality
        /// comparer, so Dictionary or HashSet keys and F# structural hashing arrive at the same
        /// number for the same record.
        /// </summary>
        public override sealed int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Tests Sha256, then Encoding, then Data, returning false at the first mismatch, so
        /// records with different Sha256 strings never reach the byte comparison. string.Equals is
        /// ordinal and case-sensitive and counts two nulls as equal; comp is handed only to the
        /// Data test. A null argument gives false.
        /// </summary>
        public bool Equals(FileData obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(sha256Value, obj.sha256Value))
                    {
                        if (string.Equals(encodingName, obj.encodingName))
                        {
                            // Both strings matched, so the outcome now rests on the generic
                            // equality of the two ReadOnlyMemory<byte> values under comp.
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, dataBytes, obj.dataBytes);
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// The is test fails for null as well as for other types, so this returns false for both
        /// without reaching the typed overload.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is FileData))
            {
                return false;
            }
            return Equals((FileData)obj, comp);
        }

        /// <summary>
        /// Same field order and short-circuiting as the comparer overload, but Data goes through
        /// the library's default generic equality. IEquatable&lt;FileData&gt; consumers and
        /// Equals(object) land here.
        /// </summary>
        public bool Equals(FileData obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(sha256Value, obj.sha256Value))
                    {
                        if (string.Equals(encodingName, obj.encodingName))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(dataBytes, obj.dataBytes);
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Every field compared here is also folded into GetHashCode, which keeps the usual pairing
        /// of Equals and GetHashCode for dictionary keys.
        /// </summary>
        public override sealed bool Equals(object obj)
        {
            if (!(obj is FileData))
            {
                return false;
            }
            return Equals((FileData)obj);
        }
    }

    /// <summary>
    /// References a file by Name, Kind and a Sha256 string. Ordering is Name first, then Kind, then
    /// Sha256, and equality needs all three to match, so two refs with the same name and kind but
    /// different Sha256 text are distinct both as keys and in a sorted list.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class FileRef : IEquatable<FileRef>, IStructuralEquatable, IComparable<FileRef>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string fileName;
        /// <summary>
        /// WorkspaceRecorderFileKind is compared, hashed and tested only through its own methods,
        /// so its definition decides how ties between same-named refs are broken.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkspaceRecorderFileKind fileKind;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string fileSha256;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Name
        {
            [DebuggerNonUserCode]
            get
            {
                return fileName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public WorkspaceRecorderFileKind Kind
        {
            [DebuggerNonUserCode]
            get
            {
                return fileKind;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Sha256
        {
            [DebuggerNonUserCode]
            get
            {
                return fileSha256;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FileRef))]
        public FileRef(string name, WorkspaceRecorderFileKind kind, string sha256)
        {
            fileName = name;
            fileKind = kind;
            fileSha256 = sha256;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<FileRef, string>, Unit, string, string, FileRef>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Lexicographic over Name, Kind, Sha256: each step returns its own nonzero result at once,
        /// and only a zero moves on. Name and Sha256 use string.CompareOrdinal, which orders by
        /// UTF-16 code unit, puts null before any string and may return any negative or positive
        /// number, so callers should test only the sign. A null argument makes this instance the
        /// larger, giving 1.
        /// </summary>
        public int CompareTo(FileRef obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = 0;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    num = string.CompareOrdinal(fileName, obj.fileName);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    int num2 = 0;
                    // Reached only for equal names; Kind is compared with F#'s generic comparer
                    // here, whereas the IStructuralComparable overload passes its caller's
                    // comparer instead.
                    num2 = fileKind.CompareTo(obj.fileKind, genericComparer);
                    if (num2 < 0)
                    {
                        return num2;
                    }
                    if (num2 > 0)
                    {
                        return num2;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    // Last tie-breaker: equal Name, Kind and Sha256 give 0, the same three fields
                    // Equals requires to match.
                    return string.CompareOrdinal(fileSha256, obj.fileSha256);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Casts without a type test: any non-FileRef object throws InvalidCastException, while
        /// null casts cleanly and compares as smaller, giving 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((FileRef)obj);
        }

        /// <summary>
        /// Same ordering as CompareTo(FileRef) except that comp, not the generic comparer, reaches
        /// Kind; the string fields stay ordinal whatever comp is.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            FileRef obj2 = (FileRef)obj;
            if (this != null)
            {
                if ((FileRef)obj != null)
                {
                    int num = string.CompareOrdinal(fileName, obj2.fileName);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    int num2 = 0;
                    num2 = fileKind.CompareTo(obj2.fileKind, comp);
                    if (num2 < 0)
                    {
                        return num2;
                    }
                    if (num2 > 0)
                    {
                        return num2;
                    }
                    return string.CompareOrdinal(fileSha256, obj2.fileSha256);
                }
                return 1;
            }
            if ((FileRef)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Folds Sha256, then Kind through comp, then Name, with the same mixing step FileData
        /// uses; every field that Equals tests appears in the fold.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + ((fileSha256 != null ? ((object)fileSha256).GetHashCode() : 0) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (fileKind.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((fileName != null ? ((object)fileName).GetHashCode() : 0) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        public override sealed int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Name first, then Kind through its comparer-aware Equals, then Sha256, stopping at the
        /// first difference; the string fields ignore comp and use ordinal string equality.
        /// </summary>
        public bool Equals(FileRef obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(fileName, obj.fileName))
                    {
                        WorkspaceRecorderFileKind workspaceRecorderFileKind = fileKind;
                        WorkspaceRecorderFileKind obj2 = obj.fileKind;
                        if (workspaceRecorderFileKind.Equals(obj2, comp))
                        {
                            return string.Equals(fileSha256, obj.fileSha256);
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is FileRef))
            {
                return false;
            }
            return Equals((FileRef)obj, comp);
        }

        /// <summary>
        /// Plain counterpart of the comparer overload: the same three fields in the same order,
        /// with Kind using its own Equals without a comparer.
        /// </summary>
        public bool Equals(FileRef obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(fileName, obj.fileName))
                    {
                        if (fileKind.Equals(obj.fileKind))
                        {
                            return string.Equals(fileSha256, obj.fileSha256);
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public override sealed bool Equals(object obj)
        {
            if (!(obj is FileRef))
            {
                return false;
            }
            return Equals((FileRef)obj);
        }
    }

    /// <summary>
    /// A named directory whose Contents holds child nodes, some of which may be directories, so
    /// each Directory heads a subtree. Equality, hashing and ordering all recurse into that
    /// subtree, so their cost grows with the number of nodes under it, and two directories with the
    /// same name are told apart by their children.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Directory : IEquatable<Directory>, IStructuralEquatable, IComparable<Directory>, IComparable, IStructuralComparable, IFileContainer
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string directoryName;
        /// <summary>
        /// Children of this directory. Hashing, equality, comparison and IFileContainer.Contents
        /// all call into this object directly, so it must not be null for any of them to work; only
        /// the name field is null-guarded in the hash.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DirectoryContents directoryContents;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Name
        {
            [DebuggerNonUserCode]
            get
            {
                return directoryName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public DirectoryContents Contents
        {
            [DebuggerNonUserCode]
            get
            {
                return directoryContents;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Directory))]
        public Directory(string name, DirectoryContents contents)
        {
            directoryName = name;
            directoryContents = contents;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Directory, string>, Unit, string, string, Directory>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by Name with ordinal comparison, then by Contents, whose list comparison walks
        /// the children in order. Two directories both named src are therefore ordered by their
        /// first differing child, or, if one child list is a prefix of the other, the shorter comes
        /// first.
        /// </summary>
        public int CompareTo(Directory obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = 0;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    num = string.CompareOrdinal(directoryName, obj.directoryName);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    DirectoryContents one = directoryContents;
                    DirectoryContents obj2 = obj.directoryContents;
                    return one.CompareTo(obj2, genericComparer);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Same unchecked cast as the other object overloads of CompareTo: a wrong type throws, and
        /// null yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((Directory)obj);
        }

        /// <summary>
        /// Passes comp down into the child list, so a custom comparer applies at every level of the
        /// subtree, while names stay ordinal.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            Directory obj2 = (Directory)obj;
            if (this != null)
            {
                if ((Directory)obj != null)
                {
                    int num = string.CompareOrdinal(directoryName, obj2.directoryName);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    DirectoryContents one = directoryContents;
                    DirectoryContents obj3 = obj2.directoryContents;
                    return one.CompareTo(obj3, comp);
                }
                return 1;
            }
            if ((Directory)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Contents first, then Name, the reverse of field order. The Contents hash already covers
        /// the whole subtree, so a change anywhere below this directory alters this value.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (directoryContents.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((directoryName != null ? ((object)directoryName).GetHashCode() : 0) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        public override sealed int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// A name mismatch returns false before any child is examined, so directories with
        /// different names cost a single string comparison.
        /// </summary>
        public bool Equals(Directory obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(directoryName, obj.directoryName))
                    {
                        DirectoryContents one = directoryContents;
                        DirectoryContents obj2 = obj.directoryContents;
                        return one.Equals(obj2, comp);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is Directory))
            {
                return false;
            }
            return Equals((Directory)obj, comp);
        }

        /// <summary>
        /// Returns the stored child list itself. FSharpList is immutable, so a caller enumerating
        /// it cannot alter the directory's children.
        /// </summary>
        IEnumerable<DirectoryContent> IFileContainer.Contents => directoryContents.col;

        /// <summary>
        /// Plain equality: Name ordinally, then the Contents records with their own Equals, which
        /// in turn compares the child lists node by node.
        /// </summary>
        public bool Equals(Directory obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(directoryName, obj.directoryName))
                    {
                        return directoryContents.Equals(obj.directoryContents);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public override sealed bool Equals(object obj)
        {
            if (!(obj is Directory))
            {
                return false;
            }
            return Equals((Directory)obj);
        }
    }

    /// <summary>
    /// A closed union of three node kinds, Directory, FileRef and AlPackageCachePath, each case
    /// wrapping the DataTypes record of the same name. Instances come from the NewDirectory,
    /// NewFileRef and NewAlPackageCachePath factories, and Tag numbers the cases 0, 1 and 2 in that
    /// order. The case number decides ordering across cases and seeds the hash, and the members
    /// below find the case by type tests, treating any instance that is neither FileRef nor
    /// AlPackageCachePath as Directory.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class DirectoryContent : IEquatable<DirectoryContent>, IStructuralEquatable, IComparable<DirectoryContent>, IComparable, IStructuralComparable, IFileContainer
    {
        /// <summary>
        /// Case 0. Inside DirectoryContent this nested Directory hides the outer Directory record,
        /// which is why its payload is spelled DataTypes.Directory; IsDirectory tests for this
        /// nested class, not for the record.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(DirectoryDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Directory : DirectoryContent
        {
            /// <summary>
            /// readonly, unlike the record fields, so the wrapped node stays fixed once the factory
            /// has created the case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly DataTypes.Directory item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DirectoryContent))]
            [DebuggerNonUserCode]
            internal Directory(DataTypes.Directory item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public DataTypes.Directory Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 1, a leaf: it wraps a DataTypes.FileRef and, viewed as an IFileContainer, yields no
        /// children.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(FileRefDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class FileRef : DirectoryContent
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly DataTypes.FileRef item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DirectoryContent))]
            [DebuggerNonUserCode]
            internal FileRef(DataTypes.FileRef item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public DataTypes.FileRef Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 2: wraps a package cache path record. Its children come from that record's Contents
        /// list, and its Name is the record's ResolvedName.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(AlPackageCachePathDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class AlPackageCachePath : DirectoryContent
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly DataTypes.AlPackageCachePath item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DirectoryContent))]
            [DebuggerNonUserCode]
            internal AlPackageCachePath(DataTypes.AlPackageCachePath item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public DataTypes.AlPackageCachePath Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy named by the Directory case's DebuggerTypeProxy attribute; the debugger
        /// shows this object's single Item property in place of the case object's own members, and
        /// the proxy only reads the wrapped field.
        /// </summary>
        [SpecialName]
        internal class DirectoryDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Directory _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DirectoryContent))]
            [DebuggerNonUserCode]
            public DirectoryDebugView(Directory obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public DataTypes.Directory Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Proxy for the FileRef case, exposing the wrapped DataTypes.FileRef as Item so the
        /// debugger shows the reference's fields one level down.
        /// </summary>
        [SpecialName]
        internal class FileRefDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FileRef _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DirectoryContent))]
            [DebuggerNonUserCode]
            public FileRefDebugView(FileRef obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public DataTypes.FileRef Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Proxy for the AlPackageCachePath case; like the other two it holds the case object and
        /// forwards its item, adding no state of its own.
        /// </summary>
        [SpecialName]
        internal class AlPackageCachePathDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AlPackageCachePath _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DirectoryContent))]
            [DebuggerNonUserCode]
            public AlPackageCachePathDebugView(AlPackageCachePath obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public DataTypes.AlPackageCachePath Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can derive from the union; the casts that treat
        /// every instance that is neither FileRef nor AlPackageCachePath as the Directory case
        /// would throw for any further subclass.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DirectoryContent))]
        [DebuggerNonUserCode]
        internal DirectoryContent()
        {
        }

        /// <summary>
        /// Factory for case 0. The item is stored unchecked, so a null item leaves Name, the hash
        /// and the equality methods to dereference null later.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        public static DirectoryContent NewDirectory(DataTypes.Directory item)
        {
            return new Directory(item);
        }

        /// <summary>
        /// A pure type test: true for the nested Directory case and false for FileRef and
        /// AlPackageCachePath values.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDirectory
        {
            [DebuggerNonUserCode]
            get
            {
                return this is Directory;
            }
        }

        /// <summary>
        /// Factory for case 1; the resulting value has Tag 1 and an empty children sequence.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static DirectoryContent NewFileRef(DataTypes.FileRef item)
        {
            return new FileRef(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFileRef
        {
            [DebuggerNonUserCode]
            get
            {
                return this is FileRef;
            }
        }

        /// <summary>
        /// Factory for case 2; the resulting value has Tag 2 and reports the record's ResolvedName
        /// as its Name.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        public static DirectoryContent NewAlPackageCachePath(DataTypes.AlPackageCachePath item)
        {
            return new AlPackageCachePath(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAlPackageCachePath
        {
            [DebuggerNonUserCode]
            get
            {
                return this is AlPackageCachePath;
            }
        }

        /// <summary>
        /// Tests AlPackageCachePath first, then FileRef, and falls back to 0, so the Directory case
        /// is the default: a NewFileRef value gives 1, a NewAlPackageCachePath value 2 and a
        /// NewDirectory value 0.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                int result;
                if (this is AlPackageCachePath)
                {
                    result = 2;
                }
                else if (this is FileRef)
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }

                return result;
            }
        }

        /// <summary>
        /// Supplies the DebuggerDisplay text for the union and its cases, through the same %A
        /// printer as ToString but with a different format specification.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DirectoryContent, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DirectoryContent, string>, Unit, string, string, DirectoryContent>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Computes both case numbers with the same test order as Tag. Different cases return the
        /// difference of their numbers, so every Directory sorts before every FileRef and every
        /// FileRef before every AlPackageCachePath: FileRef against AlPackageCachePath gives 1 - 2
        /// = -1, AlPackageCachePath against Directory gives 2 - 0 = 2. Equal cases compare their
        /// wrapped records with F#'s generic comparer. A null argument gives 1.
        /// </summary>
        public int CompareTo(DirectoryContent obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = 0;
                    DirectoryContent directoryContent = this;
                    int num2;
                    if (directoryContent is AlPackageCachePath)
                    {
                        num2 = 2;
                    }
                    else if (directoryContent is FileRef)
                    {
                        num2 = 1;
                    }
                    else
                    {
                        num2 = 0;
                    }

                    num = num2;
                    int num3 = 0;
                    DirectoryContent directoryContent2 = obj;
                    int num4;
                    if (directoryContent2 is AlPackageCachePath)
                    {
                        num4 = 2;
                    }
                    else if (directoryContent2 is FileRef)
                    {
                        num4 = 1;
                    }
                    else
                    {
                        num4 = 0;
                    }

                    num3 = num4;
                    if (num == num3)
                    {
                        // Both sides are the same case here, so casting obj to the case of this
                        // cannot fail.
                        DirectoryContent directoryContent3 = this;
                        if (directoryContent3 is FileRef)
                        {
                            FileRef fileRef = (FileRef)this;
                            FileRef fileRef2 = (FileRef)obj;
                            IComparer fileRefComparer = LanguagePrimitives.GenericComparer;
                            DataTypes.FileRef fileRef3 = fileRef.item;
                            DataTypes.FileRef obj4 = fileRef2.item;
                            return fileRef3.CompareTo(obj4, fileRefComparer);
                        }

                        if (directoryContent3 is AlPackageCachePath)
                        {
                            AlPackageCachePath alPackageCachePath = (AlPackageCachePath)this;
                            AlPackageCachePath alPackageCachePath2 = (AlPackageCachePath)obj;
                            IComparer alPackageCachePathComparer = LanguagePrimitives.GenericComparer;
                            DataTypes.AlPackageCachePath alPackageCachePath3 = alPackageCachePath.item;
                            DataTypes.AlPackageCachePath obj3 = alPackageCachePath2.item;
                            return alPackageCachePath3.CompareTo(obj3, alPackageCachePathComparer);
                        }

                        // Neither FileRef nor AlPackageCachePath, so by the case numbers computed
                        // above both sides are the Directory case.
                        Directory directory = (Directory)this;
                        Directory directory2 = (Directory)obj;
                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        DataTypes.Directory directory3 = directory.item;
                        DataTypes.Directory obj2 = directory2.item;
                        return directory3.CompareTo(obj2, genericComparer);
                    }
                    return num - num3;
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Unchecked cast as in the records' object overloads: another type throws
        /// InvalidCastException, null compares as smaller.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((DirectoryContent)obj);
        }

        /// <summary>
        /// Same case-then-payload order, but comp is handed to the wrapped record's comparison and
        /// from there down through Contents lists and Kind values.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            DirectoryContent directoryContent = (DirectoryContent)obj;
            if (this != null)
            {
                if ((DirectoryContent)obj != null)
                {
                    int num = 0;
                    DirectoryContent directoryContent2 = this;
                    int num2;
                    if (directoryContent2 is AlPackageCachePath)
                    {
                        num2 = 2;
                    }
                    else if (directoryContent2 is FileRef)
                    {
                        num2 = 1;
                    }
                    else
                    {
                        num2 = 0;
                    }

                    num = num2;
                    int num3 = 0;
                    DirectoryContent directoryContent3 = directoryContent;
                    int num4;
                    if (directoryContent3 is AlPackageCachePath)
                    {
                        num4 = 2;
                    }
                    else if (directoryContent3 is FileRef)
                    {
                        num4 = 1;
                    }
                    else
                    {
                        num4 = 0;
                    }

                    num3 = num4;
                    if (num == num3)
                    {
                        DirectoryContent directoryContent4 = this;
                        if (directoryContent4 is FileRef)
                        {
                            FileRef fileRef = (FileRef)this;
                            FileRef fileRef2 = (FileRef)directoryContent;
                            DataTypes.FileRef fileRef3 = fileRef.item;
                            DataTypes.FileRef obj4 = fileRef2.item;
                            return fileRef3.CompareTo(obj4, comp);
                        }

                        if (directoryContent4 is AlPackageCachePath)
                        {
                            AlPackageCachePath alPackageCachePath = (AlPackageCachePath)this;
                            AlPackageCachePath alPackageCachePath2 = (AlPackageCachePath)directoryContent;
                            DataTypes.AlPackageCachePath alPackageCachePath3 = alPackageCachePath.item;
                            DataTypes.AlPackageCachePath obj3 = alPackageCachePath2.item;
                            return alPackageCachePath3.CompareTo(obj3, comp);
                        }

                        Directory directory = (Directory)this;
                        Directory directory2 = (Directory)directoryContent;
                        DataTypes.Directory directory3 = directory.item;
                        DataTypes.Directory obj2 = directory2.item;
                        return directory3.CompareTo(obj2, comp);
                    }
                    return num - num3;
                }
                return 1;
            }
            if ((DirectoryContent)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Seeds num with the case number before folding the wrapped record's hash, so the same
        /// payload hashes differently per case. The mixing term is (tag &lt;&lt; 6) + (tag &gt;&gt;
        /// 2): 0 for Directory, 64 for FileRef and 128 for AlPackageCachePath, and the result is
        /// -1640531527 + payloadHash + that term.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                DirectoryContent directoryContent = this;
                if (directoryContent is FileRef)
                {
                    FileRef fileRef = (FileRef)this;
                    num = 1;
                    num = -1640531527 + (fileRef.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                }

                if (directoryContent is AlPackageCachePath)
                {
                    AlPackageCachePath alPackageCachePath = (AlPackageCachePath)this;
                    num = 2;
                    num = -1640531527 + (alPackageCachePath.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                }

                Directory directory = (Directory)this;
                num = 0;
                num = -1640531527 + (directory.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        public override sealed int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Cases must match before payloads are compared, so a FileRef and a Directory are unequal
        /// even when their names agree; matching cases defer to the wrapped record's Equals with
        /// comp.
        /// </summary>
        public bool Equals(DirectoryContent obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = 0;
                    DirectoryContent directoryContent = this;
                    int num2;
                    if (directoryContent is AlPackageCachePath)
                    {
                        num2 = 2;
                    }
                    else if (directoryContent is FileRef)
                    {
                        num2 = 1;
                    }
                    else
                    {
                        num2 = 0;
                    }

                    num = num2;
                    int num3 = 0;
                    DirectoryContent directoryContent2 = obj;
                    int num4;
                    if (directoryContent2 is AlPackageCachePath)
                    {
                        num4 = 2;
                    }
                    else if (directoryContent2 is FileRef)
                    {
                        num4 = 1;
                    }
                    else
                    {
                        num4 = 0;
                    }

                    num3 = num4;
                    if (num == num3)
                    {
                        DirectoryContent directoryContent3 = this;
                        if (directoryContent3 is FileRef)
                        {
                            FileRef fileRef = (FileRef)this;
                            FileRef fileRef2 = (FileRef)obj;
                            DataTypes.FileRef fileRef3 = fileRef.item;
                            DataTypes.FileRef obj4 = fileRef2.item;
                            return fileRef3.Equals(obj4, comp);
                        }

                        if (directoryContent3 is AlPackageCachePath)
                        {
                            AlPackageCachePath alPackageCachePath = (AlPackageCachePath)this;
                            AlPackageCachePath alPackageCachePath2 = (AlPackageCachePath)obj;
                            DataTypes.AlPackageCachePath alPackageCachePath3 = alPackageCachePath.item;
                            DataTypes.AlPackageCachePath obj3 = alPackageCachePath2.item;
                            return alPackageCachePath3.Equals(obj3, comp);
                        }

                        Directory directory = (Directory)this;
                        Directory directory2 = (Directory)obj;
                        DataTypes.Directory directory3 = directory.item;
                        DataTypes.Directory obj2 = directory2.item;
                        return directory3.Equals(obj2, comp);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is DirectoryContent))
            {
                return false;
            }
            return Equals((DirectoryContent)obj, comp);
        }

        /// <summary>
        /// Each case's own display name: the file name for FileRef, the directory name for
        /// Directory, and for AlPackageCachePath the ResolvedName rather than Name, so a package
        /// with Name A and ResolvedName B shows up as B here. A null wrapped record makes this
        /// throw.
        /// </summary>
        public string Name
        {
            get
            {
                DirectoryContent directoryContent = this;
                if (directoryContent is FileRef)
                {
                    FileRef fileRef = (FileRef)this;
                    return fileRef.item.fileName;
                }

                if (directoryContent is AlPackageCachePath)
                {
                    AlPackageCachePath alPackageCachePath = (AlPackageCachePath)this;
                    return alPackageCachePath.item.resolvedPackageName;
                }

                Directory directory = (Directory)this;
                return directory.item.directoryName;
            }
        }

        /// <summary>
        /// Builds a fresh lazy sequence in state 0 on each access; nothing is read until
        /// enumeration starts, and a FileRef case produces an empty sequence.
        /// </summary>
        IEnumerable<DirectoryContent> IFileContainer.Contents => new DirectoryContentsSequence(this, 0, null);

        /// <summary>
        /// Plain counterpart of the comparer overload: the same case check, then each wrapped
        /// record's own Equals without a comparer.
        /// </summary>
        public bool Equals(DirectoryContent obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = 0;
                    DirectoryContent directoryContent = this;
                    int num2;
                    if (directoryContent is AlPackageCachePath)
                    {
                        num2 = 2;
                    }
                    else if (directoryContent is FileRef)
                    {
                        num2 = 1;
                    }
                    else
                    {
                        num2 = 0;
                    }

                    num = num2;
                    int num3 = 0;
                    DirectoryContent directoryContent2 = obj;
                    int num4;
                    if (directoryContent2 is AlPackageCachePath)
                    {
                        num4 = 2;
                    }
                    else if (directoryContent2 is FileRef)
                    {
                        num4 = 1;
                    }
                    else
                    {
                        num4 = 0;
                    }

                    num3 = num4;
                    if (num == num3)
                    {
                        DirectoryContent directoryContent3 = this;
                        if (directoryContent3 is FileRef)
                        {
                            FileRef fileRef = (FileRef)this;
                            FileRef fileRef2 = (FileRef)obj;
                            return fileRef.item.Equals(fileRef2.item);
                        }

                        if (directoryContent3 is AlPackageCachePath)
                        {
                            AlPackageCachePath alPackageCachePath = (AlPackageCachePath)this;
                            AlPackageCachePath alPackageCachePath2 = (AlPackageCachePath)obj;
                            return alPackageCachePath.item.Equals(alPackageCachePath2.item);
                        }

                        Directory directory = (Directory)this;
                        Directory directory2 = (Directory)obj;
                        return directory.item.Equals(directory2.item);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public override sealed bool Equals(object obj)
        {
            if (!(obj is DirectoryContent))
            {
                return false;
            }
            return Equals((DirectoryContent)obj);
        }
    }

    /// <summary>
    /// Wraps the ordered child list used by Directory, Folder, AlPackageCachePath and the Directory
    /// scan case. Comparison and equality walk the list element by element, so order matters: the
    /// same children in another order are unequal and sort by their first differing position, and a
    /// list that is a prefix of another sorts first.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DirectoryContents : IEquatable<DirectoryContents>, IStructuralEquatable, IComparable<DirectoryContents>, IComparable, IStructuralComparable, IFileContainer
    {
        /// <summary>
        /// Internal, and read directly by the IFileContainer implementations of Directory, Folder
        /// and AlPackageCachePath and by the child sequence that hands off to it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<DirectoryContent> col;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpList<DirectoryContent> Items
        {
            [DebuggerNonUserCode]
            get
            {
                return col;
            }
        }

        /// <summary>
        /// The list is kept as given: duplicates stay, an empty list is accepted and no sorting
        /// happens, so whoever builds it controls the order that equality and comparison depend on.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DirectoryContents))]
        public DirectoryContents(FSharpList<DirectoryContent> items)
        {
            col = items;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DirectoryContents, string>, Unit, string, string, DirectoryContents>("%+A")).Invoke(this);
        }

        public int CompareTo(DirectoryContents obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    FSharpList<DirectoryContent> one = col;
                    FSharpList<DirectoryContent> obj2 = obj.col;
                    // FSharpList's structural comparison compares the elements pairwise through
                    // DirectoryContent's case-then-payload ordering and stops at the first nonzero
                    // result.
                    return one.CompareTo(obj2, genericComparer);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((DirectoryContents)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            DirectoryContents obj2 = (DirectoryContents)obj;
            if (this != null)
            {
                if ((DirectoryContents)obj != null)
                {
                    FSharpList<DirectoryContent> one = col;
                    FSharpList<DirectoryContent> obj3 = obj2.col;
                    return one.CompareTo(obj3, comp);
                }
                return 1;
            }
            if ((DirectoryContents)obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                // One field, so the fold is a single step: num starts at 0, the shift terms
                // vanish, and the result is -1640531527 plus the list hash.
                num = -1640531527 + (col.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        public override sealed int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(DirectoryContents obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    FSharpList<DirectoryContent> fSharpList = col;
                    FSharpList<DirectoryContent> obj2 = obj.col;
                    return fSharpList.Equals(obj2, comp);
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is DirectoryContents))
            {
                return false;
            }
            return Equals((DirectoryContents)obj, comp);
        }

        /// <summary>
        /// Exposes the stored list directly; enumerating it yields each child node once, in stored
        /// order.
        /// </summary>
        IEnumerable<DirectoryContent> IFileContainer.Contents => col;

        public bool Equals(DirectoryContents obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Generic equality on the two lists, which fails on a length difference or at
                    // the first unequal pair of nodes.
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(col, obj.col);
                }
                return false;
            }
            return obj == null;
        }

        public override sealed bool Equals(object obj)
        {
            if (!(obj is DirectoryContents))
            {
                return false;
            }
            return Equals((DirectoryContents)obj);
        }
    }

    /// <summary>
    /// A workspace folder with an optional Name, a Path, an AbsolutePath and its DirectoryContents.
    /// Ordering runs Name, Path, AbsolutePath, Contents. For Name, a folder without one (ValueNone)
    /// sorts before any folder that has one, and two named folders compare their names through F#'s
    /// generic comparer.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Folder : IEquatable<Folder>, IStructuralEquatable, IComparable<Folder>, IComparable, IStructuralComparable, IFileContainer
    {
        /// <summary>
        /// A struct option, so a missing name is ValueNone rather than null, and the option's own
        /// Equals, CompareTo and GetHashCode can be called on it in every case.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpValueOption<string> folderName;
        /// <summary>
        /// Path and AbsolutePath are compared separately and ordinally, so two folders with the
        /// same AbsolutePath but differently written Path values are distinct.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string folderPath;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string absolutePathText;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DirectoryContents folderContents;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpValueOption<string> Name
        {
            [DebuggerNonUserCode]
            get
            {
                return folderName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Path
        {
            [DebuggerNonUserCode]
            get
            {
                return folderPath;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string AbsolutePath
        {
            [DebuggerNonUserCode]
            get
            {
                return absolutePathText;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public DirectoryContents Contents
        {
            [DebuggerNonUserCode]
            get
            {
                return folderContents;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Folder))]
        public Folder(FSharpValueOption<string> name, string path, string absolutePath, DirectoryContents contents)
        {
            folderName = name;
            folderPath = path;
            absolutePathText = absolutePath;
            folderContents = contents;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Folder, string>, Unit, string, string, Folder>("%+A")).Invoke(this);
        }

        public int CompareTo(Folder obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = 0;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    FSharpValueOption<string> one = folderName;
                    FSharpValueOption<string> obj2 = obj.folderName;
                    // Name is compared through the value option, with ValueNone before ValueSome;
                    // only equal names fall through to Path.
                    num = one.CompareTo(obj2, genericComparer);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    // Path and then AbsolutePath break ties ordinally; Contents is compared only
                    // if all three earlier fields match.
                    int num2 = string.CompareOrdinal(folderPath, obj.folderPath);
                    if (num2 < 0)
                    {
                        return num2;
                    }
                    if (num2 > 0)
                    {
                        return num2;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    int num3 = string.CompareOrdinal(absolutePathText, obj.absolutePathText);
                    if (num3 < 0)
                    {
                        return num3;
                    }
                    if (num3 > 0)
                    {
                        return num3;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    DirectoryContents directoryContents = folderContents;
                    DirectoryContents obj3 = obj.folderContents;
                    return directoryContents.CompareTo(obj3, genericComparer);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((Folder)obj);
        }

        /// <summary>
        /// Comparer-taking form: comp reaches the Name option and the Contents list, while the path
        /// strings stay ordinal.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            Folder obj2 = (Folder)obj;
            if (this != null)
            {
                if ((Folder)obj != null)
                {
                    int num = 0;
                    FSharpValueOption<string> one = folderName;
                    FSharpValueOption<string> obj3 = obj2.folderName;
                    num = one.CompareTo(obj3, comp);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    int num2 = string.CompareOrdinal(folderPath, obj2.folderPath);
                    if (num2 < 0)
                    {
                        return num2;
                    }
                    if (num2 > 0)
                    {
                        return num2;
                    }
                    int num3 = string.CompareOrdinal(absolutePathText, obj2.absolutePathText);
                    if (num3 < 0)
                    {
                        return num3;
                    }
                    if (num3 > 0)
                    {
                        return num3;
                    }
                    DirectoryContents directoryContents = folderContents;
                    DirectoryContents obj4 = obj2.folderContents;
                    return directoryContents.CompareTo(obj4, comp);
                }
                return 1;
            }
            if ((Folder)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Folds Contents, AbsolutePath, Path, then Name, the reverse of the comparison order; the
        /// Name option is hashed with comp, the path strings with their own hash or 0 for null.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (folderContents.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((absolutePathText != null ? ((object)absolutePathText).GetHashCode() : 0) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((folderPath != null ? ((object)folderPath).GetHashCode() : 0) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (folderName.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        public override sealed int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Name through the option's comparer-aware Equals, then both paths ordinally, then
        /// Contents, failing fast on the first difference.
        /// </summary>
        public bool Equals(Folder obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    FSharpValueOption<string> one = folderName;
                    FSharpValueOption<string> obj2 = obj.folderName;
                    if (one.Equals(obj2, comp))
                    {
                        if (string.Equals(folderPath, obj.folderPath))
                        {
                            if (string.Equals(absolutePathText, obj.absolutePathText))
                            {
                                DirectoryContents directoryContents = folderContents;
                                DirectoryContents obj3 = obj.folderContents;
                                return directoryContents.Equals(obj3, comp);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is Folder))
            {
                return false;
            }
            return Equals((Folder)obj, comp);
        }

        /// <summary>
        /// Children of the folder come straight from its DirectoryContents list.
        /// </summary>
        IEnumerable<DirectoryContent> IFileContainer.Contents => folderContents.col;

        public bool Equals(Folder obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Generic equality on the Name option: ValueNone equals ValueNone, ValueNone
                    // never equals ValueSome, and two ValueSome names compare their strings.
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(folderName, obj.folderName))
                    {
                        if (string.Equals(folderPath, obj.folderPath))
                        {
                            if (string.Equals(absolutePathText, obj.absolutePathText))
                            {
                                return folderContents.Equals(obj.folderContents);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public override sealed bool Equals(object obj)
        {
            if (!(obj is Folder))
            {
                return false;
            }
            return Equals((Folder)obj);
        }
    }

    /// <summary>
    /// A package cache location with Source, Name, ResolvedName, a Subsumed flag and the package's
    /// DirectoryContents. All five fields take part in equality, hashing and ordering, so two
    /// entries that differ only in Subsumed are distinct; wrapped as a DirectoryContent, its
    /// display name is ResolvedName.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class AlPackageCachePath : IEquatable<AlPackageCachePath>, IStructuralEquatable, IComparable<AlPackageCachePath>, IComparable, IStructuralComparable, IFileContainer
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string packageSource;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string packageName;
        /// <summary>
        /// ResolvedName is the third sort key, after Source and Name, and is also the name
        /// DirectoryContent.Name reports for this node.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string resolvedPackageName;
        /// <summary>
        /// Compared as 0 or 1 and hashed as 0 or 1, so false orders before true.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool isSubsumed;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DirectoryContents packageContents;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Source
        {
            [DebuggerNonUserCode]
            get
            {
                return packageSource;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Name
        {
            [DebuggerNonUserCode]
            get
            {
                return packageName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string ResolvedName
        {
            [DebuggerNonUserCode]
            get
            {
                return resolvedPackageName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public bool Subsumed
        {
            [DebuggerNonUserCode]
            get
            {
                return isSubsumed;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public DirectoryContents Contents
        {
            [DebuggerNonUserCode]
            get
            {
                return packageContents;
            }
        }

        /// <summary>
        /// Stores all five values unchecked; Contents must be non-null for hashing, equality and
        /// comparison to work, while the strings may be null.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AlPackageCachePath))]
        public AlPackageCachePath(string source, string name, string resolvedName, bool subsumed, DirectoryContents contents)
        {
            packageSource = source;
            packageName = name;
            resolvedPackageName = resolvedName;
            isSubsumed = subsumed;
            packageContents = contents;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AlPackageCachePath, string>, Unit, string, string, AlPackageCachePath>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Lexicographic over Source, Name, ResolvedName, Subsumed, Contents, with ordinal string
        /// comparison and a null argument counting as smaller.
        /// </summary>
        public int CompareTo(AlPackageCachePath obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = 0;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    num = string.CompareOrdinal(packageSource, obj.packageSource);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    int num2 = string.CompareOrdinal(packageName, obj.packageName);
                    if (num2 < 0)
                    {
                        return num2;
                    }
                    if (num2 > 0)
                    {
                        return num2;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    int num3 = string.CompareOrdinal(resolvedPackageName, obj.resolvedPackageName);
                    if (num3 < 0)
                    {
                        return num3;
                    }
                    if (num3 > 0)
                    {
                        return num3;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    int num4 = 0;
                    bool flag = isSubsumed;
                    bool flag2 = obj.isSubsumed;
                    // Turns the flags into 0 and 1 and subtracts: false against true gives 0 - 1 =
                    // -1, true against false gives 1, and equal flags give 0 and move on to
                    // Contents.
                    num4 = ((flag) ? 1 : 0) - ((flag2) ? 1 : 0);
                    if (num4 < 0)
                    {
                        return num4;
                    }
                    if (num4 > 0)
                    {
                        return num4;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    DirectoryContents directoryContents = packageContents;
                    DirectoryContents obj2 = obj.packageContents;
                    return directoryContents.CompareTo(obj2, genericComparer);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((AlPackageCachePath)obj);
        }

        /// <summary>
        /// As the typed overload, except that comp reaches the Contents list.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            AlPackageCachePath obj2 = (AlPackageCachePath)obj;
            if (this != null)
            {
                if ((AlPackageCachePath)obj != null)
                {
                    int num = string.CompareOrdinal(packageSource, obj2.packageSource);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    int num2 = string.CompareOrdinal(packageName, obj2.packageName);
                    if (num2 < 0)
                    {
                        return num2;
                    }
                    if (num2 > 0)
                    {
                        return num2;
                    }
                    int num3 = string.CompareOrdinal(resolvedPackageName, obj2.resolvedPackageName);
                    if (num3 < 0)
                    {
                        return num3;
                    }
                    if (num3 > 0)
                    {
                        return num3;
                    }
                    int num4 = 0;
                    bool flag = isSubsumed;
                    bool flag2 = obj2.isSubsumed;
                    num4 = ((flag) ? 1 : 0) - ((flag2) ? 1 : 0);
                    if (num4 < 0)
                    {
                        return num4;
                    }
                    if (num4 > 0)
                    {
                        return num4;
                    }
                    DirectoryContents directoryContents = packageContents;
                    DirectoryContents obj3 = obj2.packageContents;
                    return directoryContents.CompareTo(obj3, comp);
                }
                return 1;
            }
            if ((AlPackageCachePath)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Five-step fold from Contents back to Source; the flag contributes 1 or 0, and each
        /// string 0 when null.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (packageContents.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((isSubsumed ? 1 : 0) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((resolvedPackageName != null ? ((object)resolvedPackageName).GetHashCode() : 0) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((packageName != null ? ((object)packageName).GetHashCode() : 0) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((packageSource != null ? ((object)packageSource).GetHashCode() : 0) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        public override sealed int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(AlPackageCachePath obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(packageSource, obj.packageSource))
                    {
                        if (string.Equals(packageName, obj.packageName))
                        {
                            if (string.Equals(resolvedPackageName, obj.resolvedPackageName))
                            {
                                // Flags compare by value; only when they match is the Contents
                                // list walked.
                                if (isSubsumed == obj.isSubsumed)
                                {
                                    DirectoryContents directoryContents = packageContents;
                                    DirectoryContents obj2 = obj.packageContents;
                                    return directoryContents.Equals(obj2, comp);
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is AlPackageCachePath))
            {
                return false;
            }
            return Equals((AlPackageCachePath)obj, comp);
        }

        /// <summary>
        /// Children of a package come straight from its Contents list, the same list the child
        /// sequence of DirectoryContent hands off to for this case.
        /// </summary>
        IEnumerable<DirectoryContent> IFileContainer.Contents => packageContents.col;

        public bool Equals(AlPackageCachePath obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(packageSource, obj.packageSource))
                    {
                        if (string.Equals(packageName, obj.packageName))
                        {
                            if (string.Equals(resolvedPackageName, obj.resolvedPackageName))
                            {
                                if (isSubsumed == obj.isSubsumed)
                                {
                                    return packageContents.Equals(obj.packageContents);
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public override sealed bool Equals(object obj)
        {
            if (!(obj is AlPackageCachePath))
            {
                return false;
            }
            return Equals((AlPackageCachePath)obj);
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class ScanContents : IEquatable<ScanContents>, IStructuralEquatable, IComparable<ScanContents>, IComparable, IStructuralComparable, IFileContainer
    {
        /// <summary>
        /// Case 0 of ScanContents, which records a scan either as a single DirectoryContents
        /// listing or, in the Workspace case, as a list of Folder records. This case holds the
        /// listing without any name or path around it.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ScanDirectoryDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Directory : ScanContents
        {
            /// <summary>
            /// readonly payload; a null listing makes hashing, equality and comparison of this case
            /// throw.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly DirectoryContents item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ScanContents))]
            [DebuggerNonUserCode]
            internal Directory(DirectoryContents item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public DirectoryContents Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 1: an ordered list of Folder records. Equality and ordering walk the folders in
        /// list order, so the same folders in another order form a different scan.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ScanWorkspaceDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Workspace : ScanContents
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Folder> item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ScanContents))]
            [DebuggerNonUserCode]
            internal Workspace(FSharpList<Folder> item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public FSharpList<Folder> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for the Directory scan case, showing the wrapped listing as Item.
        /// </summary>
        [SpecialName]
        internal class ScanDirectoryDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Directory _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ScanContents))]
            [DebuggerNonUserCode]
            public ScanDirectoryDebugView(Directory obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public DirectoryContents Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for the Workspace scan case, showing the folder list as Item.
        /// </summary>
        [SpecialName]
        internal class ScanWorkspaceDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Workspace _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ScanContents))]
            [DebuggerNonUserCode]
            public ScanWorkspaceDebugView(Workspace obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public FSharpList<Folder> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Internal, so only this assembly can derive; the members below treat any instance that is
        /// not Workspace as case 0, and their cast to Directory assumes no other subclass exists.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ScanContents))]
        [DebuggerNonUserCode]
        internal ScanContents()
        {
        }

        /// <summary>
        /// Factory for case 0; the listing is stored as given.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        public static ScanContents NewDirectory(DirectoryContents item)
        {
            return new Directory(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDirectory
        {
            [DebuggerNonUserCode]
            get
            {
                return this is Directory;
            }
        }

        /// <summary>
        /// Factory for case 1; the folder list keeps its order and any duplicates.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static ScanContents NewWorkspace(FSharpList<Folder> item)
        {
            return new Workspace(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWorkspace
        {
            [DebuggerNonUserCode]
            get
            {
                return this is Workspace;
            }
        }

        /// <summary>
        /// Only Workspace is tested; everything else is case 0.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                int result;
                if (this is Workspace)
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }

                return result;
            }
        }

        /// <summary>
        /// DebuggerDisplay text for the scan union and its cases, formatted with the %A printer.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ScanContents, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ScanContents, string>, Unit, string, string, ScanContents>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Directory-case scans sort before Workspace-case scans, since the case numbers subtract
        /// to 0 - 1 = -1. Within one case the payloads decide: two listings compare as
        /// DirectoryContents, two workspaces compare their folder lists element by element, shorter
        /// prefix first.
        /// </summary>
        public int CompareTo(ScanContents obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = 0;
                    ScanContents scanContents = this;
                    int num2;
                    if (scanContents is Workspace)
                    {
                        num2 = 1;
                    }
                    else
                    {
                        num2 = 0;
                    }

                    num = num2;
                    int num3 = 0;
                    ScanContents scanContents2 = obj;
                    int num4;
                    if (scanContents2 is Workspace)
                    {
                        num4 = 1;
                    }
                    else
                    {
                        num4 = 0;
                    }

                    num3 = num4;
                    // Equal case numbers, so both sides can be cast to the same case.
                    if (num == num3)
                    {
                        if (this is Directory)
                        {
                            Directory obj2 = (Directory)this;
                            Directory obj3 = (Directory)obj;
                            IComparer genericComparer = LanguagePrimitives.GenericComparer;
                            DirectoryContents one = obj2.item;
                            DirectoryContents obj4 = obj3.item;
                            return one.CompareTo(obj4, genericComparer);
                        }

                        Workspace workspace = (Workspace)this;
                        Workspace workspace2 = (Workspace)obj;
                        IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
                        FSharpList<Folder> one2 = workspace.item;
                        FSharpList<Folder> obj5 = workspace2.item;
                        return one2.CompareTo(obj5, genericComparer2);
                    }
                    return num - num3;
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((ScanContents)obj);
        }

        /// <summary>
        /// Comparer-taking form of the same order; comp reaches the listing or the folder list.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ScanContents scanContents = (ScanContents)obj;
            if (this != null)
            {
                if ((ScanContents)obj != null)
                {
                    int num = 0;
                    ScanContents scanContents2 = this;
                    int num2;
                    if (scanContents2 is Workspace)
                    {
                        num2 = 1;
                    }
                    else
                    {
                        num2 = 0;
                    }

                    num = num2;
                    int num3 = 0;
                    ScanContents scanContents3 = scanContents;
                    int num4;
                    if (scanContents3 is Workspace)
                    {
                        num4 = 1;
                    }
                    else
                    {
                        num4 = 0;
                    }

                    num3 = num4;
                    if (num == num3)
                    {
                        if (this is Directory)
                        {
                            Directory obj2 = (Directory)this;
                            Directory obj3 = (Directory)scanContents;
                            DirectoryContents one = obj2.item;
                            DirectoryContents obj4 = obj3.item;
                            return one.CompareTo(obj4, comp);
                        }

                        Workspace workspace = (Workspace)this;
                        Workspace workspace2 = (Workspace)scanContents;
                        FSharpList<Folder> one2 = workspace.item;
                        FSharpList<Folder> obj5 = workspace2.item;
                        return one2.CompareTo(obj5, comp);
                    }
                    return num - num3;
                }
                return 1;
            }
            if ((ScanContents)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The Directory case seeds num with 0 and so adds no tag term; Workspace seeds 1, adding
        /// (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64, giving -1640531527 + folderListHash + 64.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                if (this is Directory)
                {
                    Directory directory = (Directory)this;
                    num = 0;
                    num = -1640531527 + (directory.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                }

                Workspace workspace = (Workspace)this;
                num = 1;
                num = -1640531527 + (workspace.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        public override sealed int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Mismatched cases are unequal at once; otherwise the listing or the folder list is
        /// compared under comp.
        /// </summary>
        public bool Equals(ScanContents obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = 0;
                    ScanContents scanContents = this;
                    int num2;
                    if (scanContents is Workspace)
                    {
                        num2 = 1;
                    }
                    else
                    {
                        num2 = 0;
                    }

                    num = num2;
                    int num3 = 0;
                    ScanContents scanContents2 = obj;
                    int num4;
                    if (scanContents2 is Workspace)
                    {
                        num4 = 1;
                    }
                    else
                    {
                        num4 = 0;
                    }

                    num3 = num4;
                    if (num == num3)
                    {
                        if (this is Directory)
                        {
                            Directory directory = (Directory)this;
                            Directory directory2 = (Directory)obj;
                            DirectoryContents directoryContents = directory.item;
                            DirectoryContents obj2 = directory2.item;
                            return directoryContents.Equals(obj2, comp);
                        }

                        Workspace workspace = (Workspace)this;
                        Workspace workspace2 = (Workspace)obj;
                        FSharpList<Folder> fSharpList = workspace.item;
                        FSharpList<Folder> obj3 = workspace2.item;
                        return fSharpList.Equals(obj3, comp);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is ScanContents))
            {
                return false;
            }
            return Equals((ScanContents)obj, comp);
        }

        public bool Equals(ScanContents obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = 0;
                    ScanContents scanContents = this;
                    int num2;
                    if (scanContents is Workspace)
                    {
                        num2 = 1;
                    }
                    else
                    {
                        num2 = 0;
                    }

                    num = num2;
                    int num3 = 0;
                    ScanContents scanContents2 = obj;
                    int num4;
                    if (scanContents2 is Workspace)
                    {
                        num4 = 1;
                    }
                    else
                    {
                        num4 = 0;
                    }

                    num3 = num4;
                    if (num == num3)
                    {
                        if (this is Directory)
                        {
                            Directory directory = (Directory)this;
                            Directory directory2 = (Directory)obj;
                            return directory.item.Equals(directory2.item);
                        }

                        Workspace workspace = (Workspace)this;
                        Workspace workspace2 = (Workspace)obj;
                        // Generic equality on the folder lists, which uses Folder equality per
                        // element and fails on a length difference.
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(workspace.item, workspace2.item);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public override sealed bool Equals(object obj)
        {
            if (!(obj is ScanContents))
            {
                return false;
            }
            return Equals((ScanContents)obj);
        }
    }

    /// <summary>
    /// One scan result: what was scanned, as ScanContents, and the package cache as a Directory.
    /// Ordering and equality look at Contents first and reach the package cache only on a tie; the
    /// hash folds the package cache first and Contents second.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Scan : IEquatable<Scan>, IStructuralEquatable, IComparable<Scan>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Both fields are plain references that equality, hashing and comparison call methods on,
        /// so neither may be null when those run.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ScanContents scanContents;
        /// <summary>
        /// The package cache is a full Directory subtree, so comparing two Scans with equal
        /// contents walks the entire cache tree.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Directory packageCacheDirectory;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public ScanContents Contents
        {
            [DebuggerNonUserCode]
            get
            {
                return scanContents;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Directory PackageCache
        {
            [DebuggerNonUserCode]
            get
            {
                return packageCacheDirectory;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Scan))]
        public Scan(ScanContents contents, Directory packageCache)
        {
            scanContents = contents;
            packageCacheDirectory = packageCache;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Scan, string>, Unit, string, string, Scan>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Contents first; only a 0 there leads to comparing the package cache directories, by name
        /// and then by children.
        /// </summary>
        public int CompareTo(Scan obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = 0;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    ScanContents one = scanContents;
                    ScanContents obj2 = obj.scanContents;
                    num = one.CompareTo(obj2, genericComparer);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    Directory directory = packageCacheDirectory;
                    Directory obj3 = obj.packageCacheDirectory;
                    return directory.CompareTo(obj3, genericComparer);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((Scan)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            Scan obj2 = (Scan)obj;
            if (this != null)
            {
                if ((Scan)obj != null)
                {
                    int num = 0;
                    ScanContents one = scanContents;
                    ScanContents obj3 = obj2.scanContents;
                    num = one.CompareTo(obj3, comp);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    Directory directory = packageCacheDirectory;
                    Directory obj4 = obj2.packageCacheDirectory;
                    return directory.CompareTo(obj4, comp);
                }
                return 1;
            }
            if ((Scan)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Two-step fold: the package cache, then Contents.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (packageCacheDirectory.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (scanContents.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        public override sealed int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Contents first with comp, then the package cache; a mismatch in Contents skips the cache
        /// comparison.
        /// </summary>
        public bool Equals(Scan obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    ScanContents one = scanContents;
                    ScanContents obj2 = obj.scanContents;
                    if (one.Equals(obj2, comp))
                    {
                        Directory directory = packageCacheDirectory;
                        Directory obj3 = obj.packageCacheDirectory;
                        return directory.Equals(obj3, comp);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is Scan))
            {
                return false;
            }
            return Equals((Scan)obj, comp);
        }

        public bool Equals(Scan obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (scanContents.Equals(obj.scanContents))
                    {
                        return packageCacheDirectory.Equals(obj.packageCacheDirectory);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public override sealed bool Equals(object obj)
        {
            if (!(obj is Scan))
            {
                return false;
            }
            return Equals((Scan)obj);
        }
    }

    /// <summary>
    /// Two optional settings, a PackageResolutionDepth and a flag for resolving modules with the
    /// package cache; either may be ValueNone. Ordering compares depth first, and in both fields
    /// ValueNone sorts before any ValueSome; for the flag, ValueSome false sorts before ValueSome
    /// true.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class WorkspaceOptions : IEquatable<WorkspaceOptions>, IStructuralEquatable, IComparable<WorkspaceOptions>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Struct option over PackageResolutionDepth; comparison and equality of two ValueSome
        /// values defer to that type through the generic comparer.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpValueOption<PackageResolutionDepth> resolutionDepth;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpValueOption<bool> resolvingModulesFlag;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpValueOption<PackageResolutionDepth> PackageResolutionDepth
        {
            [DebuggerNonUserCode]
            get
            {
                return resolutionDepth;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpValueOption<bool> IsResolvingModulesUsingPackageCache
        {
            [DebuggerNonUserCode]
            get
            {
                return resolvingModulesFlag;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceOptions))]
        public WorkspaceOptions(FSharpValueOption<PackageResolutionDepth> packageResolutionDepth, FSharpValueOption<bool> isResolvingModulesUsingPackageCache)
        {
            resolutionDepth = packageResolutionDepth;
            resolvingModulesFlag = isResolvingModulesUsingPackageCache;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspaceOptions, string>, Unit, string, string, WorkspaceOptions>("%+A")).Invoke(this);
        }

        public int CompareTo(WorkspaceOptions obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = 0;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    FSharpValueOption<PackageResolutionDepth> one = resolutionDepth;
                    FSharpValueOption<PackageResolutionDepth> obj2 = obj.resolutionDepth;
                    num = one.CompareTo(obj2, genericComparer);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    FSharpValueOption<bool> one2 = resolvingModulesFlag;
                    FSharpValueOption<bool> obj3 = obj.resolvingModulesFlag;
                    // The flag option is compared only when the depths match.
                    return one2.CompareTo(obj3, genericComparer);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((WorkspaceOptions)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            WorkspaceOptions obj2 = (WorkspaceOptions)obj;
            if (this != null)
            {
                if ((WorkspaceOptions)obj != null)
                {
                    int num = 0;
                    FSharpValueOption<PackageResolutionDepth> one = resolutionDepth;
                    FSharpValueOption<PackageResolutionDepth> obj3 = obj2.resolutionDepth;
                    num = one.CompareTo(obj3, comp);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    FSharpValueOption<bool> one2 = resolvingModulesFlag;
                    FSharpValueOption<bool> obj4 = obj2.resolvingModulesFlag;
                    return one2.CompareTo(obj4, comp);
                }
                return 1;
            }
            if ((WorkspaceOptions)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Folds the flag option before the depth option, each hashed through comp.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (resolvingModulesFlag.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (resolutionDepth.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        public override sealed int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Depth, then flag, both through the options' comparer-aware Equals.
        /// </summary>
        public bool Equals(WorkspaceOptions obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    FSharpValueOption<PackageResolutionDepth> one = resolutionDepth;
                    FSharpValueOption<PackageResolutionDepth> obj2 = obj.resolutionDepth;
                    if (one.Equals(obj2, comp))
                    {
                        FSharpValueOption<bool> one2 = resolvingModulesFlag;
                        FSharpValueOption<bool> obj3 = obj.resolvingModulesFlag;
                        return one2.Equals(obj3, comp);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is WorkspaceOptions))
            {
                return false;
            }
            return Equals((WorkspaceOptions)obj, comp);
        }

        /// <summary>
        /// Generic equality on both options: ValueNone equals only ValueNone, and ValueSome values
        /// compare their contents.
        /// </summary>
        public bool Equals(WorkspaceOptions obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(resolutionDepth, obj.resolutionDepth))
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(resolvingModulesFlag, obj.resolvingModulesFlag);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public override sealed bool Equals(object obj)
        {
            if (!(obj is WorkspaceOptions))
            {
                return false;
            }
            return Equals((WorkspaceOptions)obj);
        }
    }

    /// <summary>
    /// The top-level recording: options, an optional main File and UserSettings reference, the
    /// Scan, and the FileData list. It supports equality and hashing but no ordering, in line with
    /// FileData, which has none either.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class WorkspaceRecording : IEquatable<WorkspaceRecording>, IStructuralEquatable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkspaceOptions workspaceOptions;
        /// <summary>
        /// FSharpOption&lt;FileRef&gt; is a reference option whose None is represented as null, so
        /// the hash and equality below go through the library's generic helpers, which handle null,
        /// rather than calling methods on the field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<FileRef> mainFile;
        /// <summary>
        /// Optional user settings reference, hashed and compared like File.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<FileRef> userSettingsFile;
        /// <summary>
        /// Plain reference, dereferenced by hashing and equality, so it must be non-null when they
        /// run.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Scan scanData;
        /// <summary>
        /// Equality walks this list in order, so the same payloads in a different order make two
        /// recordings unequal; duplicates are kept.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<FileData> fileDataList;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public WorkspaceOptions Options
        {
            [DebuggerNonUserCode]
            get
            {
                return workspaceOptions;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<FileRef> File
        {
            [DebuggerNonUserCode]
            get
            {
                return mainFile;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<FileRef> UserSettings
        {
            [DebuggerNonUserCode]
            get
            {
                return userSettingsFile;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public Scan Scan
        {
            [DebuggerNonUserCode]
            get
            {
                return scanData;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpList<FileData> FileData
        {
            [DebuggerNonUserCode]
            get
            {
                return fileDataList;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceRecording))]
        public WorkspaceRecording(WorkspaceOptions options, FSharpOption<FileRef> file, FSharpOption<FileRef> userSettings, Scan scan, FSharpList<FileData> fileData)
        {
            workspaceOptions = options;
            mainFile = file;
            userSettingsFile = userSettings;
            scanData = scan;
            fileDataList = fileData;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspaceRecording, string>, Unit, string, string, WorkspaceRecording>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Folds FileData, Scan, UserSettings, File, then Options, the reverse of field order; the
        /// option fields are hashed by the generic helper rather than by their own methods, so None
        /// is accepted.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (fileDataList.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (scanData.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, userSettingsFile) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, mainFile) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (workspaceOptions.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        public override sealed int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares Options, File, UserSettings, Scan, then the FileData list, stopping at the
        /// first difference, so the byte payloads are compared only once everything else matches.
        /// </summary>
        public bool Equals(WorkspaceRecording obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    WorkspaceOptions options = workspaceOptions;
                    WorkspaceOptions obj2 = obj.workspaceOptions;
                    if (options.Equals(obj2, comp))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, mainFile, obj.mainFile))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, userSettingsFile, obj.userSettingsFile))
                            {
                                Scan scan = scanData;
                                Scan obj3 = obj.scanData;
                                if (scan.Equals(obj3, comp))
                                {
                                    FSharpList<FileData> fSharpList = fileDataList;
                                    FSharpList<FileData> obj4 = obj.fileDataList;
                                    return fSharpList.Equals(obj4, comp);
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is WorkspaceRecording))
            {
                return false;
            }
            return Equals((WorkspaceRecording)obj, comp);
        }

        /// <summary>
        /// Plain counterpart: Options and Scan use their own Equals, while the option fields and
        /// the FileData list use generic equality.
        /// </summary>
        public bool Equals(WorkspaceRecording obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (workspaceOptions.Equals(obj.workspaceOptions))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(mainFile, obj.mainFile))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(userSettingsFile, obj.userSettingsFile))
                            {
                                if (scanData.Equals(obj.scanData))
                                {
                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(fileDataList, obj.fileDataList);
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public override sealed bool Equals(object obj)
        {
            if (!(obj is WorkspaceRecording))
            {
                return false;
            }
            return Equals((WorkspaceRecording)obj);
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed partial class DirectoryContentsSequence : GeneratedSequenceBase<DirectoryContent>
    {
        /// <summary>
        /// The node whose children this sequence yields; GetFreshEnumerator reuses it for every new
        /// enumeration.
        /// </summary>
        public DirectoryContent @this;

        /// <summary>
        /// Enumeration state: 0 before the first step, 1 after handing off to a Directory's child
        /// list, 2 after handing off to a package cache path's list, 3 when finished.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int state;

        /// <summary>
        /// Every construction and transition shown sets this to null, because the elements come
        /// from the handed-off list rather than being produced here one at a time.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public DirectoryContent current;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal DirectoryContentsSequence(DirectoryContent @this, int state, DirectoryContent current)
        {
            this.@this = @this;
            this.state = state;
            this.current = current;
        }

        /// <summary>
        /// Advances the state machine one step. From state 0 a FileRef case breaks out to
        /// finishing, so a file has no children; a package cache path or a directory records state
        /// 2 or 1, sets next to its child list and returns 2, the value that hands enumeration over
        /// to that list. If called again in state 1 or 2 it finishes, and state 3 returns 0 at
        /// once.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<DirectoryContent> next)
        {
            switch (state)
            {
                case 1:
                case 2:
                    break;
                case 3:
                    current = null;
                    return 0;
                default:
                    {
                        DirectoryContent directoryContent = @this;
                        // A file reference has no child list; breaking out of the switch finishes
                        // the sequence empty.
                        if (directoryContent is DirectoryContent.FileRef)
                        {
                            break;
                        }

                        if (directoryContent is DirectoryContent.AlPackageCachePath)
                        {
                            DirectoryContent.AlPackageCachePath alPackageCachePath = (DirectoryContent.AlPackageCachePath)@this;
                            AlPackageCachePath alPackageCachePath2 = alPackageCachePath.item;
                            state = 2;
                            next = alPackageCachePath2.packageContents.col;
                            return 2;
                        }

                        // Any node that is neither a file nor a package is the Directory case,
                        // whose own contents list is handed off.
                        DirectoryContent.Directory directory = (DirectoryContent.Directory)@this;
                        Directory directory2 = directory.item;
                        state = 1;
                        next = directory2.directoryContents.col;
                        return 2;
                    }
            }

            // Finishing path shared by the FileRef case and by re-entry in states 1 and 2: mark
            // done, clear current, return 0.
            state = 3;
            current = null;
            return 0;
        }

        /// <summary>
        /// Forces the finished state, so any later GenerateNext call returns 0 without touching the
        /// node.
        /// </summary>
        public override void Close()
        {
            state = 3;
        }

        /// <summary>
        /// Returns false for every state value, including values outside 0 to 3.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (state)
                {
                    case 0:
                    case 3:
                        return false;
                    case 1:
                        break;
                    case 2:
                        return false;
                }

                return false;
            }
        }

        /// <summary>
        /// Returns the current field as the last produced element.
        /// </summary>
        public override DirectoryContent LastGenerated
        {
            [DebuggerNonUserCode]
            get
            {
                return current;
            }
        }

        /// <summary>
        /// Starts an independent enumeration at state 0 over the same node, so each foreach reads
        /// the node's child list afresh.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<DirectoryContent> GetFreshEnumerator()
        {
            return new DirectoryContentsSequence(@this, 0, null);
        }
    }

    /// <summary>
    /// Common view over values that have child nodes: Directory, DirectoryContents, Folder and
    /// AlPackageCachePath return their stored child list, and a DirectoryContent returns a lazy
    /// sequence over its wrapped node's children.
    /// </summary>
    [Interface]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public interface IFileContainer
    {
        IEnumerable<DirectoryContent> Contents { get; }
    }
}
