/*
 * Indexes each object found in a store's representation and passes the original signals on.
 * IndexScanner hands the signals from representation.All(scheduler) to rx.For with a
 * SignalIndexer. For a signal carrying an object, SignalIndexer defers an IndexAdder that adds the
 * object to the store's index and emits a status signal. It wraps that step in rx.TryWith with
 * ErrorSignalHandler, then re-emits the original signal through SignalHolder.
 */
using System;
using System.Diagnostics;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Process;
using Vallavan.Process.Signal;
using Vallavan.Syntax;
using static Vallavan.Process.RxBuilderAuto;

namespace ObjectIndexing;

internal static partial class IndexPipelines
{
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed partial class IndexAdder<TContext>
    {
        public ContextObjectIndexStore<TContext> @this;
        public NavObject Target;

        /// <summary>
        /// The add runs only when the deferred observable is subscribed, not when the adder is
        /// built. It emits one status signal built from the object's reference format.
        /// </summary>
        internal IObservable<Signal<NavObject>> Invoke()
        {
            @this.index.Add(Target);
            return Observable.Return<Signal<NavObject>>(
                Signal<NavObject>.NewStatusSignal(Target.Reference.Format + " added to index"));
        }
    }

    [Serializable]
    internal sealed class ErrorSignalHandler : FSharpFunc<Exception, IObservable<Signal<NavObject>>>
    {
        [DebuggerNonUserCode]
        internal ErrorSignalHandler()
        {
        }

        /// <summary>
        /// Turns a thrown exception into a one-element stream holding an error signal. This is the
        /// handler given to rx.TryWith around the index add.
        /// </summary>
        public override IObservable<Signal<NavObject>> Invoke(Exception e)
        {
            return Observable.Return(Signal<NavObject>.NewErrorSignal(e));
        }

        internal static readonly ErrorSignalHandler Default = new();
    }

    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class SignalHolder
    {
        public Signal<NavObject> signal;

        public SignalHolder(
            Signal<NavObject> signal
        )
        {
            this.signal = signal;
        }

        internal IObservable<Signal<NavObject>> Invoke()
        {
            return Observable.Return(signal);
        }
    }

    [Serializable]
    internal sealed partial class SignalIndexer<TContext> : FSharpFunc<
        Signal<NavObject>, IObservable<Signal<NavObject>>>
    {
        public ContextObjectIndexStore<TContext> @this;

        public override IObservable<Signal<NavObject>> Invoke(
            Signal<NavObject> signal)
        {
            FSharpOption<NavObject> item = signal.Item;
            IObservable<Signal<NavObject>> indexed;
            // A null FSharpOption is F#'s None, so signals without an item skip indexing and yield
            // only themselves.
            if (item is not null)
            {
                NavObject navObject = item.Value;
                indexed = rx.TryWith<Signal<NavObject>>(
                    Observable.Defer(new IndexAdder<TContext>(@this, navObject).Invoke), ErrorSignalHandler.Default);
            }
            else
            {
                indexed = Observable.Empty<Signal<NavObject>>();
            }

            // Indexing output comes first, then the original signal. For an item X, the stream is
            // the "added to index" status (or an error signal), followed by the incoming signal.
            return indexed.Concat(
                Observable.Defer(
                    new SignalHolder(
                        signal
                    )
                    .Invoke
                    )
            );
        }
    }

    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class IndexScanner<TContext>
    {
        public ContextObjectIndexStore<TContext> @this;
        public IScheduler scheduler;

        internal IObservable<Signal<NavObject>> Invoke()
        {
            return rx.For(@this.representation.All(scheduler), new SignalIndexer<TContext>(@this)
            );
        }
    }
}
