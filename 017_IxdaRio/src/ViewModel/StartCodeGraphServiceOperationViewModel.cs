using System;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace IxdaRio.ViewModel;

public class StartCodeGraphServiceOperationViewModel : CodeGraphOperationViewModel
{
  public Progress<ProgressInfo> Handler => new(n =>
    {
      // Counts are shown one higher, so a count of 0 appears as 1.
      this.Progress = n.IsIndex
        ? ProgressIndex.NewIndex(n.AsIndex.Item.value, n.AsIndex.Item.maxValue)
        : ProgressIndex.NewCount((uint)n.AsCount.Item + 1);

      // Only the first count report, item 0, carries the message shown.
      if (n.IsCount && n.AsCount.Item == 0)
      {
        this.Message = n.AsCount.Label.ValueOrDefault;
      }
    });
}
