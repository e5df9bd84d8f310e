/*
 * Helpers for ending the process: an exit command, a background loop that keeps the dispatcher
 * processing idle-priority work, and a failsafe that forces exit after Timeout in end-user
 * environments or otherwise shows a shutdown window. Forced exit logs a trace event, flushes
 * telemetry and then calls Environment.Exit with code 5 from the finally block, so the process
 * ends even if flushing throws.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using CommunityToolkit.Mvvm.Input;

using Vallavan.Basis;
using IxdaRio.Windows;

namespace IxdaRio.Helpers
{
    public static class ShutdownHelper
    {
        private static readonly ATrace trace = Tracers.atrace(nameof(ShutdownHelper));

        public static TimeSpan Timeout => TimeSpan.FromSeconds(5);

        /// <summary>
        /// Each read creates a new command; its parameter is ignored.
        /// </summary>
        public static ICommand ExitCommand => new RelayCommand<object?>(_ => Exit());

        /// <summary>
        /// Force termination after flushing already-buffered telemetry.
        /// </summary>
        private static void Exit()
        {
            try
            {
                // The activity is disposed at once, so it records just this single event.
                using (Activity? ignored = trace.Info("ForceExitAfterTimeout"))
                {
                }
                TelemetryHost.flush(Application.Current);
            }
            finally
            {
                Environment.Exit(5);
            }
        }

        public static void EngageDispatcherProcessing(CancellationToken cancellationToken)
        {
            // Every 25 ms queues an empty ApplicationIdle operation and awaits it, so the loop
            // advances only after the dispatcher has worked through higher-priority items;
            // cancellation ends the loop by throwing inside the discarded task.
            _ = Task.Run(async () =>
            {
                using var timer = new PeriodicTimer(TimeSpan.FromMilliseconds(25));
                while (await timer.WaitForNextTickAsync(cancellationToken))
                {
                    await Application.Current.Dispatcher.InvokeAsync(() => { }, DispatcherPriority.ApplicationIdle);
                }
            }, cancellationToken);
        }

        public static void Failsafe()
        {
            if (PrismEnv.IsPotentialEndUserEnvironment)
            {
                // Fire-and-forget: Exit runs after Timeout unless the process has ended first.
                _ = Task.Run(async () =>
                {
                    await Task.Delay(Timeout);
                    Exit();
                });
            }
            else
            {
                new ShutdownWindow().Show();
            }
        }

        public static void TestFailsafe()
        {
            if (!PrismEnv.IsPotentialEndUserEnvironment)
            {
                using Activity? ignored = trace.Info(nameof(TestFailsafe));
                // Blocks the calling thread indefinitely, and only outside end-user environments.
                Task.Delay(System.Threading.Timeout.InfiniteTimeSpan).Wait();
            }
        }
    }
}
