#nullable enable
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;

namespace IxdaRio.ViewModel;

/// <summary>
/// The state of the code graph service of a workspace.
/// </summary>
[Serializable]
public sealed class WorkspaceCodeGraphServiceViewModelStatus :
    IEquatable<WorkspaceCodeGraphServiceViewModelStatus>,
    IStructuralEquatable,
    IComparable<WorkspaceCodeGraphServiceViewModelStatus>,
    IComparable,
    IStructuralComparable
{
    /// <summary>
    /// Indexed by tag, so the order here must match the tag values 0 to 4 given to the static
    /// instances below.
    /// </summary>
    private static readonly string[] names = { "Unavailable", "ExportingTriples", "Starting", "Running", "Stopping" };

    internal readonly int tag;

    /// <summary>
    /// Only the five static instances are created here, so a tag outside 0 to 4 would make ToString
    /// throw.
    /// </summary>
    internal WorkspaceCodeGraphServiceViewModelStatus(int tag)
    {
        this.tag = tag;
    }

    public static WorkspaceCodeGraphServiceViewModelStatus Unavailable { get; } = new(0);
    public static WorkspaceCodeGraphServiceViewModelStatus ExportingTriples { get; } = new(1);
    public static WorkspaceCodeGraphServiceViewModelStatus Starting { get; } = new(2);
    public static WorkspaceCodeGraphServiceViewModelStatus Running { get; } = new(3);
    public static WorkspaceCodeGraphServiceViewModelStatus Stopping { get; } = new(4);

    public bool IsUnavailable => this.Tag == 0;
    public bool IsExportingTriples => this.Tag == 1;
    public bool IsStarting => this.Tag == 2;
    public bool IsRunning => this.Tag == 3;
    public bool IsStopping => this.Tag == 4;

    public int Tag => this.tag;

    public override string ToString() => names[this.tag];

    /// <summary>
    /// Ordering follows tag, so Unavailable &lt; ExportingTriples &lt; Starting &lt; Running &lt;
    /// Stopping; any non-null status sorts after null.
    /// </summary>
    public int CompareTo(WorkspaceCodeGraphServiceViewModelStatus? obj) => obj is null ? 1 : this.tag - obj.tag;

    public int CompareTo(object? obj) => this.CompareTo((WorkspaceCodeGraphServiceViewModelStatus?)obj);

    /// <summary>
    /// The comparer is ignored; comparison is always by tag alone, and a non-status object makes
    /// the cast throw.
    /// </summary>
    public int CompareTo(object? obj, IComparer comp) => this.CompareTo((WorkspaceCodeGraphServiceViewModelStatus?)obj);

    public int GetHashCode(IEqualityComparer comp) => this.tag;

    public override int GetHashCode() => this.tag;

    public bool Equals(object? obj, IEqualityComparer comp) =>
        obj is WorkspaceCodeGraphServiceViewModelStatus other && this.tag == other.tag;

    public bool Equals(WorkspaceCodeGraphServiceViewModelStatus? obj) => obj is not null && this.tag == obj.tag;

    public override bool Equals(object? obj) => obj is WorkspaceCodeGraphServiceViewModelStatus other && this.Equals(other);
}

/// <summary>
/// The view model that knows everything we need about the graph of a workspace,
/// and the code graph service running for it.
/// </summary>
[Serializable]
public partial class WorkspaceCodeGraphViewModel : ViewModel, IAsyncDisposable, IDisposable
{
    internal IAppWorkspace workspace;
    internal ILogger logger;
    internal WorkspaceCodeGraphServiceViewModelStatus status = WorkspaceCodeGraphServiceViewModelStatus.Unavailable;
    internal ExportCodeGraphOperationViewModel? exportProgress = null;
    internal StartCodeGraphServiceOperationViewModel? startServiceProgress = null;
    internal StopCodeGraphServiceOperationViewModel? stopServiceProgress = null;
    internal CodeGraphServiceViewModel? service = null;
    internal CancellationTokenSource? progressCts = null;
    internal WorkspaceGraphMetricsViewModel? metrics = null;

