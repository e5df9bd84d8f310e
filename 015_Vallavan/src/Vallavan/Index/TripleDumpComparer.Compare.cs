/*
 * Orders graph triples for a dump by subject, then property, then object, using the node comparer
 * for both subjects and objects and the property comparer for properties.
 */
using System.Collections.Generic;
using Vallavan.Basis.Graph;

namespace Vallavan.Index;

public sealed partial class TripleDumpComparer<Node, Prop>
{
    public TripleDumpComparer(IComparer<Node> nodeComparer, IComparer<Prop> propertyComparer)
    {
        this.nodeComparer = nodeComparer;
        this.propertyComparer = propertyComparer;
    }

    /// <summary>Orders triples by subject, then property, then object, so a dump lists each subject's edges together.</summary>
    public override int Compare(Triple<Node, Prop> x, Triple<Node, Prop> y)
    {
        // The same triple twice, or two nulls, compares equal here, before either null check runs.
        if (ReferenceEquals(x, y)) return 0;
        // A null triple sorts before any non-null triple.
        if (x is null) return -1;
        if (y is null) return 1;
        int c = nodeComparer.Compare(x.Subject, y.Subject);
        if (c != 0) return c;
        c = propertyComparer.Compare(x.Property, y.Property);
        return c != 0 ? c : nodeComparer.Compare(x.Object, y.Object);
    }
}
