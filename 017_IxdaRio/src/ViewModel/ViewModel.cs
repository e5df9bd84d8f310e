/*
 * Maps each VersionInfo case to a matching view model, and defines two immutable value types with
 * F#-style structural equality, ordering and hashing. Create checks the data-carrying cases by
 * type pattern first, then the data-less list cases by their Is flags, and falls back to a
 * repository view model. ObjectViewSettingsChangedEvent compares, equates and hashes its three
 * fields in a fixed order. TreeChangeKind is a two-case tag type whose ordering and hash come
 * straight from its integer tag.
 */
using System;
using System.Collections;
using System.Windows.Controls;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

namespace IxdaRio.ViewModel {

    /// <summary>
    /// Version info view model.
    /// </summary>
    [Serializable]
    [AllowNullLiteral]
    public abstract class VersionInfoViewModel : ViewModel
    {
        /// <summary>
        /// Create a new <see cref="VersionInfoViewModel"/> from the specified
        /// <paramref name="info"/>.
        /// </summary>
        /// <param name="info">
        /// The version info to convert.
        /// </param>
        /// <returns>
        /// A new <see cref="VersionInfoViewModel"/> instance.
        /// </returns>
        public static VersionInfoViewModel Create(VersionInfo info)
        {
            // Only cases that carry an item match a type pattern here. Cases without data fall
            // through to the flag checks below.
            switch (info)
            {
                case VersionInfo.Branch branch:
                    var branchItem = branch.Item;
                    return new BranchVersionViewModel(branchItem.FriendlyName, branchItem.CanonicalName, branchItem.RemoteName);
                case VersionInfo.WorkTreee workTree:
                    var workTreeItem = workTree.Item;
                    return new WorkTreeVersionViewModel(workTreeItem.Name, workTreeItem.IsLocked, workTreeItem.LockReason);
                case VersionInfo.Stash stash:
                    var stashItem = stash.Item;
                    return new StashVersionViewModel(stashItem.Message);
                case VersionInfo.Commit commit:
                    var commitItem = commit.Item;
                    return new CommitVersionViewModel(commitItem.Id, commitItem.Message, commitItem.MessageShort, commitItem.Author, commitItem.Committer);
                case VersionInfo.Tree tree:
                    var treeItem = tree.Item;
                    return new TreeVersionViewModel(treeItem.Id);
                case VersionInfo.File file:
                    var fileItem = file.Item;
                    return new FileVersionViewModel(fileItem.Mode, fileItem.Name, fileItem.TargetType, fileItem.Path);
                case VersionInfo.OtherTreeEntry otherTreeEntry:
                    var otherTreeEntryItem = otherTreeEntry.Item;
                    return new OtherTreeEntryVersionViewModel(otherTreeEntryItem.Mode);
            }

            // The data-less list cases are checked one after another. Any case not matched here or
            // above is treated as the repository.
            if (info.IsWorkTreeList)
                return new WorkTreeListVersionViewModel();
            if (info.IsStashList)
                return new StashListVersionViewModel();
            if (info.IsCommitList)
                return new CommitListVersionViewModel();
            if (info.IsBranchList)
                return new BranchListVersionViewModel();

            return new RepositoryVersionViewModel();
        }

        /// <summary>
        /// The object's label (e.g. for lists).
        /// </summary>
        public abstract string Label { get; }

        /// <summary>
        /// UI, e.g. for tool tips.
        /// </summary>
        public abstract TextBlock ToolTipUI { get; }
    }

    /// <summary>
    /// View settings changed event.
    /// </summary>
    [Serializable]
    public sealed class ObjectViewSettingsChangedEvent : IEquatable<ObjectViewSettingsChangedEvent>, IStructuralEquatable, IComparable<ObjectViewSettingsChangedEvent>, IComparable, IStructuralComparable
    {
        public ObjectViewSettingsChangedEvent(bool configurationViewChange, bool nodeDetailChange, FSharpOption<TreeChangeKind> treeChange)
        {
            ConfigurationViewChange = configurationViewChange;
            NodeDetailChange = nodeDetailChange;
            TreeChange = treeChange;
        }

        /// <summary>
        /// Whether the configuration view of a file explore is shown.
        /// </summary>
        public bool ConfigurationViewChange { get; }

        /// <summary>
        /// Whether detailed information about nodes shall be incorporated,
        /// e.g. for generating tool tips.
        /// </summary>
        public bool NodeDetailChange { get; }

        /// <summary>
        /// Whether the shown tree is a subset of another, provided tree; if so,
        /// indicates the change direction.
        /// </summary>
        public FSharpOption<TreeChangeKind> TreeChange { get; }

        public override string ToString()
        {
            // An F# None option is represented as null, so a null check is enough to print "None".
            var treeChange = TreeChange == null ? "None" : "Some " + TreeChange.Value;
            return "{ ConfigurationViewChange = " + (ConfigurationViewChange ? "true" : "false") + Environment.NewLine
                + "  NodeDetailChange = " + (NodeDetailChange ? "true" : "false") + Environment.NewLine
                + "  TreeChange = " + treeChange + " }";
        }

