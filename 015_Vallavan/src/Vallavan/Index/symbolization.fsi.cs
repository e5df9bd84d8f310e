/*
 * Holds an object dependency index as a directed graph whose edges run from an integer source
 * symbol, through a typed dependency, to a target node. ObjectDependencyGraphBuilder collects
 * edges into mutable nested dictionaries through connect, using the node comparer from its
 * options. ObjectDependencyGraph receives frozen forward (usings) and reverse (usages) indexes and
 * a triple sequence at construction. Its queries either walk those indexes lazily through
 * GraphSequences types or turn them into immutable sets under the matching comparer. The graph
 * also offers edge counts, a comparer-ordered topological sort, frontier-based transitive closures
 * and a formatted text dump.
 */
using Microsoft.FSharp.Core;
using System.Collections.Frozen;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using System.Collections.Immutable;
using System;
using System.Collections.Generic;
using Vallavan.ALParser.Common;
using Microsoft.FSharp.Reflection;
using Microsoft.FSharp.Control;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using GraphTraversal;
using Vallavan.Basis.Graph;
using MF = Vallavan.Syntax;

namespace Vallavan.Index {
/// <summary>Contains options that control the behavior of <c>ObjectDependencyGraphBuilder</c>.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ObjectDependencyGraphBuilderOptions {
    /// <summary>Gets a value that specifies the equality comparer used for comparing nodes.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public IEqualityComparer<ObjectGraphNode> NodeEqualityComparer { [DebuggerNonUserCode]get {return this.nodeEqualityComparer;} }
    /// <summary>Gets a value that specifies the equality comparer used for comparing references.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public IEqualityComparer<MF.ObjectReference> ObjectReferenceEqualityComparer { [DebuggerNonUserCode]get {return this.objectReferenceEqualityComparer;} }
    /// <summary>Gets a value that specifies how a node is formatted.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpFunc<Tuple<ObjectGraphNode,FSharpOption<bool>>,MF.IFormattableObjectReference> FormatNode { [DebuggerNonUserCode]get {return this.formatNode;} }

    /// <summary>
    /// Backing field for NodeEqualityComparer; connect uses it for every target set the builder
    /// creates, so it decides which nodes count as duplicates.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly IEqualityComparer<ObjectGraphNode> nodeEqualityComparer;
    /// <summary>Gets a value that specifies the equality comparer used for comparing references.</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly IEqualityComparer<MF.ObjectReference> objectReferenceEqualityComparer;
    /// <summary>
    /// Backing field for FormatNode; the function takes a node paired with an optional flag and
    /// yields a formattable reference.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<Tuple<ObjectGraphNode,FSharpOption<bool>>,MF.IFormattableObjectReference> formatNode;

    /// <summary>
    /// The DynamicDependency attribute keeps this record's fields and properties when the assembly
    /// is trimmed, because ToString walks them by reflection through the %+A format.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectDependencyGraphBuilderOptions))]
    public ObjectDependencyGraphBuilderOptions(IEqualityComparer<ObjectGraphNode> nodeEqualityComparer, IEqualityComparer<MF.ObjectReference> objectReferenceEqualityComparer, FSharpFunc<Tuple<ObjectGraphNode,FSharpOption<bool>>,MF.IFormattableObjectReference> formatNode) : base(){
        // The constructor stores its arguments as given and does no null checks, so a missing
        // comparer or formatter only fails when something uses it.
        this.nodeEqualityComparer = nodeEqualityComparer;
        this.objectReferenceEqualityComparer = objectReferenceEqualityComparer;
        this.formatNode = formatNode;
    }

    /// <summary>
    /// Prints the record with F#'s structured %+A formatting, which includes member names, so the
    /// output shows each comparer and the formatter function object.
    /// </summary>
    public override string ToString() {
        return PrintFormatToString<FSharpFunc<ObjectDependencyGraphBuilderOptions,String>>(new PrintfFormat<FSharpFunc<ObjectDependencyGraphBuilderOptions,String>,Unit,String,String,ObjectDependencyGraphBuilderOptions>("%+A")).Invoke(this);
    }
}

