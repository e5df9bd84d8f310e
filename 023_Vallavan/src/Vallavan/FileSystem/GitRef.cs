/*
 * Wraps eleven kinds of LibGit2Sharp objects in one closed sum type so the rest of the file-system
 * layer can browse a Git repository like a directory tree. The objects are a repository, branches,
 * commits, a commit log, stashes, worktrees, trees and tree entries. Each nested case class holds
 * one LibGit2Sharp object and passes a fixed integer tag to the base constructor. Most queries on
 * the base class switch on that tag and cast this to the matching case. Name gives a node's label,
 * Items lists its children as name/GitRef pairs through GitResolveNames resolvers, and the Item
 * overloads search those children by name or by path. Only a TreeEntry can report a blob or open a
 * read stream, and equality compares tags before handing same-tag pairs to FileSystemUtilities
 * helpers.
 */
namespace Vallavan.FileSystem
{
    using System;
    using System.Collections.Generic;
    using Microsoft.FSharp.Core;

    [Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess()]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    [global::Microsoft.FSharp.Core.NoComparison()]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public abstract partial class GitRef : global::System.IEquatable<global::Vallavan.FileSystem.GitRef>, global::System.Collections.IStructuralEquatable
    {
        /// <summary>
        /// Case 0 of the union, the repository root. Name has no branch for it and falls through to
        /// the literal "repository", HasCollection is false, and Items asks ResolveRepositoryRefs
        /// for its children.
        /// </summary>
        [global::System.Serializable]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.FileSystem.GitRef.RepositoryDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Repository : global::Vallavan.FileSystem.GitRef
        {
            /// <summary>
            /// The wrapped LibGit2Sharp repository, readonly so the case never changes after it is
            /// built. It is hidden from the debugger's field list because RepositoryDebugView
            /// presents it as Item instead.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::LibGit2Sharp.Repository item;
            
            /// <summary>
            /// Internal, so code outside the assembly builds this case with NewRepository. The 0
            /// passed to the base is the tag that IsRepository and every tag switch test, and it
            /// must match the UnionCase index on NewRepository. DynamicDependency asks the trimmer
            /// to keep GitRef's fields and properties, so reflection over them, as in the %A
            /// formatting of ToString, still finds them.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal Repository(global::LibGit2Sharp.Repository item) : base(0)
            {
                this.item = item;
            }
            
            /// <summary>
            /// Read access to the payload. The Field mapping (case 0, field 0) lets F# code
            /// pattern-match the case and bind this value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            public global::LibGit2Sharp.Repository Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => this.item;
            }
        }

