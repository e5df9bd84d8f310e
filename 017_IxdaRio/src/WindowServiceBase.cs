using Microsoft.FSharp.Core;

namespace IxdaRio;

/// <summary>
/// What the window services have in common: the application whose windows they manage and the
/// cursor shown over clickable context items.
/// </summary>
public interface IWindowService
{
    System.Windows.Application Application { get; }

    System.Windows.Input.Cursor ContextCursor { get; }
}

/// <summary>
/// Raised each time a window service creates a window.
/// </summary>
public interface INotifyWindowLoaded
{
    event EventHandler<WindowLoadedEventArgs> WindowLoaded;
}

/// <summary>
/// The window is held weakly, so a listener that keeps the arguments does not keep a closed window
/// alive. <see cref="DocPostfix"/> names the document a window shows, when it shows one.
/// </summary>
public sealed class WindowLoadedEventArgs(string windowName, WeakReference<System.Windows.Window> window, FSharpOption<string>? docPostfix = null) : EventArgs
{
    public string WindowName { get; } = windowName;

    public WeakReference<System.Windows.Window> Window { get; } = window;

    public FSharpOption<string>? DocPostfix { get; } = docPostfix;
}

public abstract class WindowServiceBase : INotifyWindowLoaded
{
    public event EventHandler<WindowLoadedEventArgs>? WindowLoaded;

    protected void OnWindowLoaded(WindowLoadedEventArgs e) => WindowLoaded?.Invoke(this, e);
}
