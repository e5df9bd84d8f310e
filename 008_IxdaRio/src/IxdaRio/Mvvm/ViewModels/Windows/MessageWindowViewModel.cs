/*
 * Backs a message dialog with settable text and OK caption. Ok runs the optional OnOkClicked
 * action first and then calls CloseWindow, so the action runs while the window is still open.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Diagnostics.CodeAnalysis;

namespace IxdaRio.Mvvm.ViewModels.Windows;

public sealed partial class MessageWindowViewModel(IEscapeClosesWindow escapeClosesWindow, string? windowTitle = null)
  : WindowViewModel(escapeClosesWindow, windowTitle)
{
  [ObservableProperty]
  public partial string Message { get; set; } = "";
  [ObservableProperty]
  public partial string OkCaption { get; set; } = "Ok";

  [ObservableProperty]
  public partial bool ShowCancel { get; set; } = false;
  public Action? OnOkClicked { get; set; }

  [RelayCommand]
  public void Ok()
  {
    OnOkClicked?.Invoke();
    CloseWindow();
  }
}
