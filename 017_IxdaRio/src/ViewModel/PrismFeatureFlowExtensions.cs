/*
 * Maps a usage-search feature and a flow direction to the matching flow-search feature, as an F#
 * option. Procedure and trigger usages have flows in both directions; return and text-constant
 * usages have only incoming flows.
 */
using Microsoft.FSharp.Core;
using Vallavan.License;

namespace IxdaRio.ViewModel;

public static class PrismFeatureFlowExtensions
{
    /// <summary>The find-flows feature that follows the usages of <paramref name="feature" /> in
    /// <paramref name="direction" />; None where no flow search of that kind exists.</summary>
    public static FSharpOption<PrismFeature> TryToFlow(this PrismFeature feature, FlowDirection direction)
    {
        PrismFeature flow = null;
        // For example, FindTriggerUsages with Out gives FindFlowsFromTrigger, while
        // FindReturnUsages with Out matches no branch and leaves flow null.
        if (feature.Equals(PrismFeature.FindProcedureUsages))
            flow = direction == FlowDirection.Out ? PrismFeature.FindFlowsFromProcedure : PrismFeature.FindFlowsToProcedure;
        else if (feature.Equals(PrismFeature.FindTriggerUsages))
            flow = direction == FlowDirection.Out ? PrismFeature.FindFlowsFromTrigger : PrismFeature.FindFlowsToTrigger;
        else if (feature.Equals(PrismFeature.FindReturnUsages) && direction == FlowDirection.In)
            flow = PrismFeature.FindFlowsToReturn;
        else if (feature.Equals(PrismFeature.FindTextConstantUsages) && direction == FlowDirection.In)
            flow = PrismFeature.FindFlowsToTextConstant;
        // A null option is how F# represents None, so callers see None when no branch matched.
        return flow == null ? null : FSharpOption<PrismFeature>.Some(flow);
    }
}
