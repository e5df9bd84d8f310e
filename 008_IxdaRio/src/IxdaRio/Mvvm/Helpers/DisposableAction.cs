/*
 * Runs the given action on the first Dispose only; later calls do nothing.
 */
namespace IxdaRio.Mvvm.Helpers;

using System;

public sealed class DisposableAction(Action disposeAction) : IDisposable
{
    private readonly Action _disposeAction = disposeAction;
    private bool _disposed;

    public void Dispose()
    {
        if (!_disposed)
        {
            _disposeAction();
            _disposed = true;
        }
    }
}
