/*
 * Holds stateless F# function objects. One maps a FindFlowsFeatureAttribute to its FlowDirection.
 * The others test a PrismFeature, either for a DeveloperFeatureAttribute on its union case or for
 * its IsEndUserFeature flag. Each class exposes a shared static Instance, so one object can be
 * handed to any code that takes the matching FSharpFunc.
 */
namespace FeatureFilters {
  internal static class FlowFeatureSelectors {
    [global::System.Serializable]
    internal sealed class FlowDirectionSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.License.FindFlowsFeatureAttribute,global::Vallavan.License.FlowDirection> {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal FlowDirectionSelector() { }

      public override global::Vallavan.License.FlowDirection Invoke(global::Vallavan.License.FindFlowsFeatureAttribute x) {
        // The result comes straight from the attribute's direction field through Value, with no
        // default supplied here, so that field must already hold a direction when this is called.
        return x.direction.Value;
      }

      internal static readonly global::FeatureFilters.FlowFeatureSelectors.FlowDirectionSelector Instance = new global::FeatureFilters.FlowFeatureSelectors.FlowDirectionSelector();
    }

    [global::System.Serializable]
    internal sealed class DeveloperOnlyFilter : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.License.PrismFeature,bool> {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DeveloperOnlyFilter() { }

      public override bool Invoke(global::Vallavan.License.PrismFeature elem) {
        // True exactly when the lookup finds the attribute on the feature's union case.
        return global::Vallavan.Basis.Reflection.TryGetUnionCaseAttribute<global::Vallavan.License.PrismFeature,global::Vallavan.License.DeveloperFeatureAttribute>(elem) is not null;
      }

      internal static readonly global::FeatureFilters.FlowFeatureSelectors.DeveloperOnlyFilter Instance = new global::FeatureFilters.FlowFeatureSelectors.DeveloperOnlyFilter();
    }

    [global::System.Serializable]
    internal sealed class EndUserOnlyFilter : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.License.PrismFeature,bool> {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal EndUserOnlyFilter() { }

      public override bool Invoke(global::Vallavan.License.PrismFeature elem) {
        return elem.IsEndUserFeature;
      }

      internal static readonly global::FeatureFilters.FlowFeatureSelectors.EndUserOnlyFilter Instance = new global::FeatureFilters.FlowFeatureSelectors.EndUserOnlyFilter();
    }
  }
}
