/*
 * Models a forest of rooted trees whose nodes are identified by keys. ForestTopologyBuilder
 * gathers parent-child links one call to Link at a time, in mutable dictionaries that track
 * whether each node is still a root, each parent's children and each child's parent. ToImmutable
 * freezes that state into a ForestTopology, and ToImmutableForest pairs the topology with a frozen
 * node dictionary and a key function as a Forest. ParentChild is a small ordered pair with
 * field-wise equality, hashing and ordering, built on the FSharp.Core generic comparison helpers,
 * and ForestTopology has field-wise equality and hashing.
 */
namespace Vallavan.Basis;

using System;
using System.Collections;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

/// <summary>
/// Immutable pair of two values of the same type, ordered first by Parent and then by Child.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ParentChild<T> : IEquatable<ParentChild<T>>, IStructuralEquatable, IComparable<ParentChild<T>>, IComparable, IStructuralComparable {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal T parentValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal T childValue;

    public ParentChild(T parent, T child) {
        this.parentValue = parent;
        this.childValue = child;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public T Parent { [DebuggerNonUserCode] get { return this.parentValue; } }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public T Child { [DebuggerNonUserCode] get { return this.childValue; } }

    public override string ToString() {
        // The "%+A" format prints the value through FSharp.Core structured formatting, showing the
        // record fields by name.
        var format = new PrintfFormat<FSharpFunc<ParentChild<T>, string>, Unit, string, string, ParentChild<T>>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ParentChild<T>, string>>(format).Invoke(this);
    }

    public int CompareTo(ParentChild<T> obj) {
        // A null argument counts as smaller, so any instance sorts after null.
        if (obj is null) {
            return 1;
        }
        // Parents decide the order first; for example (1,5) against (1,3) ties on parent 1, then 5
        // against 3 makes the result positive.
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
            LanguagePrimitives.GenericComparer, this.parentValue, obj.parentValue);
        if (result != 0) {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
            LanguagePrimitives.GenericComparer, this.childValue, obj.childValue);
    }

    public int CompareTo(object obj) {
        // A null object casts to a null pair and gets 1 from the typed overload; an object of any
        // other type makes the cast throw InvalidCastException.
        return this.CompareTo((ParentChild<T>)obj);
    }

    public int CompareTo(object obj, IComparer comp) {
        var other = (ParentChild<T>)obj;
        if (other is null) {
            return 1;
        }
        // Same parent-then-child order as the typed CompareTo, but each field comparison goes
        // through the comparer the caller supplies.
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.parentValue, other.parentValue);
        if (result != 0) {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.childValue, other.childValue);
    }

    public int GetHashCode(IEqualityComparer comp) {
        // The hash starts at 0 and folds in the child and then the parent; each step adds the
        // field hash and (hash << 6) + (hash >> 2) of the running value to the fixed constant, so
        // swapping parent and child generally changes the result.
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.childValue) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.parentValue) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public sealed override int GetHashCode() {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(ParentChild<T> obj, IEqualityComparer comp) {
        if (obj is null) {
            return false;
        }
        // Short-circuits: the child values are compared only when the parents are equal under
        // comp.
        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.parentValue, obj.parentValue)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.childValue, obj.childValue);
    }

    public bool Equals(object obj, IEqualityComparer comp) {
        return obj is ParentChild<T> other && this.Equals(other, comp);
    }

    public bool Equals(ParentChild<T> obj) {
        if (obj is null) {
            return false;
        }
        // Without a caller comparer, both fields go through the FSharp.Core generic equality
        // helper, parent first.
        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.parentValue, obj.parentValue)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.childValue, obj.childValue);
    }

    public sealed override bool Equals(object obj) {
        return obj is ParentChild<T> other && this.Equals(other);
    }
}

