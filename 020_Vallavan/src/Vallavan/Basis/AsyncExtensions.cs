/*
 * Gives F# async wrappers for value tasks and a timer-style repeat loop assembled from the
 * closures in AsyncExtensions.
 */
using System;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

[AutoOpen]
public static partial class AsyncExtensions
{
    /// <summary>
    /// A ValueTask may be consumed only once, and converting it with AsTask is that single use.
    /// </summary>
    public static FSharpAsync<Unit> AwaitValueTask(System.Threading.Tasks.ValueTask valueTask) => FSharpAsync.AwaitTask(valueTask.AsTask());
    
    public static FSharpAsync<T> AwaitValueTaskOf<T>(System.Threading.Tasks.ValueTask<T> valueTask) => FSharpAsync.AwaitTask(valueTask.AsTask());

    public static FSharpAsync<Unit> RepeatAsync(TimeSpan interval, FSharpAsync<Unit> generator, [Microsoft.FSharp.Core.OptionalArgument] FSharpOption<SynchronizationContext>? synchronizationContext) {
        // Returns a cold workflow that runs nothing until started and never completes on its own.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new AsyncExtensions.RepeatingOnContext(interval, generator, synchronizationContext));
    }

    /// <summary>
    /// Starts the loop on the thread pool right away, bound to a new source's token, and returns a
    /// handle whose Dispose cancels the loop, which is the only way to stop it.
    /// </summary>
    public static IDisposable StartRepeating(TimeSpan interval, FSharpAsync<Unit> generator, [Microsoft.FSharp.Core.OptionalArgument] FSharpOption<SynchronizationContext>? synchronizationContext) {
        CancellationTokenSource cts = new CancellationTokenSource();
        FSharpAsync<Unit> repeating = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new AsyncExtensions.RepeatingWithCancellation(interval, generator, synchronizationContext, cts));
        FSharpAsync.Start(repeating, FSharpOption<CancellationToken>.Some(cts.Token));
        return new AsyncExtensions.CancellationHandle(cts);
    }
}
