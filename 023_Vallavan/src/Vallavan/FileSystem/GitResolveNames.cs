/*
 * Maps LibGit2Sharp objects to named children, returning each level as a sequence of (name,
 * GitRef) pairs so that a Git repository can be walked like a directory tree. A repository,
 * branch, commit, stash or worktree yields a fixed set of labelled children, while a branch, stash
 * or worktree collection, a commit log or a tree yields one pair per item, keyed by the Name of
 * the GitRef built for it. Tree entries only have children when their target is itself a tree,
 * which the TryGet and Is helpers test. The methods keep no shared state, and the iterator methods
 * do no work until they are enumerated.
 */
#pragma warning disable 1591
#pragma warning disable 1574
#pragma warning disable 0026
#pragma warning disable 0612
#pragma warning disable 0021
#pragma warning disable 0067

namespace Vallavan.FileSystem
{
    [global::Microsoft.FSharp.Core.AutoOpenAttribute()]
    public static partial class GitResolveNames
    {
        /// <summary>
        /// Yields the four top-level children in this fixed order. Each repository property is read
        /// only when enumeration reaches its pair, so a null repository throws on the first
        /// MoveNext rather than at the call.
        /// </summary>
        public static global::System.Collections.Generic.IEnumerable<global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>> ResolveRepositoryRefs(global::LibGit2Sharp.Repository repository)
        {
            yield return new global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>("branches", GitResolveNames.BranchesRef(repository.Branches));
            yield return new global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>("commits", GitResolveNames.CommitsRef(repository.Commits));
            yield return new global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>("worktrees", GitResolveNames.WorktreesRef(repository.Worktrees));
            yield return new global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>("stashes", GitResolveNames.StashesRef(repository.Stashes));
        }

        /// <summary>
        /// The key is taken from the built GitRef's Name, so the key and the ref always agree.
        /// Pairs come in the collection's enumeration order, and items that share a name are all
        /// yielded with no filtering.
        /// </summary>
        public static global::System.Collections.Generic.IEnumerable<global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>> ResolveBranchCollectionRefs(global::LibGit2Sharp.BranchCollection branches)
        {
            foreach (global::LibGit2Sharp.Branch branch in branches)
            {
                global::Vallavan.FileSystem.GitRef branchRef = GitResolveNames.BranchRef(branch);
                yield return new global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>(branchRef.Name, branchRef);
            }
        }

        public static global::System.Collections.Generic.IEnumerable<global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>> ResolveStashCollectionRefs(global::LibGit2Sharp.StashCollection stashes)
        {
            foreach (global::LibGit2Sharp.Stash stash in stashes)
            {
                global::Vallavan.FileSystem.GitRef stashRef = GitResolveNames.StashRef(stash);
                yield return new global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>(stashRef.Name, stashRef);
            }
        }

        /// <summary>
        /// Works like the branch and stash listings, with one pair per worktree keyed by the built
        /// ref's Name.
        /// </summary>
        public static global::System.Collections.Generic.IEnumerable<global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>> ResolveWorktreeCollectionRefs(global::LibGit2Sharp.WorktreeCollection worktrees)
        {
            foreach (global::LibGit2Sharp.Worktree worktree in worktrees)
            {
                global::Vallavan.FileSystem.GitRef worktreeRef = GitResolveNames.WorktreeRef(worktree);
                yield return new global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>(worktreeRef.Name, worktreeRef);
            }
        }

        /// <summary>
        /// Commits are pulled from the log one at a time, so a consumer that stops early walks only
        /// part of the history.
        /// </summary>
        public static global::System.Collections.Generic.IEnumerable<global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>> ResolveCommitLogRefs(global::LibGit2Sharp.ICommitLog commits)
        {
            foreach (global::LibGit2Sharp.Commit commit in commits)
            {
                global::Vallavan.FileSystem.GitRef commitRef = GitResolveNames.CommitRef(commit);
                yield return new global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>(commitRef.Name, commitRef);
            }
        }

        /// <summary>
        /// A branch has two children. "commits" wraps the branch's commit log directly in a GitRef
        /// case, while "tip" goes through CommitRef, like the items of a commit listing.
        /// </summary>
        public static global::System.Collections.Generic.IEnumerable<global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>> ResolveBranchTipRefs(global::LibGit2Sharp.Branch branch)
        {
            yield return new global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>("commits", global::Vallavan.FileSystem.GitRef.NewCommits(branch.Commits));
            yield return new global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>("tip", GitResolveNames.CommitRef(branch.Tip));
        }

