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
