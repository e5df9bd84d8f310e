using System;
using System.Threading;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Makes IDisposable values from functions.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class Disposable
{
    internal sealed class EmptyDisposable : IDisposable
    {
        internal static readonly EmptyDisposable Instance = new EmptyDisposable();

        public void Dispose()
        {
        }
    }

    internal sealed class ActionDisposable : IDisposable
    {
        internal readonly FSharpFunc<Unit, Unit> dispose;
        internal readonly bool once;
        internal int disposed;

        internal ActionDisposable(FSharpFunc<Unit, Unit> dispose, bool once)
        {
            this.dispose = dispose;
            this.once = once;
        }

        public void Dispose()
        {
            if (once && Interlocked.Exchange(ref disposed, 1) != 0)
                return;
            dispose.Invoke(null);
        }
    }

    public static IDisposable Empty => EmptyDisposable.Instance;

    /// <summary>
    /// An IDisposable that runs dispose; unless once is Some false, only the first Dispose runs it.
    /// </summary>
    public static IDisposable Of(FSharpFunc<Unit, Unit> dispose, [OptionalArgument] FSharpOption<bool> once) =>
        new ActionDisposable(dispose, once == null || once.Value);

    /// <summary>
    /// Disposes every item (nulls are skipped), in order.
    /// </summary>
    public static void DisposeAll(params IDisposable[] disposables)
    {
        foreach (var d in disposables)
            d?.Dispose();
    }
}

/// <summary>
/// Disposal of several objects at once.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class Dispose
{
    /// <summary>
    /// Disposes every item in order, skipping nulls; a failing item does not stop the others and
    /// its exception is dropped.
    /// </summary>
    public static void Of(params IDisposable[] disposables)
    {
        foreach (var d in disposables)
        {
            try
            {
                d?.Dispose();
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Disposes every item in order, skipping nulls; the exceptions of failing items are thrown
    /// together afterwards as one AggregateException.
    /// </summary>
    public static void OfAggregate(params IDisposable[] disposables)
    {
        System.Collections.Generic.List<Exception> errors = null;
        foreach (var d in disposables)
        {
            try
            {
                d?.Dispose();
            }
            catch (Exception ex)
            {
                (errors ??= new System.Collections.Generic.List<Exception>()).Add(ex);
            }
        }

        if (errors != null)
            throw new AggregateException(errors);
    }
}
