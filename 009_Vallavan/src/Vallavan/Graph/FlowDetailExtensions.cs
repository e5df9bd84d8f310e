using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;


namespace Vallavan.Graph;
public static partial class FlowDetailExtensions
{
    /// <summary>
    /// Each edge label becomes the Al namespace URI followed by its literal, keeping the same order
    /// as the label list.
    /// </summary>
    public static FSharpList<Uri> FlowEdgeUris(this FlowDetail a) =>
        ListModule.Map(FuncConvert.FromFunc<EdgeLabel, Uri>(label =>
            new Uri(RdfNamespaces.Al.uri + SemanticMeta.EdgeLabels.Literal(label))), toEdgeLabelList(a));
}
