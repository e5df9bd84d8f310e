namespace IxdaRio.Interfaces;

/// <summary>
/// Provides an interface for solution page.
/// </summary>
public interface ISolutionPage
{
    /// <summary>
    /// Responds to changes to <see cref="ProjectModel.SelectedModule" />.
    /// </summary>
    void SelectedModuleChanged();
}
