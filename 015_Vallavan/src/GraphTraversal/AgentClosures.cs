/*
 * Supports a workspace startup agent built on an F# mailbox processor, using static helpers and
 * closure objects that the agent's async workflows call into. The helpers change the agent's state
 * with logging and handle failures by logging, replying Error to a waiting caller, posting an
 * internal stop to the inbox or failing the agent's completion. The start path chains closures:
 * StartDiscoveryAsyncClosure starts the discovery agent and then replies Ok, and
 * TryWithReplyClosure wraps such a step so that a failure replies Error and rethrows.
 * AwaitDiscoveryCompletionClosure waits for discovery to finish, logs its results and posts
 * StartIndexing back to the same inbox. Every closure shares the agent's state, options.logger,
 * agentDescriptor and child agents.
 */
using System;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Index;
using Vallavan.Workspace;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace GraphTraversal;

internal static partial class AgentClosures
{
	internal static int SharedCounter;

	/// <summary>
	/// Compares old and new state with F# structural equality and writes and logs only when they
	/// differ. For example, applying Stopped while already Stopped changes nothing and logs
	/// nothing.
	/// </summary>
	internal static void ApplyAgentState(WorkspaceStartupAgent self, WorkspaceStartupAgentState newState)
	{
		WorkspaceStartupAgent agent = self;
		WorkspaceStartupAgentState workspaceStartupAgentState = agent.state;
		if (!workspaceStartupAgentState.Equals(newState, LanguagePrimitives.GenericEqualityComparer))
		{
			agent.state = newState;
			agent.options.logger.Verbose("{agent:l} changed state from {oldState:l} to {newState:l}.", agent.agentDescriptor, workspaceStartupAgentState.Name, newState.Name);
		}
	}

	/// <summary>
	/// Replies Error before throwing so that a caller blocked on the reply channel gets the
	/// exception instead of waiting forever. ExceptionDispatchInfo keeps the original stack trace.
	/// The final return is never reached, because Throw always throws.
	/// </summary>
	internal static FSharpAsync<Unit> ReplyWithErrorAndRethrow(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel, Exception ex)
	{
		replyChannel.Reply(FSharpResult<Unit, Exception>.NewError(ex));
		ExceptionDispatchInfo.Capture(ex).Throw();
		return null;
	}

	/// <summary>
	/// The logging branch runs when this method is called, not when the returned async runs, since
	/// both branches only yield an empty async. The result runs that empty step and then the
	/// delayed PostInternalStopIfRunning step built from the inbox, the exception and the agent.
	/// Cancellation exceptions skip the error log but still reach that step.
	/// </summary>
	internal static FSharpAsync<Unit> HandleLoopError(WorkspaceStartupAgent self, FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox, WorkspaceStartupAgentMessage msg, Exception ex)
	{
		WorkspaceStartupAgent agent = self;
		FSharpAsync<Unit> logged;
		if (Ex.isCancel(ex))
		{
			logged = DefaultAsyncBuilder.Zero();
		}
		else
		{
			msg.Descriptor.LogErrorTo(agent.options.logger, agent.agentDescriptor, ex);
			logged = DefaultAsyncBuilder.Zero();
		}
		FSharpAsync<Unit> builder2 = logged;
		FSharpAsync<Unit> builder3 = DefaultAsyncBuilder.Delay<Unit>(new PostInternalStopIfRunning(inbox, ex, agent));
		FSharpFunc<Unit, FSharpAsync<Unit>> task = new ReturnComputation(builder3);
		return AsyncPrimitives.MakeAsync<Unit>(new BindUnitComputationAlt(builder2, task));
	}

	/// <summary>
	/// Logs the error, then posts an InternalStop that carries the exception. The mailbox loop
	/// therefore handles the stop as a later message rather than inline. Both the post and the log
	/// happen at call time, before the returned async is run.
	/// </summary>
	internal static FSharpAsync<Unit> PostInternalStopOnError(WorkspaceStartupAgent self, FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox, WorkspaceStartupAgentMessage msg, Exception ex)
	{
		WorkspaceStartupAgent agent = self;
		msg.Descriptor.LogErrorTo(agent.options.logger, agent.agentDescriptor, ex);
		WorkspaceStartupAgentMessage item = WorkspaceStartupAgentMessage.NewInternalStop(FSharpOption<Exception>.Some(ex));
		inbox.Post(item);
		return DefaultAsyncBuilder.Zero();
	}

