/*
 * Orders graph triples using separate comparers for their property and node parts.
 */
using System.Collections.Generic;
using Vallavan.Basis.Graph;

namespace Vallavan.Index;

public sealed partial class TripleDumpComparer<Node, Prop> : Comparer<Triple<Node, Prop>>
{
    internal IComparer<Prop> propertyComparer;
    internal IComparer<Node> nodeComparer;
}
