/*
 * Runs the receive loop of an event agent built on an F# MailboxProcessor. Subscribers sit in an
 * immutable map keyed by an integer id, and the loop handles Trigger, TriggerAsync, Subscribe,
 * Unsubscribe, Stop and Cycle messages one at a time. The body built by AgentBodyFactory first
 * attaches a logger to the mailbox's Error event, then loops while a shared isTerminal flag is
 * false, receiving one message per iteration and handing it to ProcessMessageComputation. The
 * handler map and the flag live in FSharpRef cells created once per body and passed to every step,
 * so a change made while handling one message is seen by the next. Each subscriber call is wrapped
 * so that an exception from it is logged and the remaining subscribers still run. The remaining
 * helpers build messages for callers and stop and dispose the agent.
 */
namespace PackageCacheAsync;

using Serilog;
using Vallavan.Basis;
using Vallavan.Workspace;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;

internal static partial class EventAgentHelpers
{
    /// <summary>
    /// Logs a subscriber exception raised while a Trigger message was being dispatched, then
    /// returns an empty async. Because it returns normally, the TryWith that called it completes
    /// and the exception goes no further. The :l format makes Serilog render the agent name without
    /// quotes, and handlerId is the map key of the subscription that threw.
    /// </summary>
    internal static Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> HandleSyncObserverFailure<T>(Vallavan.Workspace.EventAgent<T> @this, int handlerId, System.Exception ex)
    {
        Vallavan.Workspace.EventAgent<T> agent = @this;
        agent.options.Logger.Error<string, int>(ex, "Event agent {agent:l} experienced a failure from an observer while triggering an event synchronously for subscription {subscriptionId}.", agent.name, handlerId);
        // Zero completes at once with unit, so the enclosing For goes straight on to the next
        // subscriber.
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
    }
    /// <summary>
    /// Same as the synchronous variant but reached from TriggerAsync dispatch. Only the log text
    /// differs, which tells the two dispatch paths apart.
    /// </summary>
    internal static Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> HandleAsyncObserverFailure<T>(Vallavan.Workspace.EventAgent<T> @this, int handlerId, System.Exception ex)
    {
        Vallavan.Workspace.EventAgent<T> agent = @this;
        agent.options.Logger.Error<string, int>(ex, "Event agent {agent:l} experienced a failure from an observer while triggering an event asynchronously for subscription {subscriptionId}.", agent.name, handlerId);
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
    }
    /// <summary>
    /// Add half of the Error event built in SubscribeEventStream: attaches the given delegate to
    /// the mailbox's Error event. Returns null, which is how F# unit is represented here.
    /// </summary>
    [Serializable]
    internal sealed class ErrorHandlerAdder<T> : FSharpFunc<FSharpHandler<System.Exception>, Microsoft.FSharp.Core.Unit>
    {
        /// <summary>
        /// Mailbox whose Error event is targeted; set once by the constructor.
        /// </summary>
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> inbox;
        [DebuggerNonUserCode]
        internal ErrorHandlerAdder(Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> inbox)
        {
            this.inbox = inbox;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(FSharpHandler<System.Exception> eventDelegate)
        {
            inbox.Error += eventDelegate;
            return null;
        }
    }
    /// <summary>
    /// Remove half of that same event. When the subscription made in SubscribeEventStream is
    /// disposed, it detaches the delegate from the mailbox's Error event.
    /// </summary>
    [Serializable]
    internal sealed class ErrorHandlerRemover<T> : FSharpFunc<FSharpHandler<System.Exception>, Microsoft.FSharp.Core.Unit>
    {
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> inbox;
        [DebuggerNonUserCode]
        internal ErrorHandlerRemover(Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> inbox)
        {
            this.inbox = inbox;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(FSharpHandler<System.Exception> eventDelegate)
        {
            inbox.Error -= eventDelegate;
            return null;
        }
    }
    /// <summary>
    /// Holds a curried F# callback that takes a sender and then an exception. It exposes that
    /// callback as a two-argument method so it can be the target of an
    /// FSharpHandler&lt;Exception&gt; delegate.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class ErrorCallbackAdapter
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<System.Exception, Microsoft.FSharp.Core.Unit>> callback;
        public ErrorCallbackAdapter(FSharpFunc<object, FSharpFunc<System.Exception, Microsoft.FSharp.Core.Unit>> callback)
        {
            this.callback = callback;
        }
        internal void Invoke(object delegateArg0, System.Exception delegateArg1)
        {
            // InvokeFast applies both arguments in one call rather than applying the curried
            // function twice.
            FSharpFunc<object, System.Exception>.InvokeFast<Microsoft.FSharp.Core.Unit>(callback, delegateArg0, delegateArg1);
        }
    }
    /// <summary>
    /// Stateless converter, shared through its single static instance. The event built in
    /// SubscribeEventStream uses it to turn a curried sender/exception callback into the delegate
    /// type the Error event accepts.
    /// </summary>
    [Serializable]
    internal sealed class ErrorCallbackToHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<System.Exception, Microsoft.FSharp.Core.Unit>>, FSharpHandler<System.Exception>>
    {
        internal static readonly ErrorCallbackToHandlerConverter ErrorCallbackToHandlerConverterInstance = new ErrorCallbackToHandlerConverter();

