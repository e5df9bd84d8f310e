/*
 * Builds sequences over a graph keyed by an int source id, where each dependency type maps to a
 * set of ObjectGraphNode targets. Edges reach the callbacks as (int, dependency type, node)
 * tuples. Each method returns a GraphSequences sequence object holding the graph, the source and
 * the callbacks.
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
internal abstract class UsingsImpl
{
  /// <summary>
  /// The chooser yields a value for an edge by returning one and skips the edge by returning an
  /// empty value option. A null dependencyType means the optional argument was omitted.
  /// </summary>
  internal static IEnumerable<TResult> Choose<TResult>(
    FrozenDictionary<int, FrozenDictionary<ObjectDependencyType, FrozenSet<ObjectGraphNode>>> graph, 
    int source,
    [InlineIfLambda] FSharpFunc<Tuple<int, ObjectDependencyType, ObjectGraphNode>, FSharpValueOption<TResult>> chooser,
    [OptionalArgument] FSharpOption<ObjectDependencyType> dependencyType)
  {
    return new GraphSequences.ChooseSequence<TResult>(graph, source, chooser, dependencyType, default, default, null, null, null, 0, default);
  }

  /// <summary>
  /// filter selects the edge tuples to keep, and map converts each kept tuple into a TResult. This
  /// is the two-step form of Choose.
  /// </summary>
  internal static IEnumerable<TResult> Search<TResult>(
    FrozenDictionary<int, FrozenDictionary<ObjectDependencyType, FrozenSet<ObjectGraphNode>>> graph, 
    int source,
    [InlineIfLambda] FSharpFunc<Tuple<int, ObjectDependencyType, ObjectGraphNode>, bool> filter,
    [InlineIfLambda] FSharpFunc<Tuple<int, ObjectDependencyType, ObjectGraphNode>, TResult> map,
    [OptionalArgument] FSharpOption<ObjectDependencyType> dependencyType)
  {
    return new GraphSequences.EdgeFilterMapSequence<TResult>(graph, source, filter, map, dependencyType, default, default, null, null, null, 0, default);
  }
}
