/*
 * Exports a workspace's code graph as triple files into a temporary directory, then starts a graph
 * service over them and moves the view model through exporting, starting, running and unavailable
 * states. StartAsync creates the cancellation source, progress view model and directory path, then
 * runs MakeCodeGraphInternal inside two finally stages. MakeCodeGraphInternal switches to the
 * captured context, polls export counters until translation ends, awaits the built index and asks
 * the supervisor to start the service. StopAsync either stops a running service or cancels a start
 * in progress, and CodeGraphStartupCleanup deletes the directory after every start attempt.
 */
#nullable enable

namespace IxdaRio.Startup;

using Vallavan;
using System;
using System.IO;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Vallavan.Basis;
using Vallavan.Graph;
using IxdaRio;
using Vallavan.Workspace;
using IxdaRio.ViewModel;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

/// <summary>
/// Turn the workspace into a code graph 
/// </summary>
static partial class CodeGraph
{
    #region Graph workspace startup

    static FSharpAsync<Unit> MakeCodeGraphInternal(WorkspaceCodeGraphViewModel @this, Ulid serviceId, string triplePath)
    {
        // The graph is made from the UI thread; its progress updates return to it.
        var uiContext = SynchronizationContext.Current;
        return DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(startVar =>
        {
            var graphCounter = new CodeGraphCounter();
            DirectoryInfo di = Directory.CreateDirectory(triplePath);
            // The last uint argument scales with the machine; on 8 processors it is 2 * 8 - 1 =
            // 15. The export progress handler and progressCts token are passed in, so the same
            // token that stops polling also reaches the translator.
            var options = new TurtleUtils.Options(GraphDetailingOptions.Of(FlowDetail.Full), @this.workspace.SymbolIndex, triplePath, true, FSharpOption<CodeGraphCounter>.Some(graphCounter), 2u, 2u * (uint)Environment.ProcessorCount - 1u, false, FSharpOption<SuperEdgeMaterialization>.Some(SuperEdgeMaterialization.GraphAsserted), @this.ExportProgress.Handler!, @this.progressCts.Token, @this.logger);

            // The resulting task is both polled by the tick loop below and later awaited for the
            // index it produces.
            var translationTask = TurtleUtils.BuildFilesAsync(options);
            var switchContextWorkflow = FSharpAsync.SwitchToContext(uiContext);

            FSharpFunc<Unit, FSharpAsync<Unit>> afterSwitch = FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(switchedVar =>
            {
                @this.logger.Debug("Waiting for translator to complete...");

                // Polls until translation finishes or the start is cancelled, so cancellation ends
                // the loop early; the counters are copied on the captured context so progress
                // bindings update there.
                var tickWorkflow =
                  DefaultAsyncBuilder.While(
                    FSharpFunc<Unit, bool>.FromConverter(guardVar => !translationTask.IsCompleted && !@this.progressCts.Token.IsCancellationRequested),
                    DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(tickVar =>
                    {
                        @this.ExportProgress.NodeCount = graphCounter.NodeCount;
                        @this.ExportProgress.EdgeCount = graphCounter.EdgeCount;

                        // don't go overboard, it should be enough if the progress bar is updated every 0.2 second
                        return FSharpAsync.Sleep(200);
                    })));

                var startServiceWorkflow =
                  DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(indexVar =>
                  {
                      // Awaiting the task rethrows any translation failure or cancellation, which
                      // skips the service start and goes straight to the finally stages in
                      // StartAsync.
                      var awaitWorkflow2 = FSharpAsync.AwaitTask(translationTask);
                      FSharpFunc<WorkspaceCodeGraphIndex, FSharpAsync<Unit>> continuation = FSharpFunc<WorkspaceCodeGraphIndex, FSharpAsync<Unit>>.FromConverter(workspaceGraphIndex =>
                      {
                          // Metrics are built from the finished index before the service starts,
                          // so they are available while the status shows starting.
                          @this.Metrics = new WorkspaceGraphMetricsViewModel(workspaceGraphIndex);
                          @this.SetStartingStatus(new StartCodeGraphServiceOperationViewModel { workspace = @this.workspace, parent = @this });

                          var workspace = @this.workspace.Workspace;

                          // java process settings
                          var minHeapSize = FSharpOption<uint>.Some(PrismSettings.Instance.GetOrDefault(100u, "GraphServerMinHeapSize"));
                          // When no setting is stored, the heap defaults are 100 and 3000.
                          var maxHeapSize = FSharpOption<uint>.Some(PrismSettings.Instance.GetOrDefault(3000u, "GraphServerMaxHeapSize"));
                          var javaRuntimeSettings = FSharpOption<JavaRuntimeSettings>.Some(new JavaRuntimeSettings(minHeapSize, maxHeapSize));

                          var rootPath = Vallavan.FileSystem.IFileProviderExtensions2.TryGetRootPath(((IWorkspaceFileScope)workspace).FileProvider);
                          // Prefers the file provider's root path and falls back to the workspace
                          // path; only its Name is used, as the service's name.
                          var workspacePath = rootPath != null ? rootPath.Value : ((IWorkspaceFileScope)workspace).Path;

                          var settings = new CodeGraphServiceConfiguration(
                            serviceId, 
                            workspacePath.Name,
                            workspaceGraphIndex,
                            javaRuntimeSettings,
                            CodeGraphStartupData.NewTriples(triplePath));
                          
                          var setup = @this.workspace.Application.GraphServiceSupervisor.StartServiceAsync(settings, @this.StartServiceProgress.Handler);
                          @this.logger.Debug("Starting code graph service");
                          // Running the supervisor's start as a task with the progressCts token
                          // lets StopAsync cancel a start that is still in flight.
                          var startWorkflow = 
                              FSharpAsync.AwaitTask(FSharpAsync.StartAsTask(setup, null, FSharpOption<CancellationToken>.Some(@this.progressCts.Token)));
                          
                          FSharpFunc<ICodeGraphService, FSharpAsync<Unit>> onStarted = FSharpFunc<ICodeGraphService, FSharpAsync<Unit>>.FromConverter(service =>
                          {
                              @this.logger.Debug("Code graph service started");
                              // Running status is set before navigation, so the reload below
                              // already sees the live service.
                              @this.SetRunningStatus(service);

                              // store and restore view choice after goto, which is an async operation
                              var oldViewChoice = @this.workspace.ViewChoice;
                              var oldSolutionViewChoice = @this.workspace.SolutionViewChoice;
                              var oldIsSolutionViewVisible = @this.workspace.IsSolutionViewVisible;
                              
                              var gotoCmd = @this.workspace.Navigator.GoToCurrentAsync(ReloadPolicy.Reload);
                              var cmd = DefaultAsyncBuilder.Bind(gotoCmd, FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(gotoVar =>
                              {
                                  @this.workspace.ViewChoice = oldViewChoice;
                                  @this.workspace.IsSolutionViewVisible = oldIsSolutionViewVisible;
                                  @this.workspace.SolutionViewChoice = oldSolutionViewChoice;

                                  return DefaultAsyncBuilder.Zero();
                              }));

                              return cmd;
                          });
                          var result = DefaultAsyncBuilder.Bind(startWorkflow, onStarted);
                          
                          return result;
                      });

                      return DefaultAsyncBuilder.Bind(awaitWorkflow2, continuation);
                  }));

                // The service is started only after the polling loop ends, whether by completion
                // or by cancellation.
                return DefaultAsyncBuilder.Bind(tickWorkflow, FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(tickedVar => startServiceWorkflow));
            });

            return DefaultAsyncBuilder.Bind(switchContextWorkflow, afterSwitch);
        }));
    }

    /// <summary>
    /// Exports the workspace's graph as triples into a new temporary directory and starts a graph service over
    /// them; the directory is deleted afterwards, and a start that did not reach the running state leaves the
    /// view model unavailable again.
    /// </summary>
    internal static FSharpAsync<Unit> StartAsync(WorkspaceCodeGraphViewModel @this)
    {
        // Delaying the body makes the availability check and state setup happen each time the
        // workflow runs, not when it is built.
        return DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ =>
        {
            // An available view model leaves nothing to start, so the workflow finishes with no
            // effect.
            if (@this.IsAvailable)
                return DefaultAsyncBuilder.Zero();
            var serviceId = Ulid.NewUlid();
            // The new Ulid makes the directory name unique for each start, e.g. a temp path ending
            // in codegraph- plus the id.
            var triplePath = Path.Combine(Path.GetTempPath(), "codegraph-" + serviceId);
            // A fresh source for each start; its token is shared with the cleanup, the translator
            // and the service start, and StopAsync cancels it.
            @this.progressCts = new CancellationTokenSource();
            @this.ExportProgress = new ExportCodeGraphOperationViewModel { workspace = @this.workspace, parent = @this };
            @this.Status = WorkspaceCodeGraphServiceViewModelStatus.ExportingTriples;
            var cleanup = new CodeGraphStartupCleanup { @this = @this, cancellationToken = @this.progressCts.Token, triplePath = triplePath };
            // The inner finally runs the cleanup first; the outer one then fixes the status, so
            // the directory is handled before the state changes.
            var run = DefaultAsyncBuilder.TryFinally(MakeCodeGraphInternal(@this, serviceId, triplePath), cleanup);
            return DefaultAsyncBuilder.TryFinally(run, FSharpFunc<Unit, Unit>.FromConverter(__ =>
            {
                // A start that ended without reaching running, and is not being stopped, returns
                // the view model to unavailable.
                if (!@this.IsRunning && !@this.IsStoppingService && @this.progressCts != null)
                    @this.SetUnavailableStatus();
                return null!;
            }));
        }));
    }

    /// <summary>
    /// Stops the running graph service through the supervisor, or cancels a start still in progress.
    /// </summary>
    internal static FSharpAsync<Unit> StopAsync(WorkspaceCodeGraphViewModel @this)
    {
        return DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ =>
        {
            var service = @this.Service?.Service;
            // No service yet means a start may still be in progress; cancelling its token ends the
            // polling loop and the pending start.
            if (service == null)
            {
                if (@this.progressCts != null)
                {
                    @this.progressCts.Cancel();
                    @this.SetUnavailableStatus();
                }
                return DefaultAsyncBuilder.Zero();
            }
            var progress = new StopCodeGraphServiceOperationViewModel { workspace = @this.workspace, parent = @this };
            @this.StopServiceProgress = progress;
            @this.Status = WorkspaceCodeGraphServiceViewModelStatus.Stopping;
            // The service is found by the id it was configured with at start.
            var stop = @this.workspace.Application.GraphServiceSupervisor.StopServiceAsync(service.Configuration.ServiceId, progress.Handler);
            return DefaultAsyncBuilder.TryFinally(stop, FSharpFunc<Unit, Unit>.FromConverter(__ =>
            {
                // The status reset runs in a finally block, so it happens even when stopping
                // fails; the source is recreated only if none exists.
                @this.progressCts ??= new CancellationTokenSource();
                @this.SetUnavailableStatus();
                return null!;
            }));
        }));
    }

    internal sealed partial class CodeGraphStartupCleanup : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// View model whose start this cleanup belongs to.
        /// </summary>
        internal WorkspaceCodeGraphViewModel @this = null!;
        /// <summary>
        /// Token of the progressCts created for this start, captured so a later replacement of
        /// progressCts does not hide this start's cancellation.
        /// </summary>
        internal CancellationToken cancellationToken;
        /// <summary>
        /// Directory of exported triples that the cleanup deletes.
        /// </summary>
        internal string triplePath = null!;

        public override Unit Invoke(Unit unitVar0)
        {
            // Either check counts as cancelled: the captured token, or the view model's own check
            // of its current source.
            if (cancellationToken.IsCancellationRequested || this.@this.isProgressCtsCanceled())
            {
                this.@this.logger.Warning("Gode graph startup was canceled - disposing resources");
                // Started on the current thread and not awaited, so the cleanup does not wait for
                // the stop to finish.
                FSharpAsync.StartImmediate(this.@this.StopServiceAsync(), null);
            }

            // Deletion is started without waiting and runs after both successful and failed
            // starts, since the cleanup is called from a finally stage.
            FSharpAsync.Start(IOExtensions.DeleteWithRetriesAsync(triplePath, true, 5u, null, null), null);
            return null!;
        }
    }

    #endregion
}
