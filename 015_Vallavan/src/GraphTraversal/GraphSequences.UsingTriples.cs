/*
 * Lazily unfolds the nested frozen indexes of an ObjectDependencyGraph into flat records, one per
 * step, on FSharp.Core's GeneratedSequenceBase. Two sequences walk the usings index (source id,
 * dependency type, target nodes) and the usages index (target node, dependency type, source ids),
 * and both yield ObjectGraphTriple with the source first. A third maps usingsTriples to id pairs
 * where the target has a symbol, and a fourth lists one source's uses that acceptsTriple admits.
 * Each keeps an integer state and one open enumerator per nesting level, so every call resumes
 * after the last yield, and Close disposes them innermost first.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.Index;

namespace GraphTraversal;

internal static partial class GraphSequences
{
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    internal sealed partial class UsingTripleSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Index.ObjectGraphTriple>
    {
        internal UsingTripleSequence(global::Vallavan.Index.ObjectDependencyGraph @this, int source, global::Vallavan.Index.ObjectDependencyType prop, global::System.Collections.Generic.IEnumerator<global::System.Collections.Generic.KeyValuePair<int, global::System.Collections.Frozen.FrozenDictionary<global::Vallavan.Index.ObjectDependencyType, global::System.Collections.Frozen.FrozenSet<global::Vallavan.Index.ObjectGraphNode>>>> @enum, global::System.Collections.Generic.IEnumerator<global::System.Collections.Generic.KeyValuePair<global::Vallavan.Index.ObjectDependencyType, global::System.Collections.Frozen.FrozenSet<global::Vallavan.Index.ObjectGraphNode>>> enum0, global::System.Collections.Generic.IEnumerator<global::Vallavan.Index.ObjectGraphNode> enum1, int state, global::Vallavan.Index.ObjectGraphTriple current)
        {
            this.@this = @this; this.source = source; this.prop = prop; this.@enum = @enum; this.enum0 = enum0; this.enum1 = enum1; this.state = state; this.current = current;
        }

        /// <summary>
        /// Graph whose usings index is enumerated; the only field GetFreshEnumerator carries over.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Vallavan.Index.ObjectDependencyGraph @this;
        /// <summary>
        /// Source id of the outer entry being walked; copied into each yielded triple and reset to
        /// 0 when that entry's types run out.
        /// </summary>
        public int source;

        /// <summary>
        /// Dependency type of the middle entry being walked; reset to default once its node set is
        /// exhausted.
        /// </summary>
        public global::Vallavan.Index.ObjectDependencyType prop;

        /// <summary>
        /// Outer enumerator over usings, open in states 1 to 4 and disposed last.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<global::System.Collections.Generic.KeyValuePair<int, global::System.Collections.Frozen.FrozenDictionary<global::Vallavan.Index.ObjectDependencyType, global::System.Collections.Frozen.FrozenSet<global::Vallavan.Index.ObjectGraphNode>>>> @enum;

        /// <summary>
        /// Middle enumerator over one source's dependency types, open from state 2 on.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<global::System.Collections.Generic.KeyValuePair<global::Vallavan.Index.ObjectDependencyType, global::System.Collections.Frozen.FrozenSet<global::Vallavan.Index.ObjectGraphNode>>> enum0;

        /// <summary>
        /// Inner enumerator over one type's target nodes, open in states 3 and 4.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<global::Vallavan.Index.ObjectGraphNode> enum1;

        /// <summary>
        /// 0 not started, 1 outer open, 2 middle open, 3 inner just opened, 4 a triple was just
        /// yielded, 5 finished. GenerateNext only returns in state 4 or 5.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int state;

        /// <summary>
        /// Triple returned by LastGenerated; cleared to null when the sequence ends.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Vallavan.Index.ObjectGraphTriple current;

        /// <summary>
        /// Returns 1 with the next triple stored in current, or 0 when every level is exhausted;
        /// next is never assigned. Each loop pass either yields, descends a level by opening an
        /// enumerator, or climbs a level after disposing the exhausted one.
        /// </summary>
        public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Index.ObjectGraphTriple> next)
        {
            // Set to false when resuming in states 1 to 3, so the first pass does not call
            // MoveNext at that level; each climb sets it back to true.
            bool advance = true;
            switch (this.state)
            {
                case 1:
                case 2:
                case 3:
                    advance = false;
                    break;
                // Resuming after a yield: advance stays true and the loop's first pass moves the
                // inner enumerator.
                case 4:
                    break;
                // Already finished; further calls keep returning 0 without touching any
                // enumerator.
                case 5:
                    this.current = null;
                    return 0;
                // State 0: the outer enumerator is opened on the first call only, so creating the
                // sequence reads nothing from the graph.
                default:
                    this.@enum = this.@this.usings.GetEnumerator();
                    this.state = 1;
                    break;
            }

            while (true)
            {
                // States 3 and 4 both mean an inner enumerator is open.
                if (this.state >= 3)
                {
                    if (advance && this.enum1.MoveNext())
                    {
                        ObjectGraphNode target = this.enum1.Current;
                        // Set before returning so the next call resumes at this inner enumerator.
                        this.state = 4;
                        this.current = new ObjectGraphTriple(this.source, this.prop, target);
                        return 1;
                    }

                    // Inner set exhausted: state drops to 2 before disposing, so the middle
                    // enumerator is moved next.
                    this.state = 2;
                    LanguagePrimitives.IntrinsicFunctions.Dispose(this.enum1);
                    this.enum1 = null;
                    this.prop = default(ObjectDependencyType);
                    advance = true;
                }
                else if (this.state == 2)
                {
                    if (advance && this.enum0.MoveNext())
                    {
                        KeyValuePair<ObjectDependencyType, FrozenSet<ObjectGraphNode>> dependencies = this.enum0.Current;
                        this.prop = dependencies.Key;
                        this.enum1 = dependencies.Value.GetEnumerator();
                        this.state = 3;
                    }
                    else
                    {
                        // All types of this source are done; dispose the middle enumerator and go
                        // back to the outer one for the next source id.
                        this.state = 1;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(this.enum0);
                        this.enum0 = null;
                        this.source = 0;
                        advance = true;
                    }
                }
                else if (advance && this.@enum.MoveNext())
                {
                    // Each outer entry opens a middle enumerator; an entry whose dictionary is
                    // empty falls straight through state 2 back to 1.
                    KeyValuePair<int, FrozenDictionary<ObjectDependencyType, FrozenSet<ObjectGraphNode>>> entry = this.@enum.Current;
                    this.source = entry.Key;
                    this.enum0 = entry.Value.GetEnumerator();
                    this.state = 2;
                }
                else
                {
                    // Outer exhausted: the sequence ends for good in state 5, and later calls
                    // return 0 at the switch.
                    this.state = 5;
                    LanguagePrimitives.IntrinsicFunctions.Dispose(this.@enum);
                    this.@enum = null;
                    this.current = null;
                    return 0;
                }
            }
        }

        /// <summary>
        /// Disposes whatever enumerators the state says are open, innermost first, and ends in
        /// state 5. Each level lowers the state before its Dispose, so if that Dispose throws, the
        /// exception is kept and the next loop pass resumes at the level below instead of disposing
        /// the same enumerator again. The last exception caught is rethrown once state 5 is
        /// reached.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (this.state != 5)
            {
                try
                {
                    // State 0 has opened nothing, so only current is cleared.
                    if (this.state != 0)
                    {
                        if (this.state != 1)
                        {
                            // States 3 and 4 hold an inner enumerator.
                            if (this.state != 2)
                            {
                                this.state = 2;
                                LanguagePrimitives.IntrinsicFunctions.Dispose(this.enum1);
                            }

                            this.state = 1;
                            LanguagePrimitives.IntrinsicFunctions.Dispose(this.enum0);
                        }

                        this.state = 5;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(this.@enum);
                    }

                    this.state = 5;
                    this.current = null;
                }
                catch (Exception exception)
                {
                    error = exception;
                }
            }

            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// True in states 1 to 4, where at least the outer enumerator may be open, telling the base
        /// class that Close has disposal to do; false before the first step and after the end.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (this.state)
                {
                    case 0:
                    case 5:
                        return false;
                    default:
                        return true;
                }
            }
        }

        [DebuggerNonUserCode]
        public override ObjectGraphTriple LastGenerated => this.current;

        /// <summary>
        /// Each enumeration gets a new instance in state 0 over the same graph, so two loops over
        /// the sequence never share positions.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<ObjectGraphTriple> GetFreshEnumerator()
        {
            return new UsingTripleSequence(this.@this, 0, default(ObjectDependencyType), null, null, null, 0, null);
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    internal sealed partial class UsageTripleSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Index.ObjectGraphTriple>
    {
        internal UsageTripleSequence(global::Vallavan.Index.ObjectDependencyGraph @this, global::Vallavan.Index.ObjectGraphNode target, global::Vallavan.Index.ObjectDependencyType prop, global::System.Collections.Generic.IEnumerator<global::System.Collections.Generic.KeyValuePair<global::Vallavan.Index.ObjectGraphNode, global::System.Collections.Frozen.FrozenDictionary<global::Vallavan.Index.ObjectDependencyType, global::System.Collections.Frozen.FrozenSet<int>>>> @enum, global::System.Collections.Generic.IEnumerator<global::System.Collections.Generic.KeyValuePair<global::Vallavan.Index.ObjectDependencyType, global::System.Collections.Frozen.FrozenSet<int>>> enum0, global::System.Collections.Generic.IEnumerator<int> enum1, int state, global::Vallavan.Index.ObjectGraphTriple current)
        {
            this.@this = @this; this.target = target; this.prop = prop; this.@enum = @enum; this.enum0 = enum0; this.enum1 = enum1; this.state = state; this.current = current;
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Vallavan.Index.ObjectDependencyGraph @this;

        /// <summary>
        /// Target node of the outer entry; set to null when its types are exhausted.
        /// </summary>
        public global::Vallavan.Index.ObjectGraphNode target;

        /// <summary>
        /// Dependency type of the middle entry; reset to default when its source set runs out.
        /// </summary>
        public global::Vallavan.Index.ObjectDependencyType prop;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<global::System.Collections.Generic.KeyValuePair<global::Vallavan.Index.ObjectGraphNode, global::System.Collections.Frozen.FrozenDictionary<global::Vallavan.Index.ObjectDependencyType, global::System.Collections.Frozen.FrozenSet<int>>>> @enum;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<global::System.Collections.Generic.KeyValuePair<global::Vallavan.Index.ObjectDependencyType, global::System.Collections.Frozen.FrozenSet<int>>> enum0;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<int> enum1;

        /// <summary>
        /// Same meaning as in UsingTripleSequence: 0 fresh, 1 to 3 enumerators being opened, 4 just
        /// yielded, 5 finished.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int state;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Vallavan.Index.ObjectGraphTriple current;

        /// <summary>
        /// Same three-level walk as UsingTripleSequence.GenerateNext, with source ids taken from
        /// the inner set and the target from the outer key.
        /// </summary>
        public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Index.ObjectGraphTriple> next)
        {
            bool advance = true;
            switch (this.state)
            {
                case 1:
                case 2:
                case 3:
                    advance = false;
                    break;
                case 4:
                    break;
                case 5:
                    this.current = null;
                    return 0;
                default:
                    // Opened only on the first call; the usages index is not read before
                    // enumeration starts.
                    this.@enum = this.@this.usages.GetEnumerator();
                    this.state = 1;
                    break;
            }

            while (true)
            {
                if (this.state >= 3)
                {
                    if (advance && this.enum1.MoveNext())
                    {
                        // The inner set holds source ids, so the triple is built from it plus the
                        // stored prop and target.
                        int source = this.enum1.Current;
                        this.state = 4;
                        this.current = new ObjectGraphTriple(source, this.prop, this.target);
                        return 1;
                    }

                    // Source set exhausted: back to state 2, disposing before moving to the next
                    // type.
                    this.state = 2;
                    LanguagePrimitives.IntrinsicFunctions.Dispose(this.enum1);
                    this.enum1 = null;
                    this.prop = default(ObjectDependencyType);
                    advance = true;
                }
                else if (this.state == 2)
                {
                    if (advance && this.enum0.MoveNext())
                    {
                        KeyValuePair<ObjectDependencyType, FrozenSet<int>> dependents = this.enum0.Current;
                        this.prop = dependents.Key;
                        this.enum1 = dependents.Value.GetEnumerator();
                        this.state = 3;
                    }
                    else
                    {
                        // This target's types are done; clear it and return to the outer
                        // enumerator.
                        this.state = 1;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(this.enum0);
                        this.enum0 = null;
                        this.target = null;
                        advance = true;
                    }
                }
                else if (advance && this.@enum.MoveNext())
                {
                    KeyValuePair<ObjectGraphNode, FrozenDictionary<ObjectDependencyType, FrozenSet<int>>> entry = this.@enum.Current;
                    this.target = entry.Key;
                    this.enum0 = entry.Value.GetEnumerator();
                    this.state = 2;
                }
                else
                {
                    // Outer exhausted: finished in state 5 for every later call.
                    this.state = 5;
                    LanguagePrimitives.IntrinsicFunctions.Dispose(this.@enum);
                    this.@enum = null;
                    this.current = null;
                    return 0;
                }
            }
        }

        /// <summary>
        /// Same innermost-first disposal as UsingTripleSequence.Close: the state is lowered before
        /// each Dispose so a throwing Dispose is not repeated, and the last exception is rethrown
        /// after state 5.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (this.state != 5)
            {
                try
                {
                    if (this.state != 0)
                    {
                        if (this.state != 1)
                        {
                            if (this.state != 2)
                            {
                                this.state = 2;
                                LanguagePrimitives.IntrinsicFunctions.Dispose(this.enum1);
                            }

                            this.state = 1;
                            LanguagePrimitives.IntrinsicFunctions.Dispose(this.enum0);
                        }

                        this.state = 5;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(this.@enum);
                    }

                    this.state = 5;
                    this.current = null;
                }
                catch (Exception exception)
                {
                    error = exception;
                }
            }

            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// False only when nothing has been opened (0) or everything is finished (5).
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (this.state)
                {
                    case 0:
                    case 5:
                        return false;
                    default:
                        return true;
                }
            }
        }

        [DebuggerNonUserCode]
        public override ObjectGraphTriple LastGenerated => this.current;

        /// <summary>
        /// New state-0 instance with only the graph kept; target and prop are filled in by
        /// GenerateNext.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<ObjectGraphTriple> GetFreshEnumerator()
        {
            return new UsageTripleSequence(this.@this, null, default(ObjectDependencyType), null, null, null, 0, null);
        }
    }

    /// <summary>
    /// Stateless function value that turns an ObjectGraphTriple into the Triple from
    /// Vallavan.Basis.Graph, wrapping the integer source id as a symbolic node so both ends share
    /// the node type; the dependency type and target node pass through unchanged.
    /// </summary>
    [Serializable]
    internal sealed class TripleConverter : FSharpFunc<ObjectGraphTriple, global::Vallavan.Basis.Graph.Triple<ObjectGraphNode, ObjectDependencyType>>
    {
        [DebuggerNonUserCode]
        internal TripleConverter()
        {
        }

        /// <summary>
        /// For a triple with SourceId 7, type A and target n, returns Triple(NewSymbolic(7), A, n).
        /// </summary>
        public override global::Vallavan.Basis.Graph.Triple<ObjectGraphNode, ObjectDependencyType> Invoke(ObjectGraphTriple triple)
        {
            return new global::Vallavan.Basis.Graph.Triple<ObjectGraphNode, ObjectDependencyType>(
                ObjectGraphNode.NewSymbolic(triple.SourceId), triple.DependencyType, triple.TargetNode);
        }

        /// <summary>
        /// Single shared instance; the class holds no fields, so one object serves every caller.
        /// </summary>
        internal static readonly TripleConverter Instance = new TripleConverter();
    }

    [CompilationMapping(SourceConstructFlags.Closure)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    internal sealed partial class UsingPairSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Tuple<int, int>>
    {
        /// <summary>
        /// Reads the graph's usingsTriples and yields a (source id, target symbol) pair for each
        /// triple whose target node has a Symbol value, skipping the rest. For triples (7, A, node
        /// with symbol 12) and (7, B, node without one), only (7, 12) comes out. States: 0 fresh, 1
        /// enumerator open, 2 a pair was just yielded, 3 finished.
        /// </summary>
        internal UsingPairSequence(ObjectDependencyGraph @this, IEnumerator<ObjectGraphTriple> @enum, int state, Tuple<int, int> current)
        {
            this.@this = @this; this.@enum = @enum; this.state = state; this.current = current;
        }

        /// <summary>
        /// Graph whose usingsTriples collection is enumerated; carried into fresh enumerators.
        /// </summary>
        public ObjectDependencyGraph @this;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<ObjectGraphTriple> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int state;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Tuple<int, int> current;

        /// <summary>
        /// Returns 1 with the next pair in current, or 0 once usingsTriples is exhausted; next is
        /// never assigned.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<Tuple<int, int>> next)
        {
            bool advance = true;
            switch (state)
            {
                case 1:
                    // With advance false, the while condition fails at once and the sequence goes
                    // to state 3.
                    advance = false;
                    break;
                case 2:
                    break;
                case 3:
                    current = null;
                    return 0;
                default:
                    // Opened lazily on the first call.
                    @enum = @this.usingsTriples.GetEnumerator();
                    state = 1;
                    break;
            }

            while (advance && @enum.MoveNext())
            {
                ObjectGraphTriple objectGraphTriple = @enum.Current;
                FSharpValueOption<int> fSharpValueOption = objectGraphTriple.TargetNode.Symbol;
                // Tag 1 is ValueSome: only targets carrying a symbol id yield a pair; others fall
                // through to the next MoveNext.
                if (fSharpValueOption.Tag == 1)
                {
                    int item = fSharpValueOption.Item;
                    // State 2 makes the next call move the enumerator again.
                    state = 2;
                    current = new Tuple<int, int>(objectGraphTriple.SourceId, item);
                    return 1;
                }
            }

            // Enumerator exhausted: dispose it and stay finished in state 3.
            state = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
            @enum = null;
            current = null;
            return 0;
        }

        /// <summary>
        /// Disposes the open enumerator, if any, and ends in state 3. State is set before Dispose
        /// so a throwing Dispose runs only once, and its exception is rethrown afterwards.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (state != 3)
            {
                try
                {
                    if (state != 0)
                    {
                        state = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                    }

                    state = 3;
                    current = null;
                }
                catch (Exception exception)
                {
                    error = exception;
                }
            }

            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// True in states 1 and 2, when the usingsTriples enumerator may be open.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (state)
                {
                    case 0:
                    case 3:
                        return false;
                    default:
                        return true;
                }
            }
        }

        [DebuggerNonUserCode]
        public override Tuple<int, int> LastGenerated => current;

        /// <summary>
        /// Fresh state-0 copy over the same graph for each enumeration.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<Tuple<int, int>> GetFreshEnumerator()
        {
            return new UsingPairSequence(@this, null, 0, null);
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    internal sealed partial class FilteredUsingSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Index.ObjectGraphUsing>
    {
        /// <summary>
        /// Lists the uses of one source id found in the dictionary passed in, as
        /// ObjectGraphUsing(node, type), yielding only those for which this Graph's
        /// acceptsTriple(source, type, node) is true. The looked-up dictionary is held apart from
        /// this field. States: 0 fresh, 1 type enumerator open, 2 node enumerator open, 3 a use was
        /// just yielded, 4 finished.
        /// </summary>
        public global::Vallavan.Index.ObjectDependencyGraph Graph;

        /// <summary>
        /// Source id looked up in graph; unlike the triple sequences, it stays fixed for the whole
        /// walk.
        /// </summary>
        public int source;

        /// <summary>
        /// Index of source id to dependency type to target nodes; a source absent from it gives an
        /// empty sequence.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Frozen.FrozenDictionary<int, global::System.Collections.Frozen.FrozenDictionary<global::Vallavan.Index.ObjectDependencyType, global::System.Collections.Frozen.FrozenSet<global::Vallavan.Index.ObjectGraphNode>>> graph;

        /// <summary>
        /// Type of the node set being walked; reset to default when that set is exhausted.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Vallavan.Index.ObjectDependencyType DependencyType;

        /// <summary>
        /// Enumerator over the source's dependency types, open in states 1 to 3.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<global::System.Collections.Generic.KeyValuePair<global::Vallavan.Index.ObjectDependencyType, global::System.Collections.Frozen.FrozenSet<global::Vallavan.Index.ObjectGraphNode>>> @enum;

        /// <summary>
        /// Enumerator over one type's nodes, open in states 2 and 3.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<global::Vallavan.Index.ObjectGraphNode> enum0;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int State;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Vallavan.Index.ObjectGraphUsing current;

        /// <summary>
        /// Takes every field so GetFreshEnumerator can restart in state 0 with the same graph,
        /// source and dictionary.
        /// </summary>
        public FilteredUsingSequence(
            ObjectDependencyGraph dependencyGraph,
            int source,
            FrozenDictionary<int, FrozenDictionary<ObjectDependencyType, FrozenSet<ObjectGraphNode>>> graph,
            ObjectDependencyType dependencyType,
            IEnumerator<KeyValuePair<ObjectDependencyType, FrozenSet<ObjectGraphNode>>> @enum,
            IEnumerator<ObjectGraphNode> enum0,
            int state,
            ObjectGraphUsing current)
        {
            this.Graph = dependencyGraph;
            this.source = source;
            this.graph = graph;
            this.DependencyType = dependencyType;
            this.@enum = @enum;
            this.enum0 = enum0;
            this.State = state;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 with the next accepted use in current, or 0 when the source is missing or all
        /// its nodes have been checked; next is never assigned.
        /// </summary>
        public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Index.ObjectGraphUsing> next)
        {
            bool advance = true;
            switch (this.State)
            {
                case 1:
                case 2:
                    advance = false;
                    break;
                case 3:
                    break;
                case 4:
                    this.current = default(ObjectGraphUsing);
                    return 0;
                // State 0: one lookup of source; a missing key ends the sequence at once in state
                // 4 without opening any enumerator.
                default:
                {
                    FSharpValueOption<FrozenDictionary<ObjectDependencyType, FrozenSet<ObjectGraphNode>>> found;
                    FrozenDictionary<ObjectDependencyType, FrozenSet<ObjectGraphNode>> entries = null;
                    if (this.graph.TryGetValue(this.source, out entries))
                    {
                        found = FSharpValueOption<FrozenDictionary<ObjectDependencyType, FrozenSet<ObjectGraphNode>>>.NewValueSome(entries);
                    }
                    else
                    {
                        found = FSharpValueOption<FrozenDictionary<ObjectDependencyType, FrozenSet<ObjectGraphNode>>>.ValueNone;
                    }

                    // Tag 1 is ValueSome; anything else means the source had no entry.
                    if (found.Tag != 1)
                    {
                        this.State = 4;
                        this.current = default(ObjectGraphUsing);
                        return 0;
                    }

                    entries = found.Item;
                    this.@enum = entries.GetEnumerator();
                    this.State = 1;
                    break;
                }
            }

            while (true)
            {
                // States 2 and 3 both mean a node enumerator is open.
                if (this.State >= 2)
                {
                    if (advance && this.enum0.MoveNext())
                    {
                        ObjectGraphNode node = this.enum0.Current;
                        FSharpValueOption<ObjectGraphUsing> accepted;
                        // A rejected node yields nothing: the loop continues with advance still
                        // true and moves on to the next node.
                        if (this.Graph.acceptsTriple<int, ObjectDependencyType, ObjectGraphNode>(this.source, this.DependencyType, node))
                        {
                            accepted = FSharpValueOption<ObjectGraphUsing>.NewValueSome(new ObjectGraphUsing(node, this.DependencyType));
                        }
                        else
                        {
                            accepted = FSharpValueOption<ObjectGraphUsing>.ValueNone;
                        }

                        if (accepted.Tag == 1)
                        {
                            // State 3 makes the next call resume at this node enumerator.
                            this.State = 3;
                            this.current = accepted.Item;
                            return 1;
                        }
                    }
                    else
                    {
                        // Node set done: dispose it and return to the type enumerator.
                        this.State = 1;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(this.enum0);
                        this.enum0 = null;
                        this.DependencyType = default(ObjectDependencyType);
                        advance = true;
                    }
                }
                else if (advance && this.@enum.MoveNext())
                {
                    // A type with an empty node set drops back to state 1 on the next pass.
                    KeyValuePair<ObjectDependencyType, FrozenSet<ObjectGraphNode>> dependencies = this.@enum.Current;
                    this.DependencyType = dependencies.Key;
                    this.enum0 = dependencies.Value.GetEnumerator();
                    this.State = 2;
                }
                else
                {
                    // All types checked; finished for good, and later calls return 0 at the
                    // switch.
                    this.State = 4;
                    LanguagePrimitives.IntrinsicFunctions.Dispose(this.@enum);
                    this.@enum = null;
                    this.current = default(ObjectGraphUsing);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Disposes the open enumerators, inner first, and ends in state 4; the last exception met is
        /// rethrown after both are disposed.
        /// </summary>
        public override void Close()
        {
            Exception ex = null;
            while (this.State != 4)
            {
                try
                {
                    // State drops to 1 before this Dispose, so a throw here is not retried and the
                    // next pass goes on to the type enumerator.
                    if (this.State >= 2)
                    {
                        this.State = 1;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(this.enum0);
                        this.enum0 = null;
                    }
                    // State 4 is set before this Dispose, so a throw here still ends the loop and
                    // is rethrown below.
                    this.State = 4;
                    LanguagePrimitives.IntrinsicFunctions.Dispose(this.@enum);
                    this.@enum = null;
                    this.current = default(ObjectGraphUsing);
                }
                catch (Exception ex1)
                {
                    ex = ex1;
                }
            }
            if (ex != null)
                throw ex;
        }

        /// <summary>True while an enumerator is open (states 1 to 3).</summary>
        public override bool CheckClose => this.State >= 1 && this.State <= 3;

        public override ObjectGraphUsing LastGenerated => this.current;

        /// <summary>
        /// Fresh copy in state 0 keeping Graph, source and the dictionary, so each enumeration
        /// repeats the lookup.
        /// </summary>
        public override IEnumerator<ObjectGraphUsing> GetFreshEnumerator()
        {
            return new FilteredUsingSequence(this.Graph, this.source, this.graph, default(ObjectDependencyType), null, null, 0, default(ObjectGraphUsing));
        }
    }
}
