/*
 * Builds the fixed application profiles once, in the static constructor of ProfileRegistry, and
 * keeps them in read-only fields that PrismApplicationProfiles returns through its properties.
 * Each profile pairs an edition and a trial flag with a set of features. The developer profile
 * gets every PrismFeature case, the two standard profiles get the end-user features, and the
 * community profile gets two named ones. FeaturePredicates packages feature tests as F# function
 * objects that hold no state, and each exposes one shared Instance.
 */
namespace Vallavan.License.Internal
{
  using System;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  using Vallavan.Basis;
  using Vallavan.License;
  
  internal static class ProfileRegistry
  {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.License.PrismApplicationProfile Development;
    
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.License.PrismApplicationProfile Standard;
    
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.License.PrismApplicationProfile StandardTrial;
    
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.License.PrismFeature> OfflineFeatureSet;
    
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.License.PrismFeature> OfflineFeatureList;
    
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.License.PrismFeature> AllFeatureSet;
    
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.License.PrismApplicationProfile Community;
    
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.License.PrismApplicationProfile> AllEndUserProfiles;
    
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.License.PrismApplicationProfile> AllProfiles;
    
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static int ProfileCounter;
    /// <summary>
    /// Keep these assignments in this order. Several later lines read earlier results back through
    /// PrismApplicationProfiles getters, which return these same fields. A read placed before its
    /// assignment would find the field still null while this constructor runs.
    /// </summary>
    static ProfileRegistry() {
      // Development gets every PrismFeature case found by reflection, so a new case joins it with
      // no change here; its edition is Developer and it is not a trial.
      global::Vallavan.License.Internal.ProfileRegistry.Development = new global::Vallavan.License.PrismApplicationProfile(global::Vallavan.License.ProfileEdition.Developer, false, new global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.License.PrismFeature>(global::Vallavan.Basis.Reflection.GetAllUnionCases<global::Vallavan.License.PrismFeature>()));
      // Standard is a non-trial Standard edition whose features are PrismFeature.AllEndUser.
      global::Vallavan.License.Internal.ProfileRegistry.Standard = new global::Vallavan.License.PrismApplicationProfile(global::Vallavan.License.ProfileEdition.Standard, false, global::Vallavan.License.PrismFeature.AllEndUser);
      // This one-element list holds OfflineUsage. The next line builds a set from it through the
      // PrismApplicationProfiles getter, so this line must run first.
      global::Vallavan.License.Internal.ProfileRegistry.OfflineFeatureList = global::Microsoft.FSharp.Collections.FSharpList<PrismFeature>.Cons(global::Vallavan.License.PrismFeature.OfflineUsage, global::Microsoft.FSharp.Collections.FSharpList<PrismFeature>.Empty);
      global::Vallavan.License.Internal.ProfileRegistry.OfflineFeatureSet = new global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.License.PrismFeature>(global::Vallavan.License.PrismApplicationProfiles.OfflineFeatureList);
      // The trial keeps the Standard edition and differs from Standard only by its trial flag and
      // its feature set.
      global::Vallavan.License.ProfileEdition edition = global::Vallavan.License.ProfileEdition.Standard;
      bool isTrial = true;
      global::Vallavan.License.Internal.ProfileRegistry.AllFeatureSet = global::Vallavan.License.PrismFeature.AllEndUser;
      // Set difference: the end-user features minus OfflineFeatureSet. The trial therefore has
      // every feature Standard has except OfflineUsage.
      global::Vallavan.License.Internal.ProfileRegistry.StandardTrial = new global::Vallavan.License.PrismApplicationProfile(edition, isTrial, global::Vallavan.License.PrismApplicationProfiles.AllFeatureSet - global::Vallavan.License.PrismApplicationProfiles.OfflineFeatureSet);
      // Community names its two features explicitly, so new features never join it on their own.
      global::Vallavan.License.Internal.ProfileRegistry.Community = new global::Vallavan.License.PrismApplicationProfile(global::Vallavan.License.ProfileEdition.Community, false, new global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.License.PrismFeature>(new global::Vallavan.License.PrismFeature[] { global::Vallavan.License.PrismFeature.FindParameterUsages, global::Vallavan.License.PrismFeature.FindVariableUsages }));
      // End-user profiles come in the order Standard, StandardTrial, Community, and each one is
      // read back from a field assigned above.
      global::Vallavan.License.Internal.ProfileRegistry.AllEndUserProfiles = global::Microsoft.FSharp.Collections.FSharpList<PrismApplicationProfile>.Cons(global::Vallavan.License.PrismApplicationProfiles.Standard, global::Microsoft.FSharp.Collections.FSharpList<PrismApplicationProfile>.Cons(global::Vallavan.License.PrismApplicationProfiles.StandardTrial, global::Microsoft.FSharp.Collections.FSharpList<PrismApplicationProfile>.Cons(global::Vallavan.License.PrismApplicationProfiles.Community, global::Microsoft.FSharp.Collections.FSharpList<PrismApplicationProfile>.Empty)));
      // Prepends Development to the end-user list, giving four profiles with Development first.
      global::Vallavan.License.Internal.ProfileRegistry.AllProfiles = global::Microsoft.FSharp.Collections.FSharpList<PrismApplicationProfile>.Cons(global::Vallavan.License.PrismApplicationProfiles.Development, global::Vallavan.License.PrismApplicationProfiles.AllEndUser);
    }
  }
  
