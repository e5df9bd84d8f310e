using System;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace IxdaRio.ViewModel;

public class StartCodeGraphServiceOperationViewModel : CodeGraphOperationViewModel
{
  public Progress<ProgressInfo> Handler => new(n =>
    {
      this.Progress = n.Progress;
      // The report's title is the message shown with the progress.
      this.Title = n.Title;
    });
}
