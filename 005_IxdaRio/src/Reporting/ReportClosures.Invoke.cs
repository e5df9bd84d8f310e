using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Folder;
using Vallavan.Graph;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.Reporting
{
  public static partial class NameResolutionReport
  {
    internal sealed partial class StatementBlockFolder
    {
      /// <summary>
      /// A block of two statements yields the findings of the first, then those of the second.
      /// </summary>
      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Statement, IEnumerable<NameResolutionResult>> first, Folded<Statement, IEnumerable<NameResolutionResult>> second, ImmutableArray<Position> positions) =>
        SeqModule.Append(first.Result, second.Result);
    }
  }

  public static partial class OnPremUsagesReport
  {
    internal sealed partial class UsageTupleToContextualMapper
    {
      /// <summary>
      /// The SPARQL tuple is (usage id, declaration id, object scoped); both ids are looked up in the forest.
      /// </summary>
      public override ContextualizedGraphUsage Invoke(Tuple<long, long, bool> usage) =>
        new ContextualizedGraphUsage(forest.Nodes[usage.Item2], forest.Nodes[usage.Item1], usage.Item3);
    }

    internal sealed partial class FlattenResultsState
    {
      /// <summary>
      /// Each usage becomes a (usage, declaration, object scoped) row of flat nodes, then the rows are sorted and written.
      /// </summary>
      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(Unit unitValue)
      {
        Tuple<FlatGraphNode, FlatGraphNode, bool>[] rows = new Tuple<FlatGraphNode, FlatGraphNode, bool>[results.Length];
        for (int i = 0; i < results.Length; i++)
          rows[i] = new Tuple<FlatGraphNode, FlatGraphNode, bool>(Flatten(results[i].UsageNode), Flatten(results[i].DeclarationNode), results[i].IsObjectScoped);
        progress.GoTo(2u, "Sorting usages");
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(new BindSortUsagesStep(options.SuspendSignal, new SortUsagesStep(options, progress, rows)));
      }

      /// <summary>
      /// Walks up the forest from the node: the module node and the object node above it give the module and object
      /// columns; the syntax node just below the object is the declaration.
      /// </summary>
      internal FlatGraphNode Flatten(GraphNode node)
      {
        GraphNode module = null, obj = null, declaration = node;
        GraphNode current = node;
        while (true)
        {
          if (current is GraphNode.Module)
            module = current;
          else if (current is GraphNode.Object)
            obj = current;
          else if (obj == null)
            declaration = current;
          if (!forest.Topology.Parents.TryGetValue(current.Id, out long parentId))
            break;
          current = forest.Nodes[parentId];
        }
        Guid moduleId = module is GraphNode.Module m ? m.moduleId : Guid.Empty;
        FSharpOption<Vallavan.Workspace.ModuleDefinition> definition = options.Symbols.TryGetModule(moduleId);
        GraphNode.Object o = obj as GraphNode.Object;
        GraphNode.Syntax d = declaration as GraphNode.Syntax;
        GraphNode.Syntax n = node as GraphNode.Syntax;
        return new FlatGraphNode(
          options.Symbols.TopologicalSortOrder(moduleId, Vallavan.Index.TopologicalDirection.TopDown),
          moduleId,
          definition != null ? definition.Value.Publisher : null,
          definition != null ? definition.Value.Name : null,
          definition != null ? definition.Value.Version : null,
          o != null ? o.objectType : default,
          o?.name,
          declaration.Label,
          d != null ? d.name : FSharpValueOption<string>.ValueNone,
          d != null ? d.position : FSharpValueOption<int>.ValueNone,
          node.Label,
          n != null ? n.name : FSharpValueOption<string>.ValueNone,
          n != null ? n.position : FSharpValueOption<int>.ValueNone);
      }
    }

    internal sealed partial class WriteUsageRowStep
    {
      /// <summary>
      /// Ends a row: after the usage and the declaration columns comes the object-scope flag, then the line break.
      /// </summary>
      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(Unit unitValue) =>
        ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
          Microsoft.FSharp.Control.FSharpAsync.AwaitTask(output.WriteAsync(isObjectScope ? "true" : "false")),
          new WriteLineStep(output));
    }
  }
}