	/// <summary>
	/// Only logs through the message's descriptor. The exception is neither rethrown nor replied to
	/// anyone, so the loop can go on to the next message.
	/// </summary>
	internal static FSharpAsync<Unit> LogAgentError(WorkspaceStartupAgent self, WorkspaceStartupAgentMessage msg, Exception ex)
	{
		WorkspaceStartupAgent agent = self;
		msg.Descriptor.LogErrorTo(agent.options.logger, agent.agentDescriptor, ex);
		return DefaultAsyncBuilder.Zero();
	}

	/// <summary>
	/// Same as LogAgentError: it logs the error with the agent's logger and descriptor and returns
	/// an empty async.
	/// </summary>
	internal static FSharpAsync<Unit> LogMessageError(WorkspaceStartupAgent self, WorkspaceStartupAgentMessage msg, Exception ex)
	{
		WorkspaceStartupAgent agent = self;
		msg.Descriptor.LogErrorTo(agent.options.logger, agent.agentDescriptor, ex);
		return DefaultAsyncBuilder.Zero();
	}

	/// <summary>
	/// TrySetException returns false when the completion already holds a result, so the first
	/// outcome wins. Later errors are still logged, but they do not replace that result.
	/// </summary>
	internal static FSharpAsync<Unit> FailCompletionOnError(WorkspaceStartupAgent self, WorkspaceStartupAgentMessage msg, Exception ex)
	{
		WorkspaceStartupAgent agent = self;
		msg.Descriptor.LogErrorTo(agent.options.logger, agent.agentDescriptor, ex);
		bool flag = agent.completion.TrySetException(ex);
		return DefaultAsyncBuilder.Zero();
	}

	/// <summary>
	/// Wraps construction in Delay, so nothing is built until the returned async runs. Each run of
	/// that async invokes the thunk again.
	/// </summary>
	internal static FSharpAsync<IWorkspaceStartupAgent> CreateWorkspaceStartupAgentAsync(WorkspaceSourceRef sourceRef, IPackageCacheAgent packageCache, FSharpOption<FSharpEvent<Tuple<AlObjectInfo, Guid>>> onObject, ILogger logger, FSharpOption<Synchronicity> loading, FSharpOption<bool> isResolvingModulesUsingPackageCache, IFileProvider fileProvider)
	{
		return DefaultAsyncBuilder.Delay<IWorkspaceStartupAgent>(new ArtificialAgentThunk(sourceRef, packageCache, onObject, logger, loading, isResolvingModulesUsingPackageCache, fileProvider));
	}

	/// <summary>
	/// Runs once, before AgentClosures is first used, and sets the agent id counter to 0 and the
	/// serial to 1.
	/// </summary>
	static AgentClosures()
	{
		WorkspaceStartupAgent.lastAgentId = 0;
		WorkspaceStartupAgent.agentSerial = 1;
	}

	/// <summary>
	/// Hands Dispose.Of one array in which the three child agents, read through .Value, come first
	/// and their holders follow. Every .Value is read while the array is built, which is before any
	/// disposal starts.
	/// </summary>
	internal sealed class DisposeAgentsClosure : FSharpFunc<Unit, Unit>
	{
		public WorkspaceStartupAgent @this;

		public override Unit Invoke(Unit unit)
		{
			Dispose.Of(new IDisposable[] { @this.workspaceDiscoveryAgent.Value, @this.workspaceAgent.Value, @this.workspaceSymbolsAgent.Value, @this.workspaceDiscoveryAgent, @this.workspaceAgent, @this.workspaceSymbolsAgent });
			return null;
		}
	}

	/// <summary>
	/// Adds a handler to the inbox's Error event. ExceptionHandlerRemove performs the matching
	/// removal, and together they let F# code treat the event as an add/remove pair.
	/// </summary>
	internal sealed class AddErrorHandlerClosure : FSharpFunc<FSharpHandler<Exception>, Unit>
	{
		public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;

		internal AddErrorHandlerClosure(FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox)
		{
			this.inbox = inbox;
		}

		public override Unit Invoke(FSharpHandler<Exception> eventDelegate)
		{
			inbox.Error += eventDelegate;
			return null;
		}
	}

	/// <summary>
	/// Detaches a handler from inbox.Error. It must receive the same delegate instance that was
	/// added, or nothing is removed.
	/// </summary>
	internal sealed class ExceptionHandlerRemove : FSharpFunc<FSharpHandler<Exception>, Unit>
	{
		public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;

		internal ExceptionHandlerRemove(FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox)
		{
			this.inbox = inbox;
		}

		public override Unit Invoke(FSharpHandler<Exception> eventDelegate)
		{
			inbox.Error -= eventDelegate;
			return null;
		}
	}

	/// <summary>
	/// Adapts a curried F# function (sender, then error) to the two-argument delegate shape.
	/// InvokeFast applies both arguments in a single call.
	/// </summary>
	internal sealed class CallbackInvoker
	{
		public FSharpFunc<object, FSharpFunc<Exception, Unit>> callback;

