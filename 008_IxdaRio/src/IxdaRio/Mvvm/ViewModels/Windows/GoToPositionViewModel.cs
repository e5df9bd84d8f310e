/*
 * Backs a go-to-position dialog: Position starts at the initial value, and Ok hands it to the
 * supplied callback, closing the window only when that callback returns true.
 */
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace IxdaRio.Mvvm.ViewModels.Windows;

public sealed partial class GoToPositionViewModel(
  int initialPosition,
  Func<int, bool> goToPosition,
  IEscapeClosesWindow escapeClosesWindow,
  string windowTitle = "Go to position")
  : WindowViewModel(escapeClosesWindow, windowTitle)
{
  private readonly int _initialPosition = initialPosition;
  private readonly Func<int, bool> _goToPosition = goToPosition;
  [ObservableProperty]
  public partial int Position { get; set; } = initialPosition;

  [ObservableProperty]
  [NotifyCanExecuteChangedFor(nameof(OkCommand))]
  public partial bool IsChanged { get; set; }

  [RelayCommand(CanExecute = nameof(IsChanged))]
  private void Ok() { if (_goToPosition(Position)) CloseWindowOk(); }
  /// <summary>
  /// Typing 7 over an initial 5 enables Ok, and going back to 5 disables it again.
  /// </summary>
  partial void OnPositionChanged(int value) => IsChanged = value != _initialPosition;
}
