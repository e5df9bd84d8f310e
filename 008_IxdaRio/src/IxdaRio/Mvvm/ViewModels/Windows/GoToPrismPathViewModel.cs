/*
 * Backs a dialog that parses a typed Prism path. Each Path change re-runs the parse through
 * Result. Ok stays disabled while the text is empty or fails to parse. When pressed, Ok passes the
 * parse result to the callback and closes only if it returns true.
 */
using Microsoft.FSharp.Core;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Diagnostics.CodeAnalysis;
using Vallavan.Syntax;

namespace IxdaRio.Mvvm.ViewModels.Windows;

public sealed partial class GoToPrismPathViewModel(
  Func<FSharpResult<PrismPath, Exception>, bool> goToPrismPath,
  IEscapeClosesWindow escapeClosesWindow,
  string windowTitle = "Go to Prism Path")
  : WindowViewModel(escapeClosesWindow, windowTitle)
{
  /// <summary>
  /// The path is parsed again on every read rather than cached, and a parse exception becomes an
  /// Error value instead of escaping to the binding.
  /// </summary>
  public FSharpResult<PrismPath, Exception> Result
  {
    get
    {
      try
      {
        return FSharpResult<PrismPath, Exception>.NewOk(PrismPathModule.parseUriString(Path, true));
      }
      catch (Exception e)
      {
        return FSharpResult<PrismPath, Exception>.NewError(e);
      }
    }
  }
  [ObservableProperty]
  [NotifyPropertyChangedFor(nameof(Result))]
  public partial string Path { get; set; } = "";

  [ObservableProperty]
  [NotifyCanExecuteChangedFor(nameof(OkCommand))]
  public partial bool IsChanged { get; set; }

  [RelayCommand(CanExecute = nameof(IsChanged))]
  private void Ok() { if (goToPrismPath(Result)) CloseWindowOk(); }
  partial void OnPathChanged(string value) => IsChanged = !string.IsNullOrEmpty(value) && Result.IsOk;
}
