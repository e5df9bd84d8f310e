using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Windows;

/// <summary>
/// The small window shown while the app starts: it shows the step the start has reached and
/// closes when the start is complete (the main window has rendered, or the start failed).
/// </summary>
public sealed class StartupWindow : Window
{
    private readonly TextBlock status = new() { Margin = new Thickness(16), TextWrapping = TextWrapping.Wrap };
    private bool completed;

    public StartupWindow()
    {
        Title = "Prism";
        Width = 360;
        SizeToContent = SizeToContent.Height;
        WindowStartupLocation = WindowStartupLocation.CenterScreen;
        WindowStyle = WindowStyle.None;
        ResizeMode = ResizeMode.NoResize;
        ShowInTaskbar = true;
        Content = status;
    }

    /// <summary>
    /// Shows the current start step. Callable from any thread.
    /// </summary>
    public void Report(string step)
    {
        if (!Dispatcher.CheckAccess())
        {
            Dispatcher.BeginInvoke(() => Report(step));
            return;
        }
        status.Text = step;
    }

    /// <summary>
    /// Closes the window; later calls do nothing.
    /// </summary>
    public void Complete()
    {
        if (!Dispatcher.CheckAccess())
        {
            Dispatcher.BeginInvoke(Complete);
            return;
        }
        if (completed)
        {
            return;
        }
        completed = true;
        Close();
    }
}
