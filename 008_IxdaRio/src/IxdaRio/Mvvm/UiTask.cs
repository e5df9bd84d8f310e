using System;
using System.Threading.Tasks;

namespace IxdaRio.Mvvm
{
    public static class UiTask
    {
        /// <summary>
        /// Set to delegate exceptions ignored by <see cref="Forget(Task)"/> to.
        /// </summary>
        public static Action<Exception> ReportException { get; set; }


        /// <summary>
        /// Without ReportException the filter fails, so the exception escapes this async void
        /// method to the synchronization context.
        /// </summary>
        public static async void Forget(this Task task)
        {
            try
            {
                await task;
            }
            catch (Exception exception) when (ReportException is { } report)
            {
                report(exception);
            }
        }
    }
}
