/*
 * Helpers over a namespace dependency graph that holds two maps from a namespace to a frozen set
 * of namespaces: a using map and a usage map. HasDependency checks for an edge in the using map.
 * AddEdge builds a mutable adjacency dictionary of hash sets, and the selector classes turn each
 * entry of such a dictionary into a key and a frozen copy of its set, the shape the graph's maps
 * hold. UsingsEnumerator walks every (key, member) pair of the using map as a resumable sequence
 * of NamespaceDependency values. DependentsFromNodeFunc reads the usage map for one node, and the
 * comparer and filter classes wrap an IComparer or a HashSet as function objects.
 */
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using System;
using System.Collections.Frozen;
using System.Collections.Generic;

namespace GraphTraversal;

static partial class DependencyGraphOps {
    /// <summary>
    /// Returns true only when lhs has an entry in the using map and that entry contains rhs; a
    /// missing lhs gives false rather than throwing. Direction matters: HasDependency(g, A, B)
    /// tests the edge A→B, not B→A.
    /// </summary>
    internal static bool HasDependency(global::Vallavan.Index.NamespaceDependencyGraph @this, NamespaceName lhs, NamespaceName rhs) {
        FSharpOption<FrozenSet<NamespaceName>> fSharpOption;
        IDictionary<NamespaceName, FrozenSet<NamespaceName>> dictionary = @this.usingMap;
        FrozenSet<NamespaceName>? value = null;
        FSharpOption<FrozenSet<NamespaceName>> r;
        // The lookup result is wrapped in an option, with null standing for none, so the
        // missing-key case is settled before Value is read.
        if (dictionary.TryGetValue(lhs, out value)) {
            FSharpOption<FrozenSet<NamespaceName>> fSharpOption2 = FSharpOption<FrozenSet<NamespaceName>>.Some(value);
            r = fSharpOption2;
        }
        else {
            r = null;
        }
        fSharpOption = r;
        if (fSharpOption != null) {
        }
        else {
            return false;
        }
        FSharpOption<FrozenSet<NamespaceName>> fSharpOption3 = fSharpOption;
        // The option is non-null here because the none case has already returned false.
        return fSharpOption3.Value.Contains(rhs);
    }

    /// <summary>
    /// The result of Add is discarded, so adding a node already in the set changes nothing.
    /// </summary>
    internal static void AddNode(HashSet<NamespaceName> @set, NamespaceName node) {
        bool flag = @set.Add(node);
    }

    /// <summary>
    /// Removing a node that is not in the set changes nothing and does not throw.
    /// </summary>
    internal static void RemoveNode(HashSet<NamespaceName> @set, NamespaceName node) {
        bool b = @set.Remove(node);
    }

    /// <summary>
    /// The returned function keeps a reference to the graph and reads its usage map each time it is
    /// invoked.
    /// </summary>
    internal static Microsoft.FSharp.Core.FSharpFunc<NamespaceName, IEnumerable<T>> CreateDependentsFunc<T>(global::Vallavan.Index.NamespaceDependencyGraph @this) {
        return new DependentsFromNodeFunc<T>(@this);
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    internal sealed partial class UsingsEnumerator : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Index.NamespaceDependency> {
        /// <summary>
        /// Lazily yields one NamespaceDependency(key, member) for each member of each using-map
        /// entry, keeping its position in pc: 0 not started, 3 just yielded, 4 finished; 1 and 2
        /// are set while moving between entries. All state is passed in, so GetFreshEnumerator can
        /// start a new walk at pc 0.
        /// </summary>
        internal UsingsEnumerator(global::Vallavan.Index.NamespaceDependencyGraph @this, KeyValuePair<NamespaceName, FrozenSet<NamespaceName>> kv, IEnumerator<KeyValuePair<NamespaceName, FrozenSet<NamespaceName>>> @enum, IEnumerator<NamespaceName> enum0, int pc, global::Vallavan.Index.NamespaceDependency current)
        {
            this.@this = @this; this.kv = kv; this.@enum = @enum; this.enum0 = enum0; this.pc = pc; this.current = current;
        }

        public global::Vallavan.Index.NamespaceDependencyGraph @this;

        /// <summary>
        /// The using-map entry being expanded; it is reset to default once its members run out.
        /// </summary>
        public KeyValuePair<NamespaceName, FrozenSet<NamespaceName>> kv;

        /// <summary>
        /// Outer enumerator over the using map, opened on the first GenerateNext and disposed when
        /// exhausted or on Close.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public IEnumerator<KeyValuePair<NamespaceName, FrozenSet<NamespaceName>>> @enum;

        /// <summary>
        /// Inner enumerator over kv's frozen set, open only while one entry is being expanded.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public IEnumerator<NamespaceName> enum0;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int pc;

        /// <summary>
        /// The last yielded pair; null before the first call and after the end.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Vallavan.Index.NamespaceDependency current;

        /// <summary>
        /// Returns 1 with current set to the next pair, or 0 when done. Example: a using map {A:
        /// {B, C}, D: {}} yields (A,B) and then (A,C), skips D because its set yields nothing, and
        /// then returns 0. The order follows the map's and the sets' enumeration order.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<global::Vallavan.Index.NamespaceDependency> next) {
            // pc 4 is terminal, so every later call keeps returning 0.
            if (pc == 4) {
                current = null;
                return 0;
            }
            if (pc != 1) {
                // After a yield pc is 3, so the loop first advances the same entry's inner
                // enumerator before touching the outer one.
                bool inner = pc == 2 || pc == 3;
                bool moveInner = pc == 3;
                // Only the first call opens the outer enumerator.
                if (pc == 0) {
                    @enum = ((IEnumerable<KeyValuePair<NamespaceName, FrozenSet<NamespaceName>>>)@this.usingMap).GetEnumerator();
                    pc = 1;
                }
                while (true) {
                    if (!inner) {
                        // When the outer enumerator is exhausted, the loop exits to the shared
                        // cleanup below.
                        if (!@enum.MoveNext()) {
                            break;
                        }
                        kv = @enum.Current;
                        // Each entry gets its own enumerator over its set, and moveInner makes the
                        // step below try it at once.
                        enum0 = ((IEnumerable<NamespaceName>)kv.Value).GetEnumerator();
                        pc = 2;
                        inner = true;
                        moveInner = true;
                    }
                    if (moveInner && enum0.MoveNext()) {
                        NamespaceName t = enum0.Current;
                        pc = 3;
                        current = new global::Vallavan.Index.NamespaceDependency(kv.Key, t);
                        return 1;
                    }
                    // The entry is exhausted, so its enumerator is disposed and kv cleared before
                    // the next entry; at most one inner enumerator is open at a time.
                    pc = 1;
                    global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);
                    enum0 = null;
                    kv = default(KeyValuePair<NamespaceName, FrozenSet<NamespaceName>>);
                    inner = false;
                }
            }
            // End of the sequence: dispose the outer enumerator and mark the state terminal.
            pc = 4;
            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
            @enum = null;
            pc = 4;
            current = null;
            return 0;
        }

