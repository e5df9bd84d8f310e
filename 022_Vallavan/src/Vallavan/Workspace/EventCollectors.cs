/*
 * Wires a mailbox-based accumulator to an event source. EventCollectorOptions bundles the event
 * agent, a zero accumulator, a curried step that folds one event into the accumulator, a
 * projection from accumulator to snapshot, and a logger. EventCollector seeds its stored snapshot
 * from those options and starts an FSharpMailboxProcessor when it is constructed. StartAsync and
 * Value post to that processor, while Dispose, and Value after disposal, go through delayed
 * computations instead.
 */
namespace Vallavan.Workspace
{
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using PackageCacheAsync;
    using Serilog;
    using Vallavan.Basis;
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class EventCollectorOptions<TEvent, TAcc, TSnapshot>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IEventAgent<TEvent> agentHandle;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TAcc zeroValue;
        /// <summary>
        /// Curried step: given an event, then the current accumulator, it yields the next
        /// accumulator wrapped in Synchronicity, so one step can finish at once (Sync) or need
        /// awaiting (Async).
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<TEvent, FSharpFunc<TAcc, Synchronicity<TAcc>>> accumulatorFunc;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<TAcc, TSnapshot> snapshotFunc;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ILogger loggerInstance;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public IEventAgent<TEvent> Agent
        {
            [DebuggerNonUserCode]
            get
            {
                return agentHandle;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public TAcc Zero
        {
            [DebuggerNonUserCode]
            get
            {
                return zeroValue;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpFunc<TEvent, FSharpFunc<TAcc, Synchronicity<TAcc>>> Accumulator
        {
            [DebuggerNonUserCode]
            get
            {
                return accumulatorFunc;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpFunc<TAcc, TSnapshot> Snapshot
        {
            [DebuggerNonUserCode]
            get
            {
                return snapshotFunc;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public ILogger Logger
        {
            [DebuggerNonUserCode]
            get
            {
                return loggerInstance;
            }
        }


        /// <summary>
        /// Stores each argument as given, with no null checks. The DynamicDependency keeps this
        /// type's fields and properties from being trimmed, which the reflection-based %A printing
        /// in ToString relies on.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EventCollectorOptions<,,>))]
        public EventCollectorOptions(IEventAgent<TEvent> agent, TAcc zero, FSharpFunc<TEvent, FSharpFunc<TAcc, Synchronicity<TAcc>>> accumulator, FSharpFunc<TAcc, TSnapshot> snapshot, ILogger logger)
        {
            this.agentHandle = agent;
            this.zeroValue = zero;
            this.accumulatorFunc = accumulator;
            this.snapshotFunc = snapshot;
            this.loggerInstance = logger;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<EventCollectorOptions<TEvent, TAcc, TSnapshot>, string>>(new PrintfFormat<FSharpFunc<EventCollectorOptions<TEvent, TAcc, TSnapshot>, string>, Unit, string, string, EventCollectorOptions<TEvent, TAcc, TSnapshot>>("%+A")).Invoke(this);
        }
    }
    [Serializable, CompilationMapping(SourceConstructFlags.ObjectType), Sealed]
    public sealed class EventCollector<TEvent, TAcc, TSnapshot> : IEventAccumulator<TSnapshot>
    {
        internal AtomicBool disposed;
        /// <summary>
        /// Starts as Snapshot applied to Zero, so a snapshot exists before any event has been
        /// folded in.
        /// </summary>
        internal TSnapshot finalValue;
        internal FSharpMailboxProcessor<EventCollectorMessage<TEvent, TSnapshot>> agent;

        /// <summary>The mailbox runs at once; StartAsync then subscribes it to the event agent.</summary>
        public EventCollector(EventCollectorOptions<TEvent, TAcc, TSnapshot> options)
        {
            disposed = new AtomicBool();
            finalValue = options.snapshotFunc.Invoke(options.zeroValue);
            // The body closure receives both this collector and the options, which is how the
            // mailbox reaches the step, the projection and the event agent.
            agent = new FSharpMailboxProcessor<EventCollectorMessage<TEvent, TSnapshot>>(
                new EventCollectorClosures.AgentBody<TEvent, TAcc, TSnapshot> { @this = this, options = options }, null);
            // Started in the constructor, so the agent is already running by the time StartAsync
            // or Value posts to it.
            agent.Start();
        }

        public FSharpAsync<Unit> StartAsync()
        {
            // Waits for the mailbox's reply to the subscribe message for at most 100000 ms, that
            // is 100 seconds, after which PostAndAsyncReply raises a TimeoutException.
            return agent.PostAndAsyncReply<Unit>(EventCollectorClosures.SubscribeMessageFactory<TEvent, TSnapshot>.Instance, FSharpOption<int>.Some(100000));
        }

        public static FSharpAsync<IEventAccumulator<TSnapshot>> StartNew(EventCollectorOptions<TEvent, TAcc, TSnapshot> options)
        {
            // Nothing runs until the returned async is started; all the work sits in the delayed
            // CollectorStarter body.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<IEventAccumulator<TSnapshot>>(new EventCollectorClosures.CollectorStarter<TEvent, TAcc, TSnapshot>(options));
        }
        void IDisposable.Dispose()
        {
            // Running the delayed DisposeOnce computation synchronously blocks the caller until
            // that work completes, so Dispose returns only afterwards.
            FSharpAsync<Unit> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new EventCollectorClosures.DisposeOnce<TEvent, TAcc, TSnapshot>(this));
            FSharpAsync.RunSynchronously<Unit>(computation, null, null);
        }

        FSharpAsync<TSnapshot> IEventAccumulator<TSnapshot>.Value
        {
            get
            {
                // Once disposed, the mailbox is not asked; a delayed FinalValueProvider
                // computation supplies the value instead.
                if (disposed.State)
                {
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<TSnapshot>(new EventCollectorClosures.FinalValueProvider<TEvent, TAcc, TSnapshot>(this));
                }
                // No timeout is passed, so the caller waits as long as the mailbox takes to reply.
                return agent.PostAndAsyncReply<TSnapshot>(EventCollectorClosures.GetCollectionMessageFactory<TEvent, TSnapshot>.Instance, null);
            }
        }
    }
}