		public CallbackInvoker(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback)
		{
			this.callback = callback;
		}

		internal void Invoke(object sender, Exception error)
		{
			FSharpFunc<object, Exception>.InvokeFast<Unit>(callback, sender, error);
		}
	}

	/// <summary>
	/// Stateless, so the single shared Instance is enough. Each call wraps the callback in a new
	/// CallbackInvoker and returns a new handler delegate.
	/// </summary>
	internal sealed class HandlerEventFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<Exception, Unit>>, FSharpHandler<Exception>>
	{
		internal static readonly HandlerEventFactory Instance = new HandlerEventFactory();

		internal HandlerEventFactory()
		{
		}

		public override FSharpHandler<Exception> Invoke(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback)
		{
			return new FSharpHandler<Exception>(new CallbackInvoker(callback).Invoke);
		}
	}

	/// <summary>
	/// Records the exception on the mailbox processor's tracing activity first, then logs it as an
	/// error. Both the trace and the log therefore show the failure.
	/// </summary>
	internal sealed class ExceptionLogHandler
	{
	    internal ExceptionLogHandler(WorkspaceStartupAgent @this, Activity mailboxProcessorActivity)
	    {
	        this.@this = @this; this.mailboxProcessorActivity = mailboxProcessorActivity;
	    }

		public WorkspaceStartupAgent @this;

		public Activity mailboxProcessorActivity;

		internal void Invoke(Exception ex)
		{
			OpenTelemetryExtensions.RecordException(mailboxProcessorActivity, ex);
			ILoggerExtensions.LogError(@this.options.logger, ex, "{agent:l} experienced a possibly critical internal error.", new object[] { @this.agentDescriptor });
		}
	}

	/// <summary>
	/// Only writes a Debug log naming the agent. It does not change state or dispose anything.
	/// </summary>
	internal sealed class CancelAgentHandler : FSharpFunc<Unit, Unit>
	{
	    internal CancelAgentHandler(WorkspaceStartupAgent @this)
	    {
	        this.@this = @this;
	    }

		public WorkspaceStartupAgent @this;

		public override Unit Invoke(Unit unit)
		{
			@this.options.logger.Debug("{agent:l} canceled", @this.agentDescriptor);
			return null;
		}
	}

	/// <summary>
	/// Reading Lazy.Value runs the disposal factory on the first call and returns the cached unit
	/// afterwards. Repeated invocations therefore do not dispose again.
	/// </summary>
	internal sealed class DisposeOnceClosure : FSharpFunc<Unit, Unit>
	{
		public Lazy<Unit> dispose;

		internal DisposeOnceClosure(Lazy<Unit> dispose)
		{
			this.dispose = dispose;
		}

		public override Unit Invoke(Unit unit)
		{
			return dispose.Value;
		}
	}

	/// <summary>
	/// Returns true for every state except one structurally equal to Stopped.
	/// </summary>
	internal sealed class IsNotStoppedClosure : FSharpFunc<Unit, bool>
	{
	    internal IsNotStoppedClosure(WorkspaceStartupAgent @this)
	    {
	        this.@this = @this;
	    }

		public WorkspaceStartupAgent @this;

		public override bool Invoke(Unit unit)
		{
			WorkspaceStartupAgentState current = @this.state;
			WorkspaceStartupAgentState stopped = WorkspaceStartupAgentState.Stopped;
			return !current.Equals(stopped, LanguagePrimitives.GenericEqualityComparer);
		}
	}

	/// <summary>
	/// Replies Ok with unit; null is how F# unit appears from C#. It then yields an empty async.
	/// </summary>
	internal sealed class ReplyOkClosure : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;

		internal ReplyOkClosure(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
		{
			this.replyChannel = replyChannel;
		}

		public override FSharpAsync<Unit> Invoke(Unit unit)
		{
			replyChannel.Reply(FSharpResult<Unit, Exception>.NewOk(null));
			return DefaultAsyncBuilder.Zero();
		}
	}

	/// <summary>
	/// Runs computation and then passes its unit result to binder, all within the caller's async
	/// activation.
	/// </summary>
	internal sealed class BindAsyncContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		public FSharpAsync<Unit> computation;

		public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

		internal BindAsyncContinuation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
		{
			this.computation = computation;
			this.binder = binder;
		}

