/*
 * Models which namespaces depend on which, and answers queries over that graph.
 * NamespaceDependencyGraphBuilder gathers names and edges in mutable sets through connect. It
 * keeps a forward map (usings) and a reversed map (usages). NamespaceDependencyGraph holds frozen
 * collections that callers pass to its constructor. Its queries hand the graph, or a function
 * built from it, to DependencyGraphOps, which does the traversal. NamespaceDependency is a
 * value-equal pair used to list the using edges one at a time.
 */
namespace Vallavan.Index;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Frozen;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using GraphTraversal;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;


/// <summary>
/// A dependency between namespaces.
/// </summary>
[Serializable]
[DebuggerDisplay ("{Source}==>{Target}")]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class NamespaceDependency : IEquatable<NamespaceDependency>, IStructuralEquatable
{
    /// <summary>
    /// Backing fields for Source and Target; equality and hashing read these directly rather than
    /// going through the properties.
    /// </summary>
    internal NamespaceName sourceNamespace;
    internal NamespaceName targetNamespace;

    public NamespaceDependency (NamespaceName source, NamespaceName target)
    {
        this.sourceNamespace = source;
        this.targetNamespace = target;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public NamespaceName Source => this.sourceNamespace;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public NamespaceName Target => this.targetNamespace;

    /// <summary>
    /// Formats with the "%+A" structured printer, so the text lists the record's fields rather than
    /// the arrow form shown in the debugger.
    /// </summary>
    public override string ToString () =>
        ExtraTopLevelOperators.PrintFormatToString (
            new PrintfFormat<FSharpFunc<NamespaceDependency, string>, Unit, string, string, NamespaceDependency> ("%+A")).Invoke (this);

    public int GetHashCode (IEqualityComparer comp)
    {
        int hash = 0;
        // Fields are mixed in target first, then source; each step adds the field hash, shifted
        // copies of the running value and a fixed constant. Since hash starts at 0, the first step
        // yields the constant plus the target's hash, and swapping source and target generally
        // changes the result.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic (comp, this.targetNamespace) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic (comp, this.sourceNamespace) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode () => GetHashCode (LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Both names must match under the supplied comparer, and a null argument is unequal. Source is
    /// checked first, so target is compared only when the sources agree.
    /// </summary>
    public bool Equals (NamespaceDependency obj, IEqualityComparer comp) =>
        obj != null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic (comp, this.sourceNamespace, obj.sourceNamespace)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic (comp, this.targetNamespace, obj.targetNamespace);

    /// <summary>
    /// Any object that is not a NamespaceDependency, including null, yields false.
    /// </summary>
    public bool Equals (object obj, IEqualityComparer comp) => obj is NamespaceDependency other && Equals (other, comp);

    /// <summary>
    /// Same field-by-field check as the comparer overload, but through the ER generic equality
    /// helper instead of a caller-supplied comparer.
    /// </summary>
    public bool Equals (NamespaceDependency obj) =>
        obj != null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic (this.sourceNamespace, obj.sourceNamespace)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic (this.targetNamespace, obj.targetNamespace);

    public override bool Equals (object obj) => obj is NamespaceDependency other && Equals (other);
}

/// <summary>
/// A builder for instances of <see cref="NamespaceDependencyGraph"/>.
/// </summary>
[Serializable]
public sealed class NamespaceDependencyGraphBuilder
{
    /// <summary>
    /// Every name ever passed to connect on either side, including names that appear only as a
    /// usage.
    /// </summary>
    internal HashSet<NamespaceName> namespaces = new HashSet<NamespaceName>();
    /// <summary>
    /// Keyed by the first connect argument, with edges added through DependencyGraphOps.AddEdge.
    /// </summary>
    internal Dictionary<NamespaceName, HashSet<NamespaceName>> usings = new Dictionary<NamespaceName, HashSet<NamespaceName>>();
    /// <summary>
    /// Holds the same edges as usings with the two names swapped, so a lookup can go from a usage
    /// back to the names connected to it.
    /// </summary>
    internal Dictionary<NamespaceName, HashSet<NamespaceName>> usages = new Dictionary<NamespaceName, HashSet<NamespaceName>>();

    /// <summary>
    /// Registers both names and one directed edge; namespaces is a hash set, so a name that is
    /// already present is not stored twice.
    /// </summary>
    internal void connect (NamespaceName @using, NamespaceName usage)
    {
        // The Add results are discarded, because adding a name that is already present is simply a
        // no-op here.
        bool _ = this.namespaces.Add (@using);
        _ = this.namespaces.Add (usage);

        DependencyGraphOps.AddEdge (@using, usage, this.usings);
        DependencyGraphOps.AddEdge (usage, @using, this.usages);
    }
}

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class NamespaceDependencyGraph : IEquatable<NamespaceDependencyGraph>, IStructuralEquatable
{
    /// <summary>
    /// The stored collections are frozen, so they cannot change after construction; the constructor
    /// keeps the caller's instances without checking that they agree with each other.
    /// </summary>
    internal FrozenSet<NamespaceName> namespaceSet;
    internal FrozenDictionary<NamespaceName, FrozenSet<NamespaceName>> subnamespaceMap;
    internal FrozenDictionary<NamespaceName, FrozenSet<NamespaceName>> usingMap;
    internal FrozenDictionary<NamespaceName, FrozenSet<NamespaceName>> usageMap;

    public NamespaceDependencyGraph (
        FrozenSet<NamespaceName> namespaces,
        FrozenDictionary<NamespaceName, FrozenSet<NamespaceName>> subnamespaces,
        FrozenDictionary<NamespaceName, FrozenSet<NamespaceName>> usings,
        FrozenDictionary<NamespaceName, FrozenSet<NamespaceName>> usages)
    {
        this.namespaceSet = namespaces;
        this.subnamespaceMap = subnamespaces;
        this.usingMap = usings;
        this.usageMap = usages;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FrozenSet<NamespaceName> Namespaces => this.namespaceSet;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FrozenDictionary<NamespaceName, FrozenSet<NamespaceName>> Subnamespaces => this.subnamespaceMap;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FrozenDictionary<NamespaceName, FrozenSet<NamespaceName>> Usings => this.usingMap;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FrozenDictionary<NamespaceName, FrozenSet<NamespaceName>> Usages => this.usageMap;

    public override string ToString () =>
        ExtraTopLevelOperators.PrintFormatToString (
            new PrintfFormat<FSharpFunc<NamespaceDependencyGraph, string>, Unit, string, string, NamespaceDependencyGraph> ("%+A")).Invoke (this);

    public int GetHashCode (IEqualityComparer comp)
    {
        int hash = 0;
        // Uses the same combining step as NamespaceDependency, over usageMap, usingMap,
        // subnamespaceMap and then namespaceSet.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic (comp, this.usageMap) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic (comp, this.usingMap) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic (comp, this.subnamespaceMap) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic (comp, this.namespaceSet) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode () => GetHashCode (LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Fields are compared in declaration order and evaluation stops at the first mismatch; a null
    /// argument gives false.
    /// </summary>
    public bool Equals (NamespaceDependencyGraph obj, IEqualityComparer comp) =>
        obj != null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic (comp, this.namespaceSet, obj.namespaceSet)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic (comp, this.subnamespaceMap, obj.subnamespaceMap)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic (comp, this.usingMap, obj.usingMap)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic (comp, this.usageMap, obj.usageMap);

    public bool Equals (object obj, IEqualityComparer comp) => obj is NamespaceDependencyGraph other && Equals (other, comp);

    public bool Equals (NamespaceDependencyGraph obj) =>
        obj != null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic (this.namespaceSet, obj.namespaceSet)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic (this.subnamespaceMap, obj.subnamespaceMap)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic (this.usingMap, obj.usingMap)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic (this.usageMap, obj.usageMap);

    public override bool Equals (object obj) => obj is NamespaceDependencyGraph other && Equals (other);

    /// <summary>
    /// Returns an enumerable collection of dependencies
    /// based on the usings in the graph.
    /// </summary>
    public IEnumerable<NamespaceDependency> UsingsAsDependencies
    {
        // Lazy iterator: nothing runs until it is enumerated, and each enumeration walks Usings
        // afresh. A key with an empty set yields nothing; for example, Usings {A: {B, C}} yields
        // A==>B and A==>C, in the frozen collection's order.
        get
        {
            foreach (KeyValuePair<NamespaceName, FrozenSet<NamespaceName>> kvp in this.Usings)
            {
                foreach (NamespaceName dep in kvp.Value)
                {
                    yield return new NamespaceDependency (kvp.Key, dep);
                }
            }
        }
    }

    /// <summary>
    /// Checks if two namespaces are connected in the dependency
    /// graph via usings in either direction.
    /// </summary>
    public bool IsConnected (NamespaceName lhs, NamespaceName rhs) => DependencyGraphOps.HasDependency (this, lhs, rhs) || DependencyGraphOps.HasDependency (this, rhs, lhs);

    /// <summary>
    ///  Performs a topological sort of the dependency graph.
    /// </summary>
    /// <param name="nodesToSort">A collection of the nodes to sort.
    /// Only these nodes will be present in the resulting array.</param>
    /// <remarks>
    ///  The resulting array will contain all nodes in the specified collection,
    ///  sorted so that no node will be present in the array
    ///  until all its dependencies have appeared.
    ///  Nodes that are not involved in a dependency cycle will be ordered
    ///  according to the specific comparer.
    /// </remarks>
    public ImmutableArray<NamespaceName> TopologicalSort (IEnumerable<NamespaceName> nodesToSort, IComparer<NamespaceName> comparer)
    {
        IComparer<NamespaceName> comparer1 = comparer;
        // visited and sorted are shared state that DependencyGraphOps.topologicalSort fills in
        // while it walks the graph.
        List<NamespaceName> sorted = new List<NamespaceName>();
        HashSet<NamespaceName> visited = new HashSet<NamespaceName>();
        // Ordering by the comparer first means the traversal meets the requested nodes in comparer
        // order. ToList evaluates the ordering once, because the sequence is read twice: by the
        // traversal and again to build asSet.
        IEnumerable<NamespaceName> _ = nodesToSort.OrderBy (name => name, comparer1).ToList();
        DependencyGraphOps.topologicalSort (this, comparer, _, visited, sorted);
        // The filter keeps only requested names and preserves their order in sorted, so the result
        // never holds names outside nodesToSort. Empty input makes asSet empty and the result
        // empty, and a name requested twice appears only as often as it does in sorted.
        HashSet<NamespaceName> asSet = new HashSet<NamespaceName> (_);
        return ImmutableArray.CreateRange (sorted.Where (asSet.Contains));
    }

    public static FrozenSet<NamespaceName> TransitiveClosure (NamespaceName initial, FSharpFunc<NamespaceName, IEnumerable<NamespaceName>> transitions)
    {
        // closure collects the names found so far, and next holds names still to expand; both are
        // passed with newNames to DependencyGraphOps.iterate.
        HashSet<NamespaceName> closure = new HashSet<NamespaceName>();
        HashSet<NamespaceName> next = new HashSet<NamespaceName>();
        HashSet<NamespaceName> newNames = new HashSet<NamespaceName>();
        // Seeding next with initial starts the search from that one name.
        DependencyGraphOps.AddNode (next, initial);

        // The loop ends only once iterate leaves next empty.
        while (next.Count > 0)
            DependencyGraphOps.iterate (transitions, closure, next, newNames, null);

        // ToFrozenSet builds a new read-only set from closure.
        return closure.ToFrozenSet();
    }

    /// <summary>
    /// Instance wrapper over the static overload; it reads nothing from this graph, so the result
    /// depends only on initial and transitions.
    /// </summary>
    public FrozenSet<NamespaceName> TransitiveClosureWithTransitions (NamespaceName initial, FSharpFunc<NamespaceName, IEnumerable<NamespaceName>> transitions)
    {
        return TransitiveClosure (initial, transitions);
    }

    /// <summary>
    /// Uses the function that DependencyGraphOps.CreateDependentsFunc builds from this graph as the
    /// transition step for each name.
    /// </summary>
    public FrozenSet<NamespaceName> TransitiveClosure (NamespaceName initial)
    {
        return TransitiveClosure (initial, DependencyGraphOps.CreateDependentsFunc<NamespaceName> (this));
    }
}
