/*
 * Models a closed choice of three report changes, each case wrapping one change node. The internal
 * constructor keeps other assemblies from adding cases, and Declaration, Equals and GetHashCode
 * each switch on the case to reach the wrapped item. Two values are equal only when they are the
 * same case with equal items.
 */
using System;

namespace Vallavan.Index;

/// <summary>
/// A single report change.
/// </summary>
public abstract class ReportChangeIndexNode<TMetadata>
    : IEquatable<ReportChangeIndexNode<TMetadata>>
{
    internal ReportChangeIndexNode()
    {
    }

    /// <summary>
    /// Adding columns to a query data item.
    /// </summary>
    public sealed class AddColumns(AddReportColumnsChangeIndexNode<TMetadata> item) : ReportChangeIndexNode<TMetadata>
    {
        /// <summary>
        /// Captures the primary-constructor parameter once into a readonly field that the switches
        /// below read directly.
        /// </summary>
        internal readonly AddReportColumnsChangeIndexNode<TMetadata> item = item;

        public AddReportColumnsChangeIndexNode<TMetadata> Item => this.item;
    }

    /// <summary>
    /// Adding new data items.
    /// </summary>
    public sealed class AddDataItems(AddReportDataItemsChangeIndexNode<TMetadata> item) : ReportChangeIndexNode<TMetadata>
    {
        internal readonly AddReportDataItemsChangeIndexNode<TMetadata> item = item;

        public AddReportDataItemsChangeIndexNode<TMetadata> Item => this.item;
    }

    /// <summary>
    /// Modifying a report data set.
    /// </summary>
    public sealed class ModifyDataSet(ModifyReportDataSetChangeIndexNode<TMetadata> item) : ReportChangeIndexNode<TMetadata>
    {
        internal readonly ModifyReportDataSetChangeIndexNode<TMetadata> item = item;

        public ModifyReportDataSetChangeIndexNode<TMetadata> Item => this.item;
    }

    /// <summary>
    /// Gets the declaration associated with a base
    /// change index node.
    /// </summary>
    public IDeclarationIndexNode<TMetadata> Declaration => this switch
    {
        AddColumns addColumns => addColumns.item,
        AddDataItems addDataItems => addDataItems.item,
        ModifyDataSet modifyDataSet => modifyDataSet.item,
        _ => throw new InvalidOperationException()
    };

    /// <summary>
    /// Pairs this with other: matching cases compare their items with object.Equals, which also
    /// treats two null items as equal; a different case or a null other falls to false, so an
    /// AddColumns never equals an AddDataItems.
    /// </summary>
    public bool Equals(ReportChangeIndexNode<TMetadata>? other) => (this, other) switch
    {
        (AddColumns left, AddColumns right) => object.Equals(left.item, right.item),
        (AddDataItems left, AddDataItems right) => object.Equals(left.item, right.item),
        (ModifyDataSet left, ModifyDataSet right) => object.Equals(left.item, right.item),
        _ => false
    };

    /// <summary>
    /// Any object that is not a report change becomes null through as, which gives false.
    /// </summary>
    public override bool Equals(object? obj) => Equals(obj as ReportChangeIndexNode<TMetadata>);

    /// <summary>
    /// Mixes a distinct tag per case with the item so that equal values hash alike; a subclass
    /// outside the three cases hashes to 0.
    /// </summary>
    public override int GetHashCode() => this switch
    {
        AddColumns addColumns => HashCode.Combine(0, addColumns.item),
        AddDataItems addDataItems => HashCode.Combine(1, addDataItems.item),
        ModifyDataSet modifyDataSet => HashCode.Combine(2, modifyDataSet.item),
        _ => 0
    };
}
