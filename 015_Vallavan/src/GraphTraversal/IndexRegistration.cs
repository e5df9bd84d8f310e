/*
 * Fills an index node's name lookups with page view controls and report data items. It also
 * defines small matcher objects that test whether a node's identifier name equals a stored name,
 * ignoring case. RegisterReportDataItems walks the data item tree depth-first. It registers each
 * item before its children and links each child's Parent back to the item one level up.
 */
using System;
using System.Linq;
using Vallavan.Index;
using Vallavan.Syntax;

namespace GraphTraversal;

internal static class IndexRegistration
{
    internal static void RegisterPageViews<T>(ObjectSnapshotIndexNode<T> @this, AddViewChangeIndexNode<T> node)
    {
        foreach (var control in node.controls)
        {
            // Page views go in through Add on the Unsafe view of the lookup, whereas data items
            // use TryAdd.
            @this.pageViewsByName.Unsafe.Add(control.identifier.Name, control);
        }
    }

    internal static void RegisterReportDataItems<T>(ObjectSnapshotIndexNode<T> @this, ReportDataItemIndexNode<T> dataItem)
    {
        // Every data item at every depth goes into the same flat name lookup, so a child is found
        // by name without walking its ancestors.
        @this.reportDataItemsByName.Unsafe.TryAdd(dataItem.identifier.Name, dataItem);
        foreach (var childDataItem in dataItem.dataItemNodes.ToList())
        {
            RegisterReportDataItems(@this, childDataItem);
            childDataItem.Parent = ReportDataItemParentRef<T>.NewDataItem(dataItem);
        }
    }

    internal sealed class PageViewIdentifierMatcher<T>
    {
        public Identifier id;

        public PageViewIdentifierMatcher(Identifier id)
        {
            this.id = id;
        }

        /// <summary>
        /// The comparison is ordinal and ignores case, so a stored name "Customer" matches an
        /// identifier named "CUSTOMER".
        /// </summary>
        internal bool Invoke(PageViewIndexNode<T> x) =>
            string.Equals(x.identifier.Name, id.Name, StringComparison.OrdinalIgnoreCase);
    }

    internal sealed class ReportDataItemNameMatcher<T>
    {
        public string anchorName;

        public ReportDataItemNameMatcher(string anchorName)
        {
            this.anchorName = anchorName;
        }

        internal bool Invoke(ReportDataItemIndexNode<T> x) =>
            string.Equals(x.identifier.Name, anchorName, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Its comparison is the same as ReportDataItemNameMatcher's; only the type name differs.
    /// </summary>
    internal sealed class ReportDataItemAnchorMatcher<T>
    {
        public string anchorName;

        public ReportDataItemAnchorMatcher(string anchorName)
        {
            this.anchorName = anchorName;
        }

        internal bool Invoke(ReportDataItemIndexNode<T> x) =>
            string.Equals(x.identifier.Name, anchorName, StringComparison.OrdinalIgnoreCase);
    }
}
