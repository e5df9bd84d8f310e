/*
 * Holds an agent's name and logger in an immutable record with structural equality and hashing,
 * and wraps an F# mailbox processor as an event agent. Triggering, subscribing and cycling each
 * post an EventAgentMessage to the processor, so they are handled in the order the processor takes
 * them from its queue. Where a caller needs a result, it gets it back through a reply channel.
 * Observer subscription and Dispose block the calling thread until their asynchronous work
 * completes.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Serilog;
using Vallavan.Basis;
using PackageCacheAsync;

namespace Vallavan.Workspace;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class EventAgentOptions : IEquatable<EventAgentOptions>, IStructuralEquatable
{
    internal string name;
    internal ILogger logger;

    public EventAgentOptions(string name, ILogger logger)
    {
        this.name = name;
        this.logger = logger;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Name => name;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public ILogger Logger => logger;

    public override string ToString()
    {
        // The %+A format prints the record structurally, with field names and values.
        var format = new PrintfFormat<FSharpFunc<EventAgentOptions, string>, Unit, string, string, EventAgentOptions>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<EventAgentOptions, string>>(format).Invoke(this);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // The seed is 0, so after the logger step the hash equals -1640531527 plus the logger
        // hash; the name step then mixes that value shifted left by 6 and right by 2.
        var hash = 0;
        var loggerHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, logger);
        hash = -1640531527 + (loggerHash + ((hash << 6) + (hash >> 2)));
        // A null name contributes 0 instead of throwing.
        var nameHash = name == null ? 0 : name.GetHashCode();
        hash = -1640531527 + (nameHash + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(EventAgentOptions obj, IEqualityComparer comp)
    {
        if (obj == null)
            return false;
        // The name is compared with ordinal string equality, while the logger goes through the
        // supplied comparer.
        return string.Equals(name, obj.name)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, logger, obj.logger);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is EventAgentOptions other && Equals(other, comp);
    }

    public bool Equals(EventAgentOptions obj)
    {
        if (obj == null)
            return false;
        // Without a comparer, the logger is compared with F#'s default structural equality.
        return string.Equals(name, obj.name)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(logger, obj.logger);
    }

    public override bool Equals(object obj)
    {
        return obj is EventAgentOptions other && Equals(other);
    }
}

[Serializable]
public sealed partial class EventAgent<T> : IEventAgent<T>, IObservable<T>, IDisposable
{
    internal EventAgentOptions options;
    /// <summary>
    /// These statics are shared by every EventAgent of the same T, because each closed generic type
    /// gets its own copy.
    /// </summary>
    internal static int lastHandlerId = 0;
    internal AtomicBool disposed;
    internal string name;
    internal FSharpMailboxProcessor<EventAgentMessage<T>> agent;
    internal static int firstHandlerId = 1;

    public FSharpAsync<Unit> Cycle =>
        agent.PostAndAsyncReply(
            FSharpFunc<FSharpAsyncReplyChannel<Unit>, EventAgentMessage<T>>.FromConverter(
                channel => EventAgentMessage<T>.NewCycle(channel)),
            null);

    public void Trigger(T data, [OptionalArgument] FSharpOption<TimeSpan> timeout)
    {
        // With a timeout, the caller blocks until the agent replies or the time runs out; a
        // timeout yields None, which is dropped, so a missed reply is silent.
        if (timeout != null)
        {
            agent.TryPostAndReply(
                FSharpFunc<FSharpAsyncReplyChannel<Unit>, EventAgentMessage<T>>.FromConverter(
                    channel => EventAgentMessage<T>.NewTriggerAsync(data, channel)),
                FSharpOption<int>.Some((int)timeout.Value.TotalMilliseconds));
        }
        else
        {
            // Without a timeout, this returns as soon as the message is queued and waits for no
            // reply.
            agent.Post(EventAgentMessage<T>.NewTrigger(data));
        }
    }

    public FSharpAsync<Unit> TriggerAsync(T data, [OptionalArgument] FSharpOption<TimeSpan> timeout)
    {
        if (timeout != null)
        {
            // Ignore drops the optional reply, so a timed-out wait still completes normally.
            return FSharpAsync.Ignore(
                agent.PostAndTryAsyncReply(
                    FSharpFunc<FSharpAsyncReplyChannel<Unit>, EventAgentMessage<T>>.FromConverter(
                        channel => EventAgentMessage<T>.NewTriggerAsync(data, channel)),
                    FSharpOption<int>.Some((int)timeout.Value.TotalMilliseconds)));
        }
        else
        {
            // Without a timeout, the returned computation waits indefinitely for the agent's
            // reply.
            return agent.PostAndAsyncReply(
                FSharpFunc<FSharpAsyncReplyChannel<Unit>, EventAgentMessage<T>>.FromConverter(
                    channel => EventAgentMessage<T>.NewTriggerAsync(data, channel)),
                null);
        }
    }

    /// <summary>
    /// The logger comes from the options record.
    /// </summary>
    ILogger IEventAgent<T>.Logger => options.logger;

    FSharpAsync<IDisposable> IEventAgent<T>.Subscribe(FSharpFunc<T, Unit> handler)
    {
        // The handler is tagged Sync so the agent can tell it apart from the async overload; the
        // reply is the subscription's disposable.
        return agent.PostAndAsyncReply(
            FSharpFunc<FSharpAsyncReplyChannel<IDisposable>, EventAgentMessage<T>>.FromConverter(
                channel => EventAgentMessage<T>.NewSubscribe(EventHandlerChoice<T>.NewSync(handler), channel)),
            null);
    }

    FSharpAsync<IDisposable> IEventAgent<T>.Subscribe(FSharpFunc<T, FSharpAsync<Unit>> handler)
    {
        return agent.PostAndAsyncReply(
            FSharpFunc<FSharpAsyncReplyChannel<IDisposable>, EventAgentMessage<T>>.FromConverter(
                channel => EventAgentMessage<T>.NewSubscribe(EventHandlerChoice<T>.NewAsync(handler), channel)),
            null);
    }

    /// <summary>
    /// Explicit interface copy of the public Cycle, posting the same message.
    /// </summary>
    FSharpAsync<Unit> IEventAgent<T>.Cycle =>
        agent.PostAndAsyncReply(
            FSharpFunc<FSharpAsyncReplyChannel<Unit>, EventAgentMessage<T>>.FromConverter(
                channel => EventAgentMessage<T>.NewCycle(channel)),
            null);

    IDisposable IObservable<T>.Subscribe(IObserver<T> observer)
    {
        var handler = FSharpFunc<T, Unit>.FromConverter(data =>
        {
            observer.OnNext(data);
            // Null is the F# unit value returned by the converted function.
            return null;
        });
        // This blocks the calling thread until the agent has processed the subscribe message and
        // replied.
        var disposable = FSharpAsync.RunSynchronously(((IEventAgent<T>)this).Subscribe(handler), null, null);
        return disposable;
    }

    internal void sendEvent(T _) { }

    internal void checkDisposed()
    {
        // The exception's object name is the name field, not options.name.
        if (disposed.State)
            throw new ObjectDisposedException(name);
    }

    public void Dispose()
    {
        // Delay defers running the dispose handler until the computation starts; RunSynchronously
        // then blocks until it finishes.
        var computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new EventAgentHelpers.DisposeHandler<T>(this));
        FSharpAsync.RunSynchronously(computation, null, null);
    }

    void IDisposable.Dispose()
    {
        Dispose();
    }
}
