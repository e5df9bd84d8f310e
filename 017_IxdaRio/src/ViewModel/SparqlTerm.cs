using System;

namespace IxdaRio.ViewModel;

/// <summary>SPARQL texts of the code graph service page, each starting with the shared prefix block.</summary>
internal static class SparqlTerm
{
    /// <summary>DESCRIBE of one graph node, e.g. "DESCRIBE aln:42".</summary>
    internal static string describeQuery(long nodeId) =>
        string.Join(Environment.NewLine, Vallavan.Graph.RdfNamespaces.SparqlPrefixes, $"DESCRIBE aln:{nodeId}");

    /// <summary>DESCRIBE of the node and of every node that contains it (its syntax context up to the object).</summary>
    internal static string contextQuery(long nodeId) =>
        string.Join(Environment.NewLine, Vallavan.Graph.RdfNamespaces.SparqlPrefixes, $"DESCRIBE ?context WHERE {{ ?context :contains* aln:{nodeId} . }}");
}
