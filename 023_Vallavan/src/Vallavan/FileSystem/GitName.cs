/*
 * Holds a name that is either a directory name (tag 0, only _dirName set) or a file name (tag 1,
 * only _fileName set), built only through the two static factories over a private constructor.
 * Equality, hashing and ordering all check the tag first and then only the string of the active
 * case, so the unused field never affects them. Ordering is ordinal and puts every directory name
 * before every file name. Both text forms use F# structured %A formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;

using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem
{
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public readonly struct GitName : IEquatable<GitName>, IStructuralEquatable, IComparable<GitName>, IComparable, IStructuralComparable
    {
        internal readonly string _dirName;
        internal readonly string _fileName;
        /// <summary>
        /// 0 selects the directory case and 1 the file case; default(GitName) has tag 0 with a null
        /// _dirName.
        /// </summary>
        internal readonly int _tag;

        private GitName(int tag, string dirName, string fileName)
        {
            _tag = tag;
            _dirName = dirName;
            _fileName = fileName;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static GitName NewDirectoryName(string _dirName)
        {
            // The file field stays null, and the accessors do not check the case, so fileName on a
            // directory value returns null.
            return new GitName(0, _dirName, null);
        }

        public bool IsDirectoryName
        {
            get
            {
                return Tag == 0;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static GitName NewFileName(string _fileName)
        {
            return new GitName(1, null, _fileName);
        }

        public bool IsFileName
        {
            get
            {
                return Tag == 1;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public string dirName
        {
            get
            {
                return _dirName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public string fileName
        {
            get
            {
                return _fileName;
            }
        }

        public int Tag
        {
            get
            {
                return _tag;
            }
        }

        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<GitName, string>>(
                new PrintfFormat<FSharpFunc<GitName, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<GitName, string>>(
                new PrintfFormat<FSharpFunc<GitName, string>, Unit, string, string, GitName>("%+A")).Invoke(this);
        }

        public int CompareTo(GitName obj)
        {
            // Different cases return the tag difference: a directory against a file gives 0 - 1 =
            // -1, and the reverse gives 1.
            if (_tag != obj._tag)
                return _tag - obj._tag;
            if (Tag == 0)
                return string.CompareOrdinal(_dirName, obj._dirName);
            return string.CompareOrdinal(_fileName, obj._fileName);
        }

        public int CompareTo(object obj)
        {
            // A null or non-GitName argument makes the unboxing cast throw instead of returning a
            // result.
            return CompareTo((GitName)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // Same ordering as CompareTo(GitName): tag first, then an ordinal comparison of the
            // active case's string.
            GitName other = (GitName)obj;
            if (_tag != other._tag)
                return _tag - other._tag;
            if (Tag == 0)
                return string.CompareOrdinal(_dirName, other._dirName);
            return string.CompareOrdinal(_fileName, other._fileName);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Seeds the hash with the tag and hashes only the active case's string, with null
            // counting as 0.
            int hash = Tag == 0 ? 0 : 1;
            string value = Tag == 0 ? _dirName : _fileName;
            int valueHash = value == null ? 0 : value.GetHashCode();
            // Unchecked int arithmetic, so the result can wrap. For tag 1 with string hash h the
            // result is -1640531527 + h + 64, because (1 << 6) + (1 >> 2) = 64; for tag 0 it is
            // -1640531527 + h.
            hash = -1640531527 + (valueHash + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            // Routes through the comparer overload so both hash methods agree with Equals, which
            // compares the same active-case string.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(GitName obj, IEqualityComparer comp)
        {
            // Values of different cases are never equal even if their strings match; within a
            // case, string.Equals is ordinal and treats two nulls as equal.
            if (_tag != obj._tag)
                return false;
            if (Tag == 0)
                return string.Equals(_dirName, obj._dirName);
            return string.Equals(_fileName, obj._fileName);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // A null argument or any non-GitName object is unequal.
            if (obj is GitName other)
                return Equals(other, comp);
            return false;
        }

        public bool Equals(GitName obj)
        {
            if (_tag != obj._tag)
                return false;
            if (Tag == 0)
                return string.Equals(_dirName, obj._dirName);
            return string.Equals(_fileName, obj._fileName);
        }

        public override bool Equals(object obj)
        {
            if (obj is GitName other)
                return Equals(other);
            return false;
        }
    }
}
