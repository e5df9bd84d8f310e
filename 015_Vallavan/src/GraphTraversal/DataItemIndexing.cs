/*
 * Registers a report data item and all of its nested children by name in the builder's lookup, and
 * points each child's Parent at the item that encloses it.
 */
using System.Linq;
using Vallavan.Index;

namespace GraphTraversal;

internal static class DataItemIndexing
{
    internal static void RegisterDataItems<T>(
        this ObjectSnapshotIndexNodeBuilder<T> @this,
        ReportDataItemIndexNode<T> dataItem)
    {
        @this.reportDataItemsByName.TryAdd(dataItem.identifier.Name, dataItem);
        foreach (var childDataItem in dataItem.dataItemNodes.ToList())
        {
            @this.RegisterDataItems(childDataItem);
            // Parent is set only after the child's own subtree has been registered.
            childDataItem.Parent = ReportDataItemParentRef<T>.NewDataItem(dataItem);
        }
    }
}
