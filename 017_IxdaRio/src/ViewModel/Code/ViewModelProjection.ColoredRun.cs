using System.Windows.Documents;
using System.Windows.Media;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel
{
  public static partial class ViewModelProjection
  {
    /// <summary>A run of the text in the brush it is given.</summary>
    internal static FSharpFunc<SolidColorBrush, Run> ColoredRun(string text) =>
      FSharpFunc<SolidColorBrush, Run>.FromConverter(brush => new Run(text) { Foreground = brush });
  }
}