        /// <summary>
        /// Case 1, a single branch. Name returns the branch's FriendlyName, HasCollection is false,
        /// and Items lists what ResolveBranchTipRefs yields for the branch.
        /// </summary>
        [global::System.Serializable]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.FileSystem.GitRef.BranchDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Branch : global::Vallavan.FileSystem.GitRef
        {
            /// <summary>
            /// Branch object whose FriendlyName becomes this node's Name. Name and Items read it
            /// through this field, not through the Item property.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::LibGit2Sharp.Branch item;
            
            /// <summary>
            /// Tag 1 is fixed here and NewBranch is the public way in. A change to this number must
            /// be matched in IsBranch and in the Name and Items switches.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal Branch(global::LibGit2Sharp.Branch item) : base(1)
            {
                this.item = item;
            }
            
            /// <summary>
            /// Payload getter, mapped as field 0 of case 1.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            public global::LibGit2Sharp.Branch Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => this.item;
            }
        }
        
        /// <summary>
        /// Case 2, the whole set of branches as one node. Its Name is the fixed word "branches", it
        /// is one of the four cases for which HasCollection is true, and its children come from
        /// ResolveBranchCollectionRefs.
        /// </summary>
        [global::System.Serializable]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.FileSystem.GitRef.BranchesDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Branches : global::Vallavan.FileSystem.GitRef
        {
            /// <summary>
            /// The branch collection object as passed in. This case stores no list of its own, so
            /// every read of Items goes back to it.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::LibGit2Sharp.BranchCollection item;
            
            /// <summary>
            /// Sets tag 2, which HasCollection maps to true. Callers create this case through
            /// NewBranches.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal Branches(global::LibGit2Sharp.BranchCollection item) : base(2)
            {
                this.item = item;
            }
            
            /// <summary>
            /// Payload getter, mapped as field 0 of case 2.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
            public global::LibGit2Sharp.BranchCollection Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => this.item;
            }
        }
        
        /// <summary>
        /// Case 3, one commit. Name is the commit's Sha, so the node is labelled by its hash rather
        /// than by a message. HasCollection is false and children come from ResolveCommitRefs.
        /// </summary>
        [global::System.Serializable]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.FileSystem.GitRef.CommitDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Commit : global::Vallavan.FileSystem.GitRef
        {
            /// <summary>
            /// Commit whose Sha is this node's Name.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::LibGit2Sharp.Commit item;
            
            /// <summary>
            /// Sets tag 3, and NewCommit is the public factory for it.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal Commit(global::LibGit2Sharp.Commit item) : base(3)
            {
                this.item = item;
            }
            
            /// <summary>
            /// Payload getter, mapped as field 0 of case 3.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
            public global::LibGit2Sharp.Commit Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => this.item;
            }
        }
        
        /// <summary>
        /// Case 4, a commit log. Its Name is the fixed word "commits", HasCollection is true, and
        /// ResolveCommitLogRefs turns the log into child entries.
        /// </summary>
        [global::System.Serializable]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.FileSystem.GitRef.CommitsDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Commits : global::Vallavan.FileSystem.GitRef
        {
            /// <summary>
            /// Typed as the ICommitLog interface rather than a concrete class, so any log
            /// implementation can be wrapped.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::LibGit2Sharp.ICommitLog item;
            
            /// <summary>
            /// Sets tag 4, and the case is created through NewCommits.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal Commits(global::LibGit2Sharp.ICommitLog item) : base(4)
            {
                this.item = item;
            }
            
            /// <summary>
            /// Payload getter, mapped as field 0 of case 4.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
            public global::LibGit2Sharp.ICommitLog Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => this.item;
            }
        }
        
        /// <summary>
        /// Case 5, one stash entry. Name is the stash's FriendlyName, HasCollection is false, and
        /// ResolveStashStateRefs supplies its children.
        /// </summary>
        [global::System.Serializable]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.FileSystem.GitRef.StashDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Stash : global::Vallavan.FileSystem.GitRef
        {
            /// <summary>
            /// Stash whose FriendlyName labels this node.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::LibGit2Sharp.Stash item;
            
            /// <summary>
            /// Sets tag 5, and the case is built through NewStash.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal Stash(global::LibGit2Sharp.Stash item) : base(5)
            {
                this.item = item;
            }
            
            /// <summary>
            /// Payload getter, mapped as field 0 of case 5.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
            public global::LibGit2Sharp.Stash Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => this.item;
            }
        }
        
        /// <summary>
        /// Case 6, the stash collection. Its Name is the fixed word "stashes", HasCollection is
        /// true, and children come from ResolveStashCollectionRefs.
        /// </summary>
        [global::System.Serializable]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.FileSystem.GitRef.StashesDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Stashes : global::Vallavan.FileSystem.GitRef
        {
            /// <summary>
            /// Stash collection as passed in, which Items goes back to on each read.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::LibGit2Sharp.StashCollection item;
            
            /// <summary>
            /// Sets tag 6, and the case is built through NewStashes.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal Stashes(global::LibGit2Sharp.StashCollection item) : base(6)
            {
                this.item = item;
            }
            
            /// <summary>
            /// Payload getter, mapped as field 0 of case 6.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0)]
            public global::LibGit2Sharp.StashCollection Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => this.item;
            }
        }
        
        /// <summary>
        /// Case 7, one worktree. Name is the worktree's Name, HasCollection is false, and Items
        /// goes through ResolveWorktreeRepositoryRefs.
        /// </summary>
        [global::System.Serializable]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.FileSystem.GitRef.WorktreeDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Worktree : global::Vallavan.FileSystem.GitRef
        {
            /// <summary>
            /// Worktree whose Name labels this node.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::LibGit2Sharp.Worktree item;
            
            /// <summary>
            /// Sets tag 7, and the case is built through NewWorktree.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal Worktree(global::LibGit2Sharp.Worktree item) : base(7)
            {
                this.item = item;
            }
            
            /// <summary>
            /// Payload getter, mapped as field 0 of case 7.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 0)]
            public global::LibGit2Sharp.Worktree Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => this.item;
            }
        }
        
        /// <summary>
        /// Case 8, the worktree collection. Its Name is the fixed word "worktrees", HasCollection
        /// is true, and ResolveWorktreeCollectionRefs lists its children.
        /// </summary>
        [global::System.Serializable]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.FileSystem.GitRef.WorktreesDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Worktrees : global::Vallavan.FileSystem.GitRef
        {
            /// <summary>
            /// Worktree collection as passed in, which Items goes back to on each read.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::LibGit2Sharp.WorktreeCollection item;
            
            /// <summary>
            /// Sets tag 8, and the case is built through NewWorktrees.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal Worktrees(global::LibGit2Sharp.WorktreeCollection item) : base(8)
            {
                this.item = item;
            }
            
            /// <summary>
            /// Payload getter, mapped as field 0 of case 8.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8, 0)]
            public global::LibGit2Sharp.WorktreeCollection Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => this.item;
            }
        }
        
        /// <summary>
        /// Case 9, a Git tree object. Name is the tree's Sha, so a tree node is labelled by its
        /// hash rather than by a path. IsFile is false for it, and its children come from
        /// ResolveTreeRefs.
        /// </summary>
        [global::System.Serializable]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.FileSystem.GitRef.TreeDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Tree : global::Vallavan.FileSystem.GitRef
        {
            /// <summary>
            /// Tree whose Sha labels this node.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::LibGit2Sharp.Tree item;
            
            /// <summary>
            /// Sets tag 9, and the case is built through NewTree.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal Tree(global::LibGit2Sharp.Tree item) : base(9)
            {
                this.item = item;
            }
            
            /// <summary>
            /// Payload getter, mapped as field 0 of case 9.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 9, 0)]
            public global::LibGit2Sharp.Tree Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => this.item;
            }
        }
        
        /// <summary>
        /// Case 10, one entry inside a tree, and the only case that can stand for file content.
        /// IsFile, TryGetBlob and TryOpenRead each act only on tag 10. Name is the entry's own
        /// Name, and children come from ResolveTreeEntryRefs.
        /// </summary>
        [global::System.Serializable]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.FileSystem.GitRef.TreeEntryDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class TreeEntry : global::Vallavan.FileSystem.GitRef
        {
            /// <summary>
            /// Tree entry that IsFile, TryGetBlob, TryOpenRead and Items hand to GitResolveNames.
            /// Its Name is this node's Name.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::LibGit2Sharp.TreeEntry item;
            
            /// <summary>
            /// Sets tag 10, the value the file-related members test for. The case is built through
            /// NewTreeEntry.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal TreeEntry(global::LibGit2Sharp.TreeEntry item) : base(10)
            {
                this.item = item;
            }
            
            /// <summary>
            /// Payload getter, mapped as field 0 of case 10.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 10, 0)]
            public global::LibGit2Sharp.TreeEntry Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => this.item;
            }
        }

        /// <summary>
        /// Case discriminator, set once by the constructor of whichever case is built and never
        /// changed afterwards. The Equals overloads compare it directly before calling any helper,
        /// so two values of different cases are never equal.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        
        /// <summary>
        /// Stores the tag chosen by the calling case constructor. Because it is internal on an
        /// abstract class, code outside the assembly cannot derive new cases that the tag switches
        /// below would not know.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal GitRef(int _tag)
        {
            this._tag = _tag;
        }
        
        /// <summary>
        /// Public factory for case 0. It returns the base type, so callers learn the case from Tag
        /// or IsRepository rather than from the static type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        public static global::Vallavan.FileSystem.GitRef NewRepository(global::LibGit2Sharp.Repository item) => new global::Vallavan.FileSystem.GitRef.Repository(item);
        
        /// <summary>
        /// True exactly when Tag is 0. Like the other Is flags it is hidden from the debugger, so
        /// the watch window is not filled with eleven booleans.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsRepository
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get => Tag == 0;
        }
        
        /// <summary>
        /// Factory for case 1. The UnionCase index 1 here, the tag 1 in the Branch constructor and
        /// the test in IsBranch must all agree.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        public static global::Vallavan.FileSystem.GitRef NewBranch(global::LibGit2Sharp.Branch item) => new global::Vallavan.FileSystem.GitRef.Branch(item);
        
        /// <summary>
        /// True exactly when Tag is 1; a Branches node (tag 2) gives false.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsBranch
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get => Tag == 1;
        }
        
        /// <summary>
        /// Factory for case 2, the only way for code outside the assembly to wrap a
        /// BranchCollection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        public static global::Vallavan.FileSystem.GitRef NewBranches(global::LibGit2Sharp.BranchCollection item) => new global::Vallavan.FileSystem.GitRef.Branches(item);
        
        /// <summary>
        /// True exactly when Tag is 2. Every node for which this is true also has HasCollection
        /// true.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsBranches
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get => Tag == 2;
        }
        
        /// <summary>
        /// Factory for case 3, wrapping a single commit.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
        public static global::Vallavan.FileSystem.GitRef NewCommit(global::LibGit2Sharp.Commit item) => new global::Vallavan.FileSystem.GitRef.Commit(item);
        
        /// <summary>
        /// True exactly when Tag is 3; a Commits log node (tag 4) gives false.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsCommit
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get => Tag == 3;
        }
        
        /// <summary>
        /// Factory for case 4, taking the ICommitLog interface.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
        public static global::Vallavan.FileSystem.GitRef NewCommits(global::LibGit2Sharp.ICommitLog item) => new global::Vallavan.FileSystem.GitRef.Commits(item);
        
        /// <summary>
        /// True exactly when Tag is 4.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsCommits
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get => Tag == 4;
        }
        
        /// <summary>
        /// Factory for case 5, wrapping one stash.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
        public static global::Vallavan.FileSystem.GitRef NewStash(global::LibGit2Sharp.Stash item) => new global::Vallavan.FileSystem.GitRef.Stash(item);
        
        /// <summary>
        /// True exactly when Tag is 5; the Stashes node (tag 6) gives false.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsStash
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get => Tag == 5;
        }
        
        /// <summary>
        /// Factory for case 6, wrapping the stash collection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
        public static global::Vallavan.FileSystem.GitRef NewStashes(global::LibGit2Sharp.StashCollection item) => new global::Vallavan.FileSystem.GitRef.Stashes(item);
        
        /// <summary>
        /// True exactly when Tag is 6.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsStashes
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get => Tag == 6;
        }
        
        /// <summary>
        /// Factory for case 7, wrapping one worktree.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
        public static global::Vallavan.FileSystem.GitRef NewWorktree(global::LibGit2Sharp.Worktree item) => new global::Vallavan.FileSystem.GitRef.Worktree(item);
        
        /// <summary>
        /// True exactly when Tag is 7.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsWorktree
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get => Tag == 7;
        }
        
        /// <summary>
        /// Factory for case 8, wrapping the worktree collection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
        public static global::Vallavan.FileSystem.GitRef NewWorktrees(global::LibGit2Sharp.WorktreeCollection item) => new global::Vallavan.FileSystem.GitRef.Worktrees(item);
        
        /// <summary>
        /// True exactly when Tag is 8.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsWorktrees
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get => Tag == 8;
        }
        
        /// <summary>
        /// Factory for case 9, wrapping a tree.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 9)]
        public static global::Vallavan.FileSystem.GitRef NewTree(global::LibGit2Sharp.Tree item) => new global::Vallavan.FileSystem.GitRef.Tree(item);
        
        /// <summary>
        /// True exactly when Tag is 9. A tree entry (tag 10) gives false even when the entry itself
        /// points at a subtree.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsTree
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get => Tag == 9;
        }
        
        /// <summary>
        /// Factory for case 10, the file-capable case.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 10)]
        public static global::Vallavan.FileSystem.GitRef NewTreeEntry(global::LibGit2Sharp.TreeEntry item) => new global::Vallavan.FileSystem.GitRef.TreeEntry(item);
        
        /// <summary>
        /// True exactly when Tag is 10. This only says the node is a tree entry; IsFile goes
        /// further and asks whether the entry is a blob.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsTreeEntry
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get => Tag == 10;
        }
        
        /// <summary>
        /// Read-only view of _tag, running from 0 for Repository to 10 for TreeEntry in declaration
        /// order. The Is properties and the switches in HasCollection, IsFile, TryGetBlob,
        /// TryOpenRead, Name and Items all read it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public int Tag
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get => _tag;
        }
        
        /// <summary>
        /// Text shown by the DebuggerDisplay attributes on the base and on each case. It formats
        /// this with F# structured printing using the format string "%+0.8A", which differs from
        /// the one ToString uses.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal object __DebugDisplay() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.FileSystem.GitRef, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.FileSystem.GitRef, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
        
        /// <summary>
        /// Formats with F# structured printing ("%+A"), so the text is built from the case name and
        /// its payload rather than from a hand-written string.
        /// </summary>
        public override string ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.FileSystem.GitRef, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.FileSystem.GitRef, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.FileSystem.GitRef>("%+A")).Invoke(this);
        
        /// <summary>
        /// Hash through a caller-supplied comparer, as IStructuralEquatable requires. The work is
        /// done by FileSystemUtilities.HashGitRef, which receives this instance and the comparer.
        /// Values that the equality below treats as equal must hash alike, so a change to
        /// GitRefEqualsWithComparer needs a matching change there.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this != null) {
                return global::FileSystemHelpers.FileSystemUtilities.HashGitRef(comp, this, null);
            } else {
                return 0;
            }
        }
        
        /// <summary>
        /// The parameterless hash routes through F#'s GenericEqualityComparer, so GetHashCode() and
        /// GetHashCode(comp) with that comparer give the same number. It is sealed so no case class
        /// can override it and drift from the sealed Equals(object).
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        
        /// <summary>
        /// Structural equality with a caller-supplied comparer. A null argument gives false, and
        /// the tags are compared next, so a Branch and a Commit are unequal without the helper
        /// running. Only pairs with the same tag reach GitRefEqualsWithComparer.
        /// </summary>
        public bool Equals(global::Vallavan.FileSystem.GitRef obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null) {
                if (obj != null) {
                    int thisTag = _tag;
                    int otherTag = obj._tag;
                    // Example: NewStash(s) against NewStashes(c) has tags 5 and 6, so the result
                    // is false here. Two Stash values, both tag 5, go on to the helper.
                    if (thisTag == otherTag) {
                        return global::FileSystemHelpers.FileSystemUtilities.GitRefEqualsWithComparer(this, obj, comp, null);
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            } else {
                return obj == null;
            }
        }
        
        /// <summary>
        /// Object overload of the comparer-based equality. Anything that is not a GitRef, null
        /// included, fails the pattern and gives false before Equals runs.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) => (obj as global::Vallavan.FileSystem.GitRef) is global::Vallavan.FileSystem.GitRef other && Equals(other, comp);
        
        /// <summary>
        /// True only for the four plural cases, whose payload is a LibGit2Sharp collection or
        /// commit log: Branches (2), Commits (4), Stashes (6) and Worktrees (8). Every
        /// single-object case and any tag outside 0–10 give false. Nothing ties this flag to Items,
        /// which is resolved for every case.
        /// </summary>
        public bool HasCollection => Tag switch
        {
            0 => false,
            1 => false,
            2 => true,
            3 => false,
            4 => true,
            5 => false,
            6 => true,
            7 => false,
            8 => true,
            9 => false,
            10 => false,
            _ => false,
        };
        
        /// <summary>
        /// Only a TreeEntry (tag 10) can be a file. For it the answer comes from
        /// GitResolveNames.IsBlob on the wrapped entry; every other case, Tree included, gives
        /// false without calling into Git.
        /// </summary>
        public bool IsFile
        {
            get {
                if (Tag == 10) {
                    // Tag 10 is the value the TreeEntry constructor passes, which is what lets
                    // this cast line up with the test above.
                    global::Vallavan.FileSystem.GitRef.TreeEntry entry = (global::Vallavan.FileSystem.GitRef.TreeEntry) this;
                    return global::Vallavan.FileSystem.GitResolveNames.IsBlob(entry.item);
                } else {
                    return false;
                }
            }
        }
        
        /// <summary>
        /// Returns an F# option of the entry's blob. For a TreeEntry the result comes from
        /// GitResolveNames.TryGetBlob; for every other case it is null, which F# reads as None.
        /// </summary>
        public FSharpOption<global::LibGit2Sharp.Blob> TryGetBlob()
        {
            if (Tag == 10) {
                global::Vallavan.FileSystem.GitRef.TreeEntry entry = (global::Vallavan.FileSystem.GitRef.TreeEntry) this;
                return global::Vallavan.FileSystem.GitResolveNames.TryGetBlob(entry.item);
            } else {
                return null;
            }
        }
        
        /// <summary>
        /// Returns a stream only for a TreeEntry, opened through GitResolveNames.OpenBlobStream.
        /// Tags 0–9 and any unknown tag break out of the switch and reach the throw below, so
        /// despite the Try prefix this method never returns null for the other cases.
        /// </summary>
        public global::System.IO.Stream TryOpenRead()
        {
            switch (Tag) {
                case 0: break;
                case 1: break;
                case 2: break;
                case 3: break;
                case 4: break;
                case 5: break;
                case 6: break;
                case 7: break;
                case 8: break;
                case 9: break;
                case 10: {
                    global::Vallavan.FileSystem.GitRef.TreeEntry entry = (global::Vallavan.FileSystem.GitRef.TreeEntry) this;
                    return global::Vallavan.FileSystem.GitResolveNames.OpenBlobStream(entry.item);
                }
                default: break;
            }
            // Reached by every case that is not a TreeEntry. The plain Exception type gives
            // callers no narrower type to catch.
            throw new global::System.Exception("Cannot open stream from git reference that is not a tree entry.");
        }
        
        /// <summary>
        /// Label used when this node is listed or matched by name. The plural cases return fixed
        /// words, commits and trees return their Sha, branches and stashes their FriendlyName, and
        /// worktrees and tree entries their Name. Tag 0 has no branch of its own and falls through
        /// to the literal after the switch.
        /// </summary>
        public string Name
        {
            get {
                switch (Tag) {
                    case 0: break;
                    case 1: {
                        global::Vallavan.FileSystem.GitRef.Branch branch = (global::Vallavan.FileSystem.GitRef.Branch) this;
                        return branch.item.FriendlyName;
                    }
                    case 2: return "branches";
                    case 3: {
                        global::Vallavan.FileSystem.GitRef.Commit commit = (global::Vallavan.FileSystem.GitRef.Commit) this;
                        // A commit, like a tree below, is labelled by its Sha string rather than
                        // by any human-readable text.
                        return commit.item.Sha;
                    }
                    case 4: return "commits";
                    case 5: {
                        global::Vallavan.FileSystem.GitRef.Stash stash = (global::Vallavan.FileSystem.GitRef.Stash) this;
                        return stash.item.FriendlyName;
                    }
                    case 6: return "stashes";
                    case 7: {
                        global::Vallavan.FileSystem.GitRef.Worktree worktree = (global::Vallavan.FileSystem.GitRef.Worktree) this;
                        return worktree.item.Name;
                    }
                    case 8: return "worktrees";
                    case 9: {
                        global::Vallavan.FileSystem.GitRef.Tree tree = (global::Vallavan.FileSystem.GitRef.Tree) this;
                        return tree.item.Sha;
                    }
                    case 10: {
                        global::Vallavan.FileSystem.GitRef.TreeEntry entry = (global::Vallavan.FileSystem.GitRef.TreeEntry) this;
                        return entry.item.Name;
                    }
                    default: break;
                }
                // Only reached for tag 0 and for any tag outside 0–10.
                return "repository";
            }
        }
        
        /// <summary>
        /// Children of this node as (name, GitRef) pairs. Each case hands its wrapped object to its
        /// own GitResolveNames resolver. Nothing is cached here, so every read of Items calls the
        /// resolver again, and Item(string) works on a fresh sequence each time.
        /// </summary>
        public global::System.Collections.Generic.IEnumerable<global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>> Items
        {
            get {
                switch (Tag) {
                    case 0: {
                        global::Vallavan.FileSystem.GitRef.Repository repository = (global::Vallavan.FileSystem.GitRef.Repository) this;
                        return global::Vallavan.FileSystem.GitResolveNames.ResolveRepositoryRefs(repository.item);
                    }
                    case 1: {
                        global::Vallavan.FileSystem.GitRef.Branch branch = (global::Vallavan.FileSystem.GitRef.Branch) this;
                        // A branch is expanded through ResolveBranchTipRefs on the branch object,
                        // not through the branch collection used by tag 2.
                        return global::Vallavan.FileSystem.GitResolveNames.ResolveBranchTipRefs(branch.item);
                    }
                    case 2: {
                        global::Vallavan.FileSystem.GitRef.Branches branches = (global::Vallavan.FileSystem.GitRef.Branches) this;
                        return global::Vallavan.FileSystem.GitResolveNames.ResolveBranchCollectionRefs(branches.item);
                    }
                    case 3: {
                        global::Vallavan.FileSystem.GitRef.Commit commit = (global::Vallavan.FileSystem.GitRef.Commit) this;
                        return global::Vallavan.FileSystem.GitResolveNames.ResolveCommitRefs(commit.item);
                    }
                    case 4: {
                        global::Vallavan.FileSystem.GitRef.Commits commits = (global::Vallavan.FileSystem.GitRef.Commits) this;
                        return global::Vallavan.FileSystem.GitResolveNames.ResolveCommitLogRefs(commits.item);
                    }
                    case 5: {
                        global::Vallavan.FileSystem.GitRef.Stash stash = (global::Vallavan.FileSystem.GitRef.Stash) this;
                        return global::Vallavan.FileSystem.GitResolveNames.ResolveStashStateRefs(stash.item);
                    }
                    case 6: {
                        global::Vallavan.FileSystem.GitRef.Stashes stashes = (global::Vallavan.FileSystem.GitRef.Stashes) this;
                        return global::Vallavan.FileSystem.GitResolveNames.ResolveStashCollectionRefs(stashes.item);
                    }
                    case 7: {
                        global::Vallavan.FileSystem.GitRef.Worktree worktree = (global::Vallavan.FileSystem.GitRef.Worktree) this;
                        return global::Vallavan.FileSystem.GitResolveNames.ResolveWorktreeRepositoryRefs(worktree.item);
                    }
                    case 8: {
                        global::Vallavan.FileSystem.GitRef.Worktrees worktrees = (global::Vallavan.FileSystem.GitRef.Worktrees) this;
                        return global::Vallavan.FileSystem.GitResolveNames.ResolveWorktreeCollectionRefs(worktrees.item);
                    }
                    case 9: {
                        global::Vallavan.FileSystem.GitRef.Tree tree = (global::Vallavan.FileSystem.GitRef.Tree) this;
                        return global::Vallavan.FileSystem.GitResolveNames.ResolveTreeRefs(tree.item);
                    }
                    case 10: {
                        global::Vallavan.FileSystem.GitRef.TreeEntry entry = (global::Vallavan.FileSystem.GitRef.TreeEntry) this;
                        // A tree entry also gets children, from ResolveTreeEntryRefs, even though
                        // it is the file case; what a blob entry yields there is up to that
                        // resolver.
                        return global::Vallavan.FileSystem.GitResolveNames.ResolveTreeEntryRefs(entry.item);
                    }
                    default: break;
                }
                global::Vallavan.FileSystem.GitRef.Repository root = (global::Vallavan.FileSystem.GitRef.Repository) this;
                return global::Vallavan.FileSystem.GitResolveNames.ResolveRepositoryRefs(root.item);
            }
        }
        
        /// <summary>
        /// Looks up one child by name. Items is enumerated from the start, and SeqModule.TryFind
        /// stops at the first pair that the NameMatchPredicate built from name accepts, returning
        /// Some of that pair. It returns None (null) when no child matches, including when Items is
        /// empty. If several children share a name, only the first in resolver order is returned.
        /// </summary>
        public global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>> Item(string name) => global::Microsoft.FSharp.Collections.SeqModule.TryFind<global::System.Tuple<string, global::Vallavan.FileSystem.GitRef>>(new global::FileSystemHelpers.FileSystemUtilities.NameMatchPredicate(name), Items);
        
        /// <summary>
        /// Resolves a path relative to this node. An empty path means the node itself and returns
        /// GitLookupResult.Context without resolving any children. Otherwise
        /// PathSyntax.PathSegments splits path.item, and the resulting segments go to the Item
        /// overload that walks them.
        /// </summary>
        public global::Vallavan.FileSystem.GitLookupResult Item(global::Vallavan.FileSystem.FilePath path)
        {
            global::Vallavan.FileSystem.GitRef self = this;
            // Only the exact empty string counts as "here". A path made only of separators still
            // goes through PathSegments.
            if (string.Equals(path.item, "")) {
                return global::Vallavan.FileSystem.GitLookupResult.Context;
            } else {
                return self.Item(global::Vallavan.FileSystem.PathSyntax.PathSegments(path.item));
            }
        }
        
        /// <summary>
        /// Follows the same order as the comparer overload: a null argument gives false and
        /// different tags give false. Only same-tag pairs are compared, by
        /// FileSystemUtilities.GitRefEquals, which takes no comparer. This is the
        /// IEquatable&lt;GitRef&gt; implementation, so generic collections that use that interface
        /// come here.
        /// </summary>
        public bool Equals(global::Vallavan.FileSystem.GitRef obj) {
            if (this != null) {
                if (obj != null) {
                    int thisTag = _tag;
                    int otherTag = obj._tag;
                    // Tags differ, for example 9 for a Tree against 10 for a TreeEntry, so the
                    // pair is unequal whatever the wrapped objects are.
                    if (thisTag == otherTag) {
                        return global::FileSystemHelpers.FileSystemUtilities.GitRefEquals(this, obj, null);
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            } else {
                return obj == null;
            }
        }
        
        /// <summary>
        /// Sealed so every case shares this definition and it stays paired with the sealed
        /// GetHashCode, which dictionary and set keys rely on.
        /// </summary>
        public sealed override bool Equals(object obj) => (obj as global::Vallavan.FileSystem.GitRef) is global::Vallavan.FileSystem.GitRef other && Equals(other);

        /// <summary>
        /// Debugger proxy named by the Repository case's DebuggerTypeProxy attribute. The debugger
        /// builds it around the case instance and shows its Item property in place of the hidden
        /// item field.
        /// </summary>
        internal class RepositoryDebugView
        {
            /// <summary>
            /// The case instance being shown, set once by the constructor and read only by Item.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.FileSystem.GitRef.Repository _obj;

            /// <summary>
            /// Receives the Repository case from the debugger. DynamicDependency keeps GitRef's
            /// fields and properties through trimming, as it does on the case constructors.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public RepositoryDebugView(global::Vallavan.FileSystem.GitRef.Repository obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Reads straight through to the wrapped repository, so the debugger shows the
            /// LibGit2Sharp object itself.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            public global::LibGit2Sharp.Repository Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => _obj.item;
            }
        }

        /// <summary>
        /// Proxy for the Branch case. It is shaped like RepositoryDebugView but typed to Branch, so
        /// Item shows a LibGit2Sharp Branch.
        /// </summary>
        internal class BranchDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.FileSystem.GitRef.Branch _obj;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public BranchDebugView(global::Vallavan.FileSystem.GitRef.Branch obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Shows the branch object. The Field mapping repeats the case 1 numbering used on
            /// Branch.Item.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            public global::LibGit2Sharp.Branch Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => _obj.item;
            }
        }

        /// <summary>
        /// Proxy for the Branches case, whose Item shows the BranchCollection held by tag 2.
        /// </summary>
        internal class BranchesDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.FileSystem.GitRef.Branches _obj;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public BranchesDebugView(global::Vallavan.FileSystem.GitRef.Branches obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Shows the branch collection, mapped as field 0 of case 2.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
            public global::LibGit2Sharp.BranchCollection Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => _obj.item;
            }
        }

        /// <summary>
        /// Proxy for the Commit case, whose Item shows the single commit held by tag 3.
        /// </summary>
        internal class CommitDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.FileSystem.GitRef.Commit _obj;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public CommitDebugView(global::Vallavan.FileSystem.GitRef.Commit obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Shows the commit object, mapped as field 0 of case 3.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
            public global::LibGit2Sharp.Commit Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => _obj.item;
            }
        }

        /// <summary>
        /// Proxy for the Commits case, whose Item shows the ICommitLog held by tag 4.
        /// </summary>
        internal class CommitsDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.FileSystem.GitRef.Commits _obj;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public CommitsDebugView(global::Vallavan.FileSystem.GitRef.Commits obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Shows the commit log through its interface type, mapped as field 0 of case 4.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
            public global::LibGit2Sharp.ICommitLog Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => _obj.item;
            }
        }

        /// <summary>
        /// Proxy for the Stash case, whose Item shows the stash held by tag 5.
        /// </summary>
        internal class StashDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.FileSystem.GitRef.Stash _obj;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public StashDebugView(global::Vallavan.FileSystem.GitRef.Stash obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Shows the stash object, mapped as field 0 of case 5.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
            public global::LibGit2Sharp.Stash Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => _obj.item;
            }
        }

        /// <summary>
        /// Proxy for the Stashes case, whose Item shows the StashCollection held by tag 6.
        /// </summary>
        internal class StashesDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.FileSystem.GitRef.Stashes _obj;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public StashesDebugView(global::Vallavan.FileSystem.GitRef.Stashes obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Shows the stash collection, mapped as field 0 of case 6.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0)]
            public global::LibGit2Sharp.StashCollection Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => _obj.item;
            }
        }

        /// <summary>
        /// Proxy for the Worktree case, whose Item shows the worktree held by tag 7.
        /// </summary>
        internal class WorktreeDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.FileSystem.GitRef.Worktree _obj;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public WorktreeDebugView(global::Vallavan.FileSystem.GitRef.Worktree obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Shows the worktree object, mapped as field 0 of case 7.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 0)]
            public global::LibGit2Sharp.Worktree Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => _obj.item;
            }
        }

        /// <summary>
        /// Proxy for the Worktrees case, whose Item shows the WorktreeCollection held by tag 8.
        /// </summary>
        internal class WorktreesDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.FileSystem.GitRef.Worktrees _obj;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public WorktreesDebugView(global::Vallavan.FileSystem.GitRef.Worktrees obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Shows the worktree collection, mapped as field 0 of case 8.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8, 0)]
            public global::LibGit2Sharp.WorktreeCollection Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => _obj.item;
            }
        }

        /// <summary>
        /// Proxy for the Tree case, whose Item shows the tree held by tag 9.
        /// </summary>
        internal class TreeDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.FileSystem.GitRef.Tree _obj;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public TreeDebugView(global::Vallavan.FileSystem.GitRef.Tree obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Shows the tree object, mapped as field 0 of case 9.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 9, 0)]
            public global::LibGit2Sharp.Tree Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => _obj.item;
            }
        }

        /// <summary>
        /// Proxy for the TreeEntry case, whose Item shows the entry held by tag 10, the only case
        /// with file access.
        /// </summary>
        internal class TreeEntryDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.FileSystem.GitRef.TreeEntry _obj;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitRef))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public TreeEntryDebugView(global::Vallavan.FileSystem.GitRef.TreeEntry obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Shows the tree entry object, mapped as field 0 of case 10.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 10, 0)]
            public global::LibGit2Sharp.TreeEntry Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get => _obj.item;
            }
        }
    }
}