/// <summary>
/// Frozen snapshot of a forest's shape: the root keys, each parent's ordered children and each
/// child's parent.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ForestTopology<TKey> : IEquatable<ForestTopology<TKey>>, IStructuralEquatable {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ImmutableArray<TKey> treeRoots;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<TKey, ImmutableArray<TKey>> childrenByParent;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<TKey, TKey> parentByChild;

    public ForestTopology(
        ImmutableArray<TKey> trees,
        FrozenDictionary<TKey, ImmutableArray<TKey>> children,
        FrozenDictionary<TKey, TKey> parents) {
        this.treeRoots = trees;
        this.childrenByParent = children;
        this.parentByChild = parents;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public ImmutableArray<TKey> Trees { [DebuggerNonUserCode] get { return this.treeRoots; } }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FrozenDictionary<TKey, ImmutableArray<TKey>> Children { [DebuggerNonUserCode] get { return this.childrenByParent; } }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FrozenDictionary<TKey, TKey> Parents { [DebuggerNonUserCode] get { return this.parentByChild; } }

    public override string ToString() {
        var format = new PrintfFormat<FSharpFunc<ForestTopology<TKey>, string>, Unit, string, string, ForestTopology<TKey>>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ForestTopology<TKey>, string>>(format).Invoke(this);
    }

    public int GetHashCode(IEqualityComparer comp) {
        int hash = 0;
        // Mixes parents, then children, then roots, with the same shift-and-add step ParentChild
        // uses.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.parentByChild) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.childrenByParent) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.treeRoots) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public sealed override int GetHashCode() {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(ForestTopology<TKey> obj, IEqualityComparer comp) {
        if (obj is null) {
            return false;
        }
        // Compares roots, then children, then parents, and stops at the first pair that differs.
        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.treeRoots, obj.treeRoots)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.childrenByParent, obj.childrenByParent)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.parentByChild, obj.parentByChild);
    }

    public bool Equals(object obj, IEqualityComparer comp) {
        return obj is ForestTopology<TKey> other && this.Equals(other, comp);
    }

    public bool Equals(ForestTopology<TKey> obj) {
        if (obj is null) {
            return false;
        }
        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.treeRoots, obj.treeRoots)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.childrenByParent, obj.childrenByParent)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.parentByChild, obj.parentByChild);
    }

    public sealed override bool Equals(object obj) {
        return obj is ForestTopology<TKey> other && this.Equals(other);
    }
}

/// <summary>
/// Couples a ForestTopology with the node values behind its keys and a function that maps a node to
/// an optional key.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Forest<TKey, TNode> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ForestTopology<TKey> topologyStore;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<TNode, FSharpValueOption<TKey>> keyFunction;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<TKey, TNode> nodeMap;

    public Forest(
        ForestTopology<TKey> topology,
        FSharpFunc<TNode, FSharpValueOption<TKey>> key,
        FrozenDictionary<TKey, TNode> nodes) {
        this.topologyStore = topology;
        this.keyFunction = key;
        this.nodeMap = nodes;
    }

    /// <summary>
    /// Deferred query: it is re-run on each enumeration, and a root key absent from Nodes makes the
    /// FrozenDictionary indexer throw KeyNotFoundException.
    /// </summary>
    public IEnumerable<TNode> Trees =>
        from key in this.Topology.Trees
        select this.Nodes[key];

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public ForestTopology<TKey> Topology { [DebuggerNonUserCode] get { return this.topologyStore; } }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpFunc<TNode, FSharpValueOption<TKey>> Key { [DebuggerNonUserCode] get { return this.keyFunction; } }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FrozenDictionary<TKey, TNode> Nodes { [DebuggerNonUserCode] get { return this.nodeMap; } }

    public override string ToString() {
        var format = new PrintfFormat<FSharpFunc<Forest<TKey, TNode>, string>, Unit, string, string, Forest<TKey, TNode>>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Forest<TKey, TNode>, string>>(format).Invoke(this);
    }
}

