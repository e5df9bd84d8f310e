/*
 * Supplies reusable F# function objects that classify PrismFeature values as true or false. Two of
 * them report whether a feature's union case carries DeveloperFeatureAttribute, looking it up
 * through Vallavan.Basis.Reflection.TryGetUnionCaseAttribute; the other two return the feature's
 * own IsEndUserFeature flag. Each class is sealed, has no instance fields, and keeps no state
 * between calls, so one shared Instance can be passed wherever an FSharpFunc<PrismFeature, bool>
 * is expected, any number of times and in any order.
 */
namespace FeatureFilters {
  internal static class FeaturePredicates {
    [global::System.Serializable]
    internal sealed class DeveloperFeatureFilter : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.License.PrismFeature,bool> {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DeveloperFeatureFilter() { }

      public override bool Invoke(global::Vallavan.License.PrismFeature elem) {
        // A non-null attribute means the case is marked and gives true; a null lookup result maps
        // to false.
        return global::Vallavan.Basis.Reflection.TryGetUnionCaseAttribute<global::Vallavan.License.PrismFeature,global::Vallavan.License.DeveloperFeatureAttribute>(elem) is not null;
      }

      /// <summary>
      /// Created once when the type is initialized, so callers share this object instead of
      /// allocating a new function object for each use.
      /// </summary>
      internal static readonly global::FeatureFilters.FeaturePredicates.DeveloperFeatureFilter Instance = new global::FeatureFilters.FeaturePredicates.DeveloperFeatureFilter();
    }

    [global::System.Serializable]
    internal sealed class DeveloperFeatureAttributeFilter : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.License.PrismFeature,bool> {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DeveloperFeatureAttributeFilter() { }

      public override bool Invoke(global::Vallavan.License.PrismFeature elem) {
        // Uses the same lookup as DeveloperFeatureFilter, so the two predicates agree for every
        // feature.
        return global::Vallavan.Basis.Reflection.TryGetUnionCaseAttribute<global::Vallavan.License.PrismFeature,global::Vallavan.License.DeveloperFeatureAttribute>(elem) is not null;
      }

      internal static readonly global::FeatureFilters.FeaturePredicates.DeveloperFeatureAttributeFilter Instance = new global::FeatureFilters.FeaturePredicates.DeveloperFeatureAttributeFilter();
    }

    [global::System.Serializable]
    internal sealed class EndUserFeatureFilter : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.License.PrismFeature,bool> {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal EndUserFeatureFilter() { }

      public override bool Invoke(global::Vallavan.License.PrismFeature elem) {
        return elem.IsEndUserFeature;
      }

      internal static readonly global::FeatureFilters.FeaturePredicates.EndUserFeatureFilter Instance = new global::FeatureFilters.FeaturePredicates.EndUserFeatureFilter();
    }

    [global::System.Serializable]
    internal sealed class EndUserFeatureCheck : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.License.PrismFeature,bool> {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal EndUserFeatureCheck() { }

      public override bool Invoke(global::Vallavan.License.PrismFeature f) {
        return f.IsEndUserFeature;
      }

      internal static readonly global::FeatureFilters.FeaturePredicates.EndUserFeatureCheck Instance = new global::FeatureFilters.FeaturePredicates.EndUserFeatureCheck();
    }
  }
}
