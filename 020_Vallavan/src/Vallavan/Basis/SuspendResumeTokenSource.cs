using System;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Lets a running operation be paused and resumed from outside. The operation awaits Token at its
/// safe points: the token completes at once while the source is active and waits while it is
/// suspended.
/// </summary>
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class SuspendResumeTokenSource : IDisposable
{
    readonly object gate = new object();
    readonly Subject<Unit> suspended = new Subject<Unit>();
    readonly Subject<Unit> resumed = new Subject<Unit>();
    TaskCompletionSource<Unit> running = Completed();
    bool disposed;

    static TaskCompletionSource<Unit> Completed()
    {
        var tcs = new TaskCompletionSource<Unit>(TaskCreationOptions.RunContinuationsAsynchronously);
        tcs.SetResult(null);
        return tcs;
    }

    /// <summary>A token that never waits, for operations that cannot be suspended.</summary>
    public static FSharpAsync<Unit> ResumedToken =>
        ExtraTopLevelOperators.DefaultAsyncBuilder.Return<Unit>(null);

    /// <summary>Waits while the source is suspended; reads the state each time it is run.</summary>
    public FSharpAsync<Unit> Token =>
        ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
            FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ => FSharpAsync.AwaitTask((Task)CurrentGate())));

    Task<Unit> CurrentGate()
    {
        lock (gate)
            return running.Task;
    }

    public IObservable<Unit> Suspended => suspended;

    public IObservable<Unit> Resumed => resumed;

    public bool IsSuspended
    {
        get { lock (gate) return !disposed && !running.Task.IsCompleted; }
    }

    public bool IsActive
    {
        get { lock (gate) return !disposed && running.Task.IsCompleted; }
    }

    public void Suspend()
    {
        lock (gate)
        {
            if (disposed || !running.Task.IsCompleted)
                return;
            running = new TaskCompletionSource<Unit>(TaskCreationOptions.RunContinuationsAsynchronously);
        }
        suspended.OnNext(null);
    }

    public void Resume()
    {
        TaskCompletionSource<Unit> waiting;
        lock (gate)
        {
            if (running.Task.IsCompleted)
                return;
            waiting = running;
        }
        waiting.TrySetResult(null);
        resumed.OnNext(null);
    }

    /// <summary>Releases a waiting operation and ends both notification streams.</summary>
    void IDisposable.Dispose()
    {
        TaskCompletionSource<Unit> waiting;
        lock (gate)
        {
            if (disposed)
                return;
            disposed = true;
            waiting = running;
        }
        waiting.TrySetResult(null);
        suspended.OnCompleted();
        resumed.OnCompleted();
        suspended.Dispose();
        resumed.Dispose();
    }
}
