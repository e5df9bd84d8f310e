using System.Linq;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis.Graph;

public sealed partial class MutableDirectedLabeledGraph<Node, Prop>
{
  public void Update(FSharpFunc<Triple<Node, Prop>, Triple<Node, Prop>> selector)
  {
    // Materialize every rewritten triple before clearing, because SequentialTriples enumerates
    // Outgoing lazily and would read the cleared indexes.
    var triples = SequentialTriples().Select(selector.Invoke).ToArray();

    Outgoing.Clear();
    Incoming.Clear();
    foreach (var triple in triples)
      link(triple.subjectNode, triple.propertyValue, triple.objectNode);
  }

  /// <summary>
  /// Swaps subject and object of every edge, so Outgoing of the result holds what Incoming held
  /// here.
  /// </summary>
  public MutableDirectedLabeledGraph<Node, Prop> Inverse =>
    Map(FuncConvert.FromFunc<Triple<Node, Prop>, Triple<Node, Prop>>(
      t => new Triple<Node, Prop>(t.objectNode, t.propertyValue, t.subjectNode)));
}
