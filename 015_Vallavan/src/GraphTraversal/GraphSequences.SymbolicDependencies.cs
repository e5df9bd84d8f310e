/*
 * Builds lazy sequences and F# function values for walking an object dependency graph whose edges
 * are grouped by node, dependency type and integer symbol id. SymbolUsagesFunc turns a symbol id
 * into a SymbolicDependencySequence. That sequence looks the symbolic node up in a frozen usages
 * map and yields symbolic nodes for its reference dependencies. BuilderTripleSequence flattens a
 * builder's mutable usings map into one triple per edge, and the two triple mappers turn such
 * triples into graph triples pointing forward or reversed. The key, value and freezer helpers take
 * entries shaped like those mutable maps; each one returns a key, or a value as a frozen set.
 */
namespace GraphTraversal
{
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Core.CompilerServices;
    using System;
    using System.Collections.Frozen;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Vallavan.Basis;
    using Vallavan.Index;
    using Vallavan.Syntax;

    internal static partial class GraphSequences
    {
        [Serializable]
        internal sealed partial class SuccessorLookupFunc : FSharpFunc<int, IEnumerable<ObjectGraphNode>>
        {
            public override IEnumerable<ObjectGraphNode> Invoke(int node)
            {
                return this.@this.UsingsAsNodes(node, null);
            }
        }
        /// <summary>
        /// Lazy sequence of the symbolic nodes reachable from one source node in a frozen graph,
        /// counting only dependency types that pass IsReferenceDependency. State 0 means not
        /// started, 1 means walking the per-type entries, 2 and 3 mean walking the ids of one
        /// entry, and 4 means finished or closed.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class SymbolicDependencySequence : GeneratedSequenceBase<ObjectGraphNode>
        {
            /// <summary>
            /// Read-only adjacency map: for each node, its targets grouped by dependency type as
            /// sets of symbol ids.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FrozenDictionary<ObjectGraphNode, FrozenDictionary<ObjectDependencyType, FrozenSet<int>>> graph;

            /// <summary>
            /// Node whose dependencies are listed; it is looked up in graph on the first
            /// GenerateNext call.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectGraphNode source;

            /// <summary>
            /// Dependency type of the entry whose ids are being walked; it is reset to default once
            /// that entry is exhausted.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectDependencyType dependencyType2;

            /// <summary>
            /// Enumerator over the source's per-type entries; it exists only while state is 1, 2 or
            /// 3.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<KeyValuePair<ObjectDependencyType, FrozenSet<int>>> @enum;

            /// <summary>
            /// Enumerator over the ids of the current entry; it exists only while state is 2 or 3.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<int> enum0;

            /// <summary>
            /// Position in the state machine, read by GenerateNext, Close and CheckClose; see the
            /// class comment for the values.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int state;

            /// <summary>
            /// Element last yielded, returned by LastGenerated; it is set to null whenever the
            /// sequence ends.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectGraphNode current;

            /// <summary>
            /// Receives every field so GetFreshEnumerator and SymbolUsagesFunc can start an
            /// instance at state 0 with no enumerators open.
            /// </summary>
            public SymbolicDependencySequence(FrozenDictionary<ObjectGraphNode, FrozenDictionary<ObjectDependencyType, FrozenSet<int>>> graph, ObjectGraphNode source, ObjectDependencyType dependencyType2, IEnumerator<KeyValuePair<ObjectDependencyType, FrozenSet<int>>> @enum, IEnumerator<int> enum0, int state, ObjectGraphNode current)
            {
                this.graph = graph;
                this.source = source;
                this.dependencyType2 = dependencyType2;
                this.@enum = @enum;
                this.enum0 = enum0;
                this.state = state;
                this.current = current;
            }

            /// <summary>
            /// Returns 1 when current holds a new element and 0 when the sequence is finished.
            /// Example: if the source maps to {A: {5, 6}, B: {9}} and only A passes
            /// IsReferenceDependency, the calls yield Symbolic 5, then Symbolic 6, then return 0,
            /// and 9 is skipped.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ObjectGraphNode> next)
            {
                // A finished sequence keeps returning 0, so extra calls after the end are
                // harmless.
                if (this.state == 4)
                {
                    this.current = null;
                    return 0;
                }
                if (this.state == 0)
                {
                    FrozenDictionary<ObjectDependencyType, FrozenSet<int>> dependencies;
                    // A source with no entry in the graph gives an empty sequence, not an error.
                    if (!this.graph.TryGetValue(this.source, out dependencies))
                    {
                        this.state = 4;
                        this.current = null;
                        return 0;
                    }
                    this.@enum = ((IEnumerable<KeyValuePair<ObjectDependencyType, FrozenSet<int>>>)dependencies).GetEnumerator();
                    this.state = 1;
                }
                while (true)
                {
                    if (this.state == 2 || this.state == 3)
                    {
                        while (this.enum0.MoveNext())
                        {
                            int e = this.enum0.Current;
                            // The test depends only on the entry's dependency type, so a set's ids
                            // are either all yielded or all skipped; a skipped set is still
                            // enumerated to its end.
                            if (IsReferenceDependency(this.dependencyType2))
                            {
                                // State 3 makes the next call resume this inner loop at the
                                // following id.
                                this.state = 3;
                                this.current = ObjectGraphNode.NewSymbolic(e);
                                return 1;
                            }
                        }
                        // The state drops to 1 before the inner enumerator is disposed, so a
                        // throwing Dispose cannot make Close dispose it a second time.
                        this.state = 1;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<int>>(this.enum0);
                        this.enum0 = null;
                        this.dependencyType2 = default(ObjectDependencyType);
                    }
                    // Reached after a set is exhausted or just after the outer enumerator is
                    // created; it moves to the next dependency type.
                    if (!this.@enum.MoveNext())
                    {
                        break;
                    }
                    KeyValuePair<ObjectDependencyType, FrozenSet<int>> c = this.@enum.Current;
                    this.dependencyType2 = c.Key;
                    this.enum0 = ((IEnumerable<int>)c.Value).GetEnumerator();
                    this.state = 2;
                }
                // State 4 is set before the outer enumerator is disposed, so Close will not try to
                // dispose it again.
                this.state = 4;
                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<KeyValuePair<ObjectDependencyType, FrozenSet<int>>>>(this.@enum);
                this.@enum = null;
                this.current = null;
                return 0;
            }

            /// <summary>
            /// Disposes whichever enumerators are still open, innermost first. Each step lowers the
            /// state before it calls Dispose, so an exception moves the loop on to the next level
            /// instead of repeating the same one. Only the last exception caught is rethrown, after
            /// the state reaches 4.
            /// </summary>
            public override void Close()
            {
                Exception e = null;
                while (this.state != 4)
                {
                    try
                    {
                        if (this.state == 2 || this.state == 3)
                        {
                            this.state = 1;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<int>>(this.enum0);
                        }
                        if (this.state == 1)
                        {
                            this.state = 4;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<KeyValuePair<ObjectDependencyType, FrozenSet<int>>>>(this.@enum);
                        }
                        this.state = 4;
                        this.current = null;
                    }
                    catch (Exception e2)
                    {
                        object obj;
                        // Throws of non-Exception objects arrive wrapped in
                        // RuntimeWrappedException; the wrapped object is unwrapped and cast back
                        // to Exception.
                        obj = (e2 is RuntimeWrappedException) ? ((RuntimeWrappedException)e2).WrappedException : e2;
                        Exception a;
                        a = (Exception)obj;
                        e = a;
                    }
                }
                if (e != null)
                {
                    throw e;
                }
            }

            /// <summary>
            /// True while enumerators are open (states 1 to 3), which tells the sequence base that
            /// Close has work to do. It is false before the first call and after the end.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    int i = this.state;
                    bool result = (i >= 1 && i <= 3) ? true : false;
                    return result;
                }
            }

