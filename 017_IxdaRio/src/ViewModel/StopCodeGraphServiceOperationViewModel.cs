using System;
using Vallavan.Basis;

namespace IxdaRio.ViewModel;

public class StopCodeGraphServiceOperationViewModel : CodeGraphOperationViewModel
{
  public Progress<ProgressInfo> Handler => new Progress<ProgressInfo>(n =>
  {
    this.Progress = n.Progress;
    // The report's title is the message shown with the progress.
    this.Title = n.Title;
  });
}