[Serializable]
[Sealed]
[CompilationMapping(SourceConstructFlags.ObjectType)]
[System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "CA1822")]
public sealed class ForestTopologyBuilder<TKey> {
    /// <summary>
    /// When true, Link consults parentChildPairSet and skips repeated parent-child pairs.
    /// </summary>
    internal bool maintainUniqueLinks;
    /// <summary>
    /// Optional custom comparer read by Link; when it holds no value, Link falls back to the
    /// default equality comparer.
    /// </summary>
    internal FSharpOption<IEqualityComparer<TKey>> keyComparer;
    /// <summary>
    /// Comparer handed to every builder dictionary and to the frozen dictionaries ToImmutable
    /// produces.
    /// </summary>
    internal IEqualityComparer<TKey> keyEqComparer;
    /// <summary>
    /// Maps each node seen so far to true while it has only appeared as a parent, that is, while it
    /// is a root.
    /// </summary>
    internal Dictionary<TKey, bool> nodeTreeMap;
    /// <summary>
    /// Children per parent in insertion order; Link gives every node in nodeTreeMap an entry here,
    /// so leaves end up with empty arrays.
    /// </summary>
    internal Dictionary<TKey, ImmutableArray<TKey>.Builder> parentChildrenTopology;
    /// <summary>
    /// One parent per child; a later Link for the same child overwrites the stored parent.
    /// </summary>
    internal Dictionary<TKey, TKey> childParentTopology;
    /// <summary>
    /// Records each (parent, child) pair already linked; it is built with default Tuple equality.
    /// </summary>
    internal HashSet<Tuple<TKey, TKey>> parentChildPairSet;

    /// <summary>
    /// An empty builder with the default key comparer that keeps each parent-child link once.
    /// </summary>
    public ForestTopologyBuilder() {
        this.maintainUniqueLinks = true;
        this.keyComparer = null;
        this.keyEqComparer = EqualityComparer<TKey>.Default;
        this.nodeTreeMap = new Dictionary<TKey, bool>(keyEqComparer);
        this.parentChildrenTopology = new Dictionary<TKey, ImmutableArray<TKey>.Builder>(keyEqComparer);
        this.childParentTopology = new Dictionary<TKey, TKey>(keyEqComparer);
        this.parentChildPairSet = new HashSet<Tuple<TKey, TKey>>();
    }

    /// <summary>
    /// Link child node to parent node
    ///
    /// Returns: true if this is the first time this parent-child link has ever been established.
    /// </summary>
    public bool Link(TKey parent, TKey child, [OptionalArgument] FSharpOption<int> initialParentCapacity) {
        // Create/Update Topology
        IEqualityComparer<TKey> comp = keyComparer?.Value ?? EqualityComparer<TKey>.Default;
        // A node linked to itself would be its own parent and child, so this case throws before
        // any state changes.
        if (comp.Equals(parent, child)) {
            var errorMsg = ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TKey, string>>(
                new PrintfFormat<FSharpFunc<TKey, string>, Unit, string, string, TKey>("Node cannot be both parent and child: %A")).Invoke(parent);
            throw new(errorMsg);
        }

        // TryAdd leaves existing entries alone, so a node first met as a child keeps false even
        // when later linked as a parent; after Link(A,B) the map is {A:true, B:false}.
        bool parentIsNew = this.nodeTreeMap.TryAdd(parent, value: true),
            childIsNew = this.nodeTreeMap.TryAdd(child, value: false);

        // A known node that now shows up as a child stops being a root; after Link(A,B) then
        // Link(C,A), A flips to false and only C stays true.
        if (!childIsNew) {
            this.nodeTreeMap[child] = false; // child is not a root anymore
        }
        this.childParentTopology[child] = parent; // upsert

        ImmutableArray<TKey>.Builder parentArray;

        // A new child gets its own empty children array. Together with the parent branch, this
        // keeps the rule that every known node has an entry, so the lookups for a non-new parent
        // cannot miss.
        if (childIsNew) {
            // found and added; otherwise it already exists
            parentArray = (this.addLinks(child, initialParentCapacity));
        }

        // Node flags and the child's parent are already updated before the uniqueness check, so a
        // repeated link still refreshes childParentTopology.
        if (maintainUniqueLinks) {
            if (parentIsNew) {
                // create new children array, if parent has none
                parentArray = (this.addLinks(parent, initialParentCapacity));

                // UNIQUE ASSERTION
                if (parentChildPairSet.Add(Tuple.Create(parent, child))) {
                    parentArray.Add(child);
                    return true; // parent-child link is new
                } else {
                    return false; // parent-child link already exist
                }
            } else {
                parentArray = (this.parentChildrenTopology[parent]);
                if (parentChildPairSet.Add(Tuple.Create(parent, child))) {
                    parentArray.Add(child);
                    return true; // parent-child link is new
                } else {
                    return false; // parent-child link already exist
                }
            }
        } else {
            // Without uniqueness, each call appends, so calling Link(A,B) twice leaves A with
            // children [B, B].
            if (parentIsNew) {
                // create new children array, if parent has none
                parentArray = (this.addLinks(parent, initialParentCapacity));
            } else {
                parentArray = (this.parentChildrenTopology[parent]);
            }
            parentArray.Add(child);
            return true; // by definition, parent-child link is new.
        }
    }

