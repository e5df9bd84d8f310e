using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;

using Application = System.Windows.Application;

namespace IxdaRio.ViewModel
{
  //---------------------------------------------------------------------------
  //---------------------------------------------------------------------------
  //---------------------------------------------------------------------------
  [Serializable]
  public partial class WindowsAdjustmentViewModel
    : ViewModel
  {
    //-------------------------------------------------------------------------
    #region Singleton UI

    internal static WeakWindowsSet windowsWithDisabledToolTips = new();

    /// <summary>
    /// True when any open window is the recording assistant window itself or a type derived directly
    /// from it.
    /// </summary>
    public static bool IsWindowOpen
      => Application.Current
        .Func((app) =>
          app.Windows
            .Cast<Window>()
            .Any(window
              => window.GetType()
                .Func((type) => type == typeof(IxdaRio.Windows.WindowsAdjustmentWindow)
                  || type.BaseType == typeof(IxdaRio.Windows.WindowsAdjustmentWindow)))
        );

    /// <summary>
    /// Brings an already open assistant window to the front instead of opening a second one;
    /// returns false when none is open.
    /// </summary>
    public static bool TryShowWindow()
    {
      // Show the window if it's open
      var found = Application.Current
        .Func((app) => app.Windows
          .Cast<Window>()
          .FirstOrDefault(window
            => window.GetType()
              .Func((type) => type == typeof(IxdaRio.Windows.WindowsAdjustmentWindow)
                || type.BaseType == typeof(IxdaRio.Windows.WindowsAdjustmentWindow))));

      if (found is not null)
      {
        found.Activate();
        return true;
      }

      return false;
    }

    #endregion
    //-------------------------------------------------------------------------

    public string WindowTitle
      => "Screen Recording Assistant";

    /// <summary>
    /// Re-read from the application on every get, so the list only changes after a Windows property
    /// change notification such as the refresh command raises.
    /// </summary>
    public IEnumerable<Window> Windows
      => Application.Current.Windows
        .Cast<Window>()
        .Where(win => !win.GetType().Name.Equals("Window_0000")
          && !win.GetType().Name.Equals("WelcomeWindow"));

    #region -- SelectedWindow: Window

    internal Window selectedWindow;

    /// <summary>
    /// Left, top, width and height captured at selection time, which the reset commands can
    /// restore; None when the selection is cleared.
    /// </summary>
    internal FSharpOption<WindowSnapshot> selectedWindowSnapshot;

    public Window SelectedWindow
    {
      get => selectedWindow;

      set
      {
        // Snapshot and notifications run only when the selection actually changes, so reselecting
        // the same window keeps its first snapshot.
        if (this.SetAndThen(ref selectedWindow, value, nameof(SelectedWindow)))
        {
          this.selectedWindowSnapshot
            = value is null
              ? FSharpOption<WindowSnapshot>.None
              : FSharpOption<WindowSnapshot>.Some(new WindowSnapshot(
                value.Left,
                value.Top,
                value.Width,
                value.Height));

          // Command properties build a new command on each get, so raising their names makes
          // bindings fetch commands whose can-execute reflects the new selection.
          this.OnPropertiesChanged(
            nameof(CurrentScreenWorkingArea),
            nameof(ResetPositionCommand),
            nameof(ResetPositionCommand),
            nameof(ResetSizeCommand),
            nameof(CenterWindowOnScreenCommand),
            nameof(ResizeWindow720pCommand),
            nameof(ResizeWindow1080pCommand),
            nameof(ScaleUpWindowCommand),
            nameof(ScaleDownWindowCommand),
            nameof(DisableToolTipsCommand)
            );
        }
      }
    }

    #endregion

    #region -- CurrentScreenWorkingArea: Rect

    /// <summary>
    /// The size of the screen area that windows are placed in.
    /// </summary>
    public Rect CurrentScreenWorkingArea
    {
      get
      {
        // The work area of the primary screen, already in device-independent units, so it
        // compares directly with the window's size.
        var workArea = SystemParameters.WorkArea;

        return new Rect() {
          Width = workArea.Width,
          Height = workArea.Height
        };
      }
    }

    #endregion

    #region -- ResetPositionCommand: ICommand

    public ICommand ResetPositionCommand
    {
      get
      {
        // Can-execute is re-evaluated against the current selection, so the command disables
        // itself when no window is selected.
        return FuncCommand.New(
          // Execute if there is a selected window
          (_arg) => this.selectedWindow is not null,

          // Execute it
          (_arg) => this.ResetPosition()
          );
      }
    }

    #endregion

    #region -- ResetSizeCommand: ICommand

    public ICommand ResetSizeCommand
    {
      get
      {
        return FuncCommand.New(
          // Execute if there is a selected window
          (_arg) => this.selectedWindow is not null,

          // Execute it
          (_arg) => this.ResetSize()
          );
      }
    }

    #endregion

    #region -- CenterWindowOnScreenCommand: ICommand

    public ICommand CenterWindowOnScreenCommand
    {
      get
      {
        return FuncCommand.New(
          // Execute if there is a selected window
          (_arg) => this.selectedWindow is not null,

          // Execute it
          (_arg) => this.CenterWindow()
          );
      }
    }

    #endregion

    #region -- ResizeWindow720pCommand: ICommand

    public ICommand ResizeWindow720pCommand
    {
      get
      {
        return FuncCommand.New(
          // Execute if there is a selected window
          (_arg) => this.selectedWindow is not null,

          // Execute it
          (_arg) => this.ResizeWindow720p()
          );
      }
    }

    #endregion

    #region -- ResizeWindow1080pCommand: ICommand

    public ICommand ResizeWindow1080pCommand
    {
      get
      {
        return FuncCommand.New(
          // Execute if there is a selected window
          (_arg) => this.selectedWindow is not null,

          // Execute it
          (_arg) => this.ResizeWindow1080p()
          );
      }
    }

    #endregion

    #region -- ScaleUpWindowCommand: ICommand

    public ICommand ScaleUpWindowCommand
    {
      get
      {
        return FuncCommand.New(
          // Execute if there is a selected window
          (_arg) => this.selectedWindow is not null,

          // Execute it
          (_arg) => this.ScaleUpWindow()
          );
      }
    }

    #endregion

    #region -- ScaleDownWindowCommand: ICommand

    public ICommand ScaleDownWindowCommand
    {
      get
      {
        return FuncCommand.New(
          // Execute if there is a selected window
          (_arg) => this.selectedWindow is not null,

          // Execute it
          (_arg) => this.ScaleDownWindow()
          );
      }
    }

    #endregion

    #region -- DisableToolTipsCommand: ICommand

    public ICommand DisableToolTipsCommand
    {
      get
      {
        return FuncCommand.New(
          // Execute if there is a selected window
          (_arg) => this.selectedWindow is not null,

          // Execute it
          (_arg) => this.DisableToolTipsForWindow()
          );
      }
    }

    #endregion

    #region -- RefreshWindowsCommand: ICommand

    /// <summary>
    /// Raises a change for Windows only; the list is rebuilt when the binding reads it again.
    /// </summary>
    public ICommand RefreshWindowsCommand
      => FuncCommand.New((_arg) => this.OnPropertyChanged(nameof(Windows)));

    #endregion
  }
}
