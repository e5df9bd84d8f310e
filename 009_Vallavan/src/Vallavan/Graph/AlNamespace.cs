using System;
using Microsoft.FSharp.Core;


namespace Vallavan.Graph;
using static Vallavan.Graph.SemanticMeta;


/// Al-specific namespace info (for 'al:' terms in Turtle)
[RequireQualifiedAccess]
public static class AlNamespace
{
    /// <summary>
    /// Same URI construction as FlowEdgeUris, so both yield identical URIs for one label.
    /// </summary>
    public static Uri ofEdge(EdgeLabel label) => new Uri(RdfNamespaces.Al.uri + EdgeLabels.Literal(label));
}