        [DebuggerNonUserCode]
        internal ErrorCallbackToHandlerConverter()
        {
        }
        public override FSharpHandler<System.Exception> Invoke(FSharpFunc<object, FSharpFunc<System.Exception, Microsoft.FSharp.Core.Unit>> callback)
        {
            // Each call creates a new adapter, and the returned delegate's target is that adapter.
            return new FSharpHandler<System.Exception>(new ErrorCallbackAdapter(callback).Invoke);
        }
    }
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed partial class CriticalErrorLogger<T>
    {
        /// <summary>
        /// Agent whose options.Logger and name go into the log entry.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public EventAgent<T> @this;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal CriticalErrorLogger(EventAgent<T> @this)
        {
            this.@this = @this;
        }
        /// <summary>
        /// Target of the System.Action passed to ObservableExtensions.Subscribe in
        /// SubscribeEventStream, so it runs for each exception the mailbox raises on its Error
        /// event. It hands the logger, the exception, the message template and the agent name to
        /// ILoggerExtensions.__n53029882100f748671efe218.
        /// </summary>
        internal void Invoke(System.Exception ex)
        {
            ILoggerExtensions.__n53029882100f748671efe218(this.@this.options.Logger, ex, "Event agent {name} experienced a possibly critical internal error.", new object[] { this.@this.name });
        }
    }
    /// <summary>
    /// Condition of the agent's While loop, read before every iteration. It only reads the shared
    /// cell, so once MessageHandlerFunc sets that cell on Stop, the loop ends after that message
    /// has been processed.
    /// </summary>
    [Serializable]
    internal sealed class NotTerminalPredicate : FSharpFunc<Microsoft.FSharp.Core.Unit, bool>
    {
        /// <summary>
        /// Shared cell created in WhileLoopStart. The same instance is also held by
        /// MessageHandlerFunc, ProcessMessageComputation and each UnsubscribeAction.
        /// </summary>
        public FSharpRef<bool> isTerminal;
        [DebuggerNonUserCode]
        internal NotTerminalPredicate(FSharpRef<bool> isTerminal)
        {
            this.isTerminal = isTerminal;
        }
        public override bool Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            return !isTerminal.contents;
        }
    }
    [Serializable]
    internal sealed partial class DebugLogAction<T> : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public EventAgent<T> @this;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal DebugLogAction(EventAgent<T> @this)
        {
            this.@this = @this;
        }
        /// <summary>
        /// Cancellation callback that ObserveCancelLoop registers through FSharpAsync.OnCancel. It
        /// writes its debug entry only if the loop's cancellation fires while that iteration's
        /// registration is still in place.
        /// </summary>
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
        {
            this.@this.options.Logger.Debug("{agent:l} EventAgent");
            return null;
        }
    }
    /// <summary>
    /// Async body that signals success with unit on the given activation without doing any work.
    /// ReturnUnitComputationFactory wraps it with MakeAsync.
    /// </summary>
    [Serializable]
    internal sealed class SuccessActivationReturner : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        internal static readonly SuccessActivationReturner SuccessActivationReturnerInstance = new SuccessActivationReturner();

        [DebuggerNonUserCode]
        internal SuccessActivationReturner()
        {
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>.Success(ctxt, (Microsoft.FSharp.Core.Unit)null);
        }
    }
    /// <summary>
    /// Continuation bound after an Async subscriber's computation in TriggerHandlerAsync. It
    /// ignores the unit result and returns a computation that completes at once, so the
    /// subscriber's run ends there.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnitComputationFactory : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        internal static readonly ReturnUnitComputationFactory ReturnUnitComputationFactoryInstance = new ReturnUnitComputationFactory();

        [DebuggerNonUserCode]
        internal ReturnUnitComputationFactory()
        {
        }
        public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            // The one shared SuccessActivationReturner is reused, since it captures nothing.
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(SuccessActivationReturner.SuccessActivationReturnerInstance);
        }
    }
    /// <summary>
    /// Runs computation, then feeds its unit result to binder. TriggerHandlerAsync returns this
    /// pair for Async subscribers.
    /// </summary>
    [Serializable]
    internal sealed class BindComputation : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
        [DebuggerNonUserCode]
        internal BindComputation(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
        }
    }
    /// <summary>
    /// Work done for one subscriber on a Trigger message. TriggerAllHandlersFunc delays it, so
    /// nothing runs until the TryWith around it starts it. That order lets exceptions from the
    /// subscriber, including ones thrown before any async work, reach the failure handler.
    /// </summary>
    [Serializable]
    internal sealed class TriggerHandlerAsync<T> : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        public T @event;
        public EventHandlerChoice<T> handler;
        [DebuggerNonUserCode]
        internal TriggerHandlerAsync(T @event, EventHandlerChoice<T> handler)
        {
            this.@event = @event;
            this.handler = handler;
        }
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            // For Async subscribers, the handler is invoked here to obtain its computation.
            // Binding that computation makes the For loop wait for it to finish before moving on
            // to the next subscriber.
            if (handler is EventHandlerChoice<T>.Async asyncHandler)
            {
                FSharpFunc<T, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> asyncFunc = asyncHandler.item;
                Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation = asyncFunc.Invoke(@event);
                FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder = ReturnUnitComputationFactory.ReturnUnitComputationFactoryInstance;
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new BindComputation(computation, binder));
            }
            // Every value that is not Async is cast to Sync. The handler then runs to completion
            // inline on the agent loop before Zero is returned.
            EventHandlerChoice<T>.Sync syncHandler = (EventHandlerChoice<T>.Sync)handler;
            syncHandler.item.Invoke(@event);
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }
    [Serializable]
    internal sealed partial class SubscriptionFailureHandler<T> : FSharpFunc<System.Exception, FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public EventAgent<T> @this;
        /// <summary>
        /// Map key of the subscriber whose computation this filter guards.
        /// </summary>
        public int handlerId;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal SubscriptionFailureHandler(EventAgent<T> @this, int handlerId)
        {
            this.@this = @this;
            this.handlerId = handlerId;
        }
        /// <summary>
        /// TryWith filter for Trigger dispatch. It returns Some for every exception, so all of them
        /// are handled, each routed to HandleSyncObserverFailure with the id of the subscriber that
        /// threw.
        /// </summary>
        public override FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> Invoke(System.Exception x)
        {
            return FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>.Some(EventAgentHelpers.HandleSyncObserverFailure<T>(this.@this, handlerId, x));
        }
    }
    [Serializable]
    internal sealed partial class TryWithSubscriptionHandler<T> : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public EventAgent<T> @this;
        public int handlerId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal TryWithSubscriptionHandler(EventAgent<T> @this, int handlerId, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation)
        {
            this.@this = @this;
            this.handlerId = handlerId;
            this.computation = computation;
        }
        /// <summary>
        /// Runs the delayed per-subscriber computation under TryWith, so an exception from one
        /// subscriber is logged and the enclosing For moves on.
        /// </summary>
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.TryWith<Microsoft.FSharp.Core.Unit>(ctxt, computation, new SubscriptionFailureHandler<T>(this.@this, handlerId));
        }
    }
    [Serializable]
    internal sealed partial class TriggerAllHandlersFunc<T> : FSharpFunc<KeyValuePair<int, EventHandlerChoice<T>>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public EventAgent<T> @this;
        public T @event;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal TriggerAllHandlersFunc(EventAgent<T> @this, T @event)
        {
            this.@this = @this;
            this.@event = @event;
        }
        /// <summary>
        /// Loop body of the For over the handler map for a Trigger message. It is called once per
        /// entry, in ascending id order because F# Map enumerates by key, and builds a guarded
        /// computation for that subscriber. For example, with ids 3 and 7 subscribed, subscriber 3
        /// runs and finishes before subscriber 7 starts.
        /// </summary>
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(KeyValuePair<int, EventHandlerChoice<T>> handlerKV)
        {
            int handlerId = handlerKV.Key;
            EventHandlerChoice<T> handler = handlerKV.Value;
            // Delay keeps the subscriber from being called until the TryWith built on the next
            // line starts the computation.
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new TriggerHandlerAsync<T>(@event, handler));
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new TryWithSubscriptionHandler<T>(this.@this, handlerId, computation));
        }
    }
    /// <summary>
    /// Same immediate-success body as SuccessActivationReturner, used on the TriggerAsync path
    /// through UnitComputationFactory.
    /// </summary>
    [Serializable]
    internal sealed class UnitActivationSuccess : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        internal static readonly UnitActivationSuccess UnitActivationSuccessInstance = new UnitActivationSuccess();

        [DebuggerNonUserCode]
        internal UnitActivationSuccess()
        {
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>.Success(ctxt, (Microsoft.FSharp.Core.Unit)null);
        }
    }
    /// <summary>
    /// Continuation bound after an Async subscriber in InvokeHandlerChoice; it discards the unit
    /// result and completes at once.
    /// </summary>
    [Serializable]
    internal sealed class UnitComputationFactory : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        internal static readonly UnitComputationFactory UnitComputationFactoryInstance = new UnitComputationFactory();

        [DebuggerNonUserCode]
        internal UnitComputationFactory()
        {
        }
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(UnitActivationSuccess.UnitActivationSuccessInstance);
        }
    }
    /// <summary>
    /// Sequences an Async subscriber's computation with UnitComputationFactory on the TriggerAsync
    /// path.
    /// </summary>
    [Serializable]
    internal sealed class BindUnitComputation : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
        [DebuggerNonUserCode]
        internal BindUnitComputation(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
        }
    }
    /// <summary>
    /// TriggerAsync counterpart of TriggerHandlerAsync, with the same Async/Sync split. Through
    /// TryWithDispatch, its failures are logged by HandleAsyncObserverFailure instead of the
    /// synchronous variant.
    /// </summary>
    [Serializable]
    internal sealed class InvokeHandlerChoice<T> : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        public T @event;
        public EventHandlerChoice<T> handler;
        [DebuggerNonUserCode]
        internal InvokeHandlerChoice(T @event, EventHandlerChoice<T> handler)
        {
            this.@event = @event;
            this.handler = handler;
        }
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            if (handler is EventHandlerChoice<T>.Async asyncHandler)
            {
                FSharpFunc<T, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> asyncFunc = asyncHandler.item;
                // Invoking the async handler only builds its computation. The computation runs
                // when the bind below executes, so the whole thing still sits inside the TryWith.
                Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation = asyncFunc.Invoke(@event);
                FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder = UnitComputationFactory.UnitComputationFactoryInstance;
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new BindUnitComputation(computation, binder));
            }
            // Sync subscribers run inline and must return before the next subscriber is reached.
            EventHandlerChoice<T>.Sync syncHandler = (EventHandlerChoice<T>.Sync)handler;
            syncHandler.item.Invoke(@event);
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }
    [Serializable]
    internal sealed partial class SubscriptionErrorFallback<T> : FSharpFunc<System.Exception, FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public EventAgent<T> @this;
        public int handlerId;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal SubscriptionErrorFallback(EventAgent<T> @this, int handlerId)
        {
            this.@this = @this;
            this.handlerId = handlerId;
        }
        /// <summary>
        /// Handles every exception from one subscriber during TriggerAsync dispatch and turns it
        /// into a log entry through HandleAsyncObserverFailure. The remaining subscribers therefore
        /// still run, and the reply is still sent.
        /// </summary>
        public override FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> Invoke(System.Exception x)
        {
            return FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>.Some(EventAgentHelpers.HandleAsyncObserverFailure<T>(this.@this, handlerId, x));
        }
    }
    [Serializable]
    internal sealed partial class TryWithDispatch<T> : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public EventAgent<T> @this;
        public int handlerId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal TryWithDispatch(EventAgent<T> @this, int handlerId, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation)
        {
            this.@this = @this;
            this.handlerId = handlerId;
            this.computation = computation;
        }
        /// <summary>
        /// Guards one TriggerAsync subscriber. The handler id is carried only so it can go into the
        /// log entry.
        /// </summary>
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.TryWith<Microsoft.FSharp.Core.Unit>(ctxt, computation, new SubscriptionErrorFallback<T>(this.@this, handlerId));
        }
    }
    [Serializable]
    internal sealed partial class DispatchHandlerEntry<T> : FSharpFunc<KeyValuePair<int, EventHandlerChoice<T>>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public EventAgent<T> @this;
        public T @event;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal DispatchHandlerEntry(EventAgent<T> @this, T @event)
        {
            this.@this = @this;
            this.@event = @event;
        }
        /// <summary>
        /// Loop body for TriggerAsync: for each map entry it delays the subscriber call and wraps
        /// it in TryWithDispatch. Entries are visited in ascending id order, one after another.
        /// </summary>
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(KeyValuePair<int, EventHandlerChoice<T>> handlerKV)
        {
            int handlerId = handlerKV.Key;
            EventHandlerChoice<T> handler = handlerKV.Value;
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new InvokeHandlerChoice<T>(@event, handler));
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new TryWithDispatch<T>(this.@this, handlerId, computation));
        }
    }
    [Serializable]
    internal sealed partial class TriggerForEachHandler<T> : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public EventAgent<T> @this;
        /// <summary>
        /// Shared handler cell. Its contents are read when this delayed computation runs, which is
        /// while the TriggerAsync message is being processed.
        /// </summary>
        public FSharpRef<FSharpMap<int, EventHandlerChoice<T>>> handlers;
        public T @event;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal TriggerForEachHandler(EventAgent<T> @this, FSharpRef<FSharpMap<int, EventHandlerChoice<T>>> handlers, T @event)
        {
            this.@this = @this;
            this.handlers = handlers;
            this.@event = @event;
        }
        /// <summary>
        /// Iterates the map held in the cell at this moment. F# Map is immutable, so a later
        /// assignment to the cell installs a new map and leaves the one being iterated unchanged.
        /// </summary>
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.For<KeyValuePair<int, EventHandlerChoice<T>>>(handlers.contents, new DispatchHandlerEntry<T>(this.@this, @event));
        }
    }
    /// <summary>
    /// Compensation for TriggerAsync: it replies to the caller once dispatch ends, whether dispatch
    /// completed or threw. This releases a caller that is waiting for the reply.
    /// </summary>
    [Serializable]
    internal sealed class ReplyUnitOnInvoke : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        public Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyChannel;
        [DebuggerNonUserCode]
        internal ReplyUnitOnInvoke(Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyChannel)
        {
            this.replyChannel = replyChannel;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            replyChannel.Reply((Microsoft.FSharp.Core.Unit)null);
            return null;
        }
    }
    /// <summary>
    /// Runs dispatch and then the compensation in every outcome. The reply therefore comes only
    /// after the last subscriber, sync or async, has finished.
    /// </summary>
    [Serializable]
    internal sealed class TryFinallyComputation : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> compensation;
        [DebuggerNonUserCode]
        internal TryFinallyComputation(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> compensation)
        {
            this.computation = computation;
            this.compensation = compensation;
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.TryFinally<Microsoft.FSharp.Core.Unit>(ctxt, computation, compensation);
        }
    }
    /// <summary>
    /// Builds the Unsubscribe message around the reply channel that PostAndReply supplies, carrying
    /// the id captured when the subscription was made.
    /// </summary>
    [Serializable]
    internal sealed class UnsubscribeMessageFactory<T> : FSharpFunc<Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit>, EventAgentMessage<T>>
    {
        public int handlerId;
        [DebuggerNonUserCode]
        internal UnsubscribeMessageFactory(int handlerId)
        {
            this.handlerId = handlerId;
        }
        public override EventAgentMessage<T> Invoke(Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyChannel)
        {
            return EventAgentMessage<T>.NewUnsubscribe(handlerId, replyChannel);
        }
    }
    /// <summary>
    /// Action given to Disposable.Of in the Subscribe branch. It asks the agent to drop this
    /// subscriber's id and waits for the agent to confirm.
    /// </summary>
    [Serializable]
    internal sealed class UnsubscribeAction<T> : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> inbox;
        public int handlerId;
        /// <summary>
        /// Assigned through an object initializer in the Subscribe branch rather than by the
        /// constructor. The null check below allows for an instance where it was never set.
        /// </summary>
        public FSharpRef<bool> isTerminal;
        [DebuggerNonUserCode]
        internal UnsubscribeAction(Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> inbox, int handlerId)
        {
            this.inbox = inbox;
            this.handlerId = handlerId;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
        {
            // Once the receive loop has seen Stop, every handler is already dropped and nothing
            // would answer, so there is nothing to wait for.
            if (isTerminal != null && isTerminal.contents)
            {
                return null;
            }
            // PostAndReply with a null timeout blocks the calling thread until the Unsubscribe
            // branch replies. By then the id is out of the map, so messages processed afterwards
            // do not reach this subscriber.
            return inbox.PostAndReply<Microsoft.FSharp.Core.Unit>(new UnsubscribeMessageFactory<T>(handlerId), (Microsoft.FSharp.Core.FSharpOption<int>)null);
        }
    }
    [Serializable]
    internal sealed partial class ProcessMessageComputation<T> : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public EventAgent<T> @this;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> inbox;
        public FSharpRef<FSharpMap<int, EventHandlerChoice<T>>> handlers;
        /// <summary>
        /// The message this instance handles; MessageHandlerFunc creates a new instance for each
        /// received message.
        /// </summary>
        public EventAgentMessage<T> msg;
        /// <summary>
        /// Assigned through the object initializer in MessageHandlerFunc and passed on to each
        /// UnsubscribeAction that the Subscribe branch creates.
        /// </summary>
        public FSharpRef<bool> isTerminal;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ProcessMessageComputation(EventAgent<T> @this, Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> inbox, FSharpRef<FSharpMap<int, EventHandlerChoice<T>>> handlers, EventAgentMessage<T> msg)
        {
            this.@this = @this;
            this.inbox = inbox;
            this.handlers = handlers;
            this.msg = msg;
        }
        /// <summary>
        /// Handles one received message. MessageHandlerFunc delays it, so it runs after the Stop
        /// check has set the flag. The computation it returns finishes before the loop takes the
        /// next message.
        /// </summary>
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            switch (msg.Tag)
            {
                case EventAgentMessage<T>.Tags.Trigger:
                {
                    EventAgentMessage<T>.Trigger trigger = (EventAgentMessage<T>.Trigger)msg;
                    T triggeredEvent = trigger.item;
                    // Trigger has no reply channel, so the caller gets no signal when subscribers
                    // finish. The loop itself still waits for every subscriber, async ones
                    // included, before it receives the next message.
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.For<KeyValuePair<int, EventHandlerChoice<T>>>(handlers.contents, new TriggerAllHandlersFunc<T>(this.@this, triggeredEvent));
                }
                case EventAgentMessage<T>.Tags.TriggerAsync:
                {
                    EventAgentMessage<T>.TriggerAsync triggerAsync = (EventAgentMessage<T>.TriggerAsync)msg;
                    Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyChannel = triggerAsync.item2;
                    T triggeredEvent = triggerAsync.item1;
                    // Dispatch is delayed so that reading the map and running the handlers both
                    // happen inside the try, which guarantees the reply set up below.
                    Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> dispatch = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new TriggerForEachHandler<T>(this.@this, handlers, triggeredEvent));
                    FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> compensation = new ReplyUnitOnInvoke(replyChannel);
                    return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new TryFinallyComputation(dispatch, compensation));
                }
                case EventAgentMessage<T>.Tags.Subscribe:
                {
                    EventAgentMessage<T>.Subscribe subscribe = (EventAgentMessage<T>.Subscribe)msg;
                    Microsoft.FSharp.Control.FSharpAsyncReplyChannel<IDisposable> replyChannel = subscribe.item2;
                    EventHandlerChoice<T> handler = subscribe.item1;
                    // FailStaticInit raises an error when EventAgent<T>.firstHandlerId is below 1,
                    // so ids are issued only once that static field holds 1 or more.
                    if (EventAgent<T>.firstHandlerId < 1)
                    {
                        Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                    }
                    // Interlocked.Increment on a static field makes ids unique across every
                    // EventAgent<T> with the same T, not just within this agent. For example, if
                    // lastHandlerId is 4, this subscriber gets 5, and the next subscriber of any
                    // such agent gets 6.
                    int handlerId = System.Threading.Interlocked.Increment(ref EventAgent<T>.lastHandlerId);
                    // Map.Add returns a new map, and assigning it to the shared cell makes it the
                    // one later messages see. The id is fresh, so no existing entry is replaced.
                    handlers.contents = handlers.contents.Add(handlerId, handler);
                    // The action shares the isTerminal cell, so disposing the subscription after
                    // Stop returns at once instead of waiting on a loop that no longer receives
                    // messages.
                    FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> unsubscribe = new UnsubscribeAction<T>(inbox, handlerId) { isTerminal = isTerminal };
                    // The reply goes out before the log write, so the subscriber's call returns
                    // with its disposable as soon as the map has been updated.
                    replyChannel.Reply(Disposable.Of(unsubscribe, (Microsoft.FSharp.Core.FSharpOption<bool>)null));
                    this.@this.options.Logger.Verbose<string, int>("Subscribed EventAgent {agent:l} handler {handlerId}", this.@this.name, handlerId);
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                case EventAgentMessage<T>.Tags.Unsubscribe:
                {
                    EventAgentMessage<T>.Unsubscribe unsubscribeMessage = (EventAgentMessage<T>.Unsubscribe)msg;
                    Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyChannel = unsubscribeMessage.item2;
                    int handlerId = unsubscribeMessage.item1;
                    // Map.Remove with an id that is not present leaves the contents as they were.
                    // A second Unsubscribe for the same id therefore changes nothing and still
                    // gets its reply.
                    handlers.contents = handlers.contents.Remove(handlerId);
                    this.@this.options.Logger.Verbose<string, int>("Unsubscribed EventAgent {agent:l} handler {handlerId}", this.@this.name, handlerId);
                    replyChannel.Reply((Microsoft.FSharp.Core.Unit)null);
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                case EventAgentMessage<T>.Tags.Stop:
                {
                    EventAgentMessage<T>.Stop stop = (EventAgentMessage<T>.Stop)msg;
                    Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyChannel = stop.item;
                    // Stop drops every subscriber. MessageHandlerFunc has already set isTerminal,
                    // so the While loop ends after this iteration and messages posted later are
                    // never received.
                    handlers.contents = Microsoft.FSharp.Collections.MapModule.Empty<int, EventHandlerChoice<T>>();
                    replyChannel.Reply((Microsoft.FSharp.Core.Unit)null);
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                default:
                {
                    // Any remaining tag is treated as Cycle, and the agent only replies. The
                    // mailbox handles messages in order, so a reply means every message posted
                    // before this one has already been processed.
                    EventAgentMessage<T>.Cycle cycle = (EventAgentMessage<T>.Cycle)msg;
                    Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyChannel = cycle.item;
                    replyChannel.Reply((Microsoft.FSharp.Core.Unit)null);
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
            }
        }
    }
    /// <summary>
    /// Continuation that ignores the unit from the stop check and returns the processing
    /// computation prepared in MessageHandlerFunc.
    /// </summary>
    [Serializable]
    internal sealed class ReturnComputation : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation2;
        [DebuggerNonUserCode]
        internal ReturnComputation(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation2)
        {
            this.computation2 = computation2;
        }
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar0)
        {
            return computation2;
        }
    }
    /// <summary>
    /// Runs the stop check and then message processing, in that order, for MessageHandlerFunc.
    /// </summary>
    [Serializable]
    internal sealed class BindComputationPart : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> part2;
        [DebuggerNonUserCode]
        internal BindComputationPart(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation1, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, computation1, part2);
        }
    }
    [Serializable]
    internal sealed partial class MessageHandlerFunc<T> : FSharpFunc<EventAgentMessage<T>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public EventAgent<T> @this;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> inbox;
        public FSharpRef<FSharpMap<int, EventHandlerChoice<T>>> handlers;
        public FSharpRef<bool> isTerminal;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal MessageHandlerFunc(EventAgent<T> @this, Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> inbox, FSharpRef<FSharpMap<int, EventHandlerChoice<T>>> handlers, FSharpRef<bool> isTerminal)
        {
            this.@this = @this;
            this.inbox = inbox;
            this.handlers = handlers;
            this.isTerminal = isTerminal;
        }
        /// <summary>
        /// Receives each message from ReceiveLoopStep. For Stop it sets isTerminal before
        /// processing begins, so the loop condition checked after this iteration is already false.
        /// </summary>
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(EventAgentMessage<T> msg)
        {
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> stopCheck;
            if (msg.Tag == EventAgentMessage<T>.Tags.Stop)
            {
                isTerminal.contents = true;
                stopCheck = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
            else
            {
                stopCheck = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
            // Processing is delayed, so ProcessMessageComputation.Invoke runs only after stopCheck
            // completes inside the bound computation. The flag cell is passed through the
            // initializer so the Subscribe branch can share it.
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> processing = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new ProcessMessageComputation<T>(this.@this, inbox, handlers, msg) { isTerminal = isTerminal });
            FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> continuation = new ReturnComputation(processing);
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new BindComputationPart(stopCheck, continuation));
        }
    }
    /// <summary>
    /// Binds the result of Receive to MessageHandlerFunc, which turns the received message into the
    /// computation that handles it.
    /// </summary>
    [Serializable]
    internal sealed class ReceiveBindComputation<T> : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<EventAgentMessage<T>> computation;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<EventAgentMessage<T>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
        [DebuggerNonUserCode]
        internal ReceiveBindComputation(Microsoft.FSharp.Control.FSharpAsync<EventAgentMessage<T>> computation, FSharpFunc<EventAgentMessage<T>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, EventAgentMessage<T>>(ctxt, computation, binder);
        }
    }
    [Serializable]
    internal sealed partial class ReceiveLoopStep<T> : FSharpFunc<IDisposable, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public EventAgent<T> @this;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> inbox;
        public FSharpRef<FSharpMap<int, EventHandlerChoice<T>>> handlers;
        public FSharpRef<bool> isTerminal;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ReceiveLoopStep(EventAgent<T> @this, Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> inbox, FSharpRef<FSharpMap<int, EventHandlerChoice<T>>> handlers, FSharpRef<bool> isTerminal)
        {
            this.@this = @this;
            this.inbox = inbox;
            this.handlers = handlers;
            this.isTerminal = isTerminal;
        }
        /// <summary>
        /// Runs inside the Using of one iteration's cancel registration. It waits for the next
        /// message and hands it to MessageHandlerFunc. cancelRegistration is not read here; the
        /// enclosing Using disposes it after the message is handled.
        /// </summary>
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(IDisposable cancelRegistration)
        {
            // A null timeout makes Receive wait with no time limit for the next message.
            Microsoft.FSharp.Control.FSharpAsync<EventAgentMessage<T>> receive = inbox.Receive((Microsoft.FSharp.Core.FSharpOption<int>)null);
            FSharpFunc<EventAgentMessage<T>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> messageHandler = new MessageHandlerFunc<T>(this.@this, inbox, handlers, isTerminal);
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new ReceiveBindComputation<T>(receive, messageHandler));
        }
    }
    [Serializable]
    internal sealed partial class UsingReceiveLoop<T> : FSharpFunc<IDisposable, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public EventAgent<T> @this;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> inbox;
        public FSharpRef<FSharpMap<int, EventHandlerChoice<T>>> handlers;
        public FSharpRef<bool> isTerminal;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal UsingReceiveLoop(EventAgent<T> @this, Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> inbox, FSharpRef<FSharpMap<int, EventHandlerChoice<T>>> handlers, FSharpRef<bool> isTerminal)
        {
            this.@this = @this;
            this.inbox = inbox;
            this.handlers = handlers;
            this.isTerminal = isTerminal;
        }
        /// <summary>
        /// Ties the lifetime of the OnCancel registration to one receive-and-handle step, disposing
        /// it when that step ends or fails.
        /// </summary>
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(IDisposable cancelRegistration)
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Microsoft.FSharp.Core.Unit>(cancelRegistration, new ReceiveLoopStep<T>(this.@this, inbox, handlers, isTerminal));
        }
    }
    /// <summary>
    /// Feeds the IDisposable produced by OnCancel into UsingReceiveLoop.
    /// </summary>
    [Serializable]
    internal sealed class BindSubscriptionDisposable : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<IDisposable> computation;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<IDisposable, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
        [DebuggerNonUserCode]
        internal BindSubscriptionDisposable(Microsoft.FSharp.Control.FSharpAsync<IDisposable> computation, FSharpFunc<IDisposable, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, IDisposable>(ctxt, computation, binder);
        }
    }
    [Serializable]
    internal sealed partial class ObserveCancelLoop<T> : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public EventAgent<T> @this;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> inbox;
        public FSharpRef<FSharpMap<int, EventHandlerChoice<T>>> handlers;
        public FSharpRef<bool> isTerminal;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ObserveCancelLoop(EventAgent<T> @this, Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> inbox, FSharpRef<FSharpMap<int, EventHandlerChoice<T>>> handlers, FSharpRef<bool> isTerminal)
        {
            this.@this = @this;
            this.inbox = inbox;
            this.handlers = handlers;
            this.isTerminal = isTerminal;
        }
        /// <summary>
        /// One While iteration: register DebugLogAction for cancellation, then receive and handle
        /// exactly one message. A fresh registration is made and disposed on every iteration.
        /// </summary>
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            Microsoft.FSharp.Control.FSharpAsync<IDisposable> onCancel = FSharpAsync.OnCancel(new DebugLogAction<T>(this.@this));
            FSharpFunc<IDisposable, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder = new UsingReceiveLoop<T>(this.@this, inbox, handlers, isTerminal);
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new BindSubscriptionDisposable(onCancel, binder));
        }
    }
    [Serializable]
    internal sealed partial class WhileLoopStart<T> : FSharpFunc<IDisposable, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public EventAgent<T> @this;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> inbox;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal WhileLoopStart(EventAgent<T> @this, Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> inbox)
        {
            this.@this = @this;
            this.inbox = inbox;
        }
        /// <summary>
        /// Runs once per agent body, inside the Using of the Error-event subscription. It creates
        /// the empty handler map and the false isTerminal flag that every later step shares, then
        /// loops until Stop. errorSubscription itself is not read here.
        /// </summary>
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(IDisposable errorSubscription)
        {
            // New cells are made for each body, so an agent always starts with no subscribers.
            FSharpRef<FSharpMap<int, EventHandlerChoice<T>>> handlers = new FSharpRef<FSharpMap<int, EventHandlerChoice<T>>>(Microsoft.FSharp.Collections.MapModule.Empty<int, EventHandlerChoice<T>>());
            FSharpRef<bool> isTerminal = new FSharpRef<bool>(false);
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.While(new NotTerminalPredicate(isTerminal), Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new ObserveCancelLoop<T>(this.@this, inbox, handlers, isTerminal)));
        }
    }
    [Serializable]
    internal sealed partial class SubscribeEventStream<T> : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public EventAgent<T> @this;
        public Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> inbox;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal SubscribeEventStream(EventAgent<T> @this, Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> inbox)
        {
            this.@this = @this;
            this.inbox = inbox;
        }
        /// <summary>
        /// Subscribes CriticalErrorLogger to the mailbox's Error event through an event built from
        /// ErrorHandlerAdder, ErrorHandlerRemover and the shared converter. Using keeps that
        /// subscription for the whole loop and disposes it, detaching the handler, when the loop
        /// ends or fails.
        /// </summary>
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Microsoft.FSharp.Core.Unit>(System.ObservableExtensions.Subscribe<System.Exception>((System.IObservable<System.Exception>)Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<FSharpHandler<System.Exception>, System.Exception>(new ErrorHandlerAdder<T>(inbox), new ErrorHandlerRemover<T>(inbox), ErrorCallbackToHandlerConverter.ErrorCallbackToHandlerConverterInstance), new System.Action<System.Exception>(new CriticalErrorLogger<T>(this.@this).Invoke)), new WhileLoopStart<T>(this.@this, inbox));
        }
    }
    [Serializable]
    internal sealed partial class AgentBodyFactory<T> : FSharpFunc<Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public EventAgent<T> @this;
        [DebuggerNonUserCode]
        internal AgentBodyFactory(EventAgent<T> @this)
        {
            this.@this = @this;
        }
        /// <summary>
        /// Body function given to the mailbox. It returns a delayed computation, so nothing is
        /// subscribed or allocated until the mailbox starts it.
        /// </summary>
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> inbox)
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new SubscribeEventStream<T>(this.@this, inbox));
        }
    }
    /// <summary>
    /// Builds a Cycle message around the reply channel that a post-and-reply call supplies. It
    /// captures nothing, so one instance per T is shared.
    /// </summary>
    [Serializable]
    internal sealed class CycleMessageFactory<T> : FSharpFunc<Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit>, EventAgentMessage<T>>
    {
        internal static readonly CycleMessageFactory<T> CycleMessageFactoryInstance = new CycleMessageFactory<T>();

        [DebuggerNonUserCode]
        internal CycleMessageFactory()
        {
        }
        public override EventAgentMessage<T> Invoke(Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> Item)
        {
            return EventAgentMessage<T>.NewCycle(Item);
        }
    }
    /// <summary>
    /// Builds a TriggerAsync message that pairs the captured event data with the caller's reply
    /// channel.
    /// </summary>
    [Serializable]
    internal sealed class TriggerAsyncMessageFactory<T> : FSharpFunc<Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit>, EventAgentMessage<T>>
    {
        public T data;
        [DebuggerNonUserCode]
        internal TriggerAsyncMessageFactory(T data)
        {
            this.data = data;
        }
        public override EventAgentMessage<T> Invoke(Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyChannel)
        {
            return EventAgentMessage<T>.NewTriggerAsync(data, replyChannel);
        }
    }
    /// <summary>
    /// Same construction as TriggerAsyncMessageFactory, with its own captured data.
    /// </summary>
    [Serializable]
    internal sealed class TriggerAsyncMessageForwarder<T> : FSharpFunc<Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit>, EventAgentMessage<T>>
    {
        public T data;
        [DebuggerNonUserCode]
        internal TriggerAsyncMessageForwarder(T data)
        {
            this.data = data;
        }
        public override EventAgentMessage<T> Invoke(Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyChannel)
        {
            return EventAgentMessage<T>.NewTriggerAsync(data, replyChannel);
        }
    }
    /// <summary>
    /// Another TriggerAsync builder of the same shape, again with its own captured data.
    /// </summary>
    [Serializable]
    internal sealed class TriggerAsyncMessageRelay<T> : FSharpFunc<Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit>, EventAgentMessage<T>>
    {
        public T data;
        [DebuggerNonUserCode]
        internal TriggerAsyncMessageRelay(T data)
        {
            this.data = data;
        }
        public override EventAgentMessage<T> Invoke(Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> replyChannel)
        {
            return EventAgentMessage<T>.NewTriggerAsync(data, replyChannel);
        }
    }
    /// <summary>
    /// Builds the Stop message for PostAndAsyncReplyDispatcher. It captures nothing, so one
    /// instance per T is shared.
    /// </summary>
    [Serializable]
    internal sealed class StopMessageFactory<T> : FSharpFunc<Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit>, EventAgentMessage<T>>
    {
        internal static readonly StopMessageFactory<T> StopMessageFactoryInstance = new StopMessageFactory<T>();

        [DebuggerNonUserCode]
        internal StopMessageFactory()
        {
        }
        public override EventAgentMessage<T> Invoke(Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> Item)
        {
            return EventAgentMessage<T>.NewStop(Item);
        }
    }
    /// <summary>
    /// Immediate-success async body, completing with unit, used by UnitComputationCompletion.
    /// </summary>
    [Serializable]
    internal sealed class UnitActivationCompletion : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        internal static readonly UnitActivationCompletion UnitActivationCompletionInstance = new UnitActivationCompletion();

        [DebuggerNonUserCode]
        internal UnitActivationCompletion()
        {
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>.Success(ctxt, (Microsoft.FSharp.Core.Unit)null);
        }
    }
    /// <summary>
    /// Continuation after the Stop round trip; it discards the unit reply and completes at once.
    /// </summary>
    [Serializable]
    internal sealed class UnitComputationCompletion : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        internal static readonly UnitComputationCompletion UnitComputationCompletionInstance = new UnitComputationCompletion();

        [DebuggerNonUserCode]
        internal UnitComputationCompletion()
        {
        }
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(UnitActivationCompletion.UnitActivationCompletionInstance);
        }
    }
    /// <summary>
    /// Sequences the Stop request with UnitComputationCompletion, so disposal goes on only after
    /// the reply arrives or the wait fails.
    /// </summary>
    [Serializable]
    internal sealed class BindUnitComputationWithReply : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
        [DebuggerNonUserCode]
        internal BindUnitComputationWithReply(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }
        public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
        {
            return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
        }
    }
    [Serializable]
    internal sealed class PostAndAsyncReplyDispatcher<T> : FSharpFunc<Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        public EventAgent<T> owner;
        [DebuggerNonUserCode]
        internal PostAndAsyncReplyDispatcher(EventAgent<T> owner)
        {
            this.owner = owner;
        }
        /// <summary>
        /// Runs inside the Using of the mailbox. It posts Stop and waits for the reply, and if the
        /// wait fails, Using still disposes the mailbox.
        /// </summary>
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>> agent)
        {
            // The timeout is 3000 milliseconds. If the loop is still busy, for example in a
            // subscriber that runs longer than 3 s, the reply misses that window and
            // PostAndAsyncReply raises TimeoutException.
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> stop = owner.agent.PostAndAsyncReply<Microsoft.FSharp.Core.Unit>(StopMessageFactory<T>.StopMessageFactoryInstance, Microsoft.FSharp.Core.FSharpOption<int>.Some(3000));
            FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> continuation = UnitComputationCompletion.UnitComputationCompletionInstance;
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new BindUnitComputationWithReply(stop, continuation));
        }
    }
    [Serializable]
    internal sealed class DisposeActivityCallback<T> : FSharpFunc<System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        public EventAgent<T> owner;
        [DebuggerNonUserCode]
        internal DisposeActivityCallback(EventAgent<T> owner)
        {
            this.owner = owner;
        }
        /// <summary>
        /// Body run under the Activity's Using. It disposes the mailbox after Stop, so the activity
        /// covers both the stop and the disposal and is disposed last.
        /// </summary>
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(System.Diagnostics.Activity activity)
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Microsoft.FSharp.Control.FSharpMailboxProcessor<EventAgentMessage<T>>, Microsoft.FSharp.Core.Unit>(this.owner.agent, new PostAndAsyncReplyDispatcher<T>(this.owner));
        }
    }
    [Serializable]
    internal sealed class DisposeHandler<T> : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        public EventAgent<T> owner;
        [DebuggerNonUserCode]
        internal DisposeHandler(EventAgent<T> owner)
        {
            this.owner = owner;
        }
        /// <summary>
        /// Disposal happens at most once. Only a call for which disposed.TrySet() returns true
        /// starts the activity and stops the agent; any other call returns a completed async.
        /// </summary>
        public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            if (this.owner.disposed.TrySet())
            {
                // The activity named EventAgent.Dispose comes from PrismTelemetry.activitySource
                // with kind Internal. StartActivity returns null when nothing listens to that
                // source.
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Diagnostics.Activity, Microsoft.FSharp.Core.Unit>(PrismTelemetry.activitySource.StartActivity("EventAgent.Dispose", System.Diagnostics.ActivityKind.Internal), new DisposeActivityCallback<T>(this.owner));
            }
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }
    /// <summary>
    /// Adapts an IObserver&lt;T&gt; into an F# function by forwarding each item to OnNext. OnError
    /// and OnCompleted are never called from here.
    /// </summary>
    [Serializable]
    internal sealed class ObserverForwarder<T> : FSharpFunc<T, Microsoft.FSharp.Core.Unit>
    {
        public System.IObserver<T> observer;
        [DebuggerNonUserCode]
        internal ObserverForwarder(System.IObserver<T> observer)
        {
            this.observer = observer;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(T item)
        {
            observer.OnNext(item);
            return null;
        }
    }
    /// <summary>
    /// Wraps a plain function as the Sync case and pairs it with the reply channel that carries the
    /// subscription's IDisposable back to the caller.
    /// </summary>
    [Serializable]
    internal sealed class SyncSubscribeMessageFactory<T> : FSharpFunc<Microsoft.FSharp.Control.FSharpAsyncReplyChannel<IDisposable>, EventAgentMessage<T>>
    {
        public FSharpFunc<T, Microsoft.FSharp.Core.Unit> handler;
        [DebuggerNonUserCode]
        internal SyncSubscribeMessageFactory(FSharpFunc<T, Microsoft.FSharp.Core.Unit> handler)
        {
            this.handler = handler;
        }
        public override EventAgentMessage<T> Invoke(Microsoft.FSharp.Control.FSharpAsyncReplyChannel<IDisposable> replyChannel)
        {
            return EventAgentMessage<T>.NewSubscribe(EventHandlerChoice<T>.NewSync(handler), replyChannel);
        }
    }
    /// <summary>
    /// Wraps an async-returning function as the Async case, so dispatch waits for its computation
    /// before calling the next subscriber.
    /// </summary>
    [Serializable]
    internal sealed class AsyncSubscribeMessageFactory<T> : FSharpFunc<Microsoft.FSharp.Control.FSharpAsyncReplyChannel<IDisposable>, EventAgentMessage<T>>
    {
        public FSharpFunc<T, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> handler;
        [DebuggerNonUserCode]
        internal AsyncSubscribeMessageFactory(FSharpFunc<T, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> handler)
        {
            this.handler = handler;
        }
        public override EventAgentMessage<T> Invoke(Microsoft.FSharp.Control.FSharpAsyncReplyChannel<IDisposable> replyChannel)
        {
            return EventAgentMessage<T>.NewSubscribe(EventHandlerChoice<T>.NewAsync(handler), replyChannel);
        }
    }
    /// <summary>
    /// Builds a Cycle message around the supplied reply channel, exactly as CycleMessageFactory
    /// does, with one shared instance per T.
    /// </summary>
    [Serializable]
    internal sealed class CycleMessageRelay<T> : FSharpFunc<Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit>, EventAgentMessage<T>>
    {
        internal static readonly CycleMessageRelay<T> CycleMessageRelayInstance = new CycleMessageRelay<T>();

        [DebuggerNonUserCode]
        internal CycleMessageRelay()
        {
        }
        public override EventAgentMessage<T> Invoke(Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> Item)
        {
            return EventAgentMessage<T>.NewCycle(Item);
        }
    }
}
