using System.Windows;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Microsoft.FSharp.Collections;
using Serilog;

namespace IxdaRio;

public partial class WindowManager : IDisposable
{
    internal ILogger logger;
    internal string label;
    internal bool closeWindowsOnDispose;
    internal object gate;
    internal FSharpList<WeakWindowRef> refs;
    internal bool disposed;

    /// <summary>
    /// Rebuilt on every read, so callers get a snapshot; entries whose Window is null are left out.
    /// </summary>
    public FSharpList<Window> WindowsAlive => ListModule.OfSeq(refs.Select(AliveWindow).Where(w => w != null));

    /// <summary>
    /// The window a reference still holds, or null once it was collected.
    /// </summary>
    internal static Window AliveWindow(WeakWindowRef r)
    {
        var weak = r switch
        {
            WeakWindowRef.Generic g => g.Item,
            WeakWindowRef.CodeFragment c => c.Item1,
            _ => null,
        };
        return weak != null && weak.TryGetTarget(out var window) ? window : null;
    }

    /// <summary>
    /// Forgets the tracked windows; when closeWindowsOnDispose is set, the ones still alive are
    /// closed first. A second call does nothing.
    /// </summary>
    public void Dispose()
    {
        FSharpList<WeakWindowRef> toClose;
        lock (gate ?? this)
        {
            if (disposed) return;
            disposed = true;
            toClose = refs ?? FSharpList<WeakWindowRef>.Empty;
            refs = FSharpList<WeakWindowRef>.Empty;
        }

        logger?.Debug("Disposing window manager {Label}: {Count} window(s) tracked", label, toClose.Length);
        if (!closeWindowsOnDispose) return;

        foreach (var window in toClose.Select(AliveWindow).Where(w => w != null))
        {
            if (window.Dispatcher.CheckAccess()) window.Close();
            else window.Dispatcher.Invoke(window.Close);
        }
    }

    public static void DetachDataContextOnClose(Window window)
    {
        var subscriptions = new CompositeDisposable();

        subscriptions.Add(Observable.FromEvent<EventHandler, EventArgs>(
                handler => (sender, e) => handler(e),
                handler => window.Closed += handler,
                handler => window.Closed -= handler)
            .Subscribe(_ =>
        {
            // Disposing before clearing lets the view model release its resources while bindings
            // still point at it.
            if(window.DataContext is IDisposable d) d.Dispose();
            window.DataContext = null;

            // The subscription removes itself on Closed, so the data context is disposed only
            // once and only after the window has actually closed.
            subscriptions.Dispose();
        }));
    }
}