    /// <summary>
    /// <see cref="WorkspaceCodeGraphServiceViewModelStatus"/>
    /// </summary>
    public WorkspaceCodeGraphServiceViewModelStatus Status
    {
        get => this.status;
        internal set
        {
            // Everything below runs only when the value actually changes, so setting the same
            // status twice logs nothing and raises no notifications.
            if (this.SetAndThen(ref this.status, value))
            {
                this.logger.Debug("Code graph for workspace {Workspace} status changed to {Status}", this.workspace.WorkspaceSource.Name, this.status);
                // Every property derived from status is raised here, including the commands, so
                // bound controls re-query their conditions; a new status-dependent property must
                // be added to this list.
                this.OnPropertiesChanged(
                    nameof(IsAvailable),
                    nameof(IsRunning),
                    nameof(IsExportingTriples),
                    nameof(IsStartingService),
                    "IsExportingTriplesOrStartingService",
                    nameof(IsStoppingService),
                    nameof(StartServiceCommand),
                    nameof(StopServiceCommand),
                    nameof(RestartServiceCommand),
                    nameof(HasProgress),
                    nameof(Progress),
                    nameof(ProgressTitle));
            }
        }
    }

    /// <summary>
    /// The service is reachable (exporting, starting, running, or stopping).
    /// </summary>
    public bool IsAvailable => this.status != WorkspaceCodeGraphServiceViewModelStatus.Unavailable;

    /// <summary>
    /// The service is running and reachable.
    /// </summary>
    public bool IsRunning => this.status == WorkspaceCodeGraphServiceViewModelStatus.Running;

    /// <summary>
    /// The service is exporting triples (i.e., the workspace's graph) right now.
    /// </summary>
    public bool IsExportingTriples => this.status == WorkspaceCodeGraphServiceViewModelStatus.ExportingTriples;

    /// <summary>
    /// The service is starting right now.
    /// </summary>
    public bool IsStartingService => this.status == WorkspaceCodeGraphServiceViewModelStatus.Starting;

    /// <summary>
    /// The service is stopping.
    /// </summary>
    public bool IsStoppingService => this.status == WorkspaceCodeGraphServiceViewModelStatus.Stopping;

    /// <summary>
    /// Returns true if there is progress to report about the state of the graph or service.
    /// </summary>
    public bool HasProgress => this.status switch
    {
        { IsUnavailable: true } => false,
        { IsExportingTriples: true } => true,
        { IsStarting: true } => true,
        { IsRunning: true } => false,
        { IsStopping: true } => true,
        _ => false
    };

    /// <summary>
    /// Shows the code graph solution view.
    /// </summary>
    public ICommand ShowCodeGrapSolutionViewCommand => FuncCommand.New(FuncConvert.FromAction<object>(_ =>
    {
        this.workspace.ShowCodeGraphSolutionView(null);
    }));

    internal void SetUnavailableStatus()
    {
        this.Service =
        null;
        this.ExportProgress	 =
        null;
        this.StartServiceProgress =
        null;
        this.StopServiceProgress =
        null;
        this.Metrics =
        null;
        // Status changes after the progress values are cleared, so the notification raised for
        // Progress already sees them as null.
        this.Status	= WorkspaceCodeGraphServiceViewModelStatus.Unavailable;
        // Assumes a source exists whenever this runs; with no source the null-forgiving call
        // throws before the view is cleared.
        this.progressCts!.Dispose();
        this.progressCts = null;
        try
        {
            // Clearing a disposed workspace's view is skipped; anything thrown while starting the
            // clear is swallowed so teardown still completes.
            if (!this.workspace.IsDisposed)
            {
                var viewChoice = this.workspace.ViewChoice;
                var showCodeGraphPanel = this.workspace.IsSolutionViewVisible;
                // Started without awaiting, so this method returns before the view is cleared.
                FSharpAsync.Start(this.workspace.ClearPrismViewAsync(viewChoice, showCodeGraphPanel), null);
            }
        }
        catch (Exception)
        {
            // Ignore the exception if any.
        }
    }

    /// <summary>
    /// The progress info about exporting the workspace's object graph as triples and
    /// loading it into the code graph service, or <code>null</code> if there is no operation in progress.
    /// </summary>
    public CodeGraphOperationViewModel? Progress => this.status switch
    {
        { IsUnavailable: true } => null,
        { IsExportingTriples: true } => this.exportProgress,
        { IsStarting: true } => this.startServiceProgress,
        { IsRunning: true } => null,
        { IsStopping: true } => this.stopServiceProgress,
        _ => null,
    };

