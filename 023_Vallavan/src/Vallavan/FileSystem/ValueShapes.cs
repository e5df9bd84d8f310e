/*
 * Adds constructors, comparison helpers and union tag constants to the path and reference value
 * types. The overloads that take an IComparer or IEqualityComparer ignore that comparer and use
 * the type's own ordering, hashing and equality.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem
{
    public readonly partial struct FilePath
    {
        internal string item => Item;

        public static FilePath NewFilePath(string item) => new FilePath(item);

        /// A fresh one-segment path made of a new GUID.
        public static FilePath FromGuid => new FilePath(Guid.NewGuid().ToString("N"));

        /// <summary>
        /// obj must be a boxed FilePath; anything else fails the cast and throws.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) => CompareTo((FilePath)obj);

        public int GetHashCode(IEqualityComparer comp) => GetHashCode();

        /// <summary>
        /// Anything but a FilePath, null included, counts as unequal rather than as an error.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => obj is FilePath other && Equals(other);
    }

    public readonly partial struct FileName
    {
        public static class Tags
        {
            public const int File = 0;
            public const int Directory = 1;
        }
    }

    public readonly partial struct PathRecursionDepth
    {
        public static class Tags
        {
            /// <summary>
            /// DownTo is 0, while Bottom and its two aliases share 1, so a tag test cannot tell the
            /// aliases apart.
            /// </summary>
            public const int DownTo = 0;
            public const int Bottom = 1;
            /// Alias of Bottom: no depth limit.
            public const int Infinite = 1;
            /// Alias of Bottom: the whole tree.
            public const int Whole = 1;
        }

        /// True when the depth has no limit (Bottom).
        public bool IsInfinite => IsBottom;

        /// True when the depth is a given number of levels (DownTo).
        public bool IsSpecific => IsDownTo;

        /// <summary>
        /// Both operators defer to Equals, so == and != always agree with it.
        /// </summary>
        public static bool operator ==(PathRecursionDepth left, PathRecursionDepth right) => left.Equals(right);

        public static bool operator !=(PathRecursionDepth left, PathRecursionDepth right) => !left.Equals(right);
    }

    public abstract partial class GitRef
    {
        /// <summary>
        /// Tags 0 to 10 number the eleven reference cases in declaration order.
        /// </summary>
        public static class Tags
        {
            public const int Repository = 0;
            public const int Branch = 1;
            public const int Branches = 2;
            public const int Commit = 3;
            public const int Commits = 4;
            public const int Stash = 5;
            public const int Stashes = 6;
            public const int Worktree = 7;
            public const int Worktrees = 8;
            public const int Tree = 9;
            public const int TreeEntry = 10;
        }
    }
}
