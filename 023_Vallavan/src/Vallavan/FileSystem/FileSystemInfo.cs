/*
 * Represents a filesystem entry as exactly one of two cases: a File wrapping a FileInfo or a
 * Directory wrapping a DirectoryInfo, built through NewFile and NewDirectory. Tag records the
 * case, 0 for File and 1 for Directory, and it drives equality, ordering and hashing. Values of
 * different cases never compare equal, and values of the same case defer to their wrapped item.
 * ToString and the debugger display format the value with FSharp.Core's "%A" printf formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem
{
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class FileSystemInfo : IEquatable<FileSystemInfo>, IStructuralEquatable, IComparable<FileSystemInfo>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The internal constructor stops code outside this assembly from adding cases beyond the
        /// two nested classes.
        /// </summary>
        internal FileSystemInfo() { }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static FileSystemInfo NewFile(FileInfo item) => new File(item);

        public bool IsFile => this is File;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static FileSystemInfo NewDirectory(DirectoryInfo item) => new Directory(item);

        public bool IsDirectory => this is Directory;

        /// <summary>
        /// The tag is derived from the runtime type rather than stored, so it cannot disagree with
        /// the actual case.
        /// </summary>
        public int Tag => this is Directory ? 1 : 0;

        internal object __DebugDisplay() =>
            ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<FileSystemInfo, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<FileSystemInfo, string>, Unit, string, string, FileSystemInfo>("%+A")).Invoke(this);

        /// <summary>
        /// Different cases are ordered by the difference of their tags, so a File sorts before a
        /// Directory (0 - 1 = -1). A null argument places this value after it. Same-case values
        /// compare their items with the generic comparer.
        /// </summary>
        public int CompareTo(FileSystemInfo obj) => obj switch
        {
            null => 1,
            _ when Tag != obj.Tag => Tag - obj.Tag,
            _ when this is File f => f.item.CompareTo((object)((File)obj).item, LanguagePrimitives.GenericComparer),
            _ => ((Directory)this).item.CompareTo((object)((Directory)obj).item, LanguagePrimitives.GenericComparer),
        };

        /// <summary>
        /// For a non-null object that is not a FileSystemInfo, the cast throws
        /// InvalidCastException.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((FileSystemInfo)obj);

        /// <summary>
        /// Keeps the same ordering by case, but passes the caller's comparer down to the wrapped
        /// item.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (FileSystemInfo)obj;
            return other switch
            {
                null => 1,
                _ when Tag != other.Tag => Tag - other.Tag,
                _ when this is File f => f.item.CompareTo((object)((File)other).item, comp),
                _ => ((Directory)this).item.CompareTo((object)((Directory)other).item, comp),
            };
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int tag;
            // The tag term (tag << 6) + (tag >> 2) is 0 for a File and 64 + 0 = 64 for a
            // Directory. Equal items in different cases therefore usually get different hashes.
            if (this is File f) { tag = 0; return -1640531527 + (f.item.GetHashCode(comp) + ((tag << 6) + (tag >> 2))); }
            tag = 1;
            var d = (Directory)this;
            return -1640531527 + (d.item.GetHashCode(comp) + ((tag << 6) + (tag >> 2)));
        }

        /// <summary>
        /// It is sealed, as Equals(object) is, so subclasses cannot break the agreement between
        /// hashing and equality.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(FileSystemInfo obj, IEqualityComparer comp) => obj switch
        {
            null => false,
            _ when Tag != obj.Tag => false,
            _ when this is File f => f.item.Equals(((File)obj).item, comp),
            _ => ((Directory)this).item.Equals(((Directory)obj).item, comp),
        };

        public bool Equals(object obj, IEqualityComparer comp)
        {
            var objAsFsInfo = obj as FileSystemInfo;
            // Unlike CompareTo(object), an argument that is not a FileSystemInfo gives false
            // instead of throwing.
            return objAsFsInfo is not null && Equals(objAsFsInfo, comp);
        }

        public bool Equals(FileSystemInfo obj) => obj switch
        {
            null => false,
            _ when Tag != obj.Tag => false,
            _ when this is File f => f.item.Equals(((File)obj).item),
            _ => ((Directory)this).item.Equals(((Directory)obj).item),
        };

        public sealed override bool Equals(object obj)
        {
            var objAsFsInfo = obj as FileSystemInfo;
            return objAsFsInfo is not null && Equals(objAsFsInfo);
        }

        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class File : FileSystemInfo
        {
            /// <summary>
            /// The base class reads this field directly, after casting, for every comparison,
            /// equality check and hash.
            /// </summary>
            internal readonly FileInfo item;

            internal File(FileInfo item) => this.item = item;

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public FileInfo Item => item;
        }

        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Directory : FileSystemInfo
        {
            internal readonly DirectoryInfo item;

            internal Directory(DirectoryInfo item) => this.item = item;

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public DirectoryInfo Item => item;
        }
    }
}
