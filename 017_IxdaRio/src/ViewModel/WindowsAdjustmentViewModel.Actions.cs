using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.FSharp.Collections;

namespace IxdaRio.ViewModel
{
  public partial class WindowsAdjustmentViewModel
  {
    internal void ResetPosition()
    {
      if (this.selectedWindowSnapshot != null)
      {
        this.selectedWindow.Left = this.selectedWindowSnapshot.Value.Left;
        this.selectedWindow.Top = this.selectedWindowSnapshot.Value.Top;
      }
    }

    internal void ResetSize()
    {
      if (this.selectedWindowSnapshot != null)
      {
        this.selectedWindow.Width = this.selectedWindowSnapshot.Value.Width;
        this.selectedWindow.Height = this.selectedWindowSnapshot.Value.Height;
      }
    }

    internal void CenterWindow()
    {
      var area = this.CurrentScreenWorkingArea;
      this.selectedWindow.Left = SystemParameters.WorkArea.Left + (area.Width - this.selectedWindow.ActualWidth) / 2.0;
      this.selectedWindow.Top = SystemParameters.WorkArea.Top + (area.Height - this.selectedWindow.ActualHeight) / 2.0;
    }

    internal void ResizeWindow720p() => this.Resize(1280.0, 720.0);

    internal void ResizeWindow1080p() => this.Resize(1920.0, 1080.0);

    /// <summary>
    /// Steps of ten percent; scaling down and up again returns to the same size.
    /// </summary>
    internal void ScaleUpWindow() => this.Resize(this.selectedWindow.ActualWidth * 1.1, this.selectedWindow.ActualHeight * 1.1);

    internal void ScaleDownWindow() => this.Resize(this.selectedWindow.ActualWidth / 1.1, this.selectedWindow.ActualHeight / 1.1);

    internal void Resize(double width, double height)
    {
      this.selectedWindow.WindowState = WindowState.Normal;
      this.selectedWindow.Width = width;
      this.selectedWindow.Height = height;
    }

    /// <summary>
    /// Tooltips get in the way of recordings; the window is remembered so it is not handled twice.
    /// </summary>
    internal void DisableToolTipsForWindow()
    {
      var window = this.selectedWindow;
      if (!windowsWithDisabledToolTips.Contains(window))
      {
        ToolTipService.SetIsEnabled(window, false);
        windowsWithDisabledToolTips.Add(window);
      }
    }
  }

  public partial class WeakWindowsSet
  {
    public WeakWindowsSet()
    {
      this.windows = FSharpList<WeakReference<Window>>.Empty;
    }

    public void Add(Window window)
    {
      this.windows = FSharpList<WeakReference<Window>>.Cons(new WeakReference<Window>(window), this.windows);
    }
  }

  /// <summary>
  /// Pipes a value into a function, so a call chain can go on from a property read.
  /// </summary>
  internal static class PipeExtensions
  {
    internal static TResult Func<T, TResult>(this T value, Func<T, TResult> f) => f(value);
  }
}
