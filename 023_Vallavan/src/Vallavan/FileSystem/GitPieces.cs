/*
 * Wraps LibGit2Sharp objects as GitRef nodes and exposes them as file-system entries. A lookup by
 * several names walks single-name Item calls from the current node. Each node reports git metadata
 * through Version and a time through LastWrite, and CreateFileInfo combines both into file info
 * for blobs and directory info for every other node. GitFileProvider's constructor picks the root
 * node and derives the provider address from the repository location.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem
{
    public static partial class GitResolveNames
    {
        /// <summary>
        /// One-line factories, one per GitRef case; each wraps the LibGit2Sharp object without
        /// reading it.
        /// </summary>
        internal static GitRef BranchesRef(LibGit2Sharp.BranchCollection branches) => GitRef.NewBranches(branches);
        internal static GitRef CommitsRef(LibGit2Sharp.ICommitLog commits) => GitRef.NewCommits(commits);
        internal static GitRef WorktreesRef(LibGit2Sharp.WorktreeCollection worktrees) => GitRef.NewWorktrees(worktrees);
        internal static GitRef StashesRef(LibGit2Sharp.StashCollection stashes) => GitRef.NewStashes(stashes);
        internal static GitRef BranchRef(LibGit2Sharp.Branch branch) => GitRef.NewBranch(branch);
        internal static GitRef StashRef(LibGit2Sharp.Stash stash) => GitRef.NewStash(stash);
        internal static GitRef WorktreeRef(LibGit2Sharp.Worktree worktree) => GitRef.NewWorktree(worktree);
        internal static GitRef CommitRef(LibGit2Sharp.Commit commit) => GitRef.NewCommit(commit);
        internal static GitRef TreeRef(LibGit2Sharp.Tree tree) => GitRef.NewTree(tree);
        internal static GitRef TreeEntryRef(LibGit2Sharp.TreeEntry entry) => GitRef.NewTreeEntry(entry);

        /// <summary>
        /// The content of a blob entry; the caller owns and disposes the stream.
        /// </summary>
        public static System.IO.Stream OpenBlobStream(LibGit2Sharp.TreeEntry entry) =>
            TryGetBlob(entry) is { Value: var blob }
                ? blob.GetContentStream()
                : throw new InvalidOperationException("Git tree entry is not a blob: " + entry.Path);
    }

    public abstract partial class GitRef
    {
        /// <summary>
        /// Walks the names one at a time through Items; NotFound when a name has no match.
        /// </summary>
        public GitLookupResult Item(string[] segments)
        {
            // Collects one step per name, sized to the number of names.
            var path = new List<Tuple<string, GitRef>>(segments.Length);
            GitRef current = this;
            foreach (var segment in segments)
            {
                // The first unmatched name ends the walk and drops the steps already found; e.g.
                // for ["a", "b"] with no "b", the result is NotFound even though "a" matched.
                if (current.Item(segment) is not { Value: var step }) return GitLookupResult.NotFound;
                path.Add(step);
                // The GitRef of the step becomes the node for the next name.
                current = step.Item2;
            }
            // An empty name array yields a Path with no steps.
            return GitLookupResult.NewPath(path.ToArray());
        }

        /// <summary>
        /// A missing signature maps to null instead of throwing.
        /// </summary>
        static VersionSignature Signature(LibGit2Sharp.Signature signature) =>
            signature is null ? null : new VersionSignature(signature.Name, signature.Email, signature.When);

        /// <summary>
        /// The git metadata of this node.
        /// </summary>
        public VersionInfo Version => this switch
        {
            Branch b => VersionInfo.NewBranch(new BranchData<string, string, string>(b.item.CanonicalName, b.item.FriendlyName, b.item.RemoteName)),
            Branches => VersionInfo.BranchList,
            Commit c => VersionInfo.NewCommit(new CommitData<VersionSignature, VersionSignature, string, string, string>(Signature(c.item.Author), Signature(c.item.Committer), c.item.Sha, c.item.Message, c.item.MessageShort)),
            Commits => VersionInfo.CommitList,
            Stash s => VersionInfo.NewStash(new StashData<string>(s.item.Message)),
            Stashes => VersionInfo.StashList,
            Worktree w => VersionInfo.NewWorkTreee(new WorkTreeData<bool, string, string>(w.item.IsLocked, w.item.LockReason, w.item.Name)),
            Worktrees => VersionInfo.WorkTreeList,
            Tree t => VersionInfo.NewTree(new TreeData<string>(t.item.Sha)),
            TreeEntry e when GitResolveNames.IsBlob(e.item) => VersionInfo.NewFile(new FileData<string, string, string, string>(e.item.Mode.ToString(), e.item.Name, e.item.Path, e.item.TargetType.ToString())),
            TreeEntry e => VersionInfo.NewOtherTreeEntry(new OtherTreeData<string>(e.item.Mode.ToString())),
            _ => VersionInfo.Repository,
        };

        /// <summary>
        /// The time shown for the node: the commit time of commits, branch tips and stashes,
        /// otherwise none (the minimum time).
        /// </summary>
        internal DateTimeOffset LastWrite => this switch
        {
            Commit c => c.item.Committer.When,
            Branch b when b.item.Tip is not null => b.item.Tip.Committer.When,
            Stash s when s.item.WorkTree is not null => s.item.WorkTree.Committer.When,
            _ => DateTimeOffset.MinValue,
        };

        /// <summary>
        /// File info (with the blob size) for a blob entry, directory info for every other node.
        /// </summary>
        public FileSystemInfo CreateFileInfo(FileName fileName)
        {
            // Version is a computed property, so it is rebuilt on each call.
            var version = FSharpOption<VersionInfo>.Some(Version);
            // A node is a file only when IsFile holds and a blob is found; otherwise it becomes a
            // directory with no physical path.
            if (IsFile && TryGetBlob() is { Value: var blob })
                return FileSystemInfo.NewFile(new FileInfo(fileName.Path, null, blob.Size, LastWrite, version));
            return FileSystemInfo.NewDirectory(new DirectoryInfo(fileName.Path, null, LastWrite, version));
        }
    }

    public sealed partial class GitFileProvider
    {
        /// <summary>
        /// A read-only view of the repository below root (the whole repository when None).
        /// </summary>
        public GitFileProvider(LibGit2Sharp.Repository repository, FSharpOption<GitRef> root)
        {
            this.repository = repository;
            // None selects the repository node as root.
            gitRoot = root is { Value: var r } ? r : GitRef.NewRepository(repository);
            // A bare repository has no working directory, so the path of the repository folder is
            // used instead.
            resourcePath = repository.Info.WorkingDirectory ?? repository.Info.Path;
            // The Uri constructor needs an absolute path here; a relative one throws
            // UriFormatException.
            var repositoryUri = new Uri(resourcePath);
            // With an explicit root, the escaped root name becomes the fragment; e.g. a root named
            // main gives the repository URI followed by #main.
            addresss = root is null ? repositoryUri : new Uri(repositoryUri, "#" + Uri.EscapeDataString(gitRoot.Name));
        }
    }
}
