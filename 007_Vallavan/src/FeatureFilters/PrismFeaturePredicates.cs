/*
 * Defines four F# function objects over PrismFeature, each reached through its static Instance so
 * no new object is built per use. The two developer classes answer whether a feature's union case
 * is tagged with DeveloperFeatureAttribute, and the two end-user classes answer from the feature's
 * own IsEndUserFeature property.
 */
namespace FeatureFilters;

using Vallavan.License;

internal static class PrismFeaturePredicates
{
  [System.Serializable]
  internal sealed class DeveloperFeaturePredicate : Microsoft.FSharp.Core.FSharpFunc<Vallavan.License.PrismFeature, bool>
  {
    [System.Diagnostics.DebuggerNonUserCode()]
    internal DeveloperFeaturePredicate() { }

    /// <summary>
    /// The is { } pattern turns the lookup into a bool: any non-null result gives true, and null
    /// gives false.
    /// </summary>
    public override bool Invoke(PrismFeature elem) => Vallavan.Basis.Reflection.TryGetUnionCaseAttribute<PrismFeature, DeveloperFeatureAttribute>(elem) is { } x;

    internal static readonly DeveloperFeaturePredicate Instance = new();
  }

  [System.Serializable]
  internal sealed class DeveloperFeatureFilter : Microsoft.FSharp.Core.FSharpFunc<PrismFeature, bool>
  {
    [System.Diagnostics.DebuggerNonUserCode()]
    internal DeveloperFeatureFilter() { }

    /// <summary>
    /// Runs the same attribute test as DeveloperFeaturePredicate, so both return the same answer
    /// for every feature.
    /// </summary>
    public override bool Invoke(PrismFeature elem) => Vallavan.Basis.Reflection.TryGetUnionCaseAttribute<PrismFeature, DeveloperFeatureAttribute>(elem) is { } x;

    internal static readonly DeveloperFeatureFilter Instance = new();
  }

  [System.Serializable]
  internal sealed class EndUserFeaturePredicate : Microsoft.FSharp.Core.FSharpFunc<PrismFeature, bool>
  {
    [System.Diagnostics.DebuggerNonUserCode()]
    internal EndUserFeaturePredicate() { }

    public override bool Invoke(PrismFeature elem) => elem.IsEndUserFeature;

    internal static readonly EndUserFeaturePredicate Instance = new();
  }

  [System.Serializable]
  internal sealed class EndUserFeatureFilter : Microsoft.FSharp.Core.FSharpFunc<PrismFeature, bool>
  {
    [System.Diagnostics.DebuggerNonUserCode()]
    internal EndUserFeatureFilter() { }

    /// <summary>
    /// Reads the flag directly, just as EndUserFeaturePredicate does.
    /// </summary>
    public override bool Invoke(PrismFeature f) => f.IsEndUserFeature;

    internal static readonly EndUserFeatureFilter Instance = new();
  }
}