    /// <summary>
    /// Reads the builder's current state and copies it into frozen dictionaries built with
    /// keyEqComparer.
    /// </summary>
    public ForestTopology<TKey> ToImmutable() {
        // Children
        Dictionary<TKey, ImmutableArray<TKey>> children_Mutable = new(keyEqComparer);
        foreach (KeyValuePair<TKey, ImmutableArray<TKey>.Builder> x in this.parentChildrenTopology) {
            // Each children builder becomes an ImmutableArray through
            // BlockBuilder.moveOrCopyToImmutable, keeping insertion order.
            var array = BlockBuilder.moveOrCopyToImmutable(x.Value);

            children_Mutable.Add(x.Key, array);
        }
        FrozenDictionary<TKey, ImmutableArray<TKey>> children_Immutable = children_Mutable.ToFrozenDictionary(keyEqComparer);

        // Child-Parent
        FrozenDictionary<TKey, TKey> parents_Immutable;
        {
            // Copies entry by entry into a fresh dictionary so the snapshot uses keyEqComparer.
            Dictionary<TKey, TKey> parents_Mutable = new(keyEqComparer);
            foreach (KeyValuePair<TKey, TKey> x in this.childParentTopology) {
                parents_Mutable.Add(x.Key, x.Value);
            }
            parents_Immutable = parents_Mutable.ToFrozenDictionary(keyEqComparer);
        }

        // Trees
        var queryTrees =
            from KeyValuePair<TKey, bool> entry in this.nodeTreeMap
            where entry.Value == true
            select entry.Key;

        return new(
            trees: queryTrees.ToImmutableArray(),
            children: children_Immutable,
            parents: parents_Immutable);
    }

    public Forest<TKey, TNode> ToImmutableForest<TNode>(
        IReadOnlyDictionary<TKey, TNode> nodes,
        FSharpFunc<TNode, FSharpValueOption<TKey>> getKey) {
        // The node dictionary is frozen with the default key comparer, and getKey is stored as
        // given without being applied.
        return new(this.ToImmutable(), getKey, nodes.ToFrozenDictionary());
    }

    /// <summary>
    /// Invariant: addLinks must be invoked on a non-existent key `id`.
    ///
    /// Returns: The new mutable array, mapped to `id`.
    /// </summary>
    [CompilationArgumentCounts([1, 1])]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060")]
    internal ImmutableArray<TKey>.Builder addLinks(TKey id, FSharpOption<int> initialCapacity) {
        ImmutableArray<TKey>.Builder pLinksMut;

        // FSharpOption's None is null, so an omitted capacity takes the builder's default; Some 4
        // preallocates room for four children.
        if (initialCapacity is null) {
            pLinksMut = (ImmutableArray.CreateBuilder<TKey>());
        } else {
            pLinksMut = (ImmutableArray.CreateBuilder<TKey>(initialCapacity.Value));
        }
        // Indexer assignment would silently replace an existing builder and its children, which is
        // why callers keep the non-existent-key invariant.
        this.parentChildrenTopology[id] = pLinksMut;

        return pLinksMut;
    }

    public TResult Invariant<TResult>() {
        throw new Exception("TODO enforce no cycles in debug mode");
    }
}
