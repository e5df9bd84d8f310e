/*
 * Observable helpers that react only to the first element of a sequence by passing it through
 * Take(1) before subscribing an F# handler. SubscribeOnce returns the subscription, so the caller
 * can cancel before anything arrives, while the other two discard it. DisposeOnFirst wraps a
 * disposable in DisposeOnInvoke so that the first element disposes it.
 */
using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis
{
    [global::Microsoft.FSharp.Core.AutoOpen]
    [global::Microsoft.FSharp.Core.CompilationMapping((global::Microsoft.FSharp.Core.SourceConstructFlags)7)]
    public static class VallavanReactiveExtensions
    {
        [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] {
            1,
            1
        })]
        public static IDisposable SubscribeOnce<T>(IObservable<T> @this, FSharpFunc<T, Unit> handler)
        {
            // Take(1) ends the subscription after one element, so the handler runs at most once.
            return Microsoft.FSharp.Control.CommonExtensions.SubscribeToObservable<T>(System.Reactive.Linq.Observable.Take<T>(@this, 1), handler);
        }

        [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] {
            1,
            1
        })]
        public static void SubscribeOnceUncancellable<T>(IObservable<T> @this, FSharpFunc<T, Unit> handler)
        {
            // Same as SubscribeOnce but with no way to cancel; it stays subscribed until the first event or
            // completion.
            _ = Microsoft.FSharp.Control.CommonExtensions.SubscribeToObservable<T>(System.Reactive.Linq.Observable.Take<T>(@this, 1), handler);
        }

        [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] {
            1,
            1
        })]
        public static void DisposeOnFirst<T>(IObservable<T> @this, IDisposable disposable)
        {
            _ = Microsoft.FSharp.Control.CommonExtensions.SubscribeToObservable<T>(System.Reactive.Linq.Observable.Take<T>(@this, 1),
                new DisposeOnInvoke<T>(disposable)
            );
        }

        [global::System.Serializable]
        internal sealed class DisposeOnInvoke<T> : FSharpFunc<T, Unit>
        {
            public IDisposable disposable;

            internal DisposeOnInvoke(IDisposable disposable)
            {
                this.disposable = disposable;
            }

            /// <summary>
            /// Disposes on every call, but Take(1) upstream limits it to a single call; null is the
            /// runtime value of unit.
            /// </summary>
            public override Unit Invoke(T _arg1)
            {
                disposable.Dispose();
                return null;
            }
        }
    }
}