[Serializable]
[Sealed]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed partial class ObjectDependencyGraph {
    /// <summary>
    /// The graph's options supply NodeComparer, which the node-set queries, the topological sort's
    /// added set and the instance TransitiveClosure overloads use.
    /// </summary>
    internal readonly ObjectDependencyGraphOptions options;
    /// <summary>
    /// Comparer applied when UsingsAsSet rebuilds its results into a set.
    /// </summary>
    internal readonly IEqualityComparer<ObjectGraphUsing> objectGraphUsingEqualityComparer;
    /// <summary>
    /// Comparer applied when UsagesAsSet rebuilds its results into a set.
    /// </summary>
    internal readonly IEqualityComparer<ObjectGraphUsage> objectGraphUsageEqualityComparer;
    /// <summary>
    /// Forward index from source symbol to dependency type to the set of target nodes; Contains,
    /// the Usings queries and the outbound counts read it.
    /// </summary>
    internal readonly FrozenDictionary<int,FrozenDictionary<ObjectDependencyType,FrozenSet<ObjectGraphNode>>> usings;
    /// <summary>
    /// Reverse index from target node to dependency type to the set of source symbols; the Usages
    /// queries and the inbound counts read it.
    /// </summary>
    internal readonly FrozenDictionary<ObjectGraphNode,FrozenDictionary<ObjectDependencyType,FrozenSet<int>>> usages;
    /// <summary>
    /// Sequence of edges exposed unchanged by Triples and mapped by GeneralizedTriples; it is
    /// stored as given, so re-enumerating it follows whatever the caller supplied.
    /// </summary>
    internal readonly IEnumerable<ObjectGraphTriple> usingsTriples;

    internal ObjectDependencyGraph(ObjectDependencyGraphOptions options, IEqualityComparer<ObjectGraphUsing> objectGraphUsingEqualityComparer, IEqualityComparer<ObjectGraphUsage> objectGraphUsageEqualityComparer, FrozenDictionary<int,FrozenDictionary<ObjectDependencyType,FrozenSet<ObjectGraphNode>>> usings, FrozenDictionary<ObjectGraphNode,FrozenDictionary<ObjectDependencyType,FrozenSet<int>>> usages, IEnumerable<ObjectGraphTriple> usingsTriples) : base(){
        this.options = options;
        this.objectGraphUsingEqualityComparer = objectGraphUsingEqualityComparer;
        this.objectGraphUsageEqualityComparer = objectGraphUsageEqualityComparer;
        this.usings = usings;
        this.usages = usages;
        this.usingsTriples = usingsTriples;
    }

    /// <summary>
    /// Two dictionary lookups, then set membership; a missing source or a missing dependency type
    /// gives false rather than throwing.
    /// </summary>
    public bool Contains(int source, ObjectDependencyType dependency, ObjectGraphNode target) {
        FrozenDictionary<ObjectDependencyType,FrozenSet<ObjectGraphNode>> b;
        if(!this.usings.TryGetValue(source, out b)) {
            return false;
        }
        FrozenSet<ObjectGraphNode> d;
        if(!b.TryGetValue(dependency, out d)) {
            return false;
        }
        return d.Contains(target);
    }

    public IEnumerable<ObjectGraphTriple> Triples { get {return this.usingsTriples;} }

    /// <summary>
    /// Mapped lazily, so each enumeration converts every stored triple again through
    /// TripleConverter.
    /// </summary>
    public IEnumerable<Triple<ObjectGraphNode,ObjectDependencyType>> GeneralizedTriples { get {return SeqModule.Map<ObjectGraphTriple,Triple<ObjectGraphNode,ObjectDependencyType>>(GraphSequences.TripleConverter.Instance,this.usingsTriples);} }

    /// <summary>
    /// Builds a new F# set on every call, so the pairs come back ordered and with duplicates
    /// removed.
    /// </summary>
    public FSharpSet<Tuple<int,int>> ObjectSymbolPairs {get {
        return new FSharpSet<Tuple<int,int>>(new GraphSequences.UsingPairSequence(this,null,0,null));
    }}

    /// <summary>
    /// Returns a lazy sequence over the forward index; nothing is read until it is enumerated.
    /// </summary>
    public IEnumerable<ObjectGraphUsing> Usings(int source) {
        return new GraphSequences.FilteredUsingSequence(this,source,this.usings,default(ObjectDependencyType),null,null,0,default(ObjectGraphUsing));
    }

    public IReadOnlySet<ObjectGraphUsing> UsingsAsSet(int source) {
        ObjectDependencyGraph tupledArg;
        tupledArg = this;
        // The rebuilt set uses objectGraphUsingEqualityComparer, so duplicates and later Contains
        // calls follow that comparer rather than default equality.
        return tupledArg.toReadOnlySet<ObjectGraphUsing>(tupledArg.objectGraphUsingEqualityComparer,tupledArg.Usings(source));
    }

    /// <summary>
    /// When dependencyType is None the whole sequence is handed the option as-is; the filtering
    /// happens inside DependencyNodeSequence.
    /// </summary>
    public IEnumerable<ObjectGraphNode> UsingsAsNodes(int source, [Microsoft.FSharp.Core.OptionalArgument]FSharpOption<ObjectDependencyType> dependencyType) {
        return new GraphSequences.DependencyNodeSequence(this,source,dependencyType,this.usings,default(ObjectDependencyType),default(ObjectDependencyType),null,null,null,0,null);
    }

    /// <summary>
    /// Same lookup as UsingsAsNodes, gathered into a set that compares nodes with the options'
    /// NodeComparer.
    /// </summary>
    public IReadOnlySet<ObjectGraphNode> UsingsAsNodeSet(int source, [Microsoft.FSharp.Core.OptionalArgument]FSharpOption<ObjectDependencyType> dependencyType) {
        ObjectDependencyGraph tupledArg;
        tupledArg = this;
        IEqualityComparer<ObjectGraphNode> a;
        a = this.options.NodeComparer;
        return tupledArg.toReadOnlySet<ObjectGraphNode>(a,new GraphSequences.DependencyNodeEnumerable(this,source,dependencyType,this.usings,default(ObjectDependencyType),default(ObjectDependencyType),null,null,null,0,null));
    }

    public IEnumerable<ObjectGraphUsage> Usages(ObjectGraphNode target) {
        return new GraphSequences.TargetUsageSequence(this,target,this.usages,default(ObjectDependencyType),null,null,0,default(ObjectGraphUsage));
    }

    public IReadOnlySet<ObjectGraphUsage> UsagesAsSet(ObjectGraphNode target) {
        ObjectDependencyGraph tupledArg;
        tupledArg = this;
        // Fills the set from TargetUsageSequenceAlt rather than the sequence Usages returns, and
        // compares items with objectGraphUsageEqualityComparer.
        return tupledArg.toReadOnlySet<ObjectGraphUsage>(tupledArg.objectGraphUsageEqualityComparer,new GraphSequences.TargetUsageSequenceAlt(this,target,this.usages,default(ObjectDependencyType),null,null,0,default(ObjectGraphUsage)));
    }

    public IEnumerable<int> UsagesAsSymbols(ObjectGraphNode target, [Microsoft.FSharp.Core.OptionalArgument]FSharpOption<ObjectDependencyType> dependencyType) {
        return new GraphSequences.DependentSourceSequence(this,target,dependencyType,this.usages,default(ObjectDependencyType),default(ObjectDependencyType),null,null,null,0,0);
    }

    /// <summary>
    /// A FrozenSet built with a null comparer uses default int equality, so a source symbol reached
    /// through several dependency types appears once.
    /// </summary>
    public FrozenSet<int> UsagesAsSymbolSet(ObjectGraphNode target, [Microsoft.FSharp.Core.OptionalArgument]FSharpOption<ObjectDependencyType> dependencyType) {
        ObjectDependencyGraph tupledArg;
        tupledArg = this;
        return FrozenSet.ToFrozenSet<int>(tupledArg.UsagesAsSymbols(target,dependencyType),null);
    }

    /// <summary>
    /// Adds inbound edges counted from the reverse index to outbound edges counted from the forward
    /// index, each kept only when filter accepts its dependency type. Outbound edges exist only for
    /// Symbolic nodes, because the forward index is keyed by symbol; any other node contributes 0
    /// there. For example, 2 accepted inbound and 3 accepted outbound edges give 5, and both flags
    /// false give 0.
    /// </summary>
    public int DependencyCount(ObjectGraphNode node, bool inbound, bool outbound, FSharpFunc<ObjectDependencyType,Boolean> filter) {
        int a;
        if(inbound) {
            a = SeqModule.Length<Unit>(new GraphSequences.NodeFilterSequence(node,filter,this.usages,default(ObjectDependencyType),null,null,0,null));
        }
        else {
            a = (int)0;
        }
        int r;
        // The pattern match also extracts the symbol, which is the key the forward index needs.
        if(node is ObjectGraphNode.Symbolic userExpr && outbound) {
            int symbol = userExpr.item;
            r = SeqModule.Length<Unit>(new GraphSequences.DependencyTypeFilterSequence(filter,symbol,this.usings,default(ObjectDependencyType),null,null,0,null));
        }
        else {
            r = (int)0;
        }
        return a + r;
    }

    /// <summary>
    /// Same sum as the filter overload, but each side counts only edges of the single given
    /// dependencyType.
    /// </summary>
    public int DependencyCount(ObjectGraphNode node, bool inbound, bool outbound, ObjectDependencyType dependencyType) {
        int a;
        if(inbound) {
            a = SeqModule.Length<Unit>(new GraphSequences.NodeDependencySequence(this,node,dependencyType,this.usages,null,0,null));
        }
        else {
            a = (int)0;
        }
        int r;
        if(node is ObjectGraphNode.Symbolic userExpr && outbound) {
            int symbol = userExpr.item;
            r = SeqModule.Length<Unit>(new GraphSequences.SourceDependencySequence(this,dependencyType,symbol,this.usings,null,0,null));
        }
        else {
            r = (int)0;
        }
        return a + r;
    }

    /// <summary>
    /// Counts edges of every dependency type by passing a filter that accepts all of them.
    /// </summary>
    public int DependencyCount(ObjectGraphNode node, bool inbound, bool outbound) {
        ObjectDependencyGraph tupledArg;
        tupledArg = this;
        return tupledArg.DependencyCount(node,inbound,outbound,GraphSequences.AcceptAllDependencyTypes.Instance);
    }

    /// <summary>
    /// Orders nodesToSort with comparer, lets GraphSequences.Step append nodes to result while
    /// added records what has already been placed, and then keeps only result entries that came
    /// from the input.
    /// </summary>
    public ImmutableArray<ObjectGraphNode> TopologicalSort(IEnumerable<ObjectGraphNode> nodesToSort, IComparer<ObjectGraphNode> comparer) {
        ObjectDependencyGraph tupledArg;
        tupledArg = this;
        List<ObjectGraphNode> result;
        result = new List<ObjectGraphNode>();
        HashSet<ObjectGraphNode> added;
        added = new HashSet<ObjectGraphNode>(tupledArg.options.NodeComparer);
        // Seq.cache makes the sort run once and gives Step and the later HashSet the same ordered
        // items; without it each enumeration would sort again.
        var dependencies = SeqModule.Cache<ObjectGraphNode>(SeqModule.SortWith<ObjectGraphNode>(new GraphSequences.ComparerFuncAdapter(comparer),(nodesToSort)));
        GraphSequences.Step((this),(comparer),(dependencies),(added),(result));
        // This set holds only the nodes that were asked for and uses default equality, not the
        // options' NodeComparer, so the final filter drops any other node Step added to result.
        var unresolvedNodes = new HashSet<ObjectGraphNode>(dependencies);
        return ImmutableArray.CreateRange<ObjectGraphNode>(SeqModule.Filter<ObjectGraphNode>(new GraphSequences.NodeSetMembershipFilter(unresolvedNodes),(result)));
    }
    /// <summary>
    /// Breadth-style closure: the frontier starts with the initial symbol as a Symbolic node, and
    /// Iteration repeatedly expands it through transitions into result. The loop stops only once
    /// Iteration leaves frontierDeletions empty, so how far it runs depends on Iteration.
    /// </summary>
    public static FrozenSet<ObjectGraphNode> TransitiveClosure(int initial, FSharpFunc<int,IEnumerable<ObjectGraphNode>> transitions, IEqualityComparer<ObjectGraphNode> equalityComparer) {
        HashSet<ObjectGraphNode> result;
        result = new HashSet<ObjectGraphNode>(equalityComparer);
        HashSet<ObjectGraphNode> frontierDeletions;
        frontierDeletions = new HashSet<ObjectGraphNode>(equalityComparer);
        HashSet<ObjectGraphNode> frontierAdditions;
        frontierAdditions = new HashSet<ObjectGraphNode>(equalityComparer);
        // Only the starting symbol is put in the frontier here; whether it also ends up in result
        // is decided by Iteration.
        GraphSequences.AddToSet(frontierDeletions,ObjectGraphNode.NewSymbolic(initial));
        while(frontierDeletions.Count > 0) {
            GraphSequences.Iteration((transitions),(result),(frontierDeletions),(frontierAdditions),null);
        }
        // The frozen copy keeps the same comparer so callers' membership tests agree with the one
        // used during the walk.
        return FrozenSet.ToFrozenSet<ObjectGraphNode>(result,equalityComparer);
    }

    /// <summary>
    /// Same closure with caller-supplied transitions, comparing nodes with the graph's
    /// NodeComparer.
    /// </summary>
    public FrozenSet<ObjectGraphNode> TransitiveClosure(int initial, FSharpFunc<int,IEnumerable<ObjectGraphNode>> transitions) {
        return ObjectDependencyGraph.TransitiveClosure(initial,transitions,this.options.NodeComparer);
    }

    public FrozenSet<ObjectGraphNode> TransitiveClosure(int initial) {
        FSharpFunc<int,IEnumerable<ObjectGraphNode>> transitions;
        // Transitions come from SuccessorLookupFunc over this graph's own data.
        transitions = new GraphSequences.SuccessorLookupFunc(this);
        return ObjectDependencyGraph.TransitiveClosure(initial,transitions,this.options.NodeComparer);
    }

    public FrozenSet<ObjectGraphNode> TransitiveProcedureReturnObjectChaining(int initial) {
        FSharpFunc<int,IEnumerable<ObjectGraphNode>> transitions;
        // Same closure algorithm, with transitions taken from SymbolUsagesFunc over this graph.
        transitions = new GraphSequences.SymbolUsagesFunc(this);
        return ObjectDependencyGraph.TransitiveClosure(initial,transitions,this.options.NodeComparer);
    }

    /// <summary>
    /// Each edge is written as its three parts in the pattern shown below; for example "A", "Uses"
    /// and "B" become "[A]  ====(Uses)===&gt;  [B]", and FormatDependencyGraphAs turns references
    /// into strings with FormattableReferenceToString.
    /// </summary>
    public string Formatted { get {
        FSharpFunc<MF.IFormattableObjectReference,String> formattableObjectReferenceHandler;
        formattableObjectReferenceHandler = GraphSequences.FormattableReferenceToString.Instance;
        ObjectDependencyGraph tupledArg;
        tupledArg = this;
        FSharpFunc<String,FSharpFunc<String,FSharpFunc<String,String>>> tupledArg_1;
        tupledArg_1 = PrintfModule.PrintFormatToStringThen<FSharpFunc<String,FSharpFunc<String,FSharpFunc<String,String>>>>(new PrintfFormat<FSharpFunc<String,FSharpFunc<String,FSharpFunc<String,String>>>,Unit,String,String,Tuple<String,String,String>>("[%s]  ====(%s)===>  [%s]"));
        return tupledArg.FormatDependencyGraphAs(new GraphSequences.ThreeStringClosure(tupledArg_1),formattableObjectReferenceHandler);
    }}
    
    /// <summary>
    /// Accepts every triple regardless of its arguments.
    /// </summary>
    internal bool acceptsTriple<a,b,c>(a _arg1, b _arg2, c _arg3) {
        return true;
    }
    
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    internal IReadOnlySet<T> toReadOnlySet<T>(IEqualityComparer<T> comparer, IEnumerable<T> xs) {
        // The set is filled under default equality and then rebuilt with comparer through
        // WithComparer, so the result's duplicates and Contains follow the given comparer.
        return ImmutableHashSet.CreateRange<T>(xs).WithComparer(comparer);
    }
}

