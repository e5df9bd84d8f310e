/*
 * Lazily yields mapped results for the direct outgoing edges of one source node, in a graph keyed
 * by node and then by edge property, keeping only the edges the filter accepts. Only one level is
 * searched.
 */
using Vallavan.Basis;

namespace Vallavan.Basis.Graph;

#nullable disable
internal static class MutableDependencyGraphImpl {
  internal static global::System.Collections.Generic.IEnumerable<result> search<node, prop, result>(global::System.Collections.Generic.Dictionary<node, global::System.Collections.Generic.Dictionary<prop, global::System.Collections.Generic.HashSet<node>>> graph, node source, [global::Microsoft.FSharp.Core.InlineIfLambdaAttribute] global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<node, prop, node>, bool> filter, [global::Microsoft.FSharp.Core.InlineIfLambdaAttribute] global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<node, prop, node>, result> map) {
    global::System.Collections.Generic.Dictionary<prop, global::System.Collections.Generic.HashSet<node>> edges;
    // A source with no entry yields an empty sequence rather than throwing.
    if (!graph.TryGetValue(source, out edges))
      yield break;
    foreach (global::System.Collections.Generic.KeyValuePair<prop, global::System.Collections.Generic.HashSet<node>> keyValuePair in edges) {
      foreach (node target in keyValuePair.Value) {
        // Each edge becomes a (source, property, target) tuple, and map runs only on edges the
        // filter accepts.
        if (filter.Invoke(new global::System.Tuple<node, prop, node>(source, keyValuePair.Key, target)))
          yield return map.Invoke(new global::System.Tuple<node, prop, node>(source, keyValuePair.Key, target));
      }
    }
  }
}
