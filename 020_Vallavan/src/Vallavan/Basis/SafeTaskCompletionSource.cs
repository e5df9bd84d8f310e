using System;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// A TaskCompletionSource whose continuations run asynchronously, so setting the result never runs
/// awaiting code on the caller's thread, and whose Set methods do not throw when the task has
/// already completed (the first outcome wins).
/// </summary>
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class SafeTaskCompletionSource<T>
{
    readonly TaskCompletionSource<T> source = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);

    public Task<T> Task => source.Task;

    public void SetResult(T result) => source.TrySetResult(result);

    public void SetException(Exception exception) => source.TrySetException(exception);

    public void SetCanceled() => source.TrySetCanceled();

    public bool TrySetResult(T result) => source.TrySetResult(result);

    public bool TrySetException(Exception exception) => source.TrySetException(exception);

    public bool TrySetCanceled() => source.TrySetCanceled();
}