		public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
		{
			return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
		}
	}

	/// <summary>
	/// Replies Ok only after the discovery agent's StartAsync completes. If StartAsync fails, no Ok
	/// is sent here, and any error reply has to come from an enclosing handler such as
	/// TryWithReplyClosure.
	/// </summary>
	internal sealed class StartDiscoveryAsyncClosure : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
	    internal StartDiscoveryAsyncClosure(WorkspaceStartupAgent @this, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
	    {
	        this.@this = @this; this.replyChannel = replyChannel;
	    }

		public WorkspaceStartupAgent @this;

		public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;

		public override FSharpAsync<Unit> Invoke(Unit unit)
		{
			FSharpAsync<Unit> start = ((IProcessAgent<Unit>)@this.workspaceDiscoveryAgent.Value).StartAsync();
			FSharpFunc<Unit, FSharpAsync<Unit>> reply = new ReplyOkClosure(replyChannel);
			return AsyncPrimitives.MakeAsync<Unit>(new BindAsyncContinuation(start, reply));
		}
	}

	/// <summary>
	/// ReplyWithErrorAndRethrow throws before Some is built. Every exception is therefore answered
	/// with an Error reply and then propagates out of this handler.
	/// </summary>
	internal sealed class ReplyErrorHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
	{
		public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;

		internal ReplyErrorHandler(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
		{
			this.replyChannel = replyChannel;
		}

		public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x)
		{
			return FSharpOption<FSharpAsync<Unit>>.Some(ReplyWithErrorAndRethrow(replyChannel, x));
		}
	}

	/// <summary>
	/// Runs computation under try/with, so any failure sends Error on replyChannel and is then
	/// rethrown to the surrounding workflow.
	/// </summary>
	internal sealed class TryWithReplyClosure : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;

		public FSharpAsync<Unit> computation;

		internal TryWithReplyClosure(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel, FSharpAsync<Unit> computation)
		{
			this.replyChannel = replyChannel;
			this.computation = computation;
		}

		public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
		{
			return AsyncPrimitives.TryWith<Unit>(ctxt, computation, new ReplyErrorHandler(replyChannel));
		}
	}

	/// <summary>
	/// Logs the discovery results, then posts StartIndexing instead of indexing directly. Indexing
	/// is thus handled in order by the mailbox loop.
	/// </summary>
	internal sealed class PostStartIndexingClosure : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		public WorkspaceStartupAgent @this;

		public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;

		public override FSharpAsync<Unit> Invoke(Unit unit)
		{
			IWorkspaceDiscoveryAgentExtensions.LogDiscoveryResults(@this.workspaceDiscoveryAgent.Value, @this.options.logger);
			inbox.Post(WorkspaceStartupAgentMessage.StartIndexing);
			return DefaultAsyncBuilder.Zero();
		}
	}

	/// <summary>
	/// Has the same shape as BindAsyncContinuation: it runs computation and then binder, here the
	/// step that posts StartIndexing.
	/// </summary>
	internal sealed class BindThenPostContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		public FSharpAsync<Unit> computation;

		public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

		internal BindThenPostContinuation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
		{
			this.computation = computation;
			this.binder = binder;
		}

		public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
		{
			return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
		}
	}

	/// <summary>
	/// Awaits the discovery agent's Completion task. If that task faults or is cancelled, AwaitTask
	/// raises, the bind never calls PostStartIndexingClosure, and StartIndexing is not posted.
	/// </summary>
	internal sealed class AwaitDiscoveryCompletionClosure : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
	    internal AwaitDiscoveryCompletionClosure(WorkspaceStartupAgent @this, FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox)
	    {
	        this.@this = @this; this.inbox = inbox;
	    }

		public WorkspaceStartupAgent @this;

		public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;

		public override FSharpAsync<Unit> Invoke(Unit unit)
		{
			FSharpAsync<Unit> discovery = FSharpAsync.AwaitTask<Unit>(((IProcessAgent<Unit>)@this.workspaceDiscoveryAgent.Value).Completion);
			FSharpFunc<Unit, FSharpAsync<Unit>> postStart = new PostStartIndexingClosure { @this = @this, inbox = inbox };
			return AsyncPrimitives.MakeAsync<Unit>(new BindThenPostContinuation(discovery, postStart));
		}
	}

	/// <summary>
	/// Ignores its unit input and returns computation2 as it was built. Used as a binder, it
	/// sequences one fixed computation after another.
	/// </summary>
	internal sealed class NextComputationClosure : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		public FSharpAsync<Unit> computation2;

		internal NextComputationClosure(FSharpAsync<Unit> computation2)
		{
			this.computation2 = computation2;
		}

		public override FSharpAsync<Unit> Invoke(Unit unit)
		{
			return computation2;
		}
	}

	internal sealed partial class BindUnitComputation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		/// <summary>
		/// computation1 runs first, and part2 receives its unit result to produce the next step.
		/// </summary>
		public FSharpAsync<Unit> computation1;

		public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
	}
}
