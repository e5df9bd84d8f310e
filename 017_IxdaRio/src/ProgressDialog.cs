/*
 * Holds two function objects bound to a progress dialog view model: one forwards each timer tick
 * to HandleTimeElapsed, ignoring the tick value, and one calls Cancel on the view model's cts.
 */
using Microsoft.FSharp.Core;

namespace IxdaRio
{
  internal static class ProgressDialog
  {
    internal sealed class TimeElapsedHandler
    {
      public IxdaRio.ViewModel.ProgressDialogViewModel viewModel;

      internal void Invoke(long _) {
        viewModel.HandleTimeElapsed();
      }
    }

    internal sealed class CancelCommand : FSharpFunc<object, Unit>
    {
      public IxdaRio.ViewModel.ProgressDialogViewModel viewModel;

      public override Unit Invoke(object _) {
        viewModel.cts.Cancel();
        return null;
      }
    }
  }
}
