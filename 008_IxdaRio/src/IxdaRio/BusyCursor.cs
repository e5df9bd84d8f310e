using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace IxdaRio;

/// <summary>
/// Global application busy signal. Holds a count (so nested/overlapping operations compose) and shows
/// the wait cursor while <see cref="_busyCount"/> is positive via one application-wide
/// <c>Mouse.OverrideCursor</c>, cleared only when the last operation completes. The count and the cursor
/// toggle are guarded by a lock.
/// </summary>
public sealed class BusyCursor
{
    /// <summary>
    /// The application-wide instance.
    /// </summary>
    public static BusyCursor Instance
    {
        // Always the same instance, so every caller shares one count and one cursor override.
        get => s_instance;
    }

    /// <summary>
    /// Created eagerly, and the private constructor makes this the only instance.
    /// </summary>
    private static readonly BusyCursor s_instance = new();

    /// <summary>
    /// Gets the current busy count.
    /// </summary>
    public int BusyCount
    {
        // Read without taking the lock, so the value may already be out of date when the caller
        // sees it.
        get => _busyCount;
    }

    /// <summary>
    /// Indicates whether there are any operations that might cause the display cursor to be busy.
    /// </summary>
    public bool IsBusy
    {
        get => _busyCount > 0;
    }

    private int _busyCount;
    private readonly object _gate = new();

    private BusyCursor()
    {
    }

    internal void Incr()
    {
        lock (_gate)
        {
            // Only the change from 0 to 1 sets the cursor, so nested starts leave the override
            // already in place untouched.
            if (_busyCount == 0)
            {
                Mouse.OverrideCursor = Cursors.Wait;
            }
            _busyCount++;
        }
    }

    internal void Decr()
    {
        lock (_gate)
        {
            // Every Decr must pair with an earlier Incr. Only the exact change from 1 to 0 clears
            // the override.
            _busyCount--;
            if (_busyCount == 0)
            {
                // Clears the application-wide wait cursor
                Mouse.OverrideCursor = null;
            }
        }
    }

    /// <summary>
    /// Mark as busy. Works with <c>using</c> structure for automatic dispose. Note that, unlike
    /// <see cref="WaitCursor"/>, this class is not tied specifically to an instance of a
    /// visual control -- this changes the Mouse WaitCursor anywhere it executes.
    /// </summary>
    /// <param name="dispatcher">Dispatcher, so that the cursor reset can be deferred to it</param>
    /// <param name="priority">Priority of the deferred reset when the dispatcher is given</param>
    public IDisposable Start(Dispatcher? dispatcher = null, DispatcherPriority? priority = null)
    {
        // The count rises right away on the calling thread. Only the matching decrement is tied to
        // disposal.
        Incr();

        if (dispatcher == null)
        {
            // With no dispatcher, Dispose decrements at once on the disposing thread. Each Dispose
            // decrements, so dispose it exactly once.
            return new BusyDisposable(this);
        }
        else
        {
            // With a dispatcher, Dispose only queues the decrement, so the wait cursor stays until
            // that queued call runs.
            return new DispatcherBusyDisposable(this, dispatcher, priority);
        }
    }

    /// <summary>
    /// Cycle the busy indicator (this allows us to trip the busy indicator without triggering
    /// a WaitCursor, for example)
    /// </summary>
    /// <param name="dispatcher">Dispatcher to trigger the change to occur after initial completion</param>
    /// <param name="priority">Priority at which the dispatcher ends the busy state</param>
    public void Cycle(Dispatcher dispatcher, DispatcherPriority? priority = null)
    {
        // No dispatcher is passed here, so the later Dispose decrements immediately when the
        // dispatcher runs it.
        var dispose = Start(null, null);
        // ApplicationIdle by default: the count drops only after the dispatcher has run all queued
        // work of higher priority.
        var pri = priority ?? DispatcherPriority.ApplicationIdle;
        // Nothing waits for this call. The count stays raised until the queued Dispose runs.
        dispatcher.InvokeAsync(dispose.Dispose, pri);
    }
}

/// <summary>
/// Handles the IDisposable approach to cursor Incr/Decr
/// </summary>
internal sealed class BusyDisposable : IDisposable
{
    private readonly BusyCursor _cursor;

    public BusyDisposable(BusyCursor cursor)
    {
        _cursor = cursor;
    }

    public void Dispose()
    {
        _cursor.Decr();
    }
}

/// <summary>
/// Handles the dispatcher approach to delay the Decr
/// </summary>
internal sealed class DispatcherBusyDisposable : IDisposable
{
    private readonly BusyCursor _cursor;
    private readonly Dispatcher _dispatcher;
    private readonly DispatcherPriority? _priority;
    private bool _disposed;

    public DispatcherBusyDisposable(BusyCursor cursor, Dispatcher dispatcher, DispatcherPriority? priority)
    {
        _cursor = cursor;
        _dispatcher = dispatcher;
        _priority = priority;
    }

    public void Dispose()
    {
        // Idempotent: a second Dispose would otherwise decrement twice and tear down the wait cursor early.
        if (_disposed)
        {
            return;
        }
        _disposed = true;

        var pri = _priority ?? DispatcherPriority.ApplicationIdle;
        // Incr already ran on the caller's thread at Start. Decr runs later on the dispatcher
        // thread, at ApplicationIdle unless another priority was given.
        _dispatcher.InvokeAsync(_cursor.Decr, pri);
    }
}
