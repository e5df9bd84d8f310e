/*
 * Rebuilds graphs from their edge lists. Update rewrites this graph in place, Map and Inverse
 * build a new one, and the formatting overload renders each edge on its own line.
 */
using System.Linq;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis.Graph;

public sealed partial class MutableDirectedLabeledGraph<Node, Prop>
{
  public void Update(FSharpFunc<Triple<Node, Prop>, Triple<Node, Prop>> selector)
  {
    // ToArray materializes every mapped edge before the indexes are cleared. SequentialTriples
    // reads Outgoing lazily, so clearing first would leave nothing to map. Edges mapped to the
    // same triple collapse into one.
    var triples = SequentialTriples().Select(selector.Invoke).ToArray();

    Outgoing.Clear();
    Incoming.Clear();
    foreach (var triple in triples)
      link(triple.subjectNode, triple.propertyValue, triple.objectNode);
  }

  /// <summary>
  /// Swaps the subject and object of every edge, so the new graph's Outgoing matches this graph's
  /// Incoming.
  /// </summary>
  public MutableDirectedLabeledGraph<Node, Prop> Inverse =>
    Map(FuncConvert.FromFunc<Triple<Node, Prop>, Triple<Node, Prop>>(
      t => new Triple<Node, Prop>(t.objectNode, t.propertyValue, t.subjectNode)));

  /// <summary>
  /// A new graph with the same comparers holding every edge of this one passed through selector.
  /// </summary>
  public MutableDirectedLabeledGraph<Node, Prop> Map(FSharpFunc<Triple<Node, Prop>, Triple<Node, Prop>> selector)
  {
    // The new outer indexes use nodeEq regardless of which comparer this graph's own dictionaries
    // were built with.
    var result = new MutableDirectedLabeledGraph<Node, Prop>(propEq, nodeEq, tripleEq,
      new System.Collections.Generic.Dictionary<Node, System.Collections.Generic.Dictionary<Prop, System.Collections.Generic.HashSet<Node>>>(nodeEq),
      new System.Collections.Generic.Dictionary<Node, System.Collections.Generic.Dictionary<Prop, System.Collections.Generic.HashSet<Node>>>(nodeEq));
    foreach (var t in SequentialTriples().Select(selector.Invoke).ToArray())
      result.link(t.subjectNode, t.propertyValue, t.objectNode);
    return result;
  }

  /// <summary>
  /// One line per edge, each made by format from the printed source, property and target.
  /// </summary>
  public string ToString(FSharpFunc<Node, string> nodeToString, FSharpFunc<Prop, string> propToString, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> format) =>
    System.String.Join(System.Environment.NewLine, SequentialTriples().Select(t =>
      format.Invoke(nodeToString.Invoke(t.subjectNode)).Invoke(propToString.Invoke(t.propertyValue)).Invoke(nodeToString.Invoke(t.objectNode))));
}
