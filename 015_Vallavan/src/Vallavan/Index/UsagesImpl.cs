/*
 * Starts sequences over a graph keyed by ObjectGraphNode, where each node maps dependency types to
 * sets of int ids. Each edge reaches the caller's callbacks as an (int, dependency type, node)
 * tuple. Both methods only construct a GraphSequences sequence object that carries the graph,
 * source, callbacks and optional dependency type.
 */
using System;
using Vallavan.ALParser.Common;
using Microsoft.FSharp.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using Microsoft.FSharp.Control;
using System.Collections.Frozen;
using GraphTraversal;

namespace Vallavan.Index;

[Serializable]
[AbstractClass]
[CompilationMapping(SourceConstructFlags.ObjectType)]
internal abstract class UsagesImpl
{
  /// <summary>
  /// The chooser returns a value option: a value is yielded, and an empty option drops that edge.
  /// </summary>
  internal static IEnumerable<TResult> Choose<TResult>(
    FrozenDictionary<ObjectGraphNode, FrozenDictionary<ObjectDependencyType, FrozenSet<int>>> graph, 
    ObjectGraphNode source,
    [InlineIfLambda] FSharpFunc<Tuple<int, ObjectDependencyType, ObjectGraphNode>, FSharpValueOption<TResult>> chooser,
    [OptionalArgument] FSharpOption<ObjectDependencyType> dependencyType)
  {
    return new GraphSequences.NodeEdgeChooserSequence<TResult>(graph, source, chooser, dependencyType, default, default, null, null, null, 0, default);
  }

  /// <summary>
  /// Splits the chooser's job in two: filter decides which edge tuples pass, and map turns each
  /// passing tuple into a Result.
  /// </summary>
  internal static IEnumerable<Result> Search<Result>(
    FrozenDictionary<ObjectGraphNode, FrozenDictionary<ObjectDependencyType, FrozenSet<int>>> graph, 
    ObjectGraphNode source,
    [InlineIfLambda] FSharpFunc<Tuple<int, ObjectDependencyType, ObjectGraphNode>, bool> filter,
    [InlineIfLambda] FSharpFunc<Tuple<int, ObjectDependencyType, ObjectGraphNode>, Result> map,
    [OptionalArgument] FSharpOption<ObjectDependencyType> dependencyType)
  {
    // dependencyType is forwarded unchanged; null stands for an omitted argument.
    return new GraphSequences.NodeEdgeFilterMapSequence<Result>(graph, source, filter, map, dependencyType, default, default, null, null, null, 0, default);
  }
}
