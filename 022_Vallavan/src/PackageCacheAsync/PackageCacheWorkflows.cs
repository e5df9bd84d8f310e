/*
 * Implements the closures and helpers behind a mailbox-processor package cache agent. They cover
 * structural equality for its message union, adapters that attach and detach handlers on the
 * processor's Error event, loggers for errors and cancellation, a check on the agent's stopped
 * state, and the async pieces that answer a module lookup. The lookup walks the module agents held
 * in the agent's file-path table one by one and writes each agent whose module matches the
 * requested reference into a reply channel. It then completes that channel's writer, so a reader
 * sees the end of the results. If that path fails, ErrorToOptionalAsync passes the exception to
 * CompleteChannelWithError for the same channel.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace PackageCacheAsync;

internal static partial class PackageCacheWorkflows {
    internal static bool MessagesEqual(PackageCacheAgentMessage @this, PackageCacheAgentMessage obj, Unit unitVar) {
        switch (@this.Tag) {
            case 1: {
                PackageCacheAgentMessage.TryGetPackage thisMessage = (PackageCacheAgentMessage.TryGetPackage)@this;
                PackageCacheAgentMessage.TryGetPackage otherMessage = (PackageCacheAgentMessage.TryGetPackage)obj;
                // The file path uses its own Equals, while the second item uses F# generic
                // equality. For example, two TryGetPackage messages with equal paths but different
                // second items compare false.
                FilePath path = thisMessage.item1;
                if (path.Equals(otherMessage.item1))
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(thisMessage.item2, otherMessage.item2);
                return false;
            }
            case 2: {
                PackageCacheAgentMessage.Start thisMessage = (PackageCacheAgentMessage.Start)@this;
                PackageCacheAgentMessage.Start otherMessage = (PackageCacheAgentMessage.Start)obj;
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(thisMessage.item, otherMessage.item);
            }
            case 3: {
                PackageCacheAgentMessage.Stop thisMessage = (PackageCacheAgentMessage.Stop)@this;
                PackageCacheAgentMessage.Stop otherMessage = (PackageCacheAgentMessage.Stop)obj;
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(thisMessage.item, otherMessage.item);
            }
            case 4: {
                PackageCacheAgentMessage.GetOrAdd thisMessage = (PackageCacheAgentMessage.GetOrAdd)@this;
                PackageCacheAgentMessage.GetOrAdd otherMessage = (PackageCacheAgentMessage.GetOrAdd)obj;
                // A GetOrAdd pair is equal only if all four items match; each nested test returns
                // false as soon as one item differs.
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(thisMessage.item1, otherMessage.item1)) {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(thisMessage.item2, otherMessage.item2)) {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(thisMessage.item3, otherMessage.item3))
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(thisMessage.item4, otherMessage.item4);
                        return false;
                    }
                    return false;
                }
                return false;
            }
            case 5: {
                PackageCacheAgentMessage.WipeCleanPackage thisMessage = (PackageCacheAgentMessage.WipeCleanPackage)@this;
                PackageCacheAgentMessage.WipeCleanPackage otherMessage = (PackageCacheAgentMessage.WipeCleanPackage)obj;
                FilePath path = thisMessage.item1;
                if (path.Equals(otherMessage.item1))
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(thisMessage.item2, otherMessage.item2);
                return false;
            }
            case 6: {
                PackageCacheAgentMessage.WipeClean thisMessage = (PackageCacheAgentMessage.WipeClean)@this;
                PackageCacheAgentMessage.WipeClean otherMessage = (PackageCacheAgentMessage.WipeClean)obj;
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(thisMessage.item, otherMessage.item);
            }
            // Any tag other than 1 through 6 is handled as TryFindPackages.
            default: {
                PackageCacheAgentMessage.TryFindPackages thisMessage = (PackageCacheAgentMessage.TryFindPackages)@this;
                PackageCacheAgentMessage.TryFindPackages otherMessage = (PackageCacheAgentMessage.TryFindPackages)obj;
                if (thisMessage.item1.Equals(otherMessage.item1))
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(thisMessage.item2, otherMessage.item2);
                return false;
            }
        }
    }

    /// <summary>
    /// Adds an F# handler to the processor's Error event. The null return is the runtime form of F#
    /// unit.
    /// </summary>
    [Serializable]
    internal sealed class ErrorSubscription : FSharpFunc<FSharpHandler<Exception>, Unit> {
        public FSharpMailboxProcessor<PackageCacheAgentMessage> inbox;

        [DebuggerNonUserCode]
        internal ErrorSubscription(FSharpMailboxProcessor<PackageCacheAgentMessage> inbox) {
            this.inbox = inbox;
        }

        public override Unit Invoke(FSharpHandler<Exception> eventDelegate) {
            inbox.Error += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Counterpart to ErrorSubscription: removes the handler from the same processor's Error event.
    /// </summary>
    [Serializable]
    internal sealed class ErrorUnsubscription : FSharpFunc<FSharpHandler<Exception>, Unit> {
        public FSharpMailboxProcessor<PackageCacheAgentMessage> inbox;

        [DebuggerNonUserCode]
        internal ErrorUnsubscription(FSharpMailboxProcessor<PackageCacheAgentMessage> inbox) {
            this.inbox = inbox;
        }

        public override Unit Invoke(FSharpHandler<Exception> eventDelegate) {
            inbox.Error -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Bridges a curried F# function (sender, then exception) to the two-argument delegate shape
    /// that FSharpHandler expects. InvokeFast applies both arguments in one call instead of
    /// building a partial application.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class CallbackHandlerAdapter {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<Exception, Unit>> callback;

        public CallbackHandlerAdapter(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback) {
            this.callback = callback;
        }

        internal void Invoke(object delegateArg0, Exception delegateArg1) {
            FSharpFunc<object, Exception>.InvokeFast(callback, delegateArg0, delegateArg1);
        }
    }

    /// <summary>
    /// Wraps a curried callback as an FSharpHandler&lt;Exception&gt; through
    /// CallbackHandlerAdapter. It holds no state, so the single shared Instance serves every
    /// caller.
    /// </summary>
    [Serializable]
    internal sealed class HandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<Exception, Unit>>, FSharpHandler<Exception>> {
        [DebuggerNonUserCode]
        internal HandlerFactory() {
        }

        public override FSharpHandler<Exception> Invoke(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback) {
            return new FSharpHandler<Exception>(new CallbackHandlerAdapter(callback).Invoke);
        }

        internal static readonly HandlerFactory Instance = new HandlerFactory();
    }

    /// <summary>
    /// Error handler for the mailbox processor. It captures the agent and the processor's activity
    /// so each failure is traced and logged against that agent.
    /// </summary>
    [Serializable]
    internal sealed class ProcessorErrorLogger : FSharpFunc<Exception, Unit> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public PackageCacheAgent @this;
        public Activity mailboxProcessorActivity;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ProcessorErrorLogger(PackageCacheAgent @this, Activity mailboxProcessorActivity)
        {
            this.@this = @this;
            this.mailboxProcessorActivity = mailboxProcessorActivity;
        }

        public override Unit Invoke(Exception ex) {
            // The exception is recorded on the activity before logging, so the trace carries it
            // even if the log call fails.
            mailboxProcessorActivity.RecordException(ex);
            this.@this.Options.Logger.Error(ex, "{agent:l} experienced possibly critical internal error.", this.@this.agentDescriptor);
            return null;
        }
    }

    /// <summary>
    /// Runs on cancellation and only writes a Debug-level entry naming the agent; it changes no
    /// state.
    /// </summary>
    [Serializable]
    internal sealed class CancelLogger : FSharpFunc<Unit, Unit> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public PackageCacheAgent @this;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal CancelLogger(PackageCacheAgent @this)
        {
            this.@this = @this;
        }

        public override Unit Invoke(Unit unitVar0) {
            this.@this.Options.Logger.Debug("{agent:l} canceled", this.@this.agentDescriptor);
            return null;
        }
    }

    /// <summary>
    /// Predicate over the agent's state.
    /// </summary>
    [Serializable]
    internal sealed class IsNotStopped : FSharpFunc<Unit, bool> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public PackageCacheAgent @this;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal IsNotStopped(PackageCacheAgent @this)
        {
            this.@this = @this;
        }

        public override bool Invoke(Unit unitVar) {
            // The field is read at each call, so the result tracks the current state: it is true
            // for every state except Stopped.
            PackageCacheAgentState state = this.@this.state;
            PackageCacheAgentState stopped = PackageCacheAgentState.Stopped;
            return !state.Equals(stopped);
        }
    }

    /// <summary>
    /// Continuation that completes its activation at once with unit and does no other work.
    /// </summary>
    [Serializable]
    internal sealed class UnitSuccessContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
        [DebuggerNonUserCode]
        internal UnitSuccessContinuation() {
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
            return AsyncActivation<Unit>.Success(ctxt, null);
        }

        internal static readonly UnitSuccessContinuation Instance = new UnitSuccessContinuation();
    }

    /// <summary>
    /// Ignores its argument and returns an async that finishes immediately with unit; it serves as
    /// the step after a reply write in the module-id branch.
    /// </summary>
    [Serializable]
    internal sealed class UnitAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>> {
        [DebuggerNonUserCode]
        internal UnitAsyncFactory() {
        }

        public override FSharpAsync<Unit> Invoke(Unit _arg14) {
            return AsyncPrimitives.MakeAsync<Unit>(UnitSuccessContinuation.Instance);
        }

        internal static readonly UnitAsyncFactory Instance = new UnitAsyncFactory();
    }

    /// <summary>
    /// Runs computation on the given activation and then the async that binder yields from its unit
    /// result.
    /// </summary>
    [Serializable]
    internal sealed class BindAsyncUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

        [DebuggerNonUserCode]
        internal BindAsyncUnit(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
            return AsyncPrimitives.Bind(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Behaves like UnitSuccessContinuation and is used on the Application-name branch.
    /// </summary>
    [Serializable]
    internal sealed class EmptySuccessContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
        [DebuggerNonUserCode]
        internal EmptySuccessContinuation() {
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
            return AsyncActivation<Unit>.Success(ctxt, null);
        }

        internal static readonly EmptySuccessContinuation Instance = new EmptySuccessContinuation();
    }

    /// <summary>
    /// Same result as UnitAsyncFactory: an async that completes immediately with unit.
    /// </summary>
    [Serializable]
    internal sealed class EmptyAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>> {
        [DebuggerNonUserCode]
        internal EmptyAsyncFactory() {
        }

        public override FSharpAsync<Unit> Invoke(Unit _arg15) {
            return AsyncPrimitives.MakeAsync<Unit>(EmptySuccessContinuation.Instance);
        }

        internal static readonly EmptyAsyncFactory Instance = new EmptyAsyncFactory();
    }

    /// <summary>
    /// Same binding as BindAsyncUnit: run computation, then binder's async.
    /// </summary>
    [Serializable]
    internal sealed class ChainAsyncUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

        [DebuggerNonUserCode]
        internal ChainAsyncUnit(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
            return AsyncPrimitives.Bind(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Loop body for one module agent. It writes the agent to the reply channel when its module
    /// matches moduleRef and otherwise does nothing.
    /// </summary>
    [Serializable]
    internal sealed class ReplyToMatchingAgent : FSharpFunc<IPackageCacheModuleAgent, FSharpAsync<Unit>> {
        public CancellationToken cancellationToken;
        public Channel<IPackageCacheModuleAgent> replyChannel;
        public ModuleRef moduleRef;

        [DebuggerNonUserCode]
        internal ReplyToMatchingAgent(CancellationToken cancellationToken, Channel<IPackageCacheModuleAgent> replyChannel, ModuleRef moduleRef) {
            this.cancellationToken = cancellationToken;
            this.replyChannel = replyChannel;
            this.moduleRef = moduleRef;
        }

        public override FSharpAsync<Unit> Invoke(IPackageCacheModuleAgent agent) {
            // The Application reference matches by module name, not by id.
            if (moduleRef is ModuleRef._Application) {
                ModuleDefinition module = agent.Module;
                // Ordinal and case-insensitive, so a module named "application" or "APPLICATION"
                // matches, but a name with extra spaces does not.
                if (string.Equals("Application", module.moduleName, StringComparison.OrdinalIgnoreCase)) {
                    // If the channel has no room, the write waits; cancellationToken cancels that
                    // wait. AsTask lets FSharpAsync.AwaitTask await the ValueTask.
                    ValueTask write = replyChannel.Writer.WriteAsync(agent, cancellationToken);
                    FSharpAsync<Unit> awaitWrite = FSharpAsync.AwaitTask(write.AsTask());
                    FSharpFunc<Unit, FSharpAsync<Unit>> continuation = EmptyAsyncFactory.Instance;
                    return AsyncPrimitives.MakeAsync<Unit>(new ChainAsyncUnit(awaitWrite, continuation));
                }
                // A non-matching agent yields an empty computation, so the loop moves on to the
                // next agent.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

            // Any reference that is not _Application is cast to ModuleId.
            ModuleRef.ModuleId moduleId = (ModuleRef.ModuleId)moduleRef;
            Guid requestedId = moduleId.item;
            Guid agentId = agent.Module.moduleId;
            // Matches by Guid value. A request for id G is answered by every agent whose module's
            // moduleId equals G.
            if (agentId.Equals(requestedId)) {
                ValueTask write = replyChannel.Writer.WriteAsync(agent, cancellationToken);
                FSharpAsync<Unit> awaitWrite = FSharpAsync.AwaitTask(write.AsTask());
                FSharpFunc<Unit, FSharpAsync<Unit>> continuation = UnitAsyncFactory.Instance;
                return AsyncPrimitives.MakeAsync<Unit>(new BindAsyncUnit(awaitWrite, continuation));
            }
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }

    /// <summary>
    /// Ends the reply stream after all matches have been written.
    /// </summary>
    [Serializable]
    internal sealed class CompleteReplyChannel : FSharpFunc<Unit, FSharpAsync<Unit>> {
        public Channel<IPackageCacheModuleAgent> replyChannel;

        [DebuggerNonUserCode]
        internal CompleteReplyChannel(Channel<IPackageCacheModuleAgent> replyChannel) {
            this.replyChannel = replyChannel;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar) {
            // Passing null completes the writer without an error, so readers finish normally once
            // they drain the items already written.
            replyChannel.Writer.Complete(null);
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }

    /// <summary>
    /// Ignores the unit result of the previous step and returns the stored computation.
    /// </summary>
    [Serializable]
    internal sealed class ReturnComputation : FSharpFunc<Unit, FSharpAsync<Unit>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation2;

        [DebuggerNonUserCode]
        internal ReturnComputation(FSharpAsync<Unit> computation2) {
            this.computation2 = computation2;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar0) {
            return computation2;
        }
    }

    /// <summary>
    /// Runs computation1 and then the computation part2 produces from its result; this is how the
    /// loop is followed by channel completion.
    /// </summary>
    [Serializable]
    internal sealed class SequenceAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

        [DebuggerNonUserCode]
        internal SequenceAsync(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
            return AsyncPrimitives.Bind(ctxt, computation1, part2);
        }
    }

    /// <summary>
    /// Builds the full lookup reply for one request: loop over every module agent, then complete
    /// the channel.
    /// </summary>
    [Serializable]
    internal sealed class ProcessorBroadcastAsync : FSharpFunc<Unit, FSharpAsync<Unit>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public PackageCacheAgent @this;
        public CancellationToken cancellationToken;
        public Channel<IPackageCacheModuleAgent> replyChannel;
        public ModuleRef moduleRef;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ProcessorBroadcastAsync(PackageCacheAgent @this, CancellationToken cancellationToken, Channel<IPackageCacheModuleAgent> replyChannel, ModuleRef moduleRef)
        {
            this.@this = @this;
            this.cancellationToken = cancellationToken;
            this.replyChannel = replyChannel;
            this.moduleRef = moduleRef;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar) {
            // Agents are visited one after another, and each matching write is awaited before the
            // next agent is checked, so replies arrive in enumeration order of the table's values.
            FSharpAsync<Unit> computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.For<IPackageCacheModuleAgent>(this.@this.packageAgentsByFilePath.Values, new ReplyToMatchingAgent(cancellationToken, replyChannel, moduleRef));
            // Delay defers Complete until this computation runs, which SequenceAsync only allows
            // after the loop finishes. Completing earlier would make later writes to the channel
            // fail.
            FSharpAsync<Unit> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new CompleteReplyChannel(replyChannel));
            FSharpFunc<Unit, FSharpAsync<Unit>> part2 = new ReturnComputation(computation2);
            return AsyncPrimitives.MakeAsync<Unit>(new SequenceAsync(computation1, part2));
        }
    }

    /// <summary>
    /// Error mapping for the lookup path. It returns Some for every exception, so each failure is
    /// turned into CompleteChannelWithError for this channel and activity rather than being left
    /// unhandled.
    /// </summary>
    [Serializable]
    internal sealed class ErrorToOptionalAsync : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>> {
        public Channel<IPackageCacheModuleAgent> replyChannel;
        public Activity handleActivity;

        [DebuggerNonUserCode]
        internal ErrorToOptionalAsync(Channel<IPackageCacheModuleAgent> replyChannel, Activity handleActivity) {
            this.replyChannel = replyChannel;
            this.handleActivity = handleActivity;
        }

        public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x) {
            return FSharpOption<FSharpAsync<Unit>>.Some(CompleteChannelWithError(replyChannel, handleActivity, x));
        }
    }
}