        public int CompareTo(ObjectViewSettingsChangedEvent obj)
        {
            // The generic F# comparer is what orders the TreeChange options in the three-argument
            // overload.
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // A non-null argument of another type makes this cast throw InvalidCastException.
            return CompareTo((ObjectViewSettingsChangedEvent)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // Fields are compared in order: ConfigurationViewChange, then NodeDetailChange, then
            // TreeChange, with false sorting before true. For example, (false, true, None) sorts
            // before (true, false, None). A null other gives 1.
            var other = (ObjectViewSettingsChangedEvent)obj;
            if (other == null)
                return 1;

            int result = ConfigurationViewChange.CompareTo(other.ConfigurationViewChange);
            if (result != 0)
                return result;

            result = NodeDetailChange.CompareTo(other.NodeDetailChange);
            if (result != 0)
                return result;

            // Only reached when both flags match. Ordering between None (null) and Some values is
            // left to the F# generic comparison.
            return LanguagePrimitives.GenericComparisonWithComparer(comp, TreeChange, other.TreeChange);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The hash uses the same three fields as Equals, so equal events get equal hashes.
            // They are mixed in reverse order of declaration.
            int hash = 0;
            // Starting from 0, the first step gives -1640531527 plus the TreeChange hash. Each
            // later step folds the previous hash in through shifts.
            hash = CombineHash(hash, LanguagePrimitives.GenericHashWithComparer(comp, TreeChange));
            hash = CombineHash(hash, NodeDetailChange ? 1 : 0);
            hash = CombineHash(hash, ConfigurationViewChange ? 1 : 0);
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            var other = obj as ObjectViewSettingsChangedEvent;
            if (other == null)
                return false;

            return ConfigurationViewChange == other.ConfigurationViewChange
                && NodeDetailChange == other.NodeDetailChange
                && LanguagePrimitives.GenericEqualityWithComparer(comp, TreeChange, other.TreeChange);
        }

        public bool Equals(ObjectViewSettingsChangedEvent obj)
        {
            if (obj == null)
                return false;

            return ConfigurationViewChange == obj.ConfigurationViewChange
                && NodeDetailChange == obj.NodeDetailChange
                && LanguagePrimitives.GenericEqualityER(TreeChange, obj.TreeChange);
        }

        public override bool Equals(object obj)
        {
            // The pattern fails for null and for other types, giving false without a cast
            // exception.
            return obj is ObjectViewSettingsChangedEvent other && Equals(other);
        }

        private static int CombineHash(int hash, int value)
        {
            // Mixes the previous hash by shifting left 6 and right 2 before adding the value and a
            // constant. Any overflow wraps silently because the arithmetic is unchecked.
            return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
        }
    }

    /// <summary>
    /// Tree change kind.
    /// </summary>
    [Serializable]
    public sealed class TreeChangeKind : IEquatable<TreeChangeKind>, IStructuralEquatable, IComparable<TreeChangeKind>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// These tags fix both the order (Tree before TreeSlicing) and the hash values.
        /// </summary>
        private const int TreeTag = 0;
        private const int TreeSlicingTag = 1;

        /// <summary>
        /// Shared instances are handed out by Tree and TreeSlicing. Equality still goes by Tag, so
        /// any other instance with the same tag compares equal.
        /// </summary>
        private static readonly TreeChangeKind tree = new TreeChangeKind(TreeTag);
        private static readonly TreeChangeKind treeSlicing = new TreeChangeKind(TreeSlicingTag);

        internal TreeChangeKind(int tag)
        {
            Tag = tag;
        }

        /// <summary>
        /// The actual tree shown by a file explore changed.
        /// </summary>
        public static TreeChangeKind Tree => tree;

        public bool IsTree => Tag == TreeTag;

        /// <summary>
        /// The tree shown by a file explore changed to another, sliced version.
        /// </summary>
        public static TreeChangeKind TreeSlicing => treeSlicing;

        public bool IsTreeSlicing => Tag == TreeSlicingTag;

        public int Tag { get; }

        public override string ToString()
        {
            // Any tag other than TreeTag prints as "TreeSlicing".
            return IsTree ? "Tree" : "TreeSlicing";
        }

        public int CompareTo(TreeChangeKind obj)
        {
            if (obj == null)
                return 1;

            // Subtracting tags orders the cases. Tree (0) against TreeSlicing (1) gives -1, and a
            // null argument sorts first.
            return Tag - obj.Tag;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((TreeChangeKind)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The supplied comparer is ignored, since only the integer tag matters.
            return CompareTo((TreeChangeKind)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The hash is the tag itself, 0 or 1, which agrees with Tag-based equality.
            return Tag;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            var other = obj as TreeChangeKind;
            if (other == null)
                return false;

            return Tag == other.Tag;
        }

        public bool Equals(TreeChangeKind obj)
        {
            if (obj == null)
                return false;

            return Tag == obj.Tag;
        }

        public override bool Equals(object obj)
        {
            return obj is TreeChangeKind other && Equals(other);
        }
    }
}