/// <summary>Provides methods to build <c>ObjectDependencyGraph</c> instances.</summary>
[Serializable]
[Sealed]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class ObjectDependencyGraphBuilder {
    /// <summary>
    /// Options whose nodeEqualityComparer is used for each target set that connect creates.
    /// </summary>
    internal readonly ObjectDependencyGraphBuilderOptions options;
    
    /// <summary>
    /// Takes the usings dictionary as given and keeps it, so edges added through connect also show
    /// in that dictionary for any other holder of it.
    /// </summary>
    internal ObjectDependencyGraphBuilder(ObjectDependencyGraphBuilderOptions options, Dictionary<int,Dictionary<ObjectDependencyType,HashSet<ObjectGraphNode>>> usings) : base(){
        this.options = options;
        this.usings = usings;
    }
    
    /// <summary>
    /// Mutable forward index from source symbol to dependency type to target nodes, filled only by
    /// connect.
    /// </summary>
    internal readonly Dictionary<int,Dictionary<ObjectDependencyType,HashSet<ObjectGraphNode>>> usings;
    
    /// <summary>
    /// Adds the edge a -(t)-&gt; b, creating the inner dictionary and the target set the first time
    /// they are needed. It returns true when b is new for that pair and false when the node
    /// comparer already finds it there, so connecting the same edge twice returns true and then
    /// false.
    /// </summary>
    internal bool connect(int a, ObjectDependencyType t, ObjectGraphNode b) {
        Dictionary<ObjectDependencyType,HashSet<ObjectGraphNode>> c;
        Dictionary<ObjectDependencyType,HashSet<ObjectGraphNode>> result;
        if(this.usings.TryGetValue(a, out result)) {
            FSharpOption<Dictionary<ObjectDependencyType,HashSet<ObjectGraphNode>>> valueIn;
            valueIn = new FSharpOption<Dictionary<ObjectDependencyType,HashSet<ObjectGraphNode>>>(result);
            // The option wrapper is unwrapped at once and only passes the dictionary that was
            // found.
            c = valueIn.Value;
        }
        else {
            Dictionary<ObjectDependencyType,HashSet<ObjectGraphNode>> newObject0;
            newObject0 = new Dictionary<ObjectDependencyType,HashSet<ObjectGraphNode>>();
            // The new inner dictionary is stored before use, so later connect calls for the same
            // source find it.
            this.usings[a] = newObject0;
            c = newObject0;
        }
        HashSet<ObjectGraphNode> result_1;
        if(((IDictionary<ObjectDependencyType,HashSet<ObjectGraphNode>>)c).TryGetValue(t, out result_1)) {
            FSharpOption<HashSet<ObjectGraphNode>> valueIn_1;
            valueIn_1 = new FSharpOption<HashSet<ObjectGraphNode>>(result_1);
            var v = valueIn_1.Value;
            return v.Add(b);
        }
        else {
            // New target sets use the options' node comparer, so duplicate detection in Add
            // follows that comparer; the inner dictionary itself keys dependency types with
            // default equality.
            var newObject1 = new HashSet<ObjectGraphNode>(this.options.nodeEqualityComparer);
            ((IDictionary<ObjectDependencyType,HashSet<ObjectGraphNode>>)c)[t] = newObject1;
            var v_1 = newObject1;
            return v_1.Add(b);
        }
    }
}
}
