namespace Vallavan.Index;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using System;
using System.Collections.Generic;
using System.Diagnostics;

/// <summary>
/// A reference to the type that may contain a data item
/// </summary>
/// <typeparam name="c">The tag type of the index</typeparam>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class ReportDataItemParentRef<c> : IEquatable<ReportDataItemParentRef<c>>, System.Collections.IStructuralEquatable
{
    /// <summary>
    /// A static instance of _None to avoid allocations per each use.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ReportDataItemParentRef<c> _unique_None = new _None();

    /// <summary>
    /// A static instance of _Object to avoid allocations per each use.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ReportDataItemParentRef<c> _unique_Object = new _Object();

    /// <summary>
    /// Prevent other source files from creating new cases of the
    /// discriminated union. Cannot use `private` because we are using classes
    /// to simulate discriminated unions as well.
    /// </summary>
    internal ReportDataItemParentRef() { }

    /// <summary>
    /// Represents a data item's parent that is not valid.
    /// </summary>
    public static ReportDataItemParentRef<c> None { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_None; }

    /// <summary>
    /// Returns true when `_` is `ReportDataItemParentRef.None`.
    /// </summary>
    public bool IsNone => this is _None;

    /// <summary>
    /// Represents a data item's parent that is an object.
    /// </summary>
    public static ReportDataItemParentRef<c> Object { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get => _unique_Object; }

    /// <summary>
    /// Returns true when `_` is `ReportDataItemParentRef.Object`.
    /// </summary>
    public bool IsObject => this is _Object;

    /// <summary>
    /// Represents a data item's parent that is a data item.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static ReportDataItemParentRef<c> NewDataItem(ReportDataItemIndexNode<c> item) =>
        new DataItem(item);

    /// <summary>
    /// Returns true when `_` is <see cref="DataItem" />.
    /// </summary>
    public bool IsDataItem => this is DataItem;

    /// <summary>
    /// The number of this union's branch.
    /// </summary>
    public int Tag
    {
        get
        {
            // The tag numbers are None = 0, Object = 1, DataItem = 2. Equals and GetHashCode
            // repeat these values, so they must change together.
            if (this is DataItem)
            {
                return 2;
            }
            if (this is _Object)
            {
                return 1;
            }
            return 0;
        }
    }

    /// <returns>A textual representation of this union's branch and its data.</returns>
    internal object __DebugDisplay()
    {
        // The format "%+0.8A" limits the debugger display's depth and width. This keeps the
        // display short for deep trees.
        return ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<ReportDataItemParentRef<c>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <returns>A textual representation of this union's branch and its data.</returns>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<ReportDataItemParentRef<c>, string>, Unit, string, string, ReportDataItemParentRef<c>>("%+A")).Invoke(this);
    }

    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        // Members are not called on null references in C#, so this branch is unreachable through
        // normal calls. It mirrors the null rule in Equals.
        if (this == null)
        {
            return 0;
        }
        else
        {
            var hashCode = 0;
            if (this is DataItem _dataItem)
            {
                hashCode = 2;
                // This is a hash-combine step seeded with the case tag. For example, with tag 2,
                // the shifts add (2<<6)+(2>>2) = 128+0 = 128 to the constant and the item's hash.
                // This keeps DataItem hashes away from the fixed hashes 0 (None) and 1 (Object).
                hashCode = (-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ReportDataItemIndexNode<c>>(comp, _dataItem.item) + ((hashCode << 6) + (hashCode >> 2)));
                return hashCode;
            }
            ReportDataItemParentRef<c> _ = this;
            if (_ is _Object)
            {
                // None and Object carry no data, so their hash is just the tag. This keeps
                // GetHashCode in step with Equals, where equal tags alone decide equality for
                // these cases.
                return 1;
            }
            return 0;
        }
    }

    public sealed override int GetHashCode()
    {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(ReportDataItemParentRef<c> obj, System.Collections.IEqualityComparer comp)
    {
        if (this == null)
        {
            return obj == null;
        }
        else if (obj != null)
        {
            int tag;
            ReportDataItemParentRef<c> _ = this;
            if (_ is DataItem)
            {
                tag = 2;
            }
            else if (_ is _Object)
            {
                tag = 1;
            }
            else
            {
                tag = 0;
            }
            int tag_ = obj.Tag;
            // Tags must match first. Only two DataItem values go on to compare their nodes, using
            // the given comparer.
            return (tag == tag_) && ((this is DataItem _dataItem
                && obj is DataItem _dataItem_)
                ? LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ReportDataItemIndexNode<c>>(comp, _dataItem.item, _dataItem_.item)
                : true);
        }
        else
        {
            return false;
        }
    }

    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        return (obj is ReportDataItemParentRef<c> r ? this.Equals(r, comp) : false);
    }

    public bool Equals(ReportDataItemParentRef<c> obj)
    {
        if (this == null)
        {
            return obj == null;
        }
        else if (obj != null)
        {
            int tag;
            ReportDataItemParentRef<c> _ = this;
            if (_ is DataItem)
            {
                tag = 2;
            }
            else if (_ is _Object)
            {
                tag = 1;
            }
            else
            {
                tag = 0;
            }
            int tag_ = obj.Tag;
            // This overload uses ER equality instead of a caller-supplied comparer. That keeps it
            // consistent with the sealed Equals(object) and the parameterless GetHashCode.
            return (tag == tag_) && ((this is DataItem _dataItem
                && obj is DataItem _dataItem_)
                ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ReportDataItemIndexNode<c>>(_dataItem.item, _dataItem_.item)
                : true);
        }
        else
        {
            return false;
        }
    }

    public sealed override bool Equals(object obj)
    {
        return obj is ReportDataItemParentRef<c> r && this.Equals(r);
    }

    [Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [DebuggerTypeProxy(typeof(ReportDataItemParentRef<>.NoneDebugProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _None : ReportDataItemParentRef<c>
    {
        /// <summary>
        /// only used internally
        /// </summary>
        internal _None() : base()
        {
        }
    }

    [Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [DebuggerTypeProxy(typeof(ReportDataItemParentRef<>.ObjectDebugProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _Object : ReportDataItemParentRef<c>
    {
        /// <summary>
        /// only used internally
        /// </summary>
        internal _Object() : base()
        {
        }
    }

    /// <summary>
    /// Represents a data item's parent that is a data item.
    /// </summary>
    [Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [DebuggerTypeProxy(typeof(ReportDataItemParentRef<>.DataItemDebugProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class DataItem : ReportDataItemParentRef<c>
    {
        /// <summary>
        /// The contained data item.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public ReportDataItemIndexNode<c> Item => item;

        /// <summary>
        /// The contained data item.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ReportDataItemIndexNode<c> item;

        /// <summary>
        /// only used internally
        /// </summary>
        internal DataItem(ReportDataItemIndexNode<c> item) : base()
        {
            // The node is stored as given. Two DataItem values are equal when their nodes are
            // equal, not when they are the same wrapper.
            this.item = item;
        }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal class NoneDebugProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal _None _obj;

        public NoneDebugProxy(_None obj)
        {
            _obj = obj;
        }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal class ObjectDebugProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal _Object _obj;

        public ObjectDebugProxy(_Object obj)
        {
            _obj = obj;
        }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal class DataItemDebugProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DataItem _obj;

        public DataItemDebugProxy(DataItem obj)
        {
            _obj = obj;
        }

        /// <summary>
        /// The contained data item.
        /// </summary>
        public ReportDataItemIndexNode<c> Item => _obj.item;
    }
}

/// <summary>
/// An index node that represents a Report Data Item.
/// </summary>
/// <typeparam name="c">The tag.</typeparam>
[Serializable]
public sealed class ReportDataItemIndexNode<c> : AbstractContainerIndexNode<c>
{
    internal ReportDataItemIndexNode(Identifier identifier, FSharpOption<c> context) : base(identifier, context)
    {
        columnNodes = new List<ReportColumnIndexNode<c>>();
        dataItemNodes = new List<ReportDataItemIndexNode<c>>();
    }

    /// <summary>A report data item over table <paramref name="table"/>, as the symbol indexer builds it.</summary>
    internal ReportDataItemIndexNode(FSharpOption<c> context, FSharpList<PropertyIndexNode<c>> properties, FSharpList<TriggerIndexNode<c>> triggers, Identifier name, ObjectReference table,
        FSharpList<ReportColumnIndexNode<c>> columns, FSharpList<ReportDataItemIndexNode<c>> dataItems, System.Collections.Immutable.ImmutableArray<Position> positions) : this(name, context)
    {
        this.properties = properties;
        this.triggers = triggers;
        this.oref = table;
        this.columnNodes.AddRange(columns);
        this.dataItemNodes.AddRange(dataItems);
    }
    internal ObjectReference oref;
    internal int localKey;
    internal ReportDataItemParentRef<c> parent;
    internal List<ReportColumnIndexNode<c>> columnNodes;
    internal List<ReportDataItemIndexNode<c>> dataItemNodes;

    /// <summary>
    /// The parent of this data item.
    /// </summary>
    /// <exception cref="T:System.Exception">
    /// Thrown when attempting to change a parent to the current instance.
    /// </exception>
    public ReportDataItemParentRef<c> Parent
    {
        get
        {
            return this.parent;
        }
        set
        {
            ReportDataItemParentRef<c> x = this.parent;
            // Equal values return early, so re-assigning the current parent is a no-op and never
            // reaches the self-parent check or the store.
            if (!value.Equals(x, LanguagePrimitives.GenericEqualityComparer))
            {
                ReportDataItemParentRef<c> _ = value;
                if (_ is ReportDataItemParentRef<c>.DataItem _dataItem)
                {
                    // Only the DataItem case can point back at this node; None and Object are
                    // always accepted. This check stops a node from becoming its own direct
                    // parent, but it does not look further up the chain.
                    if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<ReportDataItemIndexNode<c>>(_dataItem.item, this))
                    {
                        throw new System.Exception("Attempt to set parent to self");
                    }
                }
                this.parent = value;
            }
        }
    }

    /// <summary>
    /// Returns an F# list of the columns of this data item.
    /// </summary>
    public FSharpList<ReportColumnIndexNode<c>> Columns => SeqModule.ToList(this.columnNodes);

    /// <summary>
    /// Returns an F# list of the child data items of this data item.
    /// </summary>
    public FSharpList<ReportDataItemIndexNode<c>> DataItems => SeqModule.ToList(this.dataItemNodes);

    /// <summary>
    /// Returns the first data item with the matching name or None
    /// </summary>
    public FSharpOption<ReportDataItemIndexNode<c>> TryFindDataItem(string name)
    {
        // Only the first match is taken from the enumerator. The result is None when no data item
        // has that name.
        return SeqModule.TryHead(new GraphTraversal.IndexNodeOperations.DataItemNameEnumerator<c>(this, name, null, null, 0, null));
    }

    /// <summary>
    /// The key uniquely identifying this node.
    /// </summary>
    public int LocalKey => this.localKey;

    /// <summary>
    /// The object reference for the symbol this node represents.
    /// </summary>
    public ObjectReference ObjectReference => this.oref;

    /// <summary>
    /// Mutating.
    /// </summary>
    public void AddColumn(ReportColumnIndexNode<c> column)
    {
        // Nothing is checked here: no duplicate test, no null test, and no parent assignment for
        // columns.
        this.columnNodes.Add(column);
    }

    /// <summary>
    /// Mutating. Adds an data item to this parent node.
    /// </summary>
    /// <returns>True if the data item was successfully added.</returns>
    public bool AddDataItem(ConcretePositioning<ReportDataItemIndexNode<c>> positioning)
    {
        ReportDataItemIndexNode<c> _node;
        ReportDataItemIndexNode<c> _anchor;
        FSharpValueOption<int> idx;
        switch (positioning.Tag)
        {
            case 1:
                _node = ((ConcretePositioning<ReportDataItemIndexNode<c>>.Last)positioning)._node;
                // Last and First never fail. The node is not checked for duplicates, so adding a
                // node that is already present gives two list entries.
                this.dataItemNodes.Add(_node);
                // The node goes into the list before its parent is set. If the node is this same
                // node, the parent setter throws after the list already holds it.
                _node.Parent = ReportDataItemParentRef<c>.NewDataItem(this);
                return true;
            case 2:
                ConcretePositioning<ReportDataItemIndexNode<c>>.Before before = (ConcretePositioning<ReportDataItemIndexNode<c>>.Before)positioning;
                _anchor = before._anchor;
                _node = before._node;
                // The list insert is made by byz, not by this method. A ValueSome result (Tag 1)
                // means the node was placed, and only then is the parent set. On ValueNone the
                // list and parent are taken as unchanged, and false is returned.
                idx = ListPositioningExtensions.InsertBefore(this.dataItemNodes, _node, _anchor);
                if (idx.Tag == 1)
                {
                    _node.Parent = ReportDataItemParentRef<c>.NewDataItem(this);
                    return true;
                }
                else
                {
                    return false;
                }
            case 3:
                ConcretePositioning<ReportDataItemIndexNode<c>>.After after = (ConcretePositioning<ReportDataItemIndexNode<c>>.After)positioning;
                _anchor = after._anchor;
                _node = after._node;
                // As with Before, but through bza. The parent is set only when a position was
                // found.
                idx = ListPositioningExtensions.InsertAfter(this.dataItemNodes, _node, _anchor);
                if (idx.Tag == 1)
                {
                    _node.Parent = ReportDataItemParentRef<c>.NewDataItem(this);
                    return true;
                }
                else
                {
                    return false;
                }
            default:
                _node = ((ConcretePositioning<ReportDataItemIndexNode<c>>.First)positioning)._node;
                // Index 0 puts the node ahead of every existing data item. Inserting into an empty
                // list is also valid.
                this.dataItemNodes.Insert(0, _node);
                _node.Parent = ReportDataItemParentRef<c>.NewDataItem(this);
                return true;
        }
    }

    /// <summary>
    /// Mutating. Removes a dataItem from this parent node.
    /// </summary>
    /// <returns>True if the dataItem was successfully removed.</returns>
    public bool RemoveDataItem(ReportDataItemIndexNode<c> dataItem)
    {
        // List.Remove drops only the first match, so a node that was added twice stays in the list
        // once. It returns false for a node that is not in the list, and then the parent is not
        // touched.
        if (this.dataItemNodes.Remove(dataItem))
        {
            ReportDataItemParentRef<c> x = dataItem.parent;
            ReportDataItemParentRef<c> obj = ReportDataItemParentRef<c>.NewDataItem(this);
            // The parent is reset only when it still names this node. A node that has already been
            // attached elsewhere keeps its newer parent after being removed from this list.
            if (x.Equals(obj, LanguagePrimitives.GenericEqualityComparer))
            {
                // Assigning through the property rather than the field keeps every parent change
                // on one path; None never trips the self-parent check.
                dataItem.Parent = ReportDataItemParentRef<c>.None;
            }
            return true;
        }
        else
        {
            return false;
        }
    }
}
