using System;
using System.Reactive.Linq;
using Microsoft.FSharp.Core;

namespace Vallavan.Process;

/// <summary>
/// Computation builder for observables (the "rx" expressions of the signal pipelines).
/// </summary>
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class ObservableBuilder
{
    public static ObservableBuilder Instance { get; } = new ObservableBuilder();

    /// <summary>
    /// Runs body for each element of the source in turn and concatenates the results, so the
    /// output keeps the order of the source.
    /// </summary>
    public IObservable<U> For<T, U>(IObservable<T> source, FSharpFunc<T, IObservable<U>> body) =>
        source.Select(body.Invoke).Concat();

    /// <summary>On an error of body, continues with the observable the handler returns.</summary>
    public IObservable<T> TryWith<T>(IObservable<T> body, FSharpFunc<Exception, IObservable<T>> handler) =>
        body.Catch<T, Exception>(handler.Invoke);

    public IObservable<T> Return<T>(T value) => Observable.Return(value);

    public IObservable<T> Zero<T>() => Observable.Empty<T>();

    public IObservable<T> Delay<T>(FSharpFunc<Unit, IObservable<T>> generator) =>
        Observable.Defer(() => generator.Invoke(null));
}
