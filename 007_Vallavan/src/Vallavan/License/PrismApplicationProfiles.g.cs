namespace Vallavan.License
{
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  
  [global::Microsoft.FSharp.Core.RequireQualifiedAccess()]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static class PrismApplicationProfiles
  {
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Vallavan.License.PrismApplicationProfile Development
    {
      get
      {
        return global::Vallavan.License.Internal.ProfileRegistry.Development;
      }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Vallavan.License.PrismApplicationProfile Standard
    {
      get
      {
        return global::Vallavan.License.Internal.ProfileRegistry.Standard;
      }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Vallavan.License.PrismApplicationProfile StandardTrial
    {
      get
      {
        return global::Vallavan.License.Internal.ProfileRegistry.StandardTrial;
      }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.License.PrismFeature> OfflineFeatureSet
    {
      get
      {
        return global::Vallavan.License.Internal.ProfileRegistry.OfflineFeatureSet;
      }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.License.PrismFeature> OfflineFeatureList
    {
      get
      {
        return global::Vallavan.License.Internal.ProfileRegistry.OfflineFeatureList;
      }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.License.PrismFeature> AllFeatureSet
    {
      get
      {
        return global::Vallavan.License.Internal.ProfileRegistry.AllFeatureSet;
      }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Vallavan.License.PrismApplicationProfile Community
    {
      get
      {
        return global::Vallavan.License.Internal.ProfileRegistry.Community;
      }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.License.PrismApplicationProfile> AllEndUser
    {
      get
      {
        return global::Vallavan.License.Internal.ProfileRegistry.AllEndUserProfiles;
      }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.License.PrismApplicationProfile> All
    {
      get
      {
        return global::Vallavan.License.Internal.ProfileRegistry.AllProfiles;
      }
    }
  }
}