  internal static class FeaturePredicates
  {
    /// <summary>
    /// True when the reflection lookup of DeveloperFeatureAttribute on the feature's union case
    /// returns non-null; DeveloperOnlyFeatureTest below runs the same test.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class DeveloperFeatureTest : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.License.PrismFeature, bool>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal DeveloperFeatureTest() {
      }
      
      public override bool Invoke(global::Vallavan.License.PrismFeature   feature) {
        return (global::System.Object)global::Vallavan.Basis.Reflection.TryGetUnionCaseAttribute<global::Vallavan.License.PrismFeature, global::Vallavan.License.DeveloperFeatureAttribute>(feature) != null;
      }
      
      /// <summary>
      /// The test holds no state, so one shared instance serves every caller that needs it as an F#
      /// function.
      /// </summary>
      internal static readonly global::Vallavan.License.Internal.FeaturePredicates.DeveloperFeatureTest Instance = new global::Vallavan.License.Internal.FeaturePredicates.DeveloperFeatureTest();
    }
    
    /// <summary>
    /// Runs the same attribute check as DeveloperFeatureTest, under a separate type with its own
    /// Instance.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class DeveloperOnlyFeatureTest : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.License.PrismFeature, bool>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal DeveloperOnlyFeatureTest() {
      }
      
      public override bool Invoke(global::Vallavan.License.PrismFeature   feature) {
        return (global::System.Object)global::Vallavan.Basis.Reflection.TryGetUnionCaseAttribute<global::Vallavan.License.PrismFeature, global::Vallavan.License.DeveloperFeatureAttribute>(feature) != null;
      }
      
      internal static readonly global::Vallavan.License.Internal.FeaturePredicates.DeveloperOnlyFeatureTest Instance = new global::Vallavan.License.Internal.FeaturePredicates.DeveloperOnlyFeatureTest();
    }
    
    /// <summary>
    /// Passes exactly the features whose IsEndUserFeature property is true; EndUserFeatureCheck
    /// below runs the same test.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class EndUserFeatureTest : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.License.PrismFeature, bool>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal EndUserFeatureTest() {
      }
      
      public override bool Invoke(global::Vallavan.License.PrismFeature   feature) {
        return feature.IsEndUserFeature;
      }
      
      /// <summary>
      /// One shared instance, since the test keeps no state between calls.
      /// </summary>
      internal static readonly global::Vallavan.License.Internal.FeaturePredicates.EndUserFeatureTest Instance = new global::Vallavan.License.Internal.FeaturePredicates.EndUserFeatureTest();
    }
    
    [global::System.Serializable()]
    internal sealed class EndUserFeatureCheck : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.License.PrismFeature, bool>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal EndUserFeatureCheck() {
      }
      
      public override bool Invoke(global::Vallavan.License.PrismFeature   f) {
        return f.IsEndUserFeature;
      }
      
      /// <summary>
      /// One shared instance, since the test keeps no state between calls.
      /// </summary>
      internal static readonly global::Vallavan.License.Internal.FeaturePredicates.EndUserFeatureCheck Instance = new global::Vallavan.License.Internal.FeaturePredicates.EndUserFeatureCheck();
    }
  }
}
