using System;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis.Tasks
{
  public static partial class Tasks
  {
    /// <summary>
    /// Waits without blocking for the task or the timeout, whichever comes first, and folds the
    /// outcome into a TaskProbe: Timeout, Exception (a fault or a cancellation) or Ok.
    /// </summary>
    public static async Task<Tasks.TaskProbe<TResult>> WaitWithTimeoutTask<TResult>(Task<TResult> @this, TimeSpan timeout)
    {
      var finished = await Task.WhenAny(@this, Task.Delay(timeout)).ConfigureAwait(false);
      if (finished != @this)
        return Tasks.TaskProbe<TResult>.NewTimeout(timeout);
      if (@this.IsFaulted)
        return Tasks.TaskProbe<TResult>.NewException(@this.Exception);
      if (@this.IsCanceled)
        return Tasks.TaskProbe<TResult>.NewException(new TaskCanceledException(@this));
      return Tasks.TaskProbe<TResult>.NewOk(@this.Result);
    }
  }
}