        /// <summary>
        /// Disposes whichever enumerators are still open, inner first and then outer, looping until
        /// pc is 4. An exception from Dispose is kept, with RuntimeWrappedException unwrapped, and
        /// rethrown after the loop; if several are thrown, only the last is rethrown.
        /// </summary>
        public override void Close() {
            global::System.Exception error = null;
            while (pc != 4) {
                try {
                    // pc is moved before each Dispose, so a Dispose that throws is not retried on
                    // the next pass and the loop still moves on to the outer enumerator.
                    if (pc != 0 && pc != 1) {
                        pc = 1;
                        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);
                    }
                    if (pc == 1) {
                        pc = 4;
                        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                    }
                    pc = 4;
                    current = null;
                }
                catch (global::System.Exception ex) {
                    error = ex is global::System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? (global::System.Exception)wrapped.WrappedException : ex;
                }
            }
            if (error != null) {
                throw error;
            }
        }

        /// <summary>
        /// False when there is nothing to dispose (not started, or finished); true otherwise, with
        /// pc 3 reaching the final return.
        /// </summary>
        public override bool CheckClose {
            get {
                switch (pc) {
                    case 0:
                    case 4:
                        return false;
                    case 1:
                    case 2:
                        return true;
                }
                return true;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override global::Vallavan.Index.NamespaceDependency LastGenerated {
            get {
                return current;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override IEnumerator<global::Vallavan.Index.NamespaceDependency> GetFreshEnumerator() {
            global::Vallavan.Index.NamespaceDependencyGraph a = @this;
            KeyValuePair<NamespaceName, FrozenSet<NamespaceName>> keyValuePair = default(KeyValuePair<NamespaceName, FrozenSet<NamespaceName>>);
            return new UsingsEnumerator(a, keyValuePair, null, null, 0, null);
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    internal static class DependencyKeySelector {
        /// <summary>
        /// Takes the key of an entry from an adjacency dictionary such as the one AddEdge builds.
        /// </summary>
        internal static NamespaceName Invoke(KeyValuePair<NamespaceName, HashSet<NamespaceName>> _arg1) {
            return _arg1.Key;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    internal static class DependencyValueSetSelector {
        internal static FrozenSet<NamespaceName> Invoke(KeyValuePair<NamespaceName, HashSet<NamespaceName>> _arg2) {
            // ToFrozenSet copies the set with the default equality comparer, since the comparer is
            // null; later Adds to the hash set do not show in the copy.
            return _arg2.Value.ToFrozenSet(null);
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    internal static class NamespaceKeySelector {
        /// <summary>
        /// Same key projection as DependencyKeySelector.
        /// </summary>
        internal static NamespaceName Invoke(KeyValuePair<NamespaceName, HashSet<NamespaceName>> _arg3) {
            return _arg3.Key;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    internal static class FrozenValueSelector {
        internal static FrozenSet<NamespaceName> Invoke(KeyValuePair<NamespaceName, HashSet<NamespaceName>> _arg4) {
            // Same frozen-copy projection as DependencyValueSetSelector.
            return _arg4.Value.ToFrozenSet(null);
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    internal static class KeyProjection {
        /// <summary>
        /// Same key projection as DependencyKeySelector.
        /// </summary>
        internal static NamespaceName Invoke(KeyValuePair<NamespaceName, HashSet<NamespaceName>> _arg5) {
            return _arg5.Key;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    internal static class FrozenValueProjection {
        internal static FrozenSet<NamespaceName> Invoke(KeyValuePair<NamespaceName, HashSet<NamespaceName>> _arg6) {
            // Same frozen-copy projection as DependencyValueSetSelector.
            return _arg6.Value.ToFrozenSet(null);
        }
    }

    /// <summary>
    /// Records the edge node1→node2, creating an empty set for node1 on first use; HashSet.Add
    /// ignores a duplicate edge. node2 gets no entry of its own. Example: AddEdge(A,B),
    /// AddEdge(A,B), AddEdge(A,C) leave map = {A: {B, C}}, with no key for B or C.
    /// </summary>
    internal static void AddEdge(NamespaceName node1, NamespaceName node2, Dictionary<NamespaceName, HashSet<NamespaceName>> map) {
        FSharpOption<HashSet<NamespaceName>> fSharpOption;
        HashSet<NamespaceName>? value = null;
        FSharpOption<HashSet<NamespaceName>> fSharpOption2;
        if (((IDictionary<NamespaceName, HashSet<NamespaceName>>)map).TryGetValue(node1, out value)) {
            FSharpOption<HashSet<NamespaceName>> fSharpOption3 = FSharpOption<HashSet<NamespaceName>>.Some(value);
            fSharpOption2 = fSharpOption3;
        }
        else {
            fSharpOption2 = null;
        }
        fSharpOption = fSharpOption2;
        HashSet<NamespaceName> hashSet;
        if (fSharpOption != null) {
            hashSet = fSharpOption.Value;
        }
        else {
            // The new set is stored in the map before node2 is added, so the map and the local
            // refer to the same set.
            global::System.Collections.Generic.HashSet<NamespaceName> hashSet2 = new global::System.Collections.Generic.HashSet<NamespaceName>();
            ((IDictionary<NamespaceName, HashSet<NamespaceName>>)map)[node1] = hashSet2;
            hashSet = hashSet2;
        }
        value = hashSet;
        bool flag = value.Add(node2);
    }

    [global::System.Serializable]
    internal sealed class NamespaceNameComparerClosure : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NamespaceName, NamespaceName, int> {
        /// <summary>
        /// Comparer whose result is returned unchanged by the two-argument Invoke.
        /// </summary>
        public IComparer<NamespaceName> comparer;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NamespaceNameComparerClosure(IComparer<NamespaceName> comparer) {
            this.comparer = comparer;
        }

        public override int Invoke(NamespaceName a, NamespaceName b) {
            return comparer.Compare(a, b);
        }
    }

    [global::System.Serializable]
    internal sealed class CurriedComparer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NamespaceName, NamespaceName, int> {
        /// <summary>
        /// Behaves the same as NamespaceNameComparerClosure: it forwards both arguments to the held
        /// comparer.
        /// </summary>
        public IComparer<NamespaceName> comparer;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal CurriedComparer(IComparer<NamespaceName> comparer) {
            this.comparer = comparer;
        }

        public override int Invoke(NamespaceName x, NamespaceName y) {
            return comparer.Compare(x, y);
        }
    }

    [global::System.Serializable]
    internal sealed class ExcludeFilter : global::Microsoft.FSharp.Core.FSharpFunc<NamespaceName, bool> {
        /// <summary>
        /// Invoke returns true for items that are in this set and false for all others.
        /// </summary>
        public HashSet<NamespaceName> nodesToSortAsSet;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ExcludeFilter(HashSet<NamespaceName> nodesToSortAsSet) {
            this.nodesToSortAsSet = nodesToSortAsSet;
        }

        public override bool Invoke(NamespaceName item) {
            return nodesToSortAsSet.Contains(item);
        }
    }

    [global::System.Serializable]
    internal sealed partial class DependentsFromNodeFunc<T> : global::Microsoft.FSharp.Core.FSharpFunc<NamespaceName, IEnumerable<T>> {
        /// <summary>
        /// Graph whose usage map is read on each Invoke.
        /// </summary>
        public global::Vallavan.Index.NamespaceDependencyGraph @this;

        internal DependentsFromNodeFunc(global::Vallavan.Index.NamespaceDependencyGraph @this) {
            this.@this = @this;
        }

        /// <summary>
        /// The namespaces recorded as using the node (its usages); a node without any gives an empty
        /// sequence. T is the element type of the graph, NamespaceName.
        /// </summary>
        public override IEnumerable<T> Invoke(NamespaceName node) {
            FrozenSet<NamespaceName> dependents;
            // On a hit the frozen set stored in the map is returned as the sequence, without a
            // copy.
            if (this.@this.usageMap.TryGetValue(node, out dependents))
                return (IEnumerable<T>)(object)dependents;
            return global::System.Linq.Enumerable.Empty<T>();
        }
    }
}
