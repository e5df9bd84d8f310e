namespace IxdaRio.ViewModel;

/// <summary>
/// Labels that show more detail to developers.
/// </summary>
public static class Developer
{
    /// <summary>
    /// With the developer feature on, the detail is put before the label ("Root Property");
    /// otherwise the plain label is shown.
    /// </summary>
    public static string Append(string detail, IAppWorkspace workspace, string label) =>
        workspace != null && workspace.Application.HasDeveloperFeature ? detail + " " + label : label;
}
