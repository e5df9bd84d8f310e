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
    public FSharpList<Window> WindowsAlive => ListModule.OfSeq(refs.Select(r => r.Window).Where(w => w != null));

    public static void DetachDataContextOnClose(Window window)
    {
        var subscriptions = new CompositeDisposable();

        subscriptions.Add(Observable.FromEvent<CancelEventHandler, CancelEventArgs>(
                handler => (sender, e) => handler(e),
                handler => window.Closing += handler,
                handler => window.Closing -= handler)
            .Subscribe(_ =>
        {
            // Disposing before clearing lets the view model release its resources while bindings
            // still point at it.
            if(window.DataContext is IDisposable d) d.Dispose();
            window.DataContext = null;

            // The subscription removes itself on the first Closing, so a cancelled close will not
            // dispose the data context a second time.
            subscriptions.Dispose();
        }));
    }
}
