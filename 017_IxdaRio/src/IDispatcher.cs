using Microsoft.FSharp.Core;

namespace IxdaRio;

/// <summary>
/// Runs functions on the thread that owns a UI dispatcher.
/// </summary>
public interface IDispatcher
{
    T Execute<T>(FSharpFunc<Unit, T> action);

    Task<T> ExecuteAsync<T>(FSharpFunc<Unit, T> action);
}
