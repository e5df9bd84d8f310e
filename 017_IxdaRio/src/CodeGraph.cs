/*
 * Extension methods on WorkspaceCodeGraphViewModel that run the code graph service's start, stop
 * and restart steps as F# async workflows built by hand with DefaultAsyncBuilder. Starting first
 * gets the window dispatcher's synchronization context and hands it to the later steps, so their
 * work and error handling can return to the UI context. Stopping chooses its work by the current
 * status tag. It sets status to Stopping before that work, and afterwards always completes the
 * stop progress and sets the Unavailable status. The CanExecute methods turn the same status tags
 * into command enablement, and the Execute methods just return the matching async.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using IxdaRio.ViewModel;
using IxdaRio;
using Vallavan.Graph;
using System.Threading;
using Microsoft.FSharp.Linq;

namespace IxdaRio
{
    internal static partial class CodeGraph
    { 
        /// <summary>
        /// Delay means nothing, not even the log line, runs until the returned async is started.
        /// Each run awaits the dispatcher's synchronization context and continues in
        /// StartServiceOnUiContextAsync with it.
        /// </summary>
        public static FSharpAsync<Unit> StartServiceAsync(this WorkspaceCodeGraphViewModel @this)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(unitVar =>
            {
                @this.logger.Verbose("CodeGraphViewModels.StartServiceAsync");
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                    DispatcherExtensions.GetSynchronizationContextAsync(@this.workspace.Window.Dispatcher),
                    FuncConvert.FromFunc<SynchronizationContext, FSharpAsync<Unit>>(uiContext => StartServiceOnUiContextAsync(@this, uiContext)));
            }));
        }

        /// <summary>
        /// Only a Stopped status leads to a start. The start is wrapped in Delay, so an exception
        /// thrown while building it is still caught by TryWith and passed to
        /// HandleStartServiceErrorAsync with the same UI context. Any other status logs a warning
        /// and yields a no-op async.
        /// </summary>
        static FSharpAsync<Unit> StartStoppedServiceAsync(this WorkspaceCodeGraphViewModel @this, SynchronizationContext uiContext)
        {
            if (@this.status.Tag == WorkspaceCodeGraphServiceViewModelStatus.Tags.Stopped)
            {
                var start = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                    FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(unitVar => StartServiceCoreAsync(@this, uiContext)));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.TryWith(
                    start,
                    FuncConvert.FromFunc<Exception, FSharpAsync<Unit>>(exn => HandleStartServiceErrorAsync(@this, uiContext, exn)));
            }

            @this.logger.Warning("Code graph service cannot be started (status = {Status})", @this.status);
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        static FSharpAsync<Unit> ReturnToUiContextAfterErrorAsync(this WorkspaceCodeGraphViewModel @this, SynchronizationContext uiContext, Exception ex)
        {
            // SwitchToContext runs first, so ReportStartServiceErrorAsync executes on the given
            // context rather than on whatever thread the failure happened on.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                FSharpAsync.SwitchToContext(uiContext),
                FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(unitVar => ReportStartServiceErrorAsync(@this, uiContext, ex)));
        }

        static CommandArgumentStatus StartServiceCanExecute(this WorkspaceCodeGraphViewModel @this, Microsoft.FSharp.Core.FSharpOption<object> _arg2)
        {
            // Starting, Exporting, Running and Stopping each block the command with their own
            // message. Every other tag, Stopped included, falls through to Enabled. The command
            // argument is ignored.
            switch (@this.status.Tag) {
                case WorkspaceCodeGraphServiceViewModelStatus.Tags.Starting:
                    return CommandArgumentStatus.NewConditionFailure("Service starting");
                case WorkspaceCodeGraphServiceViewModelStatus.Tags.Exporting:
                    return CommandArgumentStatus.NewConditionFailure("Exporting workspace");
                case WorkspaceCodeGraphServiceViewModelStatus.Tags.Running:
                    return CommandArgumentStatus.NewConditionFailure("Service running");
                case WorkspaceCodeGraphServiceViewModelStatus.Tags.Stopping:
                    return CommandArgumentStatus.NewConditionFailure("Service stopping");
            }

            return CommandArgumentStatus.Enabled;
        }

        static FSharpAsync<Unit> StartServiceCommandExecute(this WorkspaceCodeGraphViewModel @this, Microsoft.FSharp.Core.FSharpOption<object> _arg3)
        {
            return @this.StartServiceAsync();
        }

        static FSharpAsync<Unit> StopServiceAsync(this WorkspaceCodeGraphViewModel @this)
        {
            // The status is read inside Delay, so it reflects the moment the async runs, not when
            // it was created. Stopped, Stopping and any other unlisted tag reach Zero and do
            // nothing.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(unitVar =>
            {
                switch (@this.status.Tag) {
                    case WorkspaceCodeGraphServiceViewModelStatus.Tags.Exporting:
                    case WorkspaceCodeGraphServiceViewModelStatus.Tags.Starting: {
                        // Stopping is set before the TryFinally is built, so StopServiceCanExecute
                        // reports "Service stopping" while the cancel is in progress. The finally
                        // step then completes the stop progress and sets Unavailable, even if
                        // cancelling throws.
                        @this.SetStoppingStatus();
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.TryFinally(
                            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ => @this.CancelProgressAsync())),
                            FuncConvert.FromFunc<Unit, Unit>(_ => {
                                @this.stopServiceProgress.Complete();
                                @this.SetUnavailableStatus();
                                return null;
                            }));
                    }
                    case WorkspaceCodeGraphServiceViewModelStatus.Tags.Running: {
                        // As in the export and start case, Stopping is set at once. The finally
                        // step completes the progress and sets Unavailable, whether the shutdown
                        // succeeds or fails.
                        @this.SetStoppingStatus();
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.TryFinally(
                            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ => @this.StopServiceAsyncHelper())),
                            FuncConvert.FromFunc<Unit, Unit>(_ => {
                                @this.stopServiceProgress.Complete();
                                @this.SetUnavailableStatus();
                                return null;
                            }));
                    }
                }

                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }));
        }

        /// <summary>
        /// The IsCancellationRequested check means a second stop request does not call Cancel
        /// again. The returned async is already complete, because the cancel happens when this
        /// method is called.
        /// </summary>
        static FSharpAsync<Unit> CancelProgressAsync(this WorkspaceCodeGraphViewModel @this)
        {
            if (!@this.progressCts.IsCancellationRequested)
            {
                @this.progressCts.Cancel();
            }

            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        static FSharpAsync<Unit> StopServiceAsyncHelper(this WorkspaceCodeGraphViewModel @this)
        {
            // The stop progress handler is passed so the shutdown can report through it. The Bind
            // continuation only returns unit, so the result is just the completion of shutdown.
            var shutdown = @this.service.ShutdownAsync(@this.StopServiceProgress.Handler);

            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                shutdown,
                FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ => ExtraTopLevelOperators.DefaultAsyncBuilder.Return<Unit>(null)));
        }

        static FSharpAsync<Unit> CompleteRestartAsync(this WorkspaceCodeGraphViewModel @this, ICodeGraphService newService)
        {
            // The new service is set when this method is called, before the returned async is run.
            @this.service.SetRestartedService(newService);

            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        static CommandArgumentStatus StopServiceCanExecute(this WorkspaceCodeGraphViewModel @this, Microsoft.FSharp.Core.FSharpOption<object> _arg4)
        {
            // Stop is enabled for exactly the tags on which StopServiceAsync does work: Starting,
            // Exporting and Running. Stopping is refused with its own message, and any other tag
            // is reported as stopped.
            switch (@this.status.Tag) {
                case WorkspaceCodeGraphServiceViewModelStatus.Tags.Starting:
                case WorkspaceCodeGraphServiceViewModelStatus.Tags.Exporting:
                case WorkspaceCodeGraphServiceViewModelStatus.Tags.Running:
                    return CommandArgumentStatus.Enabled;
                case WorkspaceCodeGraphServiceViewModelStatus.Tags.Stopping:
                    return CommandArgumentStatus.NewConditionFailure("Service stopping");
            }

            return CommandArgumentStatus.NewConditionFailure("Service is stopped");
        }

        static FSharpAsync<Unit> StopServiceCommandExecute(this WorkspaceCodeGraphViewModel @this, Microsoft.FSharp.Core.FSharpOption<object> _arg5)
        {
            return @this.StopServiceAsync();
        }

        static CommandArgumentStatus RestartServiceCanExecute(this WorkspaceCodeGraphViewModel @this, Microsoft.FSharp.Core.FSharpOption<object> _arg6)
        {
            // Only Running enables restart. Starting and Exporting both report "Service starting",
            // and tags not listed are reported as stopped.
            switch (@this.status.Tag) {
                case WorkspaceCodeGraphServiceViewModelStatus.Tags.Starting:
                    return CommandArgumentStatus.NewConditionFailure("Service starting");
                case WorkspaceCodeGraphServiceViewModelStatus.Tags.Exporting:
                    return CommandArgumentStatus.NewConditionFailure("Service starting");
                case WorkspaceCodeGraphServiceViewModelStatus.Tags.Running:
                    return CommandArgumentStatus.Enabled;
                case WorkspaceCodeGraphServiceViewModelStatus.Tags.Stopping:
                    return CommandArgumentStatus.NewConditionFailure("Service stopping");
            }

            return CommandArgumentStatus.NewConditionFailure("Service is stopped");
        }
    }
}
