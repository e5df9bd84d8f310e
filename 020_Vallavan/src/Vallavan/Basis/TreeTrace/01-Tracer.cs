/*
 * Records a stream of steps, each with an optional parent step, into trace trees, and lets callers
 * walk those trees in either direction. RecursionDirection is a two-case value whose tag decides
 * whether Recurse walks down from a root or up from a bottom node. LinkedTreeTracer grows
 * LinkedTraceNode trees whose nodes keep lists of children. TopologyTreeTracer grows
 * TopologyTraceNode chains of one child each, and can export its state as a Forest keyed by
 * SequentialTopologyIndex. Both tracers share one TraceStep flow. A first step, or a parentless
 * step that no node under the cursor matches, starts a new tree; a step with a parent goes to a
 * helper with its key, its parent's key and the current tree's bottom node.
 */
using System;
using System.Collections;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;
using Helpers;

namespace Vallavan.Basis.TreeTrace
{
    /// <summary>
    /// Two-case value held in two shared instances, TopDown with tag 0 and BottomUp with tag 1.
    /// Equality, hashing and ordering all look only at the tag. In ordering, a null operand sorts
    /// before any instance.
    /// </summary>
    [Serializable]
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class RecursionDirection :
      IEquatable<RecursionDirection>,
      IStructuralEquatable,
      IComparable<RecursionDirection>,
      IComparable,
      IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly RecursionDirection _unique_TopDown = new RecursionDirection(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly RecursionDirection _unique_BottomUp = new RecursionDirection(1);

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static RecursionDirection TopDown => RecursionDirection._unique_TopDown;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTopDown => this.Tag == 0;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static RecursionDirection BottomUp => RecursionDirection._unique_BottomUp;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsBottomUp => this.Tag == 1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RecursionDirection, string>>(new PrintfFormat<FSharpFunc<RecursionDirection, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RecursionDirection, string>>(new PrintfFormat<FSharpFunc<RecursionDirection, string>, Unit, string, string, RecursionDirection>("%+A")).Invoke(this);

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RecursionDirection))]
        internal RecursionDirection(int _tag) => this._tag = _tag;

        public int CompareTo(RecursionDirection obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = this._tag;
                    int tag = obj._tag;
                    // The sign of the tag difference gives the order. TopDown against BottomUp is
                    // 0 - 1 = -1, so TopDown sorts first; only the sign matters to callers.
                    return num != tag ? num - tag : 0;
                }

                return 1;
            }
            return obj != null ? -1 : 0;
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object of another type; a null argument
        /// casts to null and compares as 1.
        /// </summary>
        public int CompareTo(object obj) => this.CompareTo((RecursionDirection)obj);

        public int CompareTo(object obj, IComparer comp)
        {
            RecursionDirection recursionDirection = (RecursionDirection)obj;
            if (this != null)
            {
                if ((object)recursionDirection != null)
                {
                    int num1 = this._tag;
                    int tag = recursionDirection._tag;
                    return num1 != tag ? num1 - tag : 0;
                }
                return 1;
            }
            return (object)recursionDirection != null ? -1 : 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int tag = this._tag;
                // The hash is the tag itself, so it is 0 for TopDown and 1 for BottomUp.
                return tag;
            }
            return 0;
        }

        public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(RecursionDirection obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = this._tag;
                    int tag = obj._tag;
                    return num == tag;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// A null argument or an object of any other type gives false rather than an exception.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            RecursionDirection recursionDirection = this;
            RecursionDirection obj1 = obj as RecursionDirection;
            if (obj1 != null)
                return recursionDirection.Equals(obj1, comp);
            return false;
        }

        public bool Equals(RecursionDirection obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = this._tag;
                    int tag = obj._tag;
                    return num == tag;
                }
                return false;
            }
            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            RecursionDirection obj1 = obj as RecursionDirection;
            if (obj1 != null)
                return this.Equals(obj1);
            return false;
        }
    }

    /// <summary>
    /// Single-case struct wrapping one int position; Item and Value both return it. Equality and
    /// ordering compare that int numerically.
    /// </summary>
    [Serializable]
    [Struct]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public struct SequentialTopologyIndex :
      IEquatable<SequentialTopologyIndex>,
      IStructuralEquatable,
      IComparable<SequentialTopologyIndex>,
      IComparable,
      IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int item;

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static SequentialTopologyIndex NewAt(int item) => new SequentialTopologyIndex()
        {
            item = item
        };

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public int Item => this.item;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => 0;

        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SequentialTopologyIndex, string>>(new PrintfFormat<FSharpFunc<SequentialTopologyIndex, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SequentialTopologyIndex, string>>(new PrintfFormat<FSharpFunc<SequentialTopologyIndex, string>, Unit, string, string, SequentialTopologyIndex>("%+A")).Invoke(this);

        public int CompareTo(SequentialTopologyIndex obj)
        {
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            int num1 = this.item;
            int num2 = obj.item;
            // Building the result from two 0/1 flags gives exactly -1, 0 or 1 without subtracting.
            // For example, int.MinValue against 1 gives 0 - 1 = -1, where a plain subtraction
            // would overflow.
            int num3 = num1 > num2 ? 1 : 0;
            int num4 = num1 < num2 ? 1 : 0;
            return num3 - num4;
        }

        public int CompareTo(object obj) => this.CompareTo((SequentialTopologyIndex)obj);

        public int CompareTo(object obj, IComparer comp)
        {
            SequentialTopologyIndex topologyIndex = (SequentialTopologyIndex)obj;
            int num1 = this.item;
            int num2 = topologyIndex.item;
            int num3 = num1 > num2 ? 1 : 0;
            int num4 = num1 < num2 ? 1 : 0;
            return num3 - num4;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hashCode = 0;
            int num = this.item;
            int h = num;
            // With hashCode starting at 0, both shift terms are 0, so the hash is just item offset
            // by a fixed constant.
            hashCode = -1640531527 + (h + ((hashCode << 6) + (hashCode >> 2)));
            return hashCode;
        }

        public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(SequentialTopologyIndex obj, IEqualityComparer comp) => this.item == obj.item;

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is SequentialTopologyIndex topologyIndex))
                return false;
            int num = this.item;
            topologyIndex = (SequentialTopologyIndex)obj;
            // The nullable always has a value here, so the test reduces to comparing the two item
            // ints.
            int? nullable = new int?(topologyIndex.item);
            int? item = nullable;
            return num == item.GetValueOrDefault() & item.HasValue;
        }

        public int Value => this.item;

        public bool Equals(SequentialTopologyIndex obj) => this.item == obj.item;

        public override bool Equals(object obj)
        {
            if (!(obj is SequentialTopologyIndex topologyIndex))
                return false;

            SequentialTopologyIndex obj1 = this;
            int? nullable = new int?(topologyIndex.item);
            int? item = nullable;
            return obj1.item == item.GetValueOrDefault() & item.HasValue;
        }
    }

    /// <summary>
    /// Tree node holding a tag value, an ordered list of children and an optional parent link; a
    /// root has parent None, stored as null.
    /// </summary>
    [Serializable]
    [Sealed]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public sealed class LinkedTraceNode<T>
    {
        internal T tag;
        internal List<LinkedTraceNode<T>> children;
        internal FSharpOption<LinkedTraceNode<T>> parent;

        public LinkedTraceNode(T tag)
        {
            this.tag = tag;
            this.children = new List<LinkedTraceNode<T>>();
            this.parent = null;
        }

        /// <summary>
        /// Found by a helper on each access, not cached, so it reflects later Add calls.
        /// </summary>
        public LinkedTraceNode<T> Root => TreeTraceHelpers.GetRootNode<T>(this);

        public LinkedTraceNode<T> Bottom => TreeTraceHelpers.GetLastLeaf<T>(this);

        /// <summary>
        /// Links the two nodes both ways: appended as the last child here, and its parent link set
        /// to this node.
        /// </summary>
        public void Add(LinkedTraceNode<T> node)
        {
            children.Add(node);
            node.parent = FSharpOption<LinkedTraceNode<T>>.Some(this);
        }

        /// <summary>
        /// Any tag other than 1 is treated as top-down. That walk starts from Root rather than from
        /// this node, so the result depends on the tree and not on which of its nodes is asked. Tag
        /// 1 walks from this node's Bottom.
        /// </summary>
        public FSharpList<LinkedTraceNode<T>> Recurse(RecursionDirection direction)
        {
            LinkedTraceNode<T> linkedTraceNode = this;
            return direction.Tag != 1 ? TreeTraceHelpers.CollectLastChain<T>(linkedTraceNode.Root) : TreeTraceHelpers.CollectAncestors<T>(linkedTraceNode.Bottom);
        }

        /// <summary>
        /// Starts the helper at depth 0 with this node as the top of the printed text; fmt turns
        /// each tag into text.
        /// </summary>
        public void Print(System.Text.StringBuilder sb, FSharpFunc<T, string> fmt) => TreeTraceHelpers.AppendTree<T>(sb, fmt, 0, this);
    }

    /// <summary>
    /// Builds a forest from traced steps. getKey maps a step to the key used for matching, trees
    /// keeps every root started in order, and cursor points at the root currently being extended.
    /// </summary>
    [Serializable]
    [Sealed]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public sealed class LinkedTreeTracer<V, K>
    {
        internal FSharpFunc<V, K> getKey;
        internal List<LinkedTraceNode<V>> trees;
        /// <summary>
        /// None, held as null, until the first step; after that it is always the most recently
        /// started root.
        /// </summary>
        internal FSharpOption<LinkedTraceNode<V>> cursor;

        public void TraceStep(FSharpOption<V> parentStep, V step)
        {
            // The step's key is computed once, up front; it serves both the duplicate check and
            // the insertion with a parent.
            K a = this.getKey.Invoke(step);
            FSharpOption<LinkedTraceNode<V>> internalOption = this.cursor;
            LinkedTraceNode<V> linkedTraceNode1;
            // Nothing traced yet, so whatever the step's parent, it becomes the first root.
            if ((object)internalOption == null)
            {
                linkedTraceNode1 = new LinkedTraceNode<V>(step);

                this.trees.Add(linkedTraceNode1);
                this.cursor = FSharpOption<LinkedTraceNode<V>>.Some(linkedTraceNode1);
            }
            else
            {
                FSharpOption<LinkedTraceNode<V>> linkedTraceNodeOption = internalOption;
                linkedTraceNode1 = linkedTraceNodeOption.Value;
                // All work on an existing tree starts from its bottom node, not from the root held
                // in the cursor.
                LinkedTraceNode<V> linkedTraceNode2 = linkedTraceNode1.Bottom;
                if ((object)parentStep == null)
                {
                    // A parentless step is dropped when the matcher built from its key accepts any
                    // node on the top-down chain of the current tree. This stops a repeated root
                    // step from starting another tree.
                    if (ListModule.Exists<LinkedTraceNode<V>>(new TreeTraceHelpers.LinkedStepMatcher<V, K>(this, a), linkedTraceNode2.Recurse(RecursionDirection.TopDown)))
                        return;

                    // Otherwise the step starts a new tree. It is appended to trees and becomes
                    // the cursor; earlier trees stay in the list but are no longer extended.
                    linkedTraceNode1 = new LinkedTraceNode<V>(step);

                    this.trees.Add(linkedTraceNode1);
                    this.cursor = FSharpOption<LinkedTraceNode<V>>.Some(linkedTraceNode1);
                }
                else
                {
                    FSharpOption<V> parentStepOption = parentStep;
                    V v = parentStepOption.Value;
                    // The parent step is reduced to its key, and the helper receives the key pair
                    // plus the current bottom node to decide where the new node goes.
                    K key2 = this.getKey.Invoke(v);
                    K key1 = a;
                    K key3 = key2;
                    TreeTraceHelpers.InsertStepNode<V, K>(this, step, key1, key3, linkedTraceNode2);
                }
            }
        }
    }

    /// <summary>
    /// Chain node with at most one child and one parent, plus the step value and the sequence index
    /// it was given.
    /// </summary>
    [Serializable]
    [Sealed]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public sealed class TopologyTraceNode<T>
    {
        internal T tag;
        internal SequentialTopologyIndex sequenceId;
        internal FSharpOption<TopologyTraceNode<T>> child;
        internal FSharpOption<TopologyTraceNode<T>> parent;
        public TopologyTraceNode<T> Root => TreeTraceHelpers.GetTopologyRoot<T>(this);

        public TopologyTraceNode<T> Bottom => TreeTraceHelpers.GetTopologyLeaf<T>(this);

        public void Add(TopologyTraceNode<T> node)
        {
            // Replaces any existing child, so the node always holds a single chain link. A
            // replaced child keeps its own parent link to this node.
            this.child = FSharpOption<TopologyTraceNode<T>>.Some(node);
            node.parent = FSharpOption<TopologyTraceNode<T>>.Some(this);
        }

        public FSharpList<TopologyTraceNode<T>> Recurse(RecursionDirection direction)
        {
            TopologyTraceNode<T> topologyTraceNode = this;
            // Same direction rule as the linked node: any tag but 1 walks the child chain from
            // Root, while tag 1 walks parents upward from Bottom.
            return direction.Tag != 1 ? TreeTraceHelpers.CollectChildChain<T>(topologyTraceNode.Root) : TreeTraceHelpers.CollectParentChain<T>(topologyTraceNode.Bottom);
        }
    }

    [Serializable]
    [Sealed]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public sealed partial class TopologyTreeTracer<V, K>
    {
        internal FSharpFunc<V, K> getKey;
        /// <summary>
        /// Accumulates the forest structure over SequentialTopologyIndex values; ToImmutableForest
        /// snapshots it.
        /// </summary>
        internal ForestTopologyBuilder<SequentialTopologyIndex> topologyBuilder;
        /// <summary>
        /// Maps each sequence index to the step value it stands for; it becomes the value table of
        /// the exported forest.
        /// </summary>
        internal Dictionary<SequentialTopologyIndex, V> sequenceMap;
        internal FSharpOption<TopologyTraceNode<V>> cursor;

        /// <summary>
        /// The map is wrapped read-only, then copied into a frozen dictionary, so the returned
        /// forest does not see steps traced afterwards.
        /// </summary>
        public Forest<SequentialTopologyIndex, V> ToImmutableForest() => new Forest<SequentialTopologyIndex, V>(this.topologyBuilder.ToImmutable(), TreeTraceHelpers.EmptyIndexPicker<V>.Instance, new System.Collections.ObjectModel.ReadOnlyDictionary<SequentialTopologyIndex, V>(this.sequenceMap).ToFrozenDictionary<SequentialTopologyIndex, V>());

        public void TraceStep(FSharpOption<V> parentStep, V step)
        {
            TopologyTreeTracer<V, K> topologyTreeTracer = this;
            K key = topologyTreeTracer.getKey.Invoke(step);
            FSharpOption<TopologyTraceNode<V>> topologyTraceNodeOption1 = topologyTreeTracer.cursor;
            TopologyTraceNode<V> topologyTraceNode1;
            // With no cursor yet, the step becomes the first node and the cursor, whatever its
            // parent.
            if ((object)topologyTraceNodeOption1 == null)
            {
                topologyTraceNode1 = topologyTreeTracer.createNode(step);
                topologyTreeTracer.cursor = FSharpOption<TopologyTraceNode<V>>.Some(topologyTraceNode1);
                topologyTreeTracer.TODO_AddNode();
            }
            else
            {
                FSharpOption<TopologyTraceNode<V>> topologyTraceNodeOption2 = topologyTraceNodeOption1;
                topologyTraceNode1 = topologyTraceNodeOption2.Value;
                TopologyTraceNode<V> topologyTraceNode2 = topologyTraceNode1.Bottom;
                if ((object)parentStep == null)
                {
                    // As in the linked tracer, a parentless step is skipped when the matcher for
                    // its key accepts any node on the current top-down chain.
                    if (ListModule.Exists<TopologyTraceNode<V>>(new TreeTraceHelpers.TopologyStepMatcher<V, K>(topologyTreeTracer, key), topologyTraceNode2.Recurse(RecursionDirection.TopDown)))
                        return;

                    // Otherwise a fresh node replaces the cursor, and later parentless steps are
                    // checked against this new chain only.
                    topologyTraceNode1 = topologyTreeTracer.createNode(step);
                    topologyTreeTracer.cursor = FSharpOption<TopologyTraceNode<V>>.Some(topologyTraceNode1);
                    topologyTreeTracer.TODO_AddNode();
                }
                else
                {
                    FSharpOption<V> parentStepOption = parentStep;
                    V v = parentStepOption.Value;
                    // The parent's key is taken from the parent step's value, and placement is
                    // left to the helper with the current bottom node.
                    K key2 = topologyTreeTracer.getKey.Invoke(v);
                    K key1 = key;
                    K key3 = key2;
                    TreeTraceHelpers.InsertTopologyStep<V, K>(topologyTreeTracer, step, key1, key3, topologyTraceNode2);
                }
            }
        }
    }
}
