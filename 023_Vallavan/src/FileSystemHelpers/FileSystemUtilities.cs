/*
 * Provides hashing and two kinds of equality for GitRef values, lazy file listings, and a
 * name-matching predicate. Hashing and equality both switch on GitRef.Tag and compare only the
 * payload held by that case. EnumerateRecursive returns the given top-level names unchanged when
 * the depth is a non-Whole zero. Otherwise it yields those names first, then asks the
 * IFileProvider to list each directory among them. RefFileEnumerator turns each named entry of a
 * GitRef into a File or Directory path under a local path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

namespace FileSystemHelpers
{
    internal static class FileSystemUtilities
    {
        /// <summary>
        /// Adds a fixed constant, the item hash and two shifts of the case seed. For example, seed
        /// 2 and hash 10 give -1640531527 + (10 + 128 + 0) = -1640531389. In C#'s default unchecked
        /// context, overflow wraps instead of throwing.
        /// </summary>
        private static int MixHash(int seed, int hash) =>
            -1640531527 + (hash + ((seed << 6) + (seed >> 2)));

        /// <summary>
        /// Seeds 1 to 10 go to the named cases and 0 to Repository, so equal payloads in different
        /// cases usually hash differently. Hashing the payload through comp keeps this hash
        /// consistent with GitRefEqualsWithComparer under the same comparer.
        /// </summary>
        internal static int HashGitRef(IEqualityComparer comp, GitRef @this, Unit unitVar)
        {
            switch (@this.Tag)
            {
                case GitRef.Tags.Branch:
                    return MixHash(1, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((GitRef.Branch)@this).item));
                case GitRef.Tags.Branches:
                    return MixHash(2, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((GitRef.Branches)@this).item));
                case GitRef.Tags.Commit:
                    return MixHash(3, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((GitRef.Commit)@this).item));
                case GitRef.Tags.Commits:
                    return MixHash(4, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((GitRef.Commits)@this).item));
                case GitRef.Tags.Stash:
                    return MixHash(5, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((GitRef.Stash)@this).item));
                case GitRef.Tags.Stashes:
                    return MixHash(6, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((GitRef.Stashes)@this).item));
                case GitRef.Tags.Worktree:
                    return MixHash(7, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((GitRef.Worktree)@this).item));
                case GitRef.Tags.Worktrees:
                    return MixHash(8, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((GitRef.Worktrees)@this).item));
                case GitRef.Tags.Tree:
                    return MixHash(9, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((GitRef.Tree)@this).item));
                case GitRef.Tags.TreeEntry:
                    return MixHash(10, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((GitRef.TreeEntry)@this).item));
                default:
                    // Every tag not listed above is treated as Repository, so a new GitRef case
                    // added without its own branch would fail this cast.
                    return MixHash(0, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((GitRef.Repository)@this).item));
            }
        }

        internal static bool GitRefEqualsWithComparer(GitRef @this, GitRef obj, IEqualityComparer comp, Unit unitVar)
        {
            switch (@this.Tag)
            {
                case GitRef.Tags.Branch:
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((GitRef.Branch)@this).item, ((GitRef.Branch)obj).item);
                case GitRef.Tags.Branches:
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((GitRef.Branches)@this).item, ((GitRef.Branches)obj).item);
                case GitRef.Tags.Commit:
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((GitRef.Commit)@this).item, ((GitRef.Commit)obj).item);
                case GitRef.Tags.Commits:
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((GitRef.Commits)@this).item, ((GitRef.Commits)obj).item);
                case GitRef.Tags.Stash:
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((GitRef.Stash)@this).item, ((GitRef.Stash)obj).item);
                case GitRef.Tags.Stashes:
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((GitRef.Stashes)@this).item, ((GitRef.Stashes)obj).item);
                case GitRef.Tags.Worktree:
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((GitRef.Worktree)@this).item, ((GitRef.Worktree)obj).item);
                case GitRef.Tags.Worktrees:
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((GitRef.Worktrees)@this).item, ((GitRef.Worktrees)obj).item);
                case GitRef.Tags.Tree:
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((GitRef.Tree)@this).item, ((GitRef.Tree)obj).item);
                case GitRef.Tags.TreeEntry:
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((GitRef.TreeEntry)@this).item, ((GitRef.TreeEntry)obj).item);
                default:
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((GitRef.Repository)@this).item, ((GitRef.Repository)obj).item);
            }
        }

        // Implicitly show all of the contents, providing the appearance of being more cached
        internal static IEnumerable<FileName> EnumerateRecursive(PathRecursionDepth recursion, IFileProvider self, IEnumerable<FileName> top)
        {
            // Short-circuit evaluation means recursion.item is read only when the depth is not
            // Whole.
            if (recursion.Tag != PathRecursionDepth.Tags.Whole && recursion.item == 0u)
            {
                // Returns the caller's sequence itself without wrapping it, so it is not cached
                // and is enumerated as often as the caller enumerates it.
                return top;
            }
            return RecursiveFileEnumerator(recursion, self, top);
        }

        /// <summary>
        /// Runs lazily, so no listing happens until the result is enumerated. All top-level names
        /// come out before any child listing.
        /// </summary>
        private static IEnumerable<FileName> RecursiveFileEnumerator(PathRecursionDepth recursion, IFileProvider self, IEnumerable<FileName> top)
        {
            // The cache lets the two loops below share one pass over top, so a costly or one-shot
            // source is read only once.
            IEnumerable<FileName> cachedTop = SeqModule.Cache(top);
            foreach (FileName item in cachedTop)
            {
                yield return item;
            }
            // The second pass visits directories in their original order, and each directory's
            // listing is emptied out before the next directory starts.
            foreach (FileName directory in cachedTop)
            {
                if (directory.Tag == FileName.Tags.Directory)
                {
                    // Only recursion.Up is passed on, so self.List decides how much deeper the
                    // listing goes.
                    foreach (FileName childItem in self.List(directory._directoryPath, recursion.Up))
                    {
                        yield return childItem;
                    }
                }
            }
        }

        /// <summary>
        /// The wrapper hands back the iterator without touching localRef, so localRef.Items is only
        /// read when the result is enumerated.
        /// </summary>
        internal static IEnumerable<FileName> EnumerateRefFiles(FilePath localPath, GitRef localRef)
        {
            return RefFileEnumerator(localPath, localRef);
        }

        private static IEnumerable<FileName> RefFileEnumerator(FilePath localPath, GitRef localRef)
        {
            // Output follows the order of localRef.Items, with one FileName per entry, duplicates
            // included.
            foreach (Tuple<string, GitRef> entry in localRef.Items)
            {
                string path = entry.Item1;
                GitRef item = entry.Item2;
                // Entries whose IsFile is false become Directory names, so any non-file ref is
                // treated as a directory.
                if (item.IsFile)
                {
                    // The entry name becomes a single path segment appended to localPath.
                    yield return FileName.NewFile(localPath.Combine(new[] { path }));
                }
                else
                {
                    yield return FileName.NewDirectory(localPath.Combine(new[] { path }));
                }
            }
        }

        /// <summary>
        /// Has the same case-by-case layout and same-Tag precondition as GitRefEqualsWithComparer,
        /// but uses F#'s equivalence-relation equality in place of a supplied comparer.
        /// </summary>
        internal static bool GitRefEquals(GitRef @this, GitRef obj, Unit unitVar)
        {
            switch (@this.Tag)
            {
                case GitRef.Tags.Branch:
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((GitRef.Branch)@this).item, ((GitRef.Branch)obj).item);
                case GitRef.Tags.Branches:
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((GitRef.Branches)@this).item, ((GitRef.Branches)obj).item);
                case GitRef.Tags.Commit:
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((GitRef.Commit)@this).item, ((GitRef.Commit)obj).item);
                case GitRef.Tags.Commits:
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((GitRef.Commits)@this).item, ((GitRef.Commits)obj).item);
                case GitRef.Tags.Stash:
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((GitRef.Stash)@this).item, ((GitRef.Stash)obj).item);
                case GitRef.Tags.Stashes:
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((GitRef.Stashes)@this).item, ((GitRef.Stashes)obj).item);
                case GitRef.Tags.Worktree:
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((GitRef.Worktree)@this).item, ((GitRef.Worktree)obj).item);
                case GitRef.Tags.Worktrees:
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((GitRef.Worktrees)@this).item, ((GitRef.Worktrees)obj).item);
                case GitRef.Tags.Tree:
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((GitRef.Tree)@this).item, ((GitRef.Tree)obj).item);
                case GitRef.Tags.TreeEntry:
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((GitRef.TreeEntry)@this).item, ((GitRef.TreeEntry)obj).item);
                default:
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((GitRef.Repository)@this).item, ((GitRef.Repository)obj).item);
            }
        }

        /// <summary>
        /// An F# function object, so it can be passed where F# collection functions expect a
        /// predicate over (name, GitRef) pairs.
        /// </summary>
        [Serializable]
        internal sealed class NameMatchPredicate : FSharpFunc<Tuple<string, GitRef>, bool>
        {
            /// <summary>
            /// Public and writable, so changing it after construction changes what later calls to
            /// Invoke match.
            /// </summary>
            public string name;

            internal NameMatchPredicate(string name)
            {
                this.name = name;
            }

            /// <summary>
            /// Ignores the GitRef half of the pair and looks only at the entry name.
            /// </summary>
            public override bool Invoke(Tuple<string, GitRef> tupledArg)
            {
                string path = tupledArg.Item1;
                // string.Equals(string, string) is ordinal and case-sensitive, and treats two
                // nulls as equal.
                return string.Equals(path, name);
            }
        }
    }
}
