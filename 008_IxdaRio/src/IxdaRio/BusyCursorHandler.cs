using System.Windows.Threading;

namespace IxdaRio;

/// <summary>
/// A dispatcher-bound convenience wrapper over the <see cref="BusyCursor"/> singleton that exposes the same
/// <see cref="Start"/>/<see cref="Cycle"/> operations bound to a specific <see cref="Dispatcher"/>.
/// </summary>
public sealed class BusyCursorHandler
{
    /// <summary>
    /// Every Start and Cycle made through this handler queues its decrement to this dispatcher.
    /// </summary>
    private readonly Dispatcher _dispatcher;

    public BusyCursorHandler(Dispatcher dispatcher)
    {
        _dispatcher = dispatcher;
    }

    /// <summary>
    /// Mark the app as busy; works structured-block style for automatic decrement when disposed.
    /// See <see cref="BusyCursor.Start"/> for details.
    /// </summary>
    public IDisposable Start(DispatcherPriority? priority = null)
    {
        // The dispatcher is always passed, so disposing the result queues the decrement instead of
        // running it at once. The priority is ApplicationIdle when null.
        return BusyCursor.Instance.Start(_dispatcher, priority);
    }

    /// <summary>
    /// Cycle the busy indicator (trip the busy indicator without triggering a wait cursor, for example).
    /// See <see cref="BusyCursor.Cycle"/> for details.
    /// </summary>
    public void Cycle(DispatcherPriority? priority = null)
    {
        BusyCursor.Instance.Cycle(_dispatcher, priority);
    }
}
