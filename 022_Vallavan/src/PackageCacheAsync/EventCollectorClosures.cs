/*
 * Runs an event collector as a mailbox agent and supplies the function objects from which its
 * agent body, its start and its disposal are built. The agent body logs mailbox errors, then loops
 * receiving messages until an Unsubscribe message sets a terminal flag. Subscribe attaches an
 * event poster to options.agentHandle, OnEvent folds each event into an accumulator through
 * options.accumulatorFunc, and GetCollection replies with options.snapshotFunc applied to that
 * accumulator. The flag, the subscription handle and the accumulator live in three references that
 * are created once per agent run and shared by the loop condition and the message handler.
 * Starting builds a collector, runs its StartAsync computation and returns it; disposing posts
 * Unsubscribe and awaits the reply before the agent itself is disposed.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Basis;
using Vallavan.Workspace;

namespace PackageCacheAsync;

/// <summary>
/// Groups the function objects used by the collector; any state one of them needs is passed to its
/// constructor and kept in a field.
/// </summary>
internal static class EventCollectorClosures
{
  /// <summary>
  /// Add half of the error event built in SubscribeScope: it attaches a handler to the inbox Error
  /// event, so failures raised by the mailbox reach CollectorErrorLogger.
  /// </summary>
  [Serializable]
  internal sealed class ErrorSubscriber<TEvent, TSnapshot>(FSharpMailboxProcessor<EventCollectorMessage<TEvent, TSnapshot>> inbox) : FSharpFunc<FSharpHandler<Exception>, Unit>
  {
    public FSharpMailboxProcessor<EventCollectorMessage<TEvent, TSnapshot>> inbox = inbox;
    public override Unit Invoke(FSharpHandler<Exception> eventDelegate)
    {
      inbox.Error += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Remove half of the same event; it runs when the observable subscription made in SubscribeScope
  /// is disposed, which happens when the Using scope around the receive loop ends.
  /// </summary>
  [Serializable]
  internal sealed class ErrorUnsubscriber<TEvent, TSnapshot>(FSharpMailboxProcessor<EventCollectorMessage<TEvent, TSnapshot>> inbox) : FSharpFunc<FSharpHandler<Exception>, Unit>
  {
    public FSharpMailboxProcessor<EventCollectorMessage<TEvent, TSnapshot>> inbox = inbox;
    public override Unit Invoke(FSharpHandler<Exception> eventDelegate)
    {
      inbox.Error -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Adapts a curried callback that takes the sender and then the exception into a two-argument
  /// method matching the handler delegate; InvokeFast applies both arguments in one call instead of
  /// two separate applications.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class ErrorCallbackAdapter
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<Exception, Unit>> callback;
    public ErrorCallbackAdapter(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback) => this.callback = callback;
    internal void Invoke(object delegateArg0, Exception delegateArg1)
    {
      FSharpFunc<object, Exception>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
    }
  }

  /// <summary>
  /// Delegate-creation function that CreateEvent uses to wrap each subscriber callback as an
  /// exception handler; it keeps no state, so the single shared Instance is reused.
  /// </summary>
  [Serializable]
  internal sealed class ErrorHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<Exception, Unit>>, FSharpHandler<Exception>>
  {
    [DebuggerNonUserCode]
    internal ErrorHandlerFactory() {
    }
    public override FSharpHandler<Exception> Invoke(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback)
    {
      return new FSharpHandler<Exception>(new ErrorCallbackAdapter(callback).Invoke);
    }
    internal static readonly ErrorHandlerFactory Instance = new();
  }

  /// <summary>
  /// Action given to the error observable: each mailbox Error raised while the scope is active
  /// arrives here. It passes options.loggerInstance, the exception, a message template and the
  /// agent name "EventCollector" as the template argument to the logging extension.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class CollectorErrorLogger<TEvent, TAcc, TSnapshot>
  {
    public EventCollectorOptions<TEvent, TAcc, TSnapshot> options;
    public CollectorErrorLogger(EventCollectorOptions<TEvent, TAcc, TSnapshot> options) => this.options = options;
    internal void Invoke(Exception ex)
    {
      ILoggerExtensions.__n53029882100f748671efe218(options.loggerInstance, ex, "{agent:l} experienced a possibly critical internal error.", new object[1]
      {
        "EventCollector"
      });
    }
  }

  /// <summary>
  /// Loop condition for the receive loop. It reads the shared reference on each check rather than a
  /// copied bool, so the true written by the Unsubscribe branch stops the loop once that message
  /// has been handled.
  /// </summary>
  [Serializable]
  internal sealed class NotTerminalPredicate : FSharpFunc<Unit, bool>
  {
    public FSharpRef<bool> isTerminal;
    [DebuggerNonUserCode]
    internal NotTerminalPredicate(FSharpRef<bool> isTerminal) {
      this.isTerminal = isTerminal;
    }
    public override bool Invoke(Unit unitVar)
    {
      return !isTerminal.contents;
    }
  }

  /// <summary>
  /// Callback handed to options.agentHandle.Subscribe. Each event it receives is posted as an
  /// OnEvent message, so accumulation happens on the agent's own loop, one message at a time,
  /// instead of inside the event source's call.
  /// </summary>
  [Serializable]
  internal sealed class EventPoster<TEvent, TSnapshot>(FSharpMailboxProcessor<EventCollectorMessage<TEvent, TSnapshot>> inbox) : FSharpFunc<TEvent, Unit>
  {
    public FSharpMailboxProcessor<EventCollectorMessage<TEvent, TSnapshot>> inbox = inbox;
    public override Unit Invoke(TEvent @event)
    {
      inbox.Post(EventCollectorMessage<TEvent, TSnapshot>.NewOnEvent(@event));
      return null;
    }
  }

  /// <summary>
  /// Continuation run after the Subscribe computation yields its handle. It stores the handle in
  /// the shared reference before replying, so by the time the caller awaiting Subscribe resumes, a
  /// later Unsubscribe message has a handle to dispose.
  /// </summary>
  [Serializable]
  internal sealed class SubscriptionCapture(FSharpRef<IDisposable> subscription, FSharpAsyncReplyChannel<Unit> replyChannel) : FSharpFunc<IDisposable, FSharpAsync<Unit>>
  {
    public FSharpRef<IDisposable> subscription = subscription;
    public FSharpAsyncReplyChannel<Unit> replyChannel = replyChannel;
    public override FSharpAsync<Unit> Invoke(IDisposable sub)
    {
      subscription.contents = sub;
      replyChannel.Reply((Unit) null);
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
    }
  }

  /// <summary>
  /// Runs the Subscribe computation within the current async activation and passes the IDisposable
  /// it yields to SubscriptionCapture.
  /// </summary>
  [Serializable]
  internal sealed class SubscriptionBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpAsync<IDisposable> computation;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<IDisposable, FSharpAsync<Unit>> binder;
    [DebuggerNonUserCode]
    internal SubscriptionBinder(
      FSharpAsync<IDisposable> computation,
      FSharpFunc<IDisposable, FSharpAsync<Unit>> binder)
    {
      this.computation = computation;
      this.binder = binder;
    }
    public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
    {
      return AsyncPrimitives.Bind(ctxt, computation, binder);
    }
  }

  /// <summary>
  /// Continuation for an asynchronous accumulator step: it writes the awaited result into the
  /// shared accumulator reference and finishes with an empty async.
  /// </summary>
  [Serializable]
  internal sealed class AccumulatorStore<TAcc> : FSharpFunc<TAcc, FSharpAsync<Unit>>
  {
    public FSharpRef<TAcc> value;
    [DebuggerNonUserCode]
    internal AccumulatorStore(FSharpRef<TAcc> value) => this.value = value;
    public override FSharpAsync<Unit> Invoke(TAcc a)
    {
      value.contents = a;
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
    }
  }

  /// <summary>
  /// Awaits the Async variant's computation before AccumulatorStore runs. Because the async
  /// returned by the handler includes this wait, the receive loop does not take the next message
  /// until the new accumulator has been stored.
  /// </summary>
  [Serializable]
  internal sealed class AsyncAccumulatorBinder<TAcc> : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
  {
    public FSharpAsync<TAcc> Computation;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<TAcc, FSharpAsync<Unit>> binder;
    [DebuggerNonUserCode]
    internal AsyncAccumulatorBinder(
      FSharpAsync<TAcc> a,
      FSharpFunc<TAcc, FSharpAsync<Unit>> binder)
    {
      this.Computation = a;
      this.binder = binder;
    }
    public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
    {
      return AsyncPrimitives.Bind(ctxt, Computation, binder);
    }
  }

  /// <summary>
  /// Handles a single received message. It shares the terminal flag, subscription handle and
  /// accumulator references with the loop, and the collector reference lets it record finalValue on
  /// shutdown.
  /// </summary>
  [Serializable]
  internal sealed class MessageHandler<TEvent, TAcc, TSnapshot> : FSharpFunc<EventCollectorMessage<TEvent, TSnapshot>, FSharpAsync<Unit>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public EventCollector<TEvent, TAcc, TSnapshot> @this;
    public EventCollectorOptions<TEvent, TAcc, TSnapshot> options;
    public FSharpMailboxProcessor<EventCollectorMessage<TEvent, TSnapshot>> inbox;
    public FSharpRef<bool> isTerminal;
    public FSharpRef<IDisposable> subscription;
    public FSharpRef<TAcc> value;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal MessageHandler(EventCollector<TEvent, TAcc, TSnapshot> @this, EventCollectorOptions<TEvent, TAcc, TSnapshot> options, FSharpMailboxProcessor<EventCollectorMessage<TEvent, TSnapshot>> inbox, FSharpRef<bool> isTerminal, FSharpRef<IDisposable> subscription, FSharpRef<TAcc> value)
    {
        this.@this = @this;
        this.options = options;
        this.inbox = inbox;
        this.isTerminal = isTerminal;
        this.subscription = subscription;
        this.value = value;
    }
    public override FSharpAsync<Unit> Invoke(
      EventCollectorMessage<TEvent, TSnapshot> _arg4)
    {
      // As the casts below show, tag 0 is GetCollection, 1 is Subscribe, 2 is Unsubscribe and 3 is
      // OnEvent.
      switch (_arg4.Tag)
      {
        case 1:
          EventCollectorMessage<TEvent, TSnapshot>.Subscribe subscribe = (EventCollectorMessage<TEvent, TSnapshot>.Subscribe) _arg4;
          FSharpAsyncReplyChannel<Unit> replyChannel1 = subscribe.item;
          // The poster is bound to this inbox, so events coming from agentHandle return to this
          // same loop as OnEvent messages.
          FSharpAsync<IDisposable> async = options.agentHandle.Subscribe(new EventPoster<TEvent, TSnapshot>(inbox));
          return AsyncPrimitives.MakeAsync<Unit>(new SubscriptionBinder(async, new SubscriptionCapture(subscription, replyChannel1)));
        case 2:
          EventCollectorMessage<TEvent, TSnapshot>.Unsubscribe unsubscribe = (EventCollectorMessage<TEvent, TSnapshot>.Unsubscribe) _arg4;
          FSharpAsyncReplyChannel<Unit> replyChannel2 = unsubscribe.item;
          // The handle stored by the Subscribe branch is disposed before the final snapshot is
          // taken. Any OnEvent messages still queued behind this message are never handled,
          // because the loop stops after it.
          subscription.contents.Dispose();
          // The snapshot is stored on the collector, where FinalValueProvider can return it,
          // because no further GetCollection message is received once the loop ends.
          @this.finalValue = options.snapshotFunc.Invoke(value.contents);
          // A channel collector gets no more events, so its reader can be read to the end.
          if ((object) value.contents is System.Threading.Channels.Channel<TEvent> channel)
            channel.Writer.TryComplete();
          // The reply goes out before the flag is set. That order is harmless because the While
          // condition is checked only after the async returned here completes, so no other message
          // is received in between.
          replyChannel2.Reply((Unit) null);
          isTerminal.contents = true;
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        case 3:
          EventCollectorMessage<TEvent, TSnapshot>.OnEvent onEvent = (EventCollectorMessage<TEvent, TSnapshot>.OnEvent) _arg4;
          TEvent tevent = onEvent.item;
          // accumulatorFunc takes the event and the current accumulator and returns either Sync
          // with the new value or Async with a computation that produces it. For example, with
          // zeroValue 0 and a function returning Sync(acc + 1), three OnEvent messages leave
          // value.contents at 3, and a following GetCollection replies with snapshotFunc applied
          // to 3.
          Synchronicity<TAcc> synchronicity = FSharpFunc<TEvent, TAcc>.InvokeFast<Synchronicity<TAcc>>(options.accumulatorFunc, tevent, value.contents);
          if (synchronicity is Synchronicity<TAcc>.Async async2)
          {
            FSharpAsync<TAcc> asyncValue = async2.item;
            FSharpFunc<TAcc, FSharpAsync<Unit>> binder = new AccumulatorStore<TAcc>(value);
            return AsyncPrimitives.MakeAsync<Unit>(new AsyncAccumulatorBinder<TAcc>(asyncValue, binder));
          }
          // Any result that is not Async is treated as Sync: the value is stored directly and an
          // empty async is returned, so the loop moves straight to the next message.
          Synchronicity<TAcc>.Sync sync = (Synchronicity<TAcc>.Sync) synchronicity;
          TAcc acc = sync.item;
          value.contents = acc;
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        // The default label also routes here, and the cast below handles it as GetCollection.
        case 0:
        default:
          EventCollectorMessage<TEvent, TSnapshot>.GetCollection getCollection = (EventCollectorMessage<TEvent, TSnapshot>.GetCollection) _arg4;
          FSharpAsyncReplyChannel<TSnapshot> replyChannel3 = getCollection.item;
          // Taking the snapshot leaves the accumulator unchanged, so repeated GetCollection
          // messages apply snapshotFunc to the same accumulator until another event changes it.
          TSnapshot snapshot = options.snapshotFunc.Invoke(value.contents);
          replyChannel3.Reply(snapshot);
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }
  }

  /// <summary>
  /// Waits for the next mailbox message and hands it to the message handler.
  /// </summary>
  [Serializable]
  internal sealed class MessageReceiveBinder<TEvent, TSnapshot> : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpAsync<EventCollectorMessage<TEvent, TSnapshot>> computation;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<EventCollectorMessage<TEvent, TSnapshot>, FSharpAsync<Unit>> binder;
    [DebuggerNonUserCode]
    internal MessageReceiveBinder(FSharpAsync<EventCollectorMessage<TEvent, TSnapshot>> computation, FSharpFunc<EventCollectorMessage<TEvent, TSnapshot>, FSharpAsync<Unit>> binder)
    {
      this.computation = computation;
      this.binder = binder;
    }
    public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
    {
      return AsyncPrimitives.Bind(ctxt, computation, binder);
    }
  }

  /// <summary>
  /// Body of one loop iteration. It is delayed so that each iteration creates a fresh Receive and a
  /// fresh handler, and every handler gets the same three references.
  /// </summary>
  [Serializable]
  internal sealed class ReceiveLoopBody<TEvent, TAcc, TSnapshot> : FSharpFunc<Unit, FSharpAsync<Unit>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public EventCollector<TEvent, TAcc, TSnapshot> @this;
    public EventCollectorOptions<TEvent, TAcc, TSnapshot> options;
    public FSharpMailboxProcessor<EventCollectorMessage<TEvent, TSnapshot>> inbox;
    public FSharpRef<bool> isTerminal;
    public FSharpRef<IDisposable> subscription;
    public FSharpRef<TAcc> value;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ReceiveLoopBody(EventCollector<TEvent, TAcc, TSnapshot> @this, EventCollectorOptions<TEvent, TAcc, TSnapshot> options, FSharpMailboxProcessor<EventCollectorMessage<TEvent, TSnapshot>> inbox, FSharpRef<bool> isTerminal, FSharpRef<IDisposable> subscription, FSharpRef<TAcc> value)
    {
        this.@this = @this;
        this.options = options;
        this.inbox = inbox;
        this.isTerminal = isTerminal;
        this.subscription = subscription;
        this.value = value;
    }
    public override FSharpAsync<Unit> Invoke(Unit unitVar)
    {
      // A null timeout leaves the optional argument unset, so Receive uses the mailbox's default
      // timeout.
      return AsyncPrimitives.MakeAsync<Unit>(
        new MessageReceiveBinder<TEvent, TSnapshot>(
          inbox.Receive(null),
          new MessageHandler<TEvent, TAcc, TSnapshot>(
            @this,
            options,
            inbox,
            isTerminal,
            subscription,
            value
          )
        )
      );
    }
  }

  /// <summary>
  /// Body of the Using scope; the error-subscription handle it receives goes unused here. It
  /// creates the loop state and repeats the delayed iteration until the terminal flag is set.
  /// </summary>
  [Serializable]
  internal sealed class SubscriptionLoop<TEvent, TAcc, TSnapshot> : FSharpFunc<IDisposable, FSharpAsync<Unit>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public EventCollector<TEvent, TAcc, TSnapshot> @this;
    public EventCollectorOptions<TEvent, TAcc, TSnapshot> options;
    public FSharpMailboxProcessor<EventCollectorMessage<TEvent, TSnapshot>> inbox;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal SubscriptionLoop(EventCollector<TEvent, TAcc, TSnapshot> @this, EventCollectorOptions<TEvent, TAcc, TSnapshot> options, FSharpMailboxProcessor<EventCollectorMessage<TEvent, TSnapshot>> inbox)
    {
        this.@this = @this;
        this.options = options;
        this.inbox = inbox;
    }
    public override FSharpAsync<Unit> Invoke(IDisposable _arg3)
    {
      // These references are created once per agent run rather than inside each iteration, so the
      // accumulator persists across messages. They start as not terminal, no subscription and
      // options.zeroValue.
      FSharpRef<bool> contents = new FSharpRef<bool>(false);
      FSharpRef<IDisposable> contents2 = new FSharpRef<IDisposable>(null);
      FSharpRef<TAcc> contents3 = new FSharpRef<TAcc>(options.zeroValue);
      return ExtraTopLevelOperators.DefaultAsyncBuilder.While(new NotTerminalPredicate(contents), ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ReceiveLoopBody<TEvent, TAcc, TSnapshot>(@this, options, inbox, contents, contents2, contents3)));
    }
  }
  /// <summary>
  /// Keeps the logger attached to inbox.Error for as long as the receive loop runs. When the loop
  /// ends after Unsubscribe, Using disposes the observable subscription, which detaches the handler
  /// through ErrorUnsubscriber.
  /// </summary>
  [Serializable]
  internal sealed class SubscribeScope<TEvent, TAcc, TSnapshot> : FSharpFunc<Unit, FSharpAsync<Unit>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public EventCollector<TEvent, TAcc, TSnapshot> @this;
    public EventCollectorOptions<TEvent, TAcc, TSnapshot> options;
    public FSharpMailboxProcessor<EventCollectorMessage<TEvent, TSnapshot>> inbox;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal SubscribeScope(EventCollector<TEvent, TAcc, TSnapshot> @this, EventCollectorOptions<TEvent, TAcc, TSnapshot> options, FSharpMailboxProcessor<EventCollectorMessage<TEvent, TSnapshot>> inbox)
    {
        this.@this = @this;
        this.options = options;
        this.inbox = inbox;
    }
    public override FSharpAsync<Unit> Invoke(Unit unitVar)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>(
        ObservableExtensions.Subscribe<Exception>(RuntimeHelpers.CreateEvent<FSharpHandler<Exception>, Exception>(new ErrorSubscriber<TEvent, TSnapshot>(inbox), new ErrorUnsubscriber<TEvent, TSnapshot>(inbox), ErrorHandlerFactory.Instance), new Action<Exception>(new CollectorErrorLogger<TEvent, TAcc, TSnapshot>(options).Invoke)),
        new SubscriptionLoop<TEvent, TAcc, TSnapshot>(@this, options, inbox)
      );
    }
  }

  /// <summary>
  /// Function that the mailbox runs with its own inbox. Delay postpones building the error scope
  /// and the loop until the agent actually starts this body.
  /// </summary>
  [Serializable]
  internal sealed class AgentBody<TEvent, TAcc, TSnapshot> : FSharpFunc<FSharpMailboxProcessor<EventCollectorMessage<TEvent, TSnapshot>>, FSharpAsync<Unit>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public EventCollector<TEvent, TAcc, TSnapshot> @this;
    public EventCollectorOptions<TEvent, TAcc, TSnapshot> options;
    public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<EventCollectorMessage<TEvent, TSnapshot>> inbox)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new SubscribeScope<TEvent, TAcc, TSnapshot>(@this, options, inbox));
    }
  }

  /// <summary>
  /// Wraps a reply channel in a Subscribe message, the shape PostAndAsyncReply needs. It keeps no
  /// state, so one static Instance exists per pair of type arguments.
  /// </summary>
  [Serializable]
  internal sealed class SubscribeMessageFactory<TEvent, TSnapshot> : FSharpFunc<FSharpAsyncReplyChannel<Unit>, EventCollectorMessage<TEvent, TSnapshot>>
  {
    [DebuggerNonUserCode]
    internal SubscribeMessageFactory() {
    }
    public override EventCollectorMessage<TEvent, TSnapshot> Invoke(FSharpAsyncReplyChannel<Unit> Item)
    {
      return EventCollectorMessage<TEvent, TSnapshot>.NewSubscribe(Item);
    }
    internal static readonly SubscribeMessageFactory<TEvent, TSnapshot> Instance = new();
  }

  /// <summary>
  /// Completes immediately with the stored accumulator through the activation's success path.
  /// </summary>
  [Serializable]
  internal sealed class AccumulatorResult<TSnapshot> : FSharpFunc<AsyncActivation<IEventAccumulator<TSnapshot>>, AsyncReturn>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEventAccumulator<TSnapshot> value;
    [DebuggerNonUserCode]
    internal AccumulatorResult(IEventAccumulator<TSnapshot> value) => this.value = value;
    public override AsyncReturn Invoke(AsyncActivation<IEventAccumulator<TSnapshot>> ctxt)
    {
      return AsyncActivation<IEventAccumulator<TSnapshot>>.Success(ctxt, this.value);
    }
  }

  /// <summary>
  /// Runs after StartAsync has finished and yields the started collector typed as
  /// IEventAccumulator.
  /// </summary>
  [Serializable]
  internal sealed class AccumulatorProvider<TEvent, TAcc, TSnapshot> : FSharpFunc<Unit, FSharpAsync<IEventAccumulator<TSnapshot>>>
  {
    public EventCollector<TEvent, TAcc, TSnapshot> accum;
    [DebuggerNonUserCode]
    internal AccumulatorProvider(EventCollector<TEvent, TAcc, TSnapshot> accum) => this.accum = accum;
    public override FSharpAsync<IEventAccumulator<TSnapshot>> Invoke(Unit _arg7)
    {
      EventCollector<TEvent, TAcc, TSnapshot> collector = this.accum;
      return AsyncPrimitives.MakeAsync<IEventAccumulator<TSnapshot>>(new AccumulatorResult<TSnapshot>(collector));
    }
  }

  /// <summary>
  /// Runs the start computation and then the provider, so the resulting async produces the
  /// collector only after starting has completed.
  /// </summary>
  [Serializable]
  internal sealed class AccumulatorBinder<TSnapshot> : FSharpFunc<AsyncActivation<IEventAccumulator<TSnapshot>>, AsyncReturn>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpAsync<Unit> computation;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<Unit, FSharpAsync<IEventAccumulator<TSnapshot>>> binder;
    [DebuggerNonUserCode]
    internal AccumulatorBinder(
      FSharpAsync<Unit> computation,
      FSharpFunc<Unit, FSharpAsync<IEventAccumulator<TSnapshot>>> binder)
    {
      this.computation = computation;
      this.binder = binder;
    }
    public override AsyncReturn Invoke(AsyncActivation<IEventAccumulator<TSnapshot>> ctxt)
    {
      return AsyncPrimitives.Bind(ctxt, computation, binder);
    }
  }

  /// <summary>
  /// Each invocation builds a separate collector from the same options, so two starts share nothing
  /// except the options object.
  /// </summary>
  [Serializable]
  internal sealed class CollectorStarter<TEvent, TAcc, TSnapshot> : FSharpFunc<Unit, FSharpAsync<IEventAccumulator<TSnapshot>>>
  {
    public EventCollectorOptions<TEvent, TAcc, TSnapshot> options;
    [DebuggerNonUserCode]
    internal CollectorStarter(EventCollectorOptions<TEvent, TAcc, TSnapshot> options) => this.options = options;
    public override FSharpAsync<IEventAccumulator<TSnapshot>> Invoke(Unit unitVar)
    {
      EventCollector<TEvent, TAcc, TSnapshot> collector = new EventCollector<TEvent, TAcc, TSnapshot>(options);
      FSharpAsync<Unit> async = collector.StartAsync();
      return AsyncPrimitives.MakeAsync<IEventAccumulator<TSnapshot>>(new AccumulatorBinder<TSnapshot>(async, new AccumulatorProvider<TEvent, TAcc, TSnapshot>(collector)));
    }
  }

  /// <summary>
  /// Wraps a reply channel in an Unsubscribe message for PostAndAsyncReply; like the other message
  /// factories, it keeps no state and is reused through Instance.
  /// </summary>
  [Serializable]
  internal sealed class UnsubscribeMessageFactory<TEvent, TSnapshot> : FSharpFunc<FSharpAsyncReplyChannel<Unit>, EventCollectorMessage<TEvent, TSnapshot>>
  {
    [DebuggerNonUserCode]
    internal UnsubscribeMessageFactory() {
    }
    public override EventCollectorMessage<TEvent, TSnapshot> Invoke(FSharpAsyncReplyChannel<Unit> Item)
    {
      return EventCollectorMessage<TEvent, TSnapshot>.NewUnsubscribe(Item);
    }
    internal static readonly UnsubscribeMessageFactory<TEvent, TSnapshot> Instance = new();
  }

  /// <summary>
  /// Succeeds at once with unit and serves as the empty tail of the shutdown sequence.
  /// </summary>
  [Serializable]
  internal sealed class CompletedUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
  {
    [DebuggerNonUserCode]
    internal CompletedUnit()
    {
    }
    public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
    {
      return AsyncActivation<Unit>.Success(ctxt, (Unit) null);
    }
    internal static readonly CompletedUnit Instance = new();
  }

  /// <summary>
  /// Continuation after the Unsubscribe reply; it ignores its unit argument and returns the
  /// completed computation.
  /// </summary>
  [Serializable]
  internal sealed class UnitAsyncProvider : FSharpFunc<Unit, FSharpAsync<Unit>>
  {
    [DebuggerNonUserCode]
    internal UnitAsyncProvider() {
    }
    public override FSharpAsync<Unit> Invoke(Unit _arg10)
    {
      return AsyncPrimitives.MakeAsync<Unit>(CompletedUnit.Instance);
    }
    internal static readonly UnitAsyncProvider Instance = new();
  }

  /// <summary>
  /// Runs the Unsubscribe round trip and then the empty continuation within the current activation.
  /// </summary>
  [Serializable]
  internal sealed class UnitBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpAsync<Unit> computation;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
    [DebuggerNonUserCode]
    internal UnitBinder(
      FSharpAsync<Unit> computation,
      FSharpFunc<Unit, FSharpAsync<Unit>> binder)
    {
      this.computation = computation;
      this.binder = binder;
    }
    public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
    {
      return AsyncPrimitives.Bind(ctxt, computation, binder);
    }
  }

  /// <summary>
  /// Ignores the mailbox argument and works through Collector.agent. It waits for the Unsubscribe
  /// reply, which the handler sends only after it has disposed the event subscription and recorded
  /// finalValue.
  /// </summary>
  [Serializable]
  internal sealed class AgentShutdown<TEvent, TAcc, TSnapshot> : FSharpFunc<FSharpMailboxProcessor<EventCollectorMessage<TEvent, TSnapshot>>, FSharpAsync<Unit>>
  {
    public EventCollector<TEvent, TAcc, TSnapshot> Collector;
    [DebuggerNonUserCode]
    internal AgentShutdown(EventCollector<TEvent, TAcc, TSnapshot> collector) 
    {
      this.Collector = collector;
    }
    public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<EventCollectorMessage<TEvent, TSnapshot>> _arg9)
    {
      // The reply itself carries no data, so Ignore leaves only its completion; the null timeout
      // leaves the optional argument unset.
      FSharpAsync<Unit> sourceAsync = FSharpAsync.Ignore(this.Collector.agent.PostAndAsyncReply<Unit>(UnsubscribeMessageFactory<TEvent, TSnapshot>.Instance, null));
      return AsyncPrimitives.MakeAsync<Unit>(new UnitBinder(sourceAsync, UnitAsyncProvider.Instance));
    }
  }

  /// <summary>
  /// Ignores the Activity argument. It holds the agent in a Using scope, so the agent is disposed
  /// only after the shutdown computation, including the Unsubscribe round trip, has completed.
  /// </summary>
  [Serializable]
  internal sealed class AgentUsingScope<TEvent, TAcc, TSnapshot> : FSharpFunc<Activity, FSharpAsync<Unit>>
  {
    public EventCollector<TEvent, TAcc, TSnapshot> Collector;
    [DebuggerNonUserCode]
    internal AgentUsingScope(EventCollector<TEvent, TAcc, TSnapshot> collector) => this.Collector = collector;
    public override FSharpAsync<Unit> Invoke(Activity _arg8)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(this.Collector.agent, new AgentShutdown<TEvent, TAcc, TSnapshot>(this.Collector));
    }
  }

  /// <summary>
  /// Disposal body. Shutdown happens only when disposed.TrySet() returns true; otherwise an empty
  /// async is returned and nothing is posted to the agent.
  /// </summary>
  [Serializable]
  internal sealed class DisposeOnce<TEvent, TAcc, TSnapshot> : FSharpFunc<Unit, FSharpAsync<Unit>>
  {
    public EventCollector<TEvent, TAcc, TSnapshot> Collector;
    [DebuggerNonUserCode]
    internal DisposeOnce(EventCollector<TEvent, TAcc, TSnapshot> collector) => this.Collector = collector;
    public override FSharpAsync<Unit> Invoke(Unit unitVar)
    {
      if (this.Collector.disposed.TrySet())
      {
        // The activity is the outermost Using, so its span covers the Unsubscribe round trip and
        // the disposal of the agent.
        Activity? activity = PrismTelemetry.activitySource.StartActivity($"EventAccumulator.Dispose");
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(activity, new AgentUsingScope<TEvent, TAcc, TSnapshot>(this.Collector));
      }
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
    }
  }

  /// <summary>
  /// Completes immediately with a snapshot captured when the object was created.
  /// </summary>
  [Serializable]
  internal sealed class SnapshotResult<TSnapshot> : FSharpFunc<AsyncActivation<TSnapshot>, AsyncReturn>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public TSnapshot value;
    [DebuggerNonUserCode]
    internal SnapshotResult(TSnapshot value) => this.value = value;
    public override AsyncReturn Invoke(AsyncActivation<TSnapshot> ctxt)
    {
      return AsyncActivation<TSnapshot>.Success(ctxt, this.value);
    }
  }

  /// <summary>
  /// Reads finalValue when invoked, not when constructed, so it returns the value the Unsubscribe
  /// branch wrote if that branch has already run.
  /// </summary>
  [Serializable]
  internal sealed class FinalValueProvider<TEvent, TAcc, TSnapshot> : FSharpFunc<Unit, FSharpAsync<TSnapshot>>
  {
    public EventCollector<TEvent, TAcc, TSnapshot> Collector;
    [DebuggerNonUserCode]
    internal FinalValueProvider(EventCollector<TEvent, TAcc, TSnapshot> collector) => this.Collector = collector;
    public override FSharpAsync<TSnapshot> Invoke(Unit unitVar)
    {
      TSnapshot finalValue = this.Collector.finalValue;
      return AsyncPrimitives.MakeAsync<TSnapshot>(new SnapshotResult<TSnapshot>(finalValue));
    }
  }

  /// <summary>
  /// Wraps a reply channel typed to TSnapshot in a GetCollection message; the handler answers it
  /// with the current snapshot.
  /// </summary>
  [Serializable]
  internal sealed class GetCollectionMessageFactory<TEvent, TSnapshot> : FSharpFunc<FSharpAsyncReplyChannel<TSnapshot>, EventCollectorMessage<TEvent, TSnapshot>>
  {
    [DebuggerNonUserCode]
    internal GetCollectionMessageFactory() {
    }
    public override EventCollectorMessage<TEvent, TSnapshot> Invoke(FSharpAsyncReplyChannel<TSnapshot> Item)
    {
      return EventCollectorMessage<TEvent, TSnapshot>.NewGetCollection(Item);
    }
    internal static readonly GetCollectionMessageFactory<TEvent, TSnapshot> Instance = new();
  }
}