    /// <summary>
    /// A string title servicing as a progress title for this <see cref="Progress"/>
    /// </summary>
    public string? ProgressTitle => this.status switch
    {
        { IsUnavailable: true } => null,
        { IsExportingTriples: true } => "Exporting workspace as graph (1 of 2)",
        { IsStarting: true } => "Starting graph service (2 of 2)",
        { IsRunning: true } => null,
        { IsStopping: true } => $"Stopping graph service",
        _ => null,
    };

    public ExportCodeGraphOperationViewModel? ExportProgress { get => this.exportProgress; internal set => Set(ref this.exportProgress, value); }
    public StartCodeGraphServiceOperationViewModel? StartServiceProgress { get => this.startServiceProgress; internal set => Set(ref this.startServiceProgress, value); }
    public StopCodeGraphServiceOperationViewModel? StopServiceProgress { get => this.stopServiceProgress; internal set => Set(ref this.stopServiceProgress, value); }

    /// <summary>
    /// The <see cref="CodeGraphServiceViewModel"/> providing the graph service at the other end.
    /// </summary>
    public CodeGraphServiceViewModel? Service
    {
        get => this.service;
        internal set
        {
            // The workspace is told only when the service instance actually changes.
            if (this.SetAndThen(ref this.service, value))
                this.workspace.OnGraphServiceChanged();
        }
    }

    /// <summary>
    /// Write-only: the value is kept only to raise the change notification.
    /// </summary>
    public WorkspaceGraphMetricsViewModel? Metrics { set => Set(ref this.metrics, value); }

    /// <summary>
    /// Starts the service.
    /// </summary>
    public FSharpAsync<Unit> StartServiceAsync()
    {
        return this.workspace.StartGraphServiceAsync();
    }


    public FSharpAsync<Unit> StopServiceAsync()
    {
         return this.workspace.StopGraphServiceAsync();
    }

    /// <summary>
    /// The command to start the service.
    /// </summary>
    public FeatureCommand StartServiceCommand => FeatureCommand
        .New(Vallavan.License.PrismFeature.CodeGraph, null, null, null, null)
        .SetCondition(FuncConvert.FromFunc<FSharpOption<object>, CommandArgumentStatus>(_ => !this.IsAvailable ? CommandArgumentStatus.Enabled : CommandArgumentStatus.NewConditionFailure("The code graph service is already available")))
        .SetHandler(FuncConvert.FromFunc<FSharpOption<object>, FSharpAsync<Unit>>(_ => this.StartServiceAsync()), null);

    /// <summary>
    /// The command to stop the service.
    /// </summary>
    public FeatureCommand StopServiceCommand => FeatureCommand
        .New(Vallavan.License.PrismFeature.CodeGraph, null, null, null, null)
        .SetCondition(FuncConvert.FromFunc<FSharpOption<object>, CommandArgumentStatus>(_ => this.IsRunning ? CommandArgumentStatus.Enabled : CommandArgumentStatus.NewConditionFailure("The code graph service is not running")))
        .SetHandler(FuncConvert.FromFunc<FSharpOption<object>, FSharpAsync<Unit>>(_ => this.StopServiceAsync()), null);

    /// <summary>
    /// The command to stop and then start the service.
    /// </summary>
    public FeatureCommand RestartServiceCommand => FeatureCommand
        .New(Vallavan.License.PrismFeature.CodeGraph, null, null, null, null)
        .SetCondition(FuncConvert.FromFunc<FSharpOption<object>, CommandArgumentStatus>(_ => this.IsRunning ? CommandArgumentStatus.Enabled : CommandArgumentStatus.NewConditionFailure("The code graph service is not running")))
        .SetHandler(FuncConvert.FromFunc<FSharpOption<object>, FSharpAsync<Unit>>(_ =>
             ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                 this.StopServiceAsync(),
                 FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(unit => this.StartServiceAsync()))),
             null);


    /// <summary>
    /// True if the <see cref="progressCts"/> is not null and has been canceled.
    /// </summary>
    internal bool isProgressCtsCanceled() => this.progressCts?.Token.IsCancellationRequested == true;

    /// <summary>
    /// Cancels an export or service start still in progress.
    /// </summary>
    public void Dispose()
    {
        var cts = this.progressCts;
        this.progressCts = null;
        if (cts != null)
        {
            cts.Cancel();
            cts.Dispose();
        }
    }

    /// <summary>
    /// Cancels work in progress and stops the service when it is running.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        var wasRunning = this.IsRunning;
        this.Dispose();
        if (wasRunning)
        {
            await FSharpAsync.StartAsTask(this.StopServiceAsync(), null, null);
        }
    }
}
