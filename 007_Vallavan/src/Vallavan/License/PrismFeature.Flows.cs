using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.License;

public sealed partial class PrismFeature
{
    /// <summary>True for the find-flows features (those marked with <see cref="FindFlowsFeatureAttribute"/>).</summary>
    public bool IsFindFlows => Reflection.TryGetUnionCaseAttribute<PrismFeature, FindFlowsFeatureAttribute>(this) != null;

    /// <summary>True for the find-usages features (FindObjectUsages to FindReportDataItemUsages).</summary>
    public bool IsFindUsages => Tag >= Tags.FindObjectUsages && Tag <= Tags.FindReportDataItemUsages;

    /// <summary>The flow direction of a find-flows feature; None for any other feature.</summary>
    public FSharpOption<FlowDirection> TryFindFlowsDirection
    {
        get
        {
            FSharpOption<FindFlowsFeatureAttribute> attribute = Reflection.TryGetUnionCaseAttribute<PrismFeature, FindFlowsFeatureAttribute>(this);
            return attribute != null && attribute.Value.direction.IsSome ? FSharpOption<FlowDirection>.Some(attribute.Value.direction.Value) : null;
        }
    }
}
