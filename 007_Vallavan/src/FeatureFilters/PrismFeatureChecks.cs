/*
 * Supplies F# function objects that classify a PrismFeature, for use where an FSharpFunc predicate
 * is expected. One tests whether the feature's union case carries DeveloperFeatureAttribute, and
 * the other reads its IsEndUserFeature flag; each keeps one static Instance.
 */
namespace FeatureFilters;

using Vallavan.License;

internal static class PrismFeatureChecks
{
  [System.Serializable]
  internal sealed class DeveloperFeatureCheck : Microsoft.FSharp.Core.FSharpFunc<PrismFeature, bool>
  {
    [System.Diagnostics.DebuggerNonUserCode()]
    internal DeveloperFeatureCheck() { }

    /// <summary>
    /// True when the attribute lookup gives a non-null result, false when it gives null.
    /// </summary>
    public override bool Invoke(PrismFeature elem) => Vallavan.Basis.Reflection.TryGetUnionCaseAttribute<PrismFeature, DeveloperFeatureAttribute>(elem) is { } x;

    internal static readonly DeveloperFeatureCheck Instance = new();
  }

  [System.Serializable]
  internal sealed class EndUserFeatureCheck : Microsoft.FSharp.Core.FSharpFunc<PrismFeature, bool>
  {
    [System.Diagnostics.DebuggerNonUserCode()]
    internal EndUserFeatureCheck() { }

    public override bool Invoke(PrismFeature elem) => elem.IsEndUserFeature;

    internal static readonly EndUserFeatureCheck Instance = new();
  }
}