            public override ObjectGraphNode LastGenerated
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// Each enumeration gets its own instance starting at state 0, with the same graph and
            /// source, so separate enumerations never share cursors.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<ObjectGraphNode> GetFreshEnumerator()
            {
                ObjectDependencyType p;
                p = default(ObjectDependencyType);
                return new GraphSequences.SymbolicDependencySequence(this.graph, this.source, p, null, null, 0, null);
            }
        }
        /// <summary>
        /// Function value that maps a symbol id to the lazy sequence of its reference-dependency
        /// symbols, looked up in the usages map of the held graph.
        /// </summary>
        [Serializable]
        internal sealed class SymbolUsagesFunc : FSharpFunc<int, IEnumerable<ObjectGraphNode>>
        {
            internal SymbolUsagesFunc(ObjectDependencyGraph @this)
            {
                this.@this = @this;
            }

            public ObjectDependencyGraph @this;

            /// <summary>
            /// Nothing is looked up here; the usages map and the source node are captured, and the
            /// lookup happens on the first MoveNext. Example: Invoke(12) returns a sequence that
            /// later reads the entry for Symbolic 12, or yields nothing if that entry is absent.
            /// </summary>
            public override IEnumerable<ObjectGraphNode> Invoke(int symbol)
            {
                FrozenDictionary<ObjectGraphNode, FrozenDictionary<ObjectDependencyType, FrozenSet<int>>> graph = this.@this.usages;
                ObjectGraphNode source = ObjectGraphNode.NewSymbolic(symbol);
                SymbolicDependencySequence generator = new GraphSequences.SymbolicDependencySequence(graph, source, default(ObjectDependencyType), null, null, 0, null);
                return generator;
            }
        }
        [Serializable]
        internal sealed partial class FormattableReferenceToString : FSharpFunc<IFormattableObjectReference, string>
        {
            [DebuggerNonUserCode]
            internal FormattableReferenceToString()
            {
            }

            /// <summary>
            /// The object type, then the quoted name, or the id when the reference has no name.
            /// </summary>
            public override string Invoke(IFormattableObjectReference reference)
            {
                // The id is formatted with the invariant culture, so the number reads the same
                // whatever the current culture is.
                string target = reference.Name.IsSome
                    ? global::Vallavan.Basis.StringTypeExtensions.Quoted(reference.Name.Value, global::Vallavan.Basis.Quoting.DoubleQuoted, null)
                    : reference.Id.Value.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
                // A single space always separates the type text from the target.
                return reference.Type.ToString() + " " + target;
            }

            /// <summary>
            /// Shared single instance; the class holds no state.
            /// </summary>
            internal static readonly GraphSequences.FormattableReferenceToString Instance = new GraphSequences.FormattableReferenceToString();
        }
        /// <summary>
        /// Last link of a three-argument string function: it applies the held one-argument function
        /// to the final string.
        /// </summary>
        [Serializable]
        internal sealed class StringTransformClosure : FSharpFunc<string, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, string> Inner;

            [DebuggerNonUserCode]
            internal StringTransformClosure(FSharpFunc<string, string> inner)
            {
                this.Inner = inner;
            }

            public override string Invoke(string value)
            {
                return this.Inner.Invoke(value);
            }
        }
        /// <summary>
        /// Middle link: applying it to a string applies the held function and wraps the resulting
        /// one-argument function in a StringTransformClosure.
        /// </summary>
        [Serializable]
        internal sealed class TwoStringClosure : FSharpFunc<string, FSharpFunc<string, string>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, string>> Inner;

            [DebuggerNonUserCode]
            internal TwoStringClosure(FSharpFunc<string, FSharpFunc<string, string>> inner)
            {
                this.Inner = inner;
            }

            public override FSharpFunc<string, string> Invoke(string value)
            {
                FSharpFunc<string, string> a = this.Inner.Invoke(value);
                return new GraphSequences.StringTransformClosure(a);
            }
        }
        /// <summary>
        /// First link of a curried function over three strings. Example:
        /// Invoke(a).Invoke(b).Invoke(c) returns Inner.Invoke(a).Invoke(b).Invoke(c), and it
        /// allocates one wrapper per partial application.
        /// </summary>
        [Serializable]
        internal sealed class ThreeStringClosure : FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> Inner;

            [DebuggerNonUserCode]
            internal ThreeStringClosure(FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> inner)
            {
                this.Inner = inner;
            }

            public override FSharpFunc<string, FSharpFunc<string, string>> Invoke(string value)
            {
                FSharpFunc<string, FSharpFunc<string, string>> a = this.Inner.Invoke(value);
                return new GraphSequences.TwoStringClosure(a);
            }
        }
        /// <summary>
        /// Turns a builder triple into a graph triple pointing from a symbolic source to the
        /// target. Example: (7, T, n) becomes (Symbolic 7, T, n).
        /// </summary>
        [Serializable]
        internal sealed class TripleToNodeMapper : FSharpFunc<ObjectGraphTriple, Vallavan.Basis.Graph.Triple<ObjectGraphNode, ObjectDependencyType>>
        {
            [DebuggerNonUserCode]
            internal TripleToNodeMapper()
            {
            }

            public override Vallavan.Basis.Graph.Triple<ObjectGraphNode, ObjectDependencyType> Invoke(ObjectGraphTriple t)
            {
                return new Vallavan.Basis.Graph.Triple<ObjectGraphNode, ObjectDependencyType>(ObjectGraphNode.NewSymbolic(t.SourceId), t.DependencyType, t.TargetNode);
            }

            /// <summary>
            /// Shared single instance; the class holds no state.
            /// </summary>
            internal static readonly GraphSequences.TripleToNodeMapper Instance = new GraphSequences.TripleToNodeMapper();
        }
        /// <summary>
        /// Same conversion as TripleToNodeMapper with the ends swapped, so edges run from target to
        /// source. Example: (7, T, n) becomes (n, T, Symbolic 7).
        /// </summary>
        [Serializable]
        internal sealed class TripleReversedMapper : FSharpFunc<ObjectGraphTriple, Vallavan.Basis.Graph.Triple<ObjectGraphNode, ObjectDependencyType>>
        {
            [DebuggerNonUserCode]
            internal TripleReversedMapper()
            {
            }

            public override Vallavan.Basis.Graph.Triple<ObjectGraphNode, ObjectDependencyType> Invoke(ObjectGraphTriple t)
            {
                return new Vallavan.Basis.Graph.Triple<ObjectGraphNode, ObjectDependencyType>(t.TargetNode, t.DependencyType, ObjectGraphNode.NewSymbolic(t.SourceId));
            }

            /// <summary>
            /// Shared single instance; the class holds no state.
            /// </summary>
            internal static readonly GraphSequences.TripleReversedMapper Instance = new GraphSequences.TripleReversedMapper();
        }
        /// <summary>
        /// Lazy sequence that flattens builder.usings, a map from source id to dependency type to a
        /// node set, into one triple per edge. State 0 means not started, 1 means walking sources,
        /// 2 means walking the types of one source, 3 and 4 mean walking the nodes of one type, and
        /// 5 means finished or closed.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class BuilderTripleSequence : GeneratedSequenceBase<ObjectGraphTriple>
        {
            /// <summary>
            /// Builder whose usings map is read when enumeration starts; while the sequence runs,
            /// that map's dictionary enumerators throw if the map is changed.
            /// </summary>
            public ObjectDependencyGraphBuilder builder;

            /// <summary>
            /// Source id of the entry being walked; it is reset to default when that source is
            /// exhausted.
            /// </summary>
            public int source;

            /// <summary>
            /// Dependency type being walked within the current source; it is reset to default when
            /// its node set is exhausted.
            /// </summary>
            public ObjectDependencyType prop;

            /// <summary>
            /// Outer enumerator over sources; it is open in states 1 to 4.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<KeyValuePair<int, Dictionary<ObjectDependencyType, HashSet<ObjectGraphNode>>>> @enum;

            /// <summary>
            /// Middle enumerator over one source's per-type node sets; it is open in states 2 to 4.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<KeyValuePair<ObjectDependencyType, HashSet<ObjectGraphNode>>> enum0;

            /// <summary>
            /// Inner enumerator over one node set; it is open in states 3 and 4.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<ObjectGraphNode> enum1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int state;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectGraphTriple current;

            public BuilderTripleSequence(ObjectDependencyGraphBuilder builder, int source, ObjectDependencyType prop, IEnumerator<KeyValuePair<int, Dictionary<ObjectDependencyType, HashSet<ObjectGraphNode>>>> @enum, IEnumerator<KeyValuePair<ObjectDependencyType, HashSet<ObjectGraphNode>>> enum0, IEnumerator<ObjectGraphNode> enum1, int state, ObjectGraphTriple current)
            {
                this.builder = builder;
                this.source = source;
                this.prop = prop;
                this.@enum = @enum;
                this.enum0 = enum0;
                this.enum1 = enum1;
                this.state = state;
                this.current = current;
            }

            /// <summary>
            /// Returns 1 with a new triple in current, or 0 at the end. Example: usings {3: {A: {x,
            /// y}}, 8: {}} yields (3, A, x) and (3, A, y); source 8 has no types and adds nothing.
            /// The order follows Dictionary and HashSet enumeration order.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ObjectGraphTriple> next)
            {
                if (this.state == 5)
                {
                    this.current = null;
                    return 0;
                }
                if (this.state == 0)
                {
                    this.@enum = ((IEnumerable<KeyValuePair<int, Dictionary<ObjectDependencyType, HashSet<ObjectGraphNode>>>>)this.builder.usings).GetEnumerator();
                    this.state = 1;
                }
                while (true)
                {
                    // An inner set that has been exhausted falls through to the type level in the
                    // same call, so empty sets and types yield nothing and do not stall the
                    // machine.
                    if (this.state == 3 || this.state == 4)
                    {
                        if (this.enum1.MoveNext())
                        {
                            ObjectGraphNode c = this.enum1.Current;
                            this.state = 4;
                            this.current = new ObjectGraphTriple(this.source, this.prop, c);
                            return 1;
                        }
                        this.state = 2;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ObjectGraphNode>>(this.enum1);
                        this.enum1 = null;
                        this.prop = default(ObjectDependencyType);
                    }
                    if (this.state == 2)
                    {
                        if (this.enum0.MoveNext())
                        {
                            KeyValuePair<ObjectDependencyType, HashSet<ObjectGraphNode>> b = this.enum0.Current;
                            this.prop = b.Key;
                            this.enum1 = ((IEnumerable<ObjectGraphNode>)b.Value).GetEnumerator();
                            this.state = 3;
                            // Jumps back to the top so the new node set is tried at once.
                            continue;
                        }
                        this.state = 1;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<KeyValuePair<ObjectDependencyType, HashSet<ObjectGraphNode>>>>(this.enum0);
                        this.enum0 = null;
                        // Falls through to advance the outer enumerator to the next source in the
                        // same call.
                        this.source = default(int);
                    }
                    if (!this.@enum.MoveNext())
                    {
                        break;
                    }
                    KeyValuePair<int, Dictionary<ObjectDependencyType, HashSet<ObjectGraphNode>>> a = this.@enum.Current;
                    this.source = a.Key;
                    this.enum0 = ((IEnumerable<KeyValuePair<ObjectDependencyType, HashSet<ObjectGraphNode>>>)a.Value).GetEnumerator();
                    this.state = 2;
                }
                // State 5 is set before the outer enumerator is disposed, so Close will not
                // dispose it again.
                this.state = 5;
                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<KeyValuePair<int, Dictionary<ObjectDependencyType, HashSet<ObjectGraphNode>>>>>(this.@enum);
                this.@enum = null;
                this.current = null;
                return 0;
            }

            /// <summary>
            /// Closes the open levels innermost first, lowering the state before each Dispose so a
            /// throwing Dispose moves on to the next level. The last exception caught is rethrown
            /// once the state reaches 5.
            /// </summary>
            public override void Close()
            {
                Exception e = null;
                while (this.state != 5)
                {
                    try
                    {
                        if (this.state == 3 || this.state == 4)
                        {
                            this.state = 2;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ObjectGraphNode>>(this.enum1);
                        }
                        if (this.state == 2)
                        {
                            this.state = 1;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<KeyValuePair<ObjectDependencyType, HashSet<ObjectGraphNode>>>>(this.enum0);
                        }
                        if (this.state == 1)
                        {
                            this.state = 5;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<KeyValuePair<int, Dictionary<ObjectDependencyType, HashSet<ObjectGraphNode>>>>>(this.@enum);
                        }
                        this.state = 5;
                        this.current = null;
                    }
                    catch (Exception e2)
                    {
                        object obj;
                        // Throws of non-Exception objects are unwrapped from
                        // RuntimeWrappedException before they are kept.
                        obj = (e2 is RuntimeWrappedException) ? ((RuntimeWrappedException)e2).WrappedException : e2;
                        Exception a;
                        a = (Exception)obj;
                        e = a;
                    }
                }
                if (e != null)
                {
                    throw e;
                }
            }

            /// <summary>
            /// True in states 1 to 4, when at least the outer enumerator is open and Close must
            /// release it.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    int i = this.state;
                    bool result;
                    if (i == 0 || i == 5)
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                    return result;
                }
            }

            public override ObjectGraphTriple LastGenerated
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// Starts a new instance at state 0 over the same builder, with source and type at
            /// their defaults, so each enumeration walks the usings map from the start.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<ObjectGraphTriple> GetFreshEnumerator()
            {
                int a;
                a = default(int);
                ObjectDependencyType b;
                b = default(ObjectDependencyType);
                return new GraphSequences.BuilderTripleSequence(this.builder, a, b, null, null, null, 0, null);
            }
        }
        /// <summary>
        /// Key selector for entries shaped like a mutable node-to-type-to-id-set map, matching the
        /// mutable form of the frozen graph that SymbolicDependencySequence reads.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
        internal static class GraphNodeKeySelector
        {
            internal static ObjectGraphNode Invoke(KeyValuePair<ObjectGraphNode, Dictionary<ObjectDependencyType, HashSet<int>>> entry)
            {
                return entry.Key;
            }
        }
        /// <summary>
        /// Selects the dependency type from one entry of a per-node map of id sets.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
        internal static class DependencyTypeKeySelector
        {
            internal static ObjectDependencyType Invoke(KeyValuePair<ObjectDependencyType, HashSet<int>> entry)
            {
                return entry.Key;
            }
        }
        /// <summary>
        /// Freezes an id set with the default int comparer; the frozen copy does not change when
        /// the HashSet changes later.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
        internal static class FrozenSetValueSelector
        {
            internal static FrozenSet<int> Invoke(KeyValuePair<ObjectDependencyType, HashSet<int>> entry)
            {
                return entry.Value.ToFrozenSet<int>();
            }
        }
        /// <summary>
        /// Selects the source id from one entry of a map shaped like builder.usings.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
        internal static class IntKeySelector
        {
            internal static int Invoke(KeyValuePair<int, Dictionary<ObjectDependencyType, HashSet<ObjectGraphNode>>> entry)
            {
                return entry.Key;
            }
        }
        /// <summary>
        /// Selects the dependency type from one per-type node-set entry of such a map.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
        internal static class NodeDependencyTypeKeySelector
        {
            internal static ObjectDependencyType Invoke(KeyValuePair<ObjectDependencyType, HashSet<ObjectGraphNode>> entry)
            {
                return entry.Key;
            }
        }
        /// <summary>
        /// Freezes node sets with the builder's configured comparer, so the frozen sets decide
        /// membership the same way the builder's options do.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class NodeSetFreezer
        {
            public ObjectDependencyGraphBuilder builder;

            public NodeSetFreezer(ObjectDependencyGraphBuilder builder)
            {
                this.builder = builder;
            }

            /// <summary>
            /// Nodes that the builder's NodeEqualityComparer counts as equal become one element of
            /// the frozen set.
            /// </summary>
            internal FrozenSet<ObjectGraphNode> Invoke(KeyValuePair<ObjectDependencyType, HashSet<ObjectGraphNode>> entry)
            {
                return entry.Value.ToFrozenSet<ObjectGraphNode>(this.builder.options.NodeEqualityComparer);
            }
        }
    }
}
