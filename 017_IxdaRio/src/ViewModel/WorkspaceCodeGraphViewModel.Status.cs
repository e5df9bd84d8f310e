#nullable enable
using Vallavan.Graph;

namespace IxdaRio.ViewModel;

public partial class WorkspaceCodeGraphViewModel
{
    /// <summary>
    /// The service is being started; the progress of the start is shown when one is given.
    /// </summary>
    internal void SetStartingStatus(StartCodeGraphServiceOperationViewModel? progress)
    {
        this.StartServiceProgress = progress;
        this.Status = WorkspaceCodeGraphServiceViewModelStatus.Starting;
    }

    /// <summary>
    /// The service answers: the progress views are cleared and the service is shown.
    /// </summary>
    internal void SetRunningStatus(ICodeGraphService service)
    {
        this.ExportProgress = null;
        this.StartServiceProgress = null;
        this.Service = new CodeGraphServiceViewModel(this.workspace, service);
        this.Status = WorkspaceCodeGraphServiceViewModelStatus.Running;
    }

    /// <summary>
    /// The service commands depend on the licence; their bindings fetch them again.
    /// </summary>
    public void UpdateLicenseDependentProperties()
    {
        this.OnPropertiesChanged(nameof(StartServiceCommand), nameof(StopServiceCommand), nameof(RestartServiceCommand));
    }
}