        /// <summary>
        /// A commit has exactly one child, its root tree.
        /// </summary>
        public static global::System.Collections.Generic.IEnumerable<global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>> ResolveCommitRefs(global::LibGit2Sharp.Commit commit)
        {
            yield return new global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>("tree", GitResolveNames.TreeRef(commit.Tree));
        }

        /// <summary>
        /// A stash is shown as up to four fixed commits; the untracked one is listed only when the
        /// stash holds an untracked commit.
        /// </summary>
        public static global::System.Collections.Generic.IEnumerable<global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>> ResolveStashStateRefs(global::LibGit2Sharp.Stash stash)
        {
            yield return new global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>("base", global::Vallavan.FileSystem.GitRef.NewCommit(stash.Base));
            yield return new global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>("index", global::Vallavan.FileSystem.GitRef.NewCommit(stash.Index));
            // For a stash with no untracked commit, the sequence is base, index, worktree: three
            // pairs instead of four, with the remaining names in the same order.
            if (stash.Untracked != null)
            {
                yield return new global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>("untracked", global::Vallavan.FileSystem.GitRef.NewCommit(stash.Untracked));
            }
            yield return new global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>("worktree", global::Vallavan.FileSystem.GitRef.NewCommit(stash.WorkTree));
        }

        public static global::System.Collections.Generic.IEnumerable<global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>> ResolveWorktreeRepositoryRefs(global::LibGit2Sharp.Worktree worktree)
        {
            // A worktree exposes only its own repository, which can then be listed again through
            // ResolveRepositoryRefs.
            yield return new global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>("repository", global::Vallavan.FileSystem.GitRef.NewRepository(worktree.WorktreeRepository));
        }

        /// <summary>
        /// Lists only one level. Deeper levels are reached by calling ResolveTreeEntryRefs on an
        /// entry that targets a tree.
        /// </summary>
        public static global::System.Collections.Generic.IEnumerable<global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>> ResolveTreeRefs(global::LibGit2Sharp.Tree tree)
        {
            foreach (global::LibGit2Sharp.TreeEntry entry in tree)
            {
                global::Vallavan.FileSystem.GitRef entryRef = GitResolveNames.TreeEntryRef(entry);
                yield return new global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>(entryRef.Name, entryRef);
            }
        }

        public static global::System.Collections.Generic.IEnumerable<global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>> ResolveTreeEntryRefs(global::LibGit2Sharp.TreeEntry entry)
        {
            // This method is not an iterator, so the entry's target is inspected when the method
            // is called, not when the result is enumerated.
            global::Microsoft.FSharp.Core.FSharpOption<global::LibGit2Sharp.Tree> tree = GitResolveNames.TryGetTree(entry);
            var empty = global::Microsoft.FSharp.Collections.SeqModule.Empty<global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>>();
            // An F# None option is represented as null, so this reference check is the None test.
            // A blob entry, or an entry with any other non-tree target, gets an empty sequence.
            if ((object)tree == null)
            {
                return empty;
            }

            return GitResolveNames.ResolveTreeRefs(tree.Value);
        }

        public static global::Microsoft.FSharp.Core.FSharpOption<global::LibGit2Sharp.Tree> TryGetTree(global::LibGit2Sharp.TreeEntry entry)
        {
            // The as cast gives null both for a target of another kind and for a null target, and
            // either case becomes None.
            var tree = entry.Target as global::LibGit2Sharp.Tree;
            if (tree != null)
            {
                return global::Microsoft.FSharp.Core.FSharpOption<global::LibGit2Sharp.Tree>.Some(tree);
            }

            return null;
        }

        public static bool IsTree(global::LibGit2Sharp.TreeEntry entry)
        {
            // The target is tested without a cast. A target that is neither a tree nor a blob, or
            // a null target, makes both IsTree and IsBlob false.
            return entry.Target is global::LibGit2Sharp.Tree;
        }

        public static bool IsBlob(global::LibGit2Sharp.TreeEntry entry)
        {
            return entry.Target is global::LibGit2Sharp.Blob;
        }

        public static global::Microsoft.FSharp.Core.FSharpOption<global::LibGit2Sharp.Blob> TryGetBlob(global::LibGit2Sharp.TreeEntry entry)
        {
            // Mirrors TryGetTree: Some holds the blob, and null (None) covers every other target.
            var blob = entry.Target as global::LibGit2Sharp.Blob;
            if (blob != null)
            {
                return global::Microsoft.FSharp.Core.FSharpOption<global::LibGit2Sharp.Blob>.Some(blob);
            }

            return null;
        }
    }
}

#pragma warning restore 1591
