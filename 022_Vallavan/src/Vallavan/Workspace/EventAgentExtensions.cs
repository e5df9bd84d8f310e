/*
 * Extends an event agent with two ways to start an event collector and get back an async
 * accumulator: one gathers events into an array, the other pushes them into an unbounded channel
 * and hands out its reader. Each entry point wraps a starter closure in the default async
 * builder's Delay, so no collector exists until the returned async is run. When it runs, the
 * starter builds EventCollectorOptions from the agent, a fresh accumulator, an onNext step, a
 * finalize step and the agent's Logger, then passes them to EventCollector.StartNew. The single
 * List or Channel made per run is the accumulator threaded through every onNext call and finally
 * handed to finalize. Array collection appends synchronously; channel collection returns one async
 * write per event that reads the running async's cancellation token before writing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Linq;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Unit = Microsoft.FSharp.Core.Unit;

using System.Threading;
using System.Threading.Channels;
namespace Vallavan.Workspace;

[global::Microsoft.FSharp.Core.AutoOpenAttribute]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static partial class EventAgentExtensions
{
    /// <summary>
    /// Delay calls CollectorStarter.Invoke each time the returned async is started, so running it
    /// twice builds two separate collectors, each with its own new List.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 0 })]
    public static global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Workspace.IEventAccumulator<TEvent[]>> CollectToArrayAsync<TEvent>(global::Vallavan.Workspace.IEventAgent<TEvent> @this)
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.@Delay<global::Vallavan.Workspace.IEventAccumulator<TEvent[]>>(new global::Vallavan.Workspace.EventAgentExtensions.CollectorStarter<TEvent>(@this));
    }

    /// <summary>
    /// As with the array version, each run of the returned async creates a new unbounded channel
    /// and a new collector, so events are never shared between runs.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 0 })]
    public static global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Workspace.IEventAccumulator<global::System.Threading.Channels.ChannelReader<TEvent>>> CollectToChannelReaderAsync<TEvent>(global::Vallavan.Workspace.IEventAgent<TEvent> @this)
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.@Delay<global::Vallavan.Workspace.IEventAccumulator<global::System.Threading.Channels.ChannelReader<TEvent>>>(new global::Vallavan.Workspace.EventAgentExtensions.ChannelReaderCollectorStarter<TEvent>(@this));
    }

    /// <summary>
    /// The onNext step for array collection takes the event and the current accumulator together as
    /// one two-argument function and answers with the accumulator wrapped as Sync, so the collector
    /// can continue without awaiting anything.
    /// </summary>
    [Serializable]
    internal sealed class ListAppender<TEvent> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<TEvent, global::System.Collections.Generic.List<TEvent>, global::Vallavan.Workspace.Synchronicity<global::System.Collections.Generic.List<TEvent>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ListAppender()
        {
        }

        public override global::Vallavan.Workspace.Synchronicity<global::System.Collections.Generic.List<TEvent>> Invoke(TEvent @event, global::System.Collections.Generic.List<TEvent> accum)
        {
            // The list is changed in place and the same instance is returned. For example, after
            // events a and b arrive the one shared list holds [a, b], and the third call sees
            // both.
            accum.Add(@event);
            return global::Vallavan.Workspace.Synchronicity<global::System.Collections.Generic.List<TEvent>>.NewSync(accum);
        }

        /// <summary>
        /// One instance per TEvent is reused by every collector; the class keeps no fields, so all
        /// per-run state lives in the list passed to Invoke.
        /// </summary>
        internal static readonly global::Vallavan.Workspace.EventAgentExtensions.ListAppender<TEvent> Instance = new global::Vallavan.Workspace.EventAgentExtensions.ListAppender<TEvent>();
    }

    /// <summary>
    /// The finalize step for array collection turns the accumulated list into the value the
    /// accumulator exposes.
    /// </summary>
    [Serializable]
    internal sealed class ListToArray<TEvent> : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Generic.List<TEvent>, TEvent[]>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ListToArray()
        {
        }

        public override TEvent[] Invoke(global::System.Collections.Generic.List<TEvent> list)
        {
            // ToArray copies the elements, so the returned array does not change if the list is
            // touched later; an empty list gives an empty array.
            return list.ToArray();
        }

        internal static readonly global::Vallavan.Workspace.EventAgentExtensions.ListToArray<TEvent> Instance = new global::Vallavan.Workspace.EventAgentExtensions.ListToArray<TEvent>();
    }

    [Serializable]
    internal sealed partial class CollectorStarter<TEvent> : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<IEventAccumulator<TEvent[]>>>
    {
        /// <summary>
        /// The agent is captured at the call to CollectToArrayAsync, but its Logger is only read
        /// later, when Invoke runs.
        /// </summary>
        public global::Vallavan.Workspace.IEventAgent<TEvent> @this;

        internal CollectorStarter(global::Vallavan.Workspace.IEventAgent<TEvent> @this)
        {
            this.@this = @this;
        }

        /// <summary>
        /// Runs once for each start of the delayed async, which is why a new List is created here
        /// and not in the constructor.
        /// </summary>
        public override global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Workspace.IEventAccumulator<TEvent[]>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
        {
            var onNext = global::Vallavan.Workspace.EventAgentExtensions.ListAppender<TEvent>.Instance;
            var finalize = global::Vallavan.Workspace.EventAgentExtensions.ListToArray<TEvent>.Instance;
            // The options take, in this order, the source agent, the initial accumulator, onNext,
            // finalize and the logger.
            return global::Vallavan.Workspace.EventCollector<TEvent, global::System.Collections.Generic.List<TEvent>, TEvent[]>.StartNew(new global::Vallavan.Workspace.EventCollectorOptions<TEvent, global::System.Collections.Generic.List<TEvent>, TEvent[]>(@this, new global::System.Collections.Generic.List<TEvent>(), onNext, finalize, @this.Logger));
        }
    }

    /// <summary>
    /// Final link of the per-event channel write: it completes the async activation successfully
    /// with the captured channel as its result.
    /// </summary>
    [Serializable]
    internal sealed class ChannelSuccessReturn<TEvent> : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::System.Threading.Channels.Channel<TEvent>>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
        public global::System.Threading.Channels.Channel<TEvent> accum;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ChannelSuccessReturn(global::System.Threading.Channels.Channel<TEvent> accum)
        {
            this.accum = accum;
        }

        public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::System.Threading.Channels.Channel<TEvent>> ctxt)
        {
            // Success hands the channel to the activation's continuation, so the collector gets
            // the same channel back as the next accumulator.
            return global::Microsoft.FSharp.Control.AsyncActivation<global::System.Threading.Channels.Channel<TEvent>>.Success(ctxt, accum);
        }
    }

    /// <summary>
    /// Continuation run after the write finishes; it ignores the Unit result and returns an async
    /// that yields the captured channel.
    /// </summary>
    [Serializable]
    internal sealed class ChannelAsyncReturner<TEvent> : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<Channel<TEvent>>>
    {
        public global::System.Threading.Channels.Channel<TEvent> accum;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ChannelAsyncReturner(global::System.Threading.Channels.Channel<TEvent> accum)
        {
            this.accum = accum;
        }

        public override global::Microsoft.FSharp.Control.FSharpAsync<global::System.Threading.Channels.Channel<TEvent>> Invoke(global::Microsoft.FSharp.Core.Unit _arg2)
        {
            // MakeAsync wraps ChannelSuccessReturn so the channel is produced only when that async
            // is run.
            return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::System.Threading.Channels.Channel<TEvent>>(new global::Vallavan.Workspace.EventAgentExtensions.ChannelSuccessReturn<TEvent>(accum));
        }
    }

    /// <summary>
    /// Chains the channel write to ChannelAsyncReturner: the write runs first and its Unit result
    /// feeds the binder.
    /// </summary>
    [Serializable]
    internal sealed class ChannelBindContinuation<TEvent> : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::System.Threading.Channels.Channel<TEvent>>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Threading.Channels.Channel<TEvent>>> binder;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ChannelBindContinuation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<global::System.Threading.Channels.Channel<TEvent>>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::System.Threading.Channels.Channel<TEvent>> ctxt)
        {
            // Bind runs computation and calls binder only on success; a failed or cancelled write
            // goes to the activation's exception or cancellation path, and the channel is not
            // returned.
            return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::System.Threading.Channels.Channel<TEvent>, global::Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Receives the cancellation token of the running async and builds the
    /// write-then-return-channel computation.
    /// </summary>
    [Serializable]
    internal sealed class ChannelWriteAction<TEvent> : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Threading.CancellationToken, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Threading.Channels.Channel<TEvent>>>
    {
        public TEvent @event;
        public global::System.Threading.Channels.Channel<TEvent> accum;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ChannelWriteAction(TEvent @event, global::System.Threading.Channels.Channel<TEvent> accum)
        {
            this.@event = @event;
            this.accum = accum;
        }

        public override global::Microsoft.FSharp.Control.FSharpAsync<global::System.Threading.Channels.Channel<TEvent>> Invoke(global::System.Threading.CancellationToken cancellationToken)
        {
            // The cast exposes Writer, and AsTask turns the ValueTask from WriteAsync into a Task
            // that AwaitTask can accept. The token passed in lets cancelling the surrounding async
            // cancel the write.
            var computation = global::Microsoft.FSharp.Control.FSharpAsync.AwaitTask(((global::System.Threading.Channels.Channel<TEvent, TEvent>)accum).Writer.WriteAsync(@event, cancellationToken).AsTask());
            // Created before the write is awaited so that, once the write finishes, the binder
            // returns the same channel it wrote to.
            var binder = new global::Vallavan.Workspace.EventAgentExtensions.ChannelAsyncReturner<TEvent>(accum);
            return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::System.Threading.Channels.Channel<TEvent>>(new global::Vallavan.Workspace.EventAgentExtensions.ChannelBindContinuation<TEvent>(computation, binder));
        }
    }

    /// <summary>
    /// Chains reading the ambient cancellation token to ChannelWriteAction, which needs that token
    /// to start the write.
    /// </summary>
    [Serializable]
    internal sealed class ChannelCancellationBind<TEvent> : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::System.Threading.Channels.Channel<TEvent>>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Control.FSharpAsync<global::System.Threading.CancellationToken> computation;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Threading.CancellationToken, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Threading.Channels.Channel<TEvent>>> binder;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ChannelCancellationBind(global::Microsoft.FSharp.Control.FSharpAsync<global::System.Threading.CancellationToken> computation,global::Microsoft.FSharp.Core.FSharpFunc<global::System.Threading.CancellationToken, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Threading.Channels.Channel<TEvent>>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::System.Threading.Channels.Channel<TEvent>> ctxt)
        {
            // Bind first runs the token-reading async, then passes the token it yields to binder.
            return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::System.Threading.Channels.Channel<TEvent>, global::System.Threading.CancellationToken>(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// The delayed body of one channel write: it captures the event and the channel so the write
    /// can be built later.
    /// </summary>
    [Serializable]
    internal sealed class ChannelWriteStarter<TEvent> : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Threading.Channels.Channel<TEvent>>>
    {
        public TEvent @event;
        public global::System.Threading.Channels.Channel<TEvent> accum;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ChannelWriteStarter(TEvent @event, global::System.Threading.Channels.Channel<TEvent> accum)
        {
            this.@event = @event;
            this.accum = accum;
        }

        public override global::Microsoft.FSharp.Control.FSharpAsync<global::System.Threading.Channels.Channel<TEvent>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
        {
            // FSharpAsync.CancellationToken is an async that yields the token of whatever async is
            // running it, read at run time and not when this line executes.
            var computation = global::Microsoft.FSharp.Control.FSharpAsync.CancellationToken;
            var binder = new global::Vallavan.Workspace.EventAgentExtensions.ChannelWriteAction<TEvent>(@event, accum);
            // The result runs in two steps: read the token, then write the event and yield the
            // channel.
            return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::System.Threading.Channels.Channel<TEvent>>(new global::Vallavan.Workspace.EventAgentExtensions.ChannelCancellationBind<TEvent>(computation, binder));
        }
    }

    /// <summary>
    /// The onNext step for channel collection, also a two-argument function of event and
    /// accumulator. Unlike ListAppender it answers with the Async variant, so the collector must
    /// run that async to get the accumulator back.
    /// </summary>
    [Serializable]
    internal sealed class ChannelWriteSync<TEvent> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<TEvent, global::System.Threading.Channels.Channel<TEvent>, Synchronicity<global::System.Threading.Channels.Channel<TEvent>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ChannelWriteSync()
        {
        }

        public override global::Vallavan.Workspace.Synchronicity<global::System.Threading.Channels.Channel<TEvent>> Invoke(TEvent @event, global::System.Threading.Channels.Channel<TEvent> accum)
        {
            // Delay keeps the write from happening when onNext is called; it happens only when the
            // collector runs the returned async.
            return global::Vallavan.Workspace.Synchronicity<global::System.Threading.Channels.Channel<TEvent>>.NewAsync(global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.@Delay<global::System.Threading.Channels.Channel<TEvent>>(new global::Vallavan.Workspace.EventAgentExtensions.ChannelWriteStarter<TEvent>(@event, accum)));
        }

        /// <summary>
        /// Shared like ListAppender.Instance; the class has no fields, and each call's event and
        /// channel are captured in a new ChannelWriteStarter.
        /// </summary>
        internal static readonly global::Vallavan.Workspace.EventAgentExtensions.ChannelWriteSync<TEvent> Instance = new global::Vallavan.Workspace.EventAgentExtensions.ChannelWriteSync<TEvent>();
    }

    /// <summary>
    /// The finalize step for channel collection: it exposes only the channel's reading end as the
    /// accumulator's result.
    /// </summary>
    [Serializable]
    internal sealed class ChannelReaderSelector<TEvent> : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Threading.Channels.Channel<TEvent>, System.Threading.Channels.ChannelReader<TEvent>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ChannelReaderSelector()
        {
        }

        public override global::System.Threading.Channels.ChannelReader<TEvent> Invoke(global::System.Threading.Channels.Channel<TEvent> ch)
        {
            // The cast to Channel<TEvent, TEvent> gives access to the Reader property.
            return ((global::System.Threading.Channels.Channel<TEvent, TEvent>)ch).Reader;
        }

        internal static readonly global::Vallavan.Workspace.EventAgentExtensions.ChannelReaderSelector<TEvent> Instance = new global::Vallavan.Workspace.EventAgentExtensions.ChannelReaderSelector<TEvent>();
    }

    [Serializable]
    internal sealed partial class ChannelReaderCollectorStarter<TEvent> : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<IEventAccumulator<global::System.Threading.Channels.ChannelReader<TEvent>>>>
    {
        /// <summary>
        /// Captured at the call to CollectToChannelReaderAsync; its Logger is read when Invoke
        /// runs.
        /// </summary>
        public global::Vallavan.Workspace.IEventAgent<TEvent> @this;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ChannelReaderCollectorStarter(global::Vallavan.Workspace.IEventAgent<TEvent> @this)
        {
            this.@this = @this;
        }

        public override global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Workspace.IEventAccumulator<global::System.Threading.Channels.ChannelReader<TEvent>>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
        {
            var onNext = global::Vallavan.Workspace.EventAgentExtensions.ChannelWriteSync<TEvent>.Instance;
            var finalize = global::Vallavan.Workspace.EventAgentExtensions.ChannelReaderSelector<TEvent>.Instance;
            // CreateUnbounded gives a channel with no capacity limit, so a write does not wait for
            // a reader to make space; a new channel is made on each run.
            return global::Vallavan.Workspace.EventCollector<TEvent, global::System.Threading.Channels.Channel<TEvent>, global::System.Threading.Channels.ChannelReader<TEvent>>.StartNew(new global::Vallavan.Workspace.EventCollectorOptions<TEvent, global::System.Threading.Channels.Channel<TEvent>, global::System.Threading.Channels.ChannelReader<TEvent>>(@this, global::System.Threading.Channels.Channel.CreateUnbounded<TEvent>(), onNext, finalize, @this.Logger));
        }
    }
}
