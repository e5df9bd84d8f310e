namespace IxdaRio.Mvvm.ViewModels.Windows;

/// <summary>Opt-in for a window view model: pressing Escape closes the window.</summary>
public interface IEscapeClosesWindow
{
    /// <summary>True if the key press was handled as a close.</summary>
    bool EscapeClosesWindow(WindowViewModel viewModel);
}
