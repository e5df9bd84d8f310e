using System;
using System.Collections.Immutable;
using System.Text;
using System.Threading;
using System.Windows.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Graph;
using Vallavan.Syntax;
using Vallavan.Workspace;
using IxdaRio;
using IxdaRio.ViewModel;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel.Internal {
  internal static partial class CodeGraph {
    /// <summary>One line per node from the tree root down to the node, each indented one step deeper.</summary>
    internal static void hej(Forest<long, GraphNode> forest, StringBuilder head, GraphNode node) {
      var path = ImmutableArray.CreateBuilder<GraphNode>();
      long id = node.Id;
      path.Add(node);
      while (forest.Topology.Parents.TryGetValue(id, out long parentId) && forest.Nodes.TryGetValue(parentId, out GraphNode parent)) {
        path.Insert(0, parent);
        id = parentId;
      }
      for (int depth = 0; depth < path.Count; depth++) {
        GraphNode n = path[depth];
        string name = n is GraphNode.Syntax s && s.name.IsSome ? s.name.Value : n.ObjectName.IsSome ? n.ObjectName.Value : null;
        StringBuilderOperators.op_PlusDivideEquals(head, $"{new string(' ', 2 * depth)}{n.Label}{(name == null ? "" : " " + name)} [{n.Id}]");
      }
    }

    /// <summary>Fills the module, object type, object name and position slots the forest gives for the node.</summary>
    internal static void contextualNodeInfo(Forest<long, GraphNode> forest, FSharpRef<FSharpValueOption<Guid>> moduleId, FSharpRef<FSharpValueOption<ObjectType>> objectType,
      FSharpRef<FSharpValueOption<string>> objectName, FSharpRef<FSharpValueOption<int>> position, GraphNode node) {
      var key = node.SortKey(forest);
      moduleId.contents = key.Item1;
      objectType.contents = key.Item2;
      objectName.contents = key.Item3;
      position.contents = key.Item4;
    }

    /// <summary>Shows the contextualized node path in the node output.</summary>
    [Serializable]
    internal sealed class ShowContextualizedOutput : FSharpFunc<Unit, FSharpAsync<Unit>> {
      public CodeGraphServiceViewModel @this;
      public StringBuilder head;

      internal ShowContextualizedOutput(CodeGraphServiceViewModel @this, StringBuilder head) {
        this.@this = @this;
        this.head = head;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar) {
        @this.NodeOutput = head.ToString();
        @this.IsNodeOutputError = false;
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Opens the object the node stands in (at the node's position when it has one). A node outside
    /// any object is reported in the node output.
    /// </summary>
    [Serializable]
    internal sealed class ShowContextualNode : FSharpFunc<SynchronizationContext, FSharpAsync<Unit>> {
      public CodeGraphServiceViewModel @this;
      public FSharpRef<FSharpValueOption<Guid>> moduleId;
      public FSharpRef<FSharpValueOption<ObjectType>> objectType;
      public FSharpRef<FSharpValueOption<string>> objectName;
      public FSharpRef<FSharpValueOption<int>> position;

      internal ShowContextualNode(CodeGraphServiceViewModel @this, FSharpRef<FSharpValueOption<Guid>> moduleId, FSharpRef<FSharpValueOption<ObjectType>> objectType,
        FSharpRef<FSharpValueOption<string>> objectName, FSharpRef<FSharpValueOption<int>> position) {
        this.@this = @this;
        this.moduleId = moduleId;
        this.objectType = objectType;
        this.objectName = objectName;
        this.position = position;
      }

      public override FSharpAsync<Unit> Invoke(SynchronizationContext ctx) {
        if (moduleId.contents.IsNone || objectType.contents.IsNone || objectName.contents.IsNone) {
          @this.NodeOutput = "The node lies outside any object.";
          @this.IsNodeOutputError = true;
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        var name = new QualifiedName(ImmutableArray.Create(new Identifier(objectName.contents.Value)));
        var target = new QualifiedObjectReference(moduleId.contents.Value, new ObjectReference(objectType.contents.Value, Reference.NewNameReference(name)));
        Link link = position.contents.IsSome
          ? Link.NewCodeLineLink(position.contents.Value).Globalize(target, FSharpOption<ImmutableArray<DeclarationReference>>.Some(ImmutableArray<DeclarationReference>.Empty), null)
          : Link.NewExternalObjectLink(target, FSharpValueOption<ObjectUsageMetadata>.ValueNone);
        return @this.workspace.Navigator.GoToAsync(hel(link));
      }
    }
  }

  internal static class DispatcherAsyncExtensions {
    /// <summary>Switches to the dispatcher's thread and yields its synchronization context.</summary>
    internal static FSharpAsync<SynchronizationContext> inFSharp(this Dispatcher dispatcher) {
      SynchronizationContext ctx = new DispatcherSynchronizationContext(dispatcher);
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(FSharpAsync.SwitchToContext(ctx),
        FSharpFunc<Unit, FSharpAsync<SynchronizationContext>>.FromConverter(_ => ExtraTopLevelOperators.DefaultAsyncBuilder.Return(ctx)));
    }
  }

  /// <summary>Window adjustments used by the windows adjustment tool.</summary>
  internal static class WindowExtensions {
    /// <summary>Sizes the window to its content; with keepResizable the size is then fixed and the user may resize again.</summary>
    internal static void igs(System.Windows.Window window, FSharpOption<bool> keepResizable) {
      window.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
      if (keepResizable != null && keepResizable.Value) {
        window.UpdateLayout();
        window.SizeToContent = System.Windows.SizeToContent.Manual;
      }
    }

    /// <summary>Turns tooltips on or off for the window and every element in it.</summary>
    internal static void igz(System.Windows.DependencyObject element, bool enabled) {
      System.Windows.Controls.ToolTipService.SetIsEnabled(element, enabled);
      int count = System.Windows.Media.VisualTreeHelper.GetChildrenCount(element);
      for (int i = 0; i < count; i++) {
        igz(System.Windows.Media.VisualTreeHelper.GetChild(element, i), enabled);
      }
    }
  }
}
