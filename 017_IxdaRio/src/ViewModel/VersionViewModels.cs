/*
 * Version view models for nodes of a version control tree: each one gives a short label and builds
 * its tooltip through VersionToolTip. The branch, work tree, stash, tree, file and other-entry
 * models pass their fields as name/value pairs, and null fields are left out of the tooltip. The
 * list and repository models pass only a heading. Every read of ToolTipUI builds a new TextBlock.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace IxdaRio.ViewModel
{
    /// <summary>
    /// Tooltip layout shared by the version view models: a bold gray heading, then one
    /// "name: value" line per field that has a value.
    /// </summary>
    internal static class VersionToolTip
    {
        internal static TextBlock Create(string heading, params (string Name, string Value)[] fields)
        {
            var ttui = new TextBlock();
            ttui.Inlines.Add(new Run(heading) { Foreground = Brushes.Gray, FontWeight = FontWeights.DemiBold });
            // The heading ends with one line break and each field adds another before its own
            // line, so a blank line separates the heading from the first field.
            ttui.Inlines.Add(new LineBreak());
            foreach (var (name, value) in fields)
            {
                // Null values are skipped; an empty string still produces a line, with an empty
                // value.
                if (value == null)
                {
                    continue;
                }
                ttui.Inlines.Add(new LineBreak());
                ttui.Inlines.Add(new Run(name) { Foreground = Brushes.Gray });
                ttui.Inlines.Add(new Run(": "));
                // Only the value is trimmed, so leading or trailing whitespace and newlines, such
                // as those around a stash message, are dropped.
                ttui.Inlines.Add(new Run(value.Trim()));
            }
            return ttui;
        }
    }

    [Serializable]
    public sealed class BranchVersionViewModel : VersionInfoViewModel
    {
        internal string friendlyName;
        internal string canonicalName;
        internal string remoteName;

        public BranchVersionViewModel(string friendlyName, string canonicalName, string remoteName)
        {
            this.friendlyName = friendlyName;
            this.canonicalName = canonicalName;
            this.remoteName = remoteName;
        }

        /// <summary>
        /// The friendly name when there is one, else the canonical name.
        /// </summary>
        public override string Label => friendlyName ?? canonicalName;

        public override TextBlock ToolTipUI =>
            VersionToolTip.Create("Version control branch.", ("Name", friendlyName), ("Canonical name", canonicalName), ("Remote", remoteName));
    }

    [Serializable]
    public sealed class WorkTreeVersionViewModel : VersionInfoViewModel
    {
        internal string name;
        internal bool isLocked;
        /// <summary>
        /// May be null, and then the tooltip leaves the lock reason out.
        /// </summary>
        internal string lockReason;

        public WorkTreeVersionViewModel(string name, bool isLocked, string lockReason)
        {
            this.name = name;
            this.isLocked = isLocked;
            this.lockReason = lockReason;
        }

        /// <summary>
        /// A locked tree named main is labelled "main (locked)"; an unlocked one is labelled just
        /// "main".
        /// </summary>
        public override string Label => isLocked ? $"{name} (locked)" : name;

        /// <summary>
        /// Locked always appears, as yes or no, because a bool is never null; the reason appears
        /// only when it is not null.
        /// </summary>
        public override TextBlock ToolTipUI =>
            VersionToolTip.Create("Version control work tree.", ("Name", name), ("Locked", isLocked ? "yes" : "no"), ("Lock reason", lockReason));
    }

    [Serializable]
    public sealed class StashVersionViewModel : VersionInfoViewModel
    {
        internal string message;

        public StashVersionViewModel(string message)
        {
            this.message = message;
        }

        /// <summary>
        /// Trimmed for the label; a null message gives a null label.
        /// </summary>
        public override string Label => message?.Trim();

        public override TextBlock ToolTipUI => VersionToolTip.Create("Version control stash.", ("Message", message));
    }

    [Serializable]
    public sealed class TreeVersionViewModel : VersionInfoViewModel
    {
        internal string id;

        public TreeVersionViewModel(string id)
        {
            this.id = id;
        }

        /// <summary>
        /// The id itself is the label.
        /// </summary>
        public override string Label => id;

        public override TextBlock ToolTipUI => VersionToolTip.Create("Version control tree.", ("Id", id));
    }

    [Serializable]
    public sealed class FileVersionViewModel : VersionInfoViewModel
    {
        internal string mode;
        internal string name;
        internal string targetType;
        internal string path;

        public FileVersionViewModel(string mode, string name, string targetType, string path)
        {
            this.mode = mode;
            this.name = name;
            this.targetType = targetType;
            this.path = path;
        }

        /// <summary>
        /// Only the name labels the file; path, mode and target type appear just in the tooltip.
        /// </summary>
        public override string Label => name;

        public override TextBlock ToolTipUI =>
            VersionToolTip.Create("Version control file.", ("Name", name), ("Path", path), ("Mode", mode), ("Target type", targetType));
    }

    [Serializable]
    public sealed class OtherTreeEntryVersionViewModel : VersionInfoViewModel
    {
        internal string mode;

        public OtherTreeEntryVersionViewModel(string mode)
        {
            this.mode = mode;
        }

        /// <summary>
        /// The mode is both the label and the only tooltip field.
        /// </summary>
        public override string Label => mode;

        public override TextBlock ToolTipUI => VersionToolTip.Create("Version control tree entry.", ("Mode", mode));
    }

    /// <summary>
    /// The list and repository nodes carry no data: the label names the node.
    /// </summary>
    [Serializable]
    public sealed class WorkTreeListVersionViewModel : VersionInfoViewModel
    {
        public override string Label => "Work trees";

        /// <summary>
        /// With no fields, the tooltip is the heading followed by one line break.
        /// </summary>
        public override TextBlock ToolTipUI => VersionToolTip.Create("Version control work trees.");
    }

    [Serializable]
    public sealed class StashListVersionViewModel : VersionInfoViewModel
    {
        public override string Label => "Stashes";

        public override TextBlock ToolTipUI => VersionToolTip.Create("Version control stashes.");
    }

    [Serializable]
    public sealed class CommitListVersionViewModel : VersionInfoViewModel
    {
        public override string Label => "Commits";

        public override TextBlock ToolTipUI => VersionToolTip.Create("Version control commits.");
    }

    [Serializable]
    public sealed class BranchListVersionViewModel : VersionInfoViewModel
    {
        public override string Label => "Branches";

        public override TextBlock ToolTipUI => VersionToolTip.Create("Version control branches.");
    }

    [Serializable]
    public sealed class RepositoryVersionViewModel : VersionInfoViewModel
    {
        public override string Label => "Repository";

        public override TextBlock ToolTipUI => VersionToolTip.Create("Version control repository.");
    }
}
