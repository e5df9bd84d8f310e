/*
 * Turns a forest of graph nodes into a tree of GraphNodeViewModel objects for display.
 * TranslateForest orders the root trees by the topological position of their module and translates
 * each root with an empty GraphTreeContext, gathering the root view models into an immutable
 * array. The per-child function objects carry the forest, a shared context cell and, for trace
 * forests, the sort key and step counter down to TranslateNode or TranslateTraceNode, and each
 * translated child is attached to its parent view model. Sort-key functions rank nodes by module
 * order, by object type and name, or by label priority and local key. The AppendNodePath and
 * AppendTracePath families write a root-to-node path of Id:Label entries and mark the failing
 * node. FindLink and FindTraceLink search upward through view-model parents for the nearest link.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Workspace;
using Vallavan.Index;
using Vallavan.Controls;
using Vallavan.Graph;

namespace IxdaRio.ViewModel;


/// <summary>
/// Functions for translating graph nodes into a viewmodel.
/// </summary>
[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class GraphNodeViewModelTranslation
{    
    
    /// <summary>
    /// Writes the path from the root of x's tree down to x into sb. It recurses to the parent
    /// first, so ancestors appear before descendants. Each entry is "Id:Label", and the entry whose
    /// Id equals node.Id gets the " &lt;&lt;failure node&gt;&gt;" suffix. Example: for the chain
    /// 1→4→9 with node 9, the entries come out as 1:…, 4:…, then 9:… &lt;&lt;failure node&gt;&gt;.
    /// Recursion depth equals the depth of x in its tree.
    /// </summary>
    internal static void AppendNodePath(Vallavan.Basis.Forest<long, Vallavan.Graph.GraphNode> forest, Vallavan.Graph.GraphNode node, StringBuilder sb, 
                      Vallavan.Graph.GraphNode x)
    {
        // None means x is a root, which ends the recursion and makes the root's entry the first
        // one written.
        var parent = Vallavan.Basis.Forest.tryFindParent(x, forest);
        if (parent.IsSome)
        {
            IxdaRio.ViewModel.GraphNodeViewModelTranslation.AppendNodePath(forest, node, sb, parent.Value);
        }
        StringBuilderOperators.op_AdditionAssignment(sb, $"{x.Id}:{x.Label}");
        // Matching is by Id rather than by reference, so any node sharing the failure node's Id is
        // marked.
        if (x.Id == node.Id)
        {
            StringBuilderOperators.op_AdditionAssignment(sb, " <<failure node>>");
        }
        // Finishes this entry before control returns to the caller, which then writes the next,
        // deeper entry.
        StringBuilderOperators.op_PlusDivideEquals(sb, "");
    }

    /// <summary>
    /// Same root-first walk and output format as AppendNodePath, but it recurses into itself.
    /// </summary>
    internal static void AppendNodePath2(Vallavan.Basis.Forest<long, Vallavan.Graph.GraphNode> forest, Vallavan.Graph.GraphNode node, StringBuilder sb, 
                      Vallavan.Graph.GraphNode x)
    {
        var parent = Vallavan.Basis.Forest.tryFindParent(x, forest);
        if (parent.IsSome)
        {
            IxdaRio.ViewModel.GraphNodeViewModelTranslation.AppendNodePath2(forest, node, sb, parent.Value);
        }
        StringBuilderOperators.op_AdditionAssignment(sb, $"{x.Id}:{x.Label}");
        if (x.Id == node.Id)
        {
            StringBuilderOperators.op_AdditionAssignment(sb, " <<failure node>>");
        }
        StringBuilderOperators.op_PlusDivideEquals(sb, "");
    }

    /// <summary>
    /// Climbs from parent through successive Parent properties and returns the first Link that has
    /// a value, so the nearest linked ancestor wins. The loop ends with ValueNone when parent is
    /// null or is any object that isn't a GraphNodeViewModel. Example: start at a node with no link
    /// whose parent has link L and whose grandparent has link M; the result is L.
    /// </summary>
    internal static FSharpValueOption<Vallavan.Semantics.SemanticAnalysis.Link> FindLink(object parent)
    {
        while (parent is GraphNodeViewModel node)
        {
            if (node.Link.IsValueSome)
            {
                return node.Link;
            }
            // Parent is typed object, so the is-pattern check at the head of the loop is what
            // stops the walk at the top of the tree.
            parent = node.Parent;
        }
        return FSharpValueOption<Vallavan.Semantics.SemanticAnalysis.Link>.ValueNone;
    }

    /// <summary>
    /// Same root-first walk and output format as AppendNodePath, but it recurses into itself.
    /// </summary>
    internal static void AppendNodePath3(Vallavan.Basis.Forest<long, Vallavan.Graph.GraphNode> forest, Vallavan.Graph.GraphNode node, StringBuilder sb, 
                      Vallavan.Graph.GraphNode x)
    {
        var parent = Vallavan.Basis.Forest.tryFindParent(x, forest);
        if (parent.IsSome)
        {
            IxdaRio.ViewModel.GraphNodeViewModelTranslation.AppendNodePath3(forest, node, sb, parent.Value);
        }
        StringBuilderOperators.op_AdditionAssignment(sb, $"{x.Id}:{x.Label}");
        if (x.Id == node.Id)
        {
            StringBuilderOperators.op_AdditionAssignment(sb, " <<failure node>>");
        }
        StringBuilderOperators.op_PlusDivideEquals(sb, "");
    }

    /// <summary>
    /// Same root-first walk and output format as AppendNodePath, but it recurses into itself.
    /// </summary>
    internal static void AppendNodePath4(Vallavan.Basis.Forest<long, Vallavan.Graph.GraphNode> forest, Vallavan.Graph.GraphNode node, StringBuilder sb, 
                      Vallavan.Graph.GraphNode x)
    {
        var parent = Vallavan.Basis.Forest.tryFindParent(x, forest);
        if (parent.IsSome)
        {
            IxdaRio.ViewModel.GraphNodeViewModelTranslation.AppendNodePath4(forest, node, sb, parent.Value);
        }
        StringBuilderOperators.op_AdditionAssignment(sb, $"{x.Id}:{x.Label}");
        if (x.Id == node.Id)
        {
            StringBuilderOperators.op_AdditionAssignment(sb, " <<failure node>>");
        }
        StringBuilderOperators.op_PlusDivideEquals(sb, "");
    }

    #region main translate functions

    /// <summary>
    /// Lay out the given forest and return the corresponding collection of tree nodes.
    /// </summary>
    public static ImmutableArray<GraphNodeViewModel> TranslateForest(IGraphNodeContext graphNodeContext, Forest<long, GraphNode> forest)
    {
        // The symbol index supplies each module's topological position, which ModuleSortKey uses
        // to order the roots.
        var symbols = graphNodeContext.Workspace.SymbolIndex;
        // Capacity matches the number of trees, which is the expected result count when each root
        // adds one view model.
        var results = ImmutableArray.CreateBuilder<GraphNodeViewModel>(forest.Topology.Trees.Length);
        // SortBy is ascending and stable. Roots in modules earlier in the TopDown order come
        // first, and roots with equal keys keep their forest order. A root with no module gets key
        // -1, so it comes before any root with a non-negative position.
        var sortedTrees = ImmutableArray.CreateRange(SeqModule.SortBy(new IxdaRio.ViewModel.GraphNodeViewModelTranslation.ModuleSortKey(forest, symbols), forest.Topology.Trees));
        foreach (var treeId in sortedTrees)
        {
            // Every root starts with the Empty tree context and a null parent view model. isLast
            // is left as ValueNone, whereas children always receive ValueSome, and partial is
            // false. AddToResults appends the root's view model to the shared builder.
            IxdaRio.ViewModel.GraphNodeViewModelTranslation.TranslateNode(graphNodeContext, forest, IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext.Empty, 
                                                                null, treeId, 
                                                                FSharpValueOption<bool>.ValueNone, 
                                                                false, new IxdaRio.ViewModel.GraphNodeViewModelTranslation.AddToResults(results));
        }
        // Produces the returned immutable array from the builder that all roots were added to.
        return BlockBuilder.moveOrCopyToImmutable(results);
    }

    #endregion
    
    /// <summary>
    /// Tagged union with three cases: Empty, ModuleId holding a Guid, and ObjectRef holding a
    /// QualifiedObjectReference. Each case is a nested subclass. The Is* properties and Tag decide
    /// the case by testing the runtime type: Tag is 0 for Empty, 1 for ModuleId and 2 for
    /// ObjectRef. The constructor is internal, so outside code builds values through Empty and the
    /// New* factories.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [NoComparison]
    [NoEquality]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class GraphTreeContext
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext))]
        [DebuggerNonUserCode]
        internal GraphTreeContext()
        {
        }

        /// <summary>
        /// Shared instance for the Empty case. The Empty property returns this object, so Empty
        /// values can be compared by reference.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext _unique_Empty = new _Empty();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext Empty
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return _unique_Empty;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsEmpty
        {
            [DebuggerNonUserCode]
            get
            {
                var @this = this;
                bool result;
                if (@this is _Empty)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext NewModuleId(System.Guid item)
        {
            return new ModuleId(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsModuleId
        {
            [DebuggerNonUserCode]
            get
            {
                var @this = this;
                bool result;
                if (@this is ModuleId)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext NewObjectRef(Vallavan.Workspace.QualifiedObjectReference item)
        {
            return new ObjectRef(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsObjectRef
        {
            [DebuggerNonUserCode]
            get
            {
                var @this = this;
                bool result;
                if (@this is ObjectRef)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                // Tests ObjectRef and then ModuleId; anything else falls through to 0, the Empty
                // tag.
                var @this = this;
                int result;
                if (@this is ObjectRef)
                {
                    result = 2;
                }
                else if (@this is ModuleId)
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }
                return result;
            }
        }
        
        /// <summary>
        /// Feeds the debugger display string declared on the class and its cases, using F#
        /// structured formatting with %+0.8A.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString((PrintfFormat<FSharpFunc<IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext, string>, Microsoft.FSharp.Core.Unit, string, string>)new PrintfFormat<FSharpFunc<IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
        
        /// <summary>
        /// Uses F# structured %+A formatting, which prints the case name together with its field
        /// value.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString((PrintfFormat<FSharpFunc<IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext, string>, Microsoft.FSharp.Core.Unit, string, string>)new PrintfFormat<FSharpFunc<IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext, string>, Microsoft.FSharp.Core.Unit, string, string, IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext>("%+A")).Invoke(this);
        }
        
        /// <summary>
        /// Case class for Empty. It carries no data and is instantiated for _unique_Empty.
        /// </summary>
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext.EmptyDebugView))]
        [Serializable]
        internal class _Empty : IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext
        {
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext))]
            [DebuggerNonUserCode]
            internal _Empty()
            {
            }
        }
        
        /// <summary>
        /// Case holding a module Guid, exposed read-only through Item.
        /// </summary>
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext.ModuleIdDebugView))]
        [Serializable]
        public class ModuleId : IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly System.Guid item;
            
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext))]
            [DebuggerNonUserCode]
            internal ModuleId(System.Guid item)
            {
                this.item = item;
            }
            
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public System.Guid Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }
        
        /// <summary>
        /// Case holding a QualifiedObjectReference, exposed read-only through Item.
        /// </summary>
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext.ObjectRefDebugView))]
        [Serializable]
        public class ObjectRef : IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Vallavan.Workspace.QualifiedObjectReference item;
            
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext))]
            [DebuggerNonUserCode]
            internal ObjectRef(Vallavan.Workspace.QualifiedObjectReference item)
            {
                this.item = item;
            }
            
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public Vallavan.Workspace.QualifiedObjectReference Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }
        
        /// <summary>
        /// Debugger proxy for _Empty. The debugger shows it in place of the case object and hides
        /// the _obj field.
        /// </summary>
        [SpecialName]
        internal class EmptyDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext._Empty _obj;
            
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext))]
            [DebuggerNonUserCode]
            public EmptyDebugView(IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext._Empty obj)
            {
                this._obj = obj;
            }
        }
        
        /// <summary>
        /// Debugger proxy for ModuleId. It shows the case's Guid as Item and hides the wrapped
        /// object.
        /// </summary>
        [SpecialName]
        internal class ModuleIdDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext.ModuleId _obj;
            
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext))]
            [DebuggerNonUserCode]
            public ModuleIdDebugView(IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext.ModuleId obj)
            {
                this._obj = obj;
            }
            
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public System.Guid Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }
        
        /// <summary>
        /// Debugger proxy for ObjectRef. It shows the case's reference as Item and hides the
        /// wrapped object.
        /// </summary>
        [SpecialName]
        internal class ObjectRefDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext.ObjectRef _obj;
            
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext))]
            [DebuggerNonUserCode]
            public ObjectRefDebugView(IxdaRio.ViewModel.GraphNodeViewModelTranslation.GraphTreeContext.ObjectRef obj)
            {
                this._obj = obj;
            }
            
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public Vallavan.Workspace.QualifiedObjectReference Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }
    }

    /// <summary>
    /// Maps a node id to an (object type, object name) tuple used as a sort key. A missing type
    /// becomes -1 and a missing name becomes "". Under an ascending sort, untyped nodes therefore
    /// precede types with non-negative integer values, and unnamed nodes precede named ones of the
    /// same type. Example: type value 3 named "Orders" gives (3, "Orders"); a node with only the
    /// name "Orders" gives (-1, "Orders").
    /// </summary>
    [Serializable]
    internal sealed class ObjectSortKey : FSharpFunc<long, Tuple<int, string>>
    {
        
        public Forest<long, GraphNode> forest;
        
        [DebuggerNonUserCode]
        internal ObjectSortKey(Forest<long, GraphNode> forest)
        {
            this.forest = forest;
        }
        
        public override Tuple<int, string> Invoke(long nodeId)
        {
            // The id is looked up directly in Nodes, so it is expected to belong to this forest.
            var node = this.forest.Nodes[nodeId];
            var objectType = node.ObjectType;
            var objectName = node.ObjectName;
            if (objectType.IsValueSome)
            {
                if (objectName.IsValueSome)
                {
                    return new Tuple<int, string>((int)objectType.Value, objectName.Value);
                }
                return new Tuple<int, string>((int)objectType.Value, "");
            }
            if (objectName.IsValueSome)
            {
                return new Tuple<int, string>(-1, objectName.Value);
            }
            return new Tuple<int, string>(-1, "");
        }
    }

    /// <summary>
    /// Returns its argument unchanged. LabelSortKey maps it over LocalKey to turn the optional key
    /// into a plain int, and it reuses the single Instance.
    /// </summary>
    [Serializable]
    internal sealed class Identity : FSharpFunc<int, int>
    {
        
        [DebuggerNonUserCode]
        internal Identity()
        {
        }
        
        public override int Invoke(int key)
        {
            return key;
        }
        
        internal static readonly Identity Instance = new Identity();
    }

    /// <summary>
    /// Ranks nodes for display in three tiers: top-priority labels, then high-priority labels, then
    /// all other nodes by LocalKey, with -1 when there is no LocalKey. Example: a top-priority
    /// label with value 7 yields -199993, a high-priority label with value 7 yields -99993, and a
    /// plain node with LocalKey 12 yields 12.
    /// </summary>
    [Serializable]
    internal sealed class LabelSortKey : FSharpFunc<long, int>
    {
        
        public Forest<long, GraphNode> forest;
        
        [DebuggerNonUserCode]
        internal LabelSortKey(Forest<long, GraphNode> forest)
        {
            this.forest = forest;
        }
        
        public override int Invoke(long nodeId)
        {
            var node = this.forest.Nodes[nodeId];
            int result;
            if (NodeLabelClassification.IsTopPriorityLabel(node.Label))
            {
                // The large negative offset keeps this tier below the high-priority tier while
                // label values stay under 100000. Adding the label value orders labels within the
                // tier.
                result = -200000 + (int)node.Label;
                return result;
            }
            if (NodeLabelClassification.IsHighPriorityLabel(node.Label))
            {
                // Offsetting by -100000 keeps this tier after top-priority labels and ahead of any
                // LocalKey above -100000.
                result = -100000 + (int)node.Label;
                return result;
            }
            // Nodes without a LocalKey get -1, which places them ahead of any node whose LocalKey
            // is zero or more.
            result = Microsoft.FSharp.Core.ValueOption.DefaultValue(-1, Microsoft.FSharp.Core.ValueOption.Map(IxdaRio.ViewModel.GraphNodeViewModelTranslation.Identity.Instance, node.LocalKey));
            return result;
        }
    }

    /// <summary>
    /// Callback given to TranslateNode that attaches a translated child to the captured parent view
    /// model. It returns null as the Unit value.
    /// </summary>
    [Serializable]
    internal sealed class AddToParent : FSharpFunc<GraphNodeViewModel, Microsoft.FSharp.Core.Unit>
    {
        
        public GraphNodeViewModel viewModel;
        
        [DebuggerNonUserCode]
        internal AddToParent(GraphNodeViewModel viewModel)
        {
            this.viewModel = viewModel;
        }
        
        public override Microsoft.FSharp.Core.Unit Invoke(GraphNodeViewModel child)
        {
            this.viewModel.AddChild(child);
            return null;
        }
    }

    /// <summary>
    /// Per-child step over a view model's sorted children. Given a position and a child id, it
    /// translates that child beneath viewModel. The tree context sits in a shared reference cell
    /// that is read each time a child is processed, so a change to the cell between children is
    /// seen by the later children.
    /// </summary>
    [Serializable]
    internal sealed class TranslateChildNode : OptimizedClosures.FSharpFunc<int, long, Microsoft.FSharp.Core.Unit>
    {
        
        public IGraphNodeContext graphNodeContext;
        
        public Forest<long, GraphNode> forest;
        
        public FSharpRef<GraphTreeContext> treeContext;
        
        public GraphNodeViewModel viewModel;
        
        public ImmutableArray<long> sortedChildren;
        
        [DebuggerNonUserCode]
        internal TranslateChildNode(IGraphNodeContext graphNodeContext, Forest<long, GraphNode> forest, FSharpRef<GraphTreeContext> treeContext, GraphNodeViewModel viewModel, ImmutableArray<long> sortedChildren)
        {
            this.graphNodeContext = graphNodeContext;
            this.forest = forest;
            this.treeContext = treeContext;
            this.viewModel = viewModel;
            this.sortedChildren = sortedChildren;
        }
        
        public override Microsoft.FSharp.Core.Unit Invoke(int index, long childId)
        {
            // isLast is true only at the final position of sortedChildren. With three children,
            // index 2 gives true and indexes 0 and 1 give false. This holds only if index counts
            // positions in sortedChildren.
            FSharpValueOption<bool> isLast = FSharpValueOption<bool>.NewValueSome(index == this.sortedChildren.Length - 1);
            var context = this.treeContext.contents;
            // The parent's IsFlowNode value is passed on as the child's partial flag.
            var partial = this.viewModel.IsFlowNode;
            var parent = this.viewModel;
            var addChild = new GraphNodeViewModelTranslation.AddToParent(parent);
            IxdaRio.ViewModel.GraphNodeViewModelTranslation.TranslateNode(this.graphNodeContext, this.forest, context, parent, childId, isLast, partial, addChild);
            return null;
        }
    }

    /// <summary>
    /// Root ordering key for TranslateForest. A node with a ModuleId takes its module's position in
    /// the symbol index's topological order; a node without one gets -1.
    /// </summary>
    [Serializable]
    internal sealed class ModuleSortKey : FSharpFunc<long, int>
    {
        
        public Forest<long, GraphNode> forest;
        
        public WorkspaceSymbolIndex symbols;
        
        [DebuggerNonUserCode]
        internal ModuleSortKey(Forest<long, GraphNode> forest, WorkspaceSymbolIndex symbols)
        {
            this.forest = forest;
            this.symbols = symbols;
        }
        
        public override int Invoke(long nodeId)
        {
            var node = this.forest.Nodes[nodeId];
            var nodeModuleId = node.ModuleId;
            int result;
            if (nodeModuleId.IsValueSome)
            {
                var moduleId = nodeModuleId.Value;
                // Passes TopDown (dependencies first) on every call, so all roots are ranked
                // under the same setting.
                result = this.symbols.TopologicalSortOrder(moduleId, Vallavan.Index.TopologicalDirection.TopDown);
                return result;
            }

            result = -1;
            return result;
        }
    }

    /// <summary>
    /// Collects top-level view models into the builder that TranslateForest returns from. All roots
    /// share one builder, so results follow the order in which the roots were translated.
    /// </summary>
    [Serializable]
    internal sealed class AddToResults : FSharpFunc<GraphNodeViewModel, Microsoft.FSharp.Core.Unit>
    {
        
        public ImmutableArray<GraphNodeViewModel>.Builder results;
        
        [DebuggerNonUserCode]
        internal AddToResults(ImmutableArray<GraphNodeViewModel>.Builder results)
        {
            this.results = results;
        }
        
        public override Microsoft.FSharp.Core.Unit Invoke(GraphNodeViewModel child)
        {
            this.results.Add(child);
            return null;
        }
    }

    /// <summary>
    /// Unwraps a SequentialTopologyIndex to its int Item, reusing the single Instance.
    /// </summary>
    [Serializable]
    internal sealed class TopologyIndexValue : FSharpFunc<Vallavan.Basis.TreeTrace.SequentialTopologyIndex, int>
    {
        
        [DebuggerNonUserCode]
        internal TopologyIndexValue()
        {
        }
        
        public override int Invoke(Vallavan.Basis.TreeTrace.SequentialTopologyIndex index)
        {
            return index.Item;
        }
        
        internal static readonly TopologyIndexValue Instance = new TopologyIndexValue();
    }

    /// <summary>
    /// Reads the shared counter cell at call time rather than at construction, so each call reports
    /// the latest value stored in the cell.
    /// </summary>
    [Serializable]
    internal sealed class StepCounterReader : FSharpFunc<Microsoft.FSharp.Core.Unit, int>
    {
        
        public FSharpRef<int> shortestPathStepCounter;
        
        [DebuggerNonUserCode]
        internal StepCounterReader(FSharpRef<int> shortestPathStepCounter)
        {
            this.shortestPathStepCounter = shortestPathStepCounter;
        }
        
        public override int Invoke(Microsoft.FSharp.Core.Unit unitVar0)
        {
            return this.shortestPathStepCounter.contents;
        }
    }

    /// <summary>
    /// Trace counterpart of AddToParent. It attaches the translated child to the captured view
    /// model and returns null as Unit.
    /// </summary>
    [Serializable]
    internal sealed class AddToTraceParent : FSharpFunc<GraphNodeViewModel, Microsoft.FSharp.Core.Unit>
    {
        
        public GraphNodeViewModel viewModel;
        
        [DebuggerNonUserCode]
        internal AddToTraceParent(GraphNodeViewModel viewModel)
        {
            this.viewModel = viewModel;
        }
        
        public override Microsoft.FSharp.Core.Unit Invoke(GraphNodeViewModel child)
        {
            this.viewModel.AddChild(child);
            return null;
        }
    }

    /// <summary>
    /// Per-child step for trace forests keyed by SequentialTopologyIndex. It forwards the sort key,
    /// the step-total function and the shortest-path step counter unchanged. All children of a view
    /// model therefore share one counter cell and the same functions as their parent, and
    /// increments made while translating one child are visible to the next.
    /// </summary>
    [Serializable]
    internal sealed class TranslateTraceChildNode : OptimizedClosures.FSharpFunc<int, Vallavan.Basis.TreeTrace.SequentialTopologyIndex, Microsoft.FSharp.Core.Unit>
    {
        
        public IGraphNodeContext graphNodeContext;
        
        public Forest<Vallavan.Basis.TreeTrace.SequentialTopologyIndex, GraphNode> forest;
        
        public FSharpFunc<Vallavan.Basis.TreeTrace.SequentialTopologyIndex, int> sortKey;
        
        public FSharpFunc<Microsoft.FSharp.Core.Unit, int> stepTotal;
        
        public FSharpRef<int> shortestPathStepCounter;
        
        public FSharpRef<GraphTreeContext> treeContext;
        
        public GraphNodeViewModel viewModel;
        
        public ImmutableArray<Vallavan.Basis.TreeTrace.SequentialTopologyIndex> children;
        
        [DebuggerNonUserCode]
        internal TranslateTraceChildNode(IGraphNodeContext graphNodeContext, Forest<Vallavan.Basis.TreeTrace.SequentialTopologyIndex, GraphNode> forest, FSharpFunc<Vallavan.Basis.TreeTrace.SequentialTopologyIndex, int> sortKey, FSharpFunc<Microsoft.FSharp.Core.Unit, int> stepTotal, FSharpRef<int> shortestPathStepCounter, FSharpRef<GraphTreeContext> treeContext, GraphNodeViewModel viewModel, ImmutableArray<Vallavan.Basis.TreeTrace.SequentialTopologyIndex> children)
        {
            this.graphNodeContext = graphNodeContext;
            this.forest = forest;
            this.sortKey = sortKey;
            this.stepTotal = stepTotal;
            this.shortestPathStepCounter = shortestPathStepCounter;
            this.treeContext = treeContext;
            this.viewModel = viewModel;
            this.children = children;
        }
        
        public override Microsoft.FSharp.Core.Unit Invoke(int index, Vallavan.Basis.TreeTrace.SequentialTopologyIndex childId)
        {
            // As in TranslateChildNode, only the final index of children is marked as last, and
            // index must be a position in children.
            FSharpValueOption<bool> isLast = FSharpValueOption<bool>.NewValueSome(index == this.children.Length - 1);
            var context = this.treeContext.contents;
            // The parent's IsFlowNode value becomes the child's partial flag, as in the non-trace
            // path.
            var partial = this.viewModel.IsFlowNode;
            var parent = this.viewModel;
            var addChild = new GraphNodeViewModelTranslation.AddToTraceParent(parent);
            IxdaRio.ViewModel.GraphNodeViewModelTranslation.TranslateTraceNode(this.graphNodeContext, this.forest, this.sortKey, this.stepTotal, this.shortestPathStepCounter, context, parent, childId, isLast, partial, addChild);
            return null;
        }
    }

    /// <summary>
    /// Appends top-level trace view models to the shared result builder, in the order they are
    /// translated.
    /// </summary>
    [Serializable]
    internal sealed class AddToTraceResults : FSharpFunc<GraphNodeViewModel, Microsoft.FSharp.Core.Unit>
    {
        
        public ImmutableArray<GraphNodeViewModel>.Builder results;
        
        [DebuggerNonUserCode]
        internal AddToTraceResults(ImmutableArray<GraphNodeViewModel>.Builder results)
        {
            this.results = results;
        }
        
        public override Microsoft.FSharp.Core.Unit Invoke(GraphNodeViewModel child)
        {
            this.results.Add(child);
            return null;
        }
    }
    
    /// <summary>
    /// Produces the same root-first path text as AppendNodePath, but for forests keyed by
    /// SequentialTopologyIndex. The parent lookup walks this forest, while the entries still print
    /// the GraphNode Id and Label.
    /// </summary>
    internal static void AppendTracePath(Vallavan.Basis.Forest<Vallavan.Basis.TreeTrace.SequentialTopologyIndex, Vallavan.Graph.GraphNode> forest, Vallavan.Graph.GraphNode node, StringBuilder sb, 
                      Vallavan.Graph.GraphNode x)
    {
        var parent = Vallavan.Basis.Forest.tryFindParent(x, forest);
        if (parent.IsSome)
        {
            IxdaRio.ViewModel.GraphNodeViewModelTranslation.AppendTracePath(forest, node, sb, parent.Value);
        }
        StringBuilderOperators.op_AdditionAssignment(sb, $"{x.Id}:{x.Label}");
        if (x.Id == node.Id)
        {
            StringBuilderOperators.op_AdditionAssignment(sb, " <<failure node>>");
        }
        StringBuilderOperators.op_PlusDivideEquals(sb, "");
    }

    /// <summary>
    /// Same root-first trace walk and output format as AppendTracePath, but it recurses into
    /// itself.
    /// </summary>
    internal static void AppendTracePath2(Vallavan.Basis.Forest<Vallavan.Basis.TreeTrace.SequentialTopologyIndex, Vallavan.Graph.GraphNode> forest, Vallavan.Graph.GraphNode node, StringBuilder sb, 
                      Vallavan.Graph.GraphNode x)
    {
        var parent = Vallavan.Basis.Forest.tryFindParent(x, forest);
        if (parent.IsSome)
        {
            IxdaRio.ViewModel.GraphNodeViewModelTranslation.AppendTracePath2(forest, node, sb, parent.Value);
        }
        StringBuilderOperators.op_AdditionAssignment(sb, $"{x.Id}:{x.Label}");
        if (x.Id == node.Id)
        {
            StringBuilderOperators.op_AdditionAssignment(sb, " <<failure node>>");
        }
        StringBuilderOperators.op_PlusDivideEquals(sb, "");
    }

    /// <summary>
    /// Same upward search as FindLink: returns the nearest Link found through the Parent chain, or
    /// ValueNone once parent is null or not a GraphNodeViewModel.
    /// </summary>
    internal static FSharpValueOption<Vallavan.Semantics.SemanticAnalysis.Link> FindTraceLink(object parent)
    {
        while (parent is GraphNodeViewModel node)
        {
            if (node.Link.IsValueSome)
            {
                return node.Link;
            }
            parent = node.Parent;
        }
        return FSharpValueOption<Vallavan.Semantics.SemanticAnalysis.Link>.ValueNone;
    }

    /// <summary>
    /// Same root-first trace walk and output format as AppendTracePath, but it recurses into
    /// itself.
    /// </summary>
    internal static void AppendTracePath3(Vallavan.Basis.Forest<Vallavan.Basis.TreeTrace.SequentialTopologyIndex, Vallavan.Graph.GraphNode> forest, Vallavan.Graph.GraphNode node, StringBuilder sb, 
                      Vallavan.Graph.GraphNode x)
    {
        var parent = Vallavan.Basis.Forest.tryFindParent(x, forest);
        if (parent.IsSome)
        {
            IxdaRio.ViewModel.GraphNodeViewModelTranslation.AppendTracePath3(forest, node, sb, parent.Value);
        }
        StringBuilderOperators.op_AdditionAssignment(sb, $"{x.Id}:{x.Label}");
        if (x.Id == node.Id)
        {
            StringBuilderOperators.op_AdditionAssignment(sb, " <<failure node>>");
        }
        StringBuilderOperators.op_PlusDivideEquals(sb, "");
    }

    /// <summary>
    /// Same root-first trace walk and output format as AppendTracePath, but it recurses into
    /// itself.
    /// </summary>
    internal static void AppendTracePath4(Vallavan.Basis.Forest<Vallavan.Basis.TreeTrace.SequentialTopologyIndex, Vallavan.Graph.GraphNode> forest, Vallavan.Graph.GraphNode node, StringBuilder sb, 
                      Vallavan.Graph.GraphNode x)
    {
        var parent = Vallavan.Basis.Forest.tryFindParent(x, forest);
        if (parent.IsSome)
        {
            IxdaRio.ViewModel.GraphNodeViewModelTranslation.AppendTracePath4(forest, node, sb, parent.Value);
        }
        StringBuilderOperators.op_AdditionAssignment(sb, $"{x.Id}:{x.Label}");
        if (x.Id == node.Id)
        {
            StringBuilderOperators.op_AdditionAssignment(sb, " <<failure node>>");
        }
        StringBuilderOperators.op_PlusDivideEquals(sb, "");
    }
}
