namespace Vallavan.License
{
  using System.Linq;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  
  [global::Microsoft.FSharp.Core.AutoOpen()]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static class FlowDirectionTypeExtensions
  {
    [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] {1, 0})]
    public static string DirectionKeyword(global::Vallavan.License.FlowDirection c) {
      switch (c)
      {
        case global::Vallavan.License.FlowDirection.In:
          return "to";
        case global::Vallavan.License.FlowDirection.Out:
          return "from";
        default:
          throw new global::Microsoft.FSharp.Core.MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\License\\PrismFeature.fs", 42, 18);
      }
    }
  }
}
