using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;


namespace Vallavan.Graph;
public static partial class FlowDetailExtensions
{
    /// <summary>
    /// The edge labels a flow of this detail walks: procedural flow and its two committing
    /// variants; a full flow adds the plain flow edges.
    /// </summary>
    public static FSharpList<EdgeLabel> Labels(FlowDetail detail) =>
        detail.IsProcedural
            ? ListModule.OfArray(new[] { EdgeLabel.ProceduralFlow, EdgeLabel.NonCommittingProceduralFlow, EdgeLabel.PossiblyCommittingProceduralFlow })
            : ListModule.OfArray(new[] { EdgeLabel.Flow, EdgeLabel.FlowAndProceduralFlow, EdgeLabel.ProceduralFlow, EdgeLabel.NonCommittingProceduralFlow, EdgeLabel.PossiblyCommittingProceduralFlow });

    internal static FSharpList<EdgeLabel> toEdgeLabelList(FlowDetail detail) => Labels(detail);

    /// <summary>
    /// Each edge label becomes the Al namespace URI followed by its literal, keeping the same order
    /// as the label list.
    /// </summary>
    public static FSharpList<Uri> FlowEdgeUris(this FlowDetail a) =>
        ListModule.Map(FuncConvert.FromFunc<EdgeLabel, Uri>(label =>
            new Uri(RdfNamespaces.Al.uri + SemanticMeta.EdgeLabels.Literal(label))), toEdgeLabelList(a));
}
