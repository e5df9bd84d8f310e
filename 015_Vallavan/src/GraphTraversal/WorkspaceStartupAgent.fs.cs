/*
 * Runs the message loop of a workspace startup agent as a chain of F# async closures over an
 * FSharpMailboxProcessor. AgentLoopBody repeats ReceiveStep while the agent is not stopped. Each
 * received message goes to MessageLoopHandler, which asks the current state whether the message
 * may be handled, logs that decision and passes on to MessageDispatcher. The dispatcher opens a
 * named telemetry Activity for each message case and runs the matching handler inside it, so the
 * activity is disposed when that handler's async finishes. The Stop and InternalStop handlers both
 * write the agent's shared state field and run their completion work inside a try-with that sends
 * exceptions to an error handler.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Index;

namespace GraphTraversal
{
  internal static partial class AgentClosures
  {
    internal sealed partial class ErrorMessageHandler : Microsoft.FSharp.Core.FSharpFunc<Exception, FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Unit>>>
    {
      /// <summary>
      /// Catch handler for InternalStop's completion work. It always returns Some, so every
      /// exception thrown by CompleteWithError counts as handled and is replaced by the
      /// LogMessageError computation rather than being rethrown into the message loop.
      /// </summary>
      public override FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Unit>> Invoke(Exception x)
      {
        return FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Unit>>.Some(global::GraphTraversal.AgentClosures.LogMessageError(this.@this, this.msg, x));
      }
    }

    [global::System.Serializable]
    internal sealed partial class MessageTryWithStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        /// <summary>
        /// Async step that runs the delayed CompleteWithError computation under
        /// AsyncPrimitives.TryWith. The agent and message are kept so the catch handler can log the
        /// failure against the message that caused it.
        /// </summary>
        internal MessageTryWithStep(global::Vallavan.Index.WorkspaceStartupAgent @this, global::Vallavan.Index.WorkspaceStartupAgentMessage msg, FSharpAsync<Unit> computation)
        {
            this.@this = @this; this.msg = msg; this.computation = computation;
        }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Index.WorkspaceStartupAgent @this;

      public global::Vallavan.Index.WorkspaceStartupAgentMessage msg;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;

      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit>  ctxt)
      {
        // TryWith runs the computation with the caller's activation context. If it throws,
        // ErrorMessageHandler is called with the exception, and its Some result decides that the
        // error is handled.
        return global::Microsoft.FSharp.Control.AsyncPrimitives.TryWith<Microsoft.FSharp.Core.Unit>(ctxt, this.computation, new global::GraphTraversal.AgentClosures.ErrorMessageHandler(this.@this, this.msg));
      }
    }

    [global::System.Serializable]
    internal sealed partial class InternalErrorHandler : Microsoft.FSharp.Core.FSharpFunc<global::System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
        /// <summary>
        /// Body of the InternalStop case, run inside the "InternalError" activity. errorOpt is the
        /// optional exception carried by the message and is passed unchanged to CompleteWithError.
        /// </summary>
        internal InternalErrorHandler(global::Vallavan.Index.WorkspaceStartupAgent @this, global::Vallavan.Index.WorkspaceStartupAgentMessage msg, FSharpOption<Exception> errorOpt)
        {
            this.@this = @this; this.msg = msg; this.errorOpt = errorOpt;
        }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Index.WorkspaceStartupAgent @this;

      public global::Vallavan.Index.WorkspaceStartupAgentMessage msg;

      public FSharpOption<Exception> errorOpt;

      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(global::System.Diagnostics.Activity  activity)
      {
        // The state is compared with Stopped by F# structural equality. This makes a repeated
        // InternalStop, or one that arrives after a Stop, a no-op: the agent is not stopped a
        // second time and completion is not touched again.
        WorkspaceStartupAgentState currentState = this.@this.state;

        WorkspaceStartupAgentState stoppedState = global::Vallavan.Index.WorkspaceStartupAgentState.Stopped;

        if (currentState.Equals(stoppedState, LanguagePrimitives.GenericEqualityComparer))
        {}
        else
        {
          // The state is set to Stopped before the guarded completion work and outside its
          // try-with. A second InternalStop handled later therefore takes the no-op branch, and an
          // exception thrown here is not caught by ErrorMessageHandler.
          global::GraphTraversal.AgentClosures.ApplyAgentState(this.@this, global::Vallavan.Index.WorkspaceStartupAgentState.Stopped);
          
          global::Microsoft.FSharp.Core.FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> part2 = new global::GraphTraversal.AgentClosures.CompleteWithError(this.@this, this.errorOpt);
          
          // Delay wraps CompleteWithError so that none of its work runs until the TryWith step
          // starts it. Any exception it throws is then raised inside the guarded region.
          Microsoft.FSharp.Control.FSharpAsync<Unit> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(part2);
          return AsyncPrimitives.MakeAsync<Unit>(new global::GraphTraversal.AgentClosures.MessageTryWithStep(this.@this, this.msg, computation));
        }

        // Reached only when the state was already Stopped: an empty computation that completes at
        // once.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    [global::System.Serializable]
    internal sealed partial class StopReplyHandler : Microsoft.FSharp.Core.FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
        /// <summary>
        /// Completion work for a Stop message, run under StopTryWithStep. The caller waiting on
        /// replyChannel receives Ok before the agent's completion is cancelled and its state moves
        /// to Stopped.
        /// </summary>
        internal StopReplyHandler(global::Vallavan.Index.WorkspaceStartupAgent @this, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
        {
            this.@this = @this; this.replyChannel = replyChannel;
        }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Index.WorkspaceStartupAgent @this;

      public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;

      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(Unit  unitVar)
      {
        // The reply is sent first, so the caller is released even if a later line throws. In that
        // case StopExceptionHandler handles the exception, and the caller has already seen Ok.
        this.replyChannel.Reply(FSharpResult<Unit, Exception>.NewOk(null));
        
        // The completion is cancelled rather than given a result, so code waiting on it sees
        // cancellation for a normal stop.
        this.@this.completion.SetCanceled();

        // No state check is done here, unlike InternalErrorHandler. The state becomes Stopped
        // whatever it held before.
        global::GraphTraversal.AgentClosures.ApplyAgentState(this.@this, global::Vallavan.Index.WorkspaceStartupAgentState.Stopped);
        
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    [global::System.Serializable]
    internal sealed partial class StopExceptionHandler : Microsoft.FSharp.Core.FSharpFunc<Exception, FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Unit>>>
    {
        /// <summary>
        /// Catch handler for the Stop path. It always returns Some, so any exception from
        /// StopReplyHandler is handled by the FailCompletionOnError computation built for this
        /// agent and message.
        /// </summary>
        internal StopExceptionHandler(global::Vallavan.Index.WorkspaceStartupAgent @this, global::Vallavan.Index.WorkspaceStartupAgentMessage msg)
        {
            this.@this = @this; this.msg = msg;
        }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Index.WorkspaceStartupAgent @this;

      public global::Vallavan.Index.WorkspaceStartupAgentMessage msg;

      public override FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Unit>> Invoke(Exception x)
      {
        return FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Unit>>.Some(global::GraphTraversal.AgentClosures.FailCompletionOnError(this.@this, this.msg, x));
      }
    }

    [global::System.Serializable]
    internal sealed partial class StopTryWithStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
        /// <summary>
        /// Async step that runs the delayed StopReplyHandler computation under TryWith, with
        /// StopExceptionHandler as the handler.
        /// </summary>
        internal StopTryWithStep(global::Vallavan.Index.WorkspaceStartupAgent @this, global::Vallavan.Index.WorkspaceStartupAgentMessage msg, FSharpAsync<Unit> computation)
        {
            this.@this = @this; this.msg = msg; this.computation = computation;
        }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Index.WorkspaceStartupAgent @this;

      public global::Vallavan.Index.WorkspaceStartupAgentMessage msg;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;

      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit>  ctxt)
      {
        return global::Microsoft.FSharp.Control.AsyncPrimitives.TryWith<Microsoft.FSharp.Core.Unit>(ctxt, this.computation, new global::GraphTraversal.AgentClosures.StopExceptionHandler(this.@this, this.msg));
      }
    }

    [global::System.Serializable]
    internal sealed partial class StopActivityHandler : Microsoft.FSharp.Core.FSharpFunc<global::System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
        /// <summary>
        /// Body of the Stop case, run inside the "Stop" activity. The activity argument is not
        /// used. It only defines the span that the reply and state change are recorded under.
        /// </summary>
        internal StopActivityHandler(global::Vallavan.Index.WorkspaceStartupAgent @this, global::Vallavan.Index.WorkspaceStartupAgentMessage msg, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
        {
            this.@this = @this; this.msg = msg; this.replyChannel = replyChannel;
        }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Index.WorkspaceStartupAgent @this;

      public global::Vallavan.Index.WorkspaceStartupAgentMessage msg;

      public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;

      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(global::System.Diagnostics.Activity  activity)
      {
        // StopReplyHandler is delayed and then wrapped by StopTryWithStep. Its reply, cancellation
        // and state change therefore all run inside the try-with rather than when this body is
        // built.
        global::Microsoft.FSharp.Core.FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> part2 = new global::GraphTraversal.AgentClosures.StopReplyHandler(this.@this, this.replyChannel);
        
        Microsoft.FSharp.Control.FSharpAsync<Unit> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(part2);
        return AsyncPrimitives.MakeAsync<Unit>(new global::GraphTraversal.AgentClosures.StopTryWithStep(this.@this, this.msg, computation));
      }
    }

    [global::System.Serializable]
    internal sealed partial class MessageDispatcher : Microsoft.FSharp.Core.FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
        /// <summary>
        /// Chooses and starts the handler for one message. canProcessMessage is the state's answer,
        /// computed by MessageLoopHandler before this runs. The agent and inbox are passed on so
        /// handlers such as the Start and StartIndexing bodies can use the mailbox.
        /// </summary>
        internal MessageDispatcher(global::Vallavan.Index.WorkspaceStartupAgent @this, global::Microsoft.FSharp.Control.FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage> inbox, global::Vallavan.Index.WorkspaceStartupAgentMessage msg, bool canProcessMessage)
        {
            this.@this = @this; this.inbox = inbox; this.msg = msg; this.canProcessMessage = canProcessMessage;
        }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Index.WorkspaceStartupAgent @this;

      public global::Microsoft.FSharp.Control.FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage> inbox;

      public global::Vallavan.Index.WorkspaceStartupAgentMessage msg;

      public bool canProcessMessage;

      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(Unit  unitVar)
      {
        // When the state rejects the message, no case is handled and the empty computation at the
        // end is returned. The rejection has already been logged by MessageLoopHandler.
        if (this.canProcessMessage)
        {
          WorkspaceStartupAgentMessage message = this.msg;
          
          // The cases are tested in turn and at most one matches. Each case casts to its union
          // subtype to read the payload (item) before building its body.
          if (message.IsStart)
          {
            global::Vallavan.Index.WorkspaceStartupAgentMessage.Start startMessage = (global::Vallavan.Index.WorkspaceStartupAgentMessage.Start)message;
            
            FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel = startMessage.item;
            
            global::Microsoft.FSharp.Core.FSharpFunc<global::System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Unit>> startBody = new global::GraphTraversal.AgentClosures.StartDiscoveryActivity(this.@this, this.inbox, this.msg, replyChannel);
            
            // Using ties the Activity's lifetime to the body: it is disposed when the Start body's
            // async completes or fails. StartActivity can return null when nothing listens to the
            // source, so the body may receive null.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Diagnostics.Activity, Microsoft.FSharp.Core.Unit>(global::Vallavan.Basis.PrismTelemetry.activitySource.StartActivity("WorkspaceStartupAgent.HandleMessage.Start", global::System.Diagnostics.ActivityKind.Internal), startBody);
          }

          // StartIndexing carries no payload that is read here. Its body gets the agent, the inbox
          // and the whole message.
          if (message.IsStartIndexing)
          {
            global::Microsoft.FSharp.Core.FSharpFunc<global::System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Unit>> indexingBody = new global::GraphTraversal.AgentClosures.ProcessMessageWithActivity(this.@this, this.inbox, this.msg);
            
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Diagnostics.Activity, Microsoft.FSharp.Core.Unit>(global::Vallavan.Basis.PrismTelemetry.activitySource.StartActivity("WorkspaceStartupAgent.HandleMessage.StartIndexing", global::System.Diagnostics.ActivityKind.Internal), indexingBody);
          }

          if (message.IsComplete)
          {
            global::Vallavan.Index.WorkspaceStartupAgentMessage.Complete completeMessage = (global::Vallavan.Index.WorkspaceStartupAgentMessage.Complete)message;
            
            // The new index arrives as a DisposableReference and is handed straight to
            // FinishWithResultAsync without being used here.
            global::Vallavan.Basis.DisposableReference<global::Vallavan.Index.WorkspaceSymbolIndex> newIndex = completeMessage.item;
            
            global::Microsoft.FSharp.Core.FSharpFunc<global::System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Unit>> completeBody = new global::GraphTraversal.AgentClosures.FinishWithResultAsync(this.@this, this.msg, newIndex);
            
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Diagnostics.Activity, Microsoft.FSharp.Core.Unit>(global::Vallavan.Basis.PrismTelemetry.activitySource.StartActivity("WorkspaceStartupAgent.HandleMessage.Complete", global::System.Diagnostics.ActivityKind.Internal), completeBody);
          }

          if (message.IsInternalStop)
          {
            global::Vallavan.Index.WorkspaceStartupAgentMessage.InternalStop internalStopMessage = (global::Vallavan.Index.WorkspaceStartupAgentMessage.InternalStop)message;
            
            FSharpOption<Exception> errorOpt = internalStopMessage.item;
            
            global::Microsoft.FSharp.Core.FSharpFunc<global::System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Unit>> internalStopBody = new global::GraphTraversal.AgentClosures.InternalErrorHandler(this.@this, this.msg, errorOpt);
            
            // The activity for the InternalStop case is named "InternalError", not after the
            // message case. Search traces by that name.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Diagnostics.Activity, Microsoft.FSharp.Core.Unit>(global::Vallavan.Basis.PrismTelemetry.activitySource.StartActivity("WorkspaceStartupAgent.HandleMessage.InternalError", global::System.Diagnostics.ActivityKind.Internal), internalStopBody);
          }

          if (message.IsStop)
          {
            global::Vallavan.Index.WorkspaceStartupAgentMessage.Stop stopMessage = (global::Vallavan.Index.WorkspaceStartupAgentMessage.Stop)message;
            
            // The reply channel carries a Result<unit, exn>. StopReplyHandler sends Ok on it.
            FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> stopReplyChannel = stopMessage.item;
            
            global::Microsoft.FSharp.Core.FSharpFunc<global::System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Unit>> stopBody = new global::GraphTraversal.AgentClosures.StopActivityHandler(this.@this, this.msg, stopReplyChannel);
            
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Diagnostics.Activity, Microsoft.FSharp.Core.Unit>(global::Vallavan.Basis.PrismTelemetry.activitySource.StartActivity("WorkspaceStartupAgent.HandleMessage.Stop", global::System.Diagnostics.ActivityKind.Internal), stopBody);
          }
        }

        // Shared exit for rejected messages and for any message that matches none of the five
        // cases. The loop then goes on to the next receive.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Bind continuation that ignores its unit input and returns a computation built beforehand.
    /// Here it makes the delayed dispatch run after the precondition step.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ConstantComputation : Microsoft.FSharp.Core.FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation2;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ConstantComputation(FSharpAsync<Unit> computation2)
      { this.computation2 = computation2; }

      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(Unit  unitVar)
      {
        return this.computation2;
      }
    }

    /// <summary>
    /// Async step that runs computation1 and, if it succeeds, runs the computation returned by
    /// part2. If computation1 throws, part2 is never called.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SequenceBindStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> part2;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SequenceBindStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> part2)
      {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit>  ctxt)
      {
        return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, this.computation1, this.part2);
      }
    }

    [global::System.Serializable]
    internal sealed partial class MessageLoopHandler : Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Index.WorkspaceStartupAgentMessage, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
        /// <summary>
        /// Handles one message taken from the inbox. It records a telemetry event, checks the
        /// message against the current state, logs the decision and returns an async that
        /// dispatches the message.
        /// </summary>
        internal MessageLoopHandler(global::Vallavan.Index.WorkspaceStartupAgent @this, global::Microsoft.FSharp.Control.FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage> inbox)
        {
            this.@this = @this; this.inbox = inbox;
        }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Index.WorkspaceStartupAgent @this;

      public global::Microsoft.FSharp.Control.FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage> inbox;
      
      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(global::Vallavan.Index.WorkspaceStartupAgentMessage  msg)
      {
        // Records a "MessageLoop" entry on the ambient Activity, whichever activity is current
        // when this message is handled.
        OpenTelemetryExtensions.__n698f070a215d092f4fa47553(Activity.Current, "MessageLoop");

        WorkspaceStartupAgentState state = this.@this.state;

        // The state is read once, here. The dispatcher is handed this decision and does not check
        // it again, even if the state changes before the handler runs.
        bool canProcessMessage = state.CanProcess(msg);

        // Each message is logged with the agent descriptor and the accept flag, so rejected
        // messages appear in the log even though nothing else happens for them.
        msg.Descriptor.LogTo(this.@this.options.Logger, this.@this.agentDescriptor, canProcessMessage);
        
        // Both branches give an empty computation, so the dispatch below always runs next. Whether
        // anything is handled depends on canProcessMessage inside MessageDispatcher.
        global::Microsoft.FSharp.Control.FSharpAsync<Unit> precondition = canProcessMessage ? ExtraTopLevelOperators.DefaultAsyncBuilder.Zero() : ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        
        // Delay defers building the handler, so its activity is started only when this step runs,
        // not when the handler value is returned.
        global::Microsoft.FSharp.Control.FSharpAsync<Unit> dispatch = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new global::GraphTraversal.AgentClosures.MessageDispatcher(this.@this, this.inbox, msg, canProcessMessage));
        
        global::Microsoft.FSharp.Core.FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder = new global::GraphTraversal.AgentClosures.ConstantComputation(dispatch);
        
        // The precondition is bound to the constant continuation, so the dispatch computation runs
        // after the empty precondition completes.
        global::Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn> sequence = new global::GraphTraversal.AgentClosures.SequenceBindStep(precondition, binder);
        
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(sequence);
      }
    }

    /// <summary>
    /// Async step that waits for the inbox computation and passes the received message to
    /// MessageLoopHandler.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReceiveBindStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<WorkspaceStartupAgentMessage> computation;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<WorkspaceStartupAgentMessage, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReceiveBindStep(FSharpAsync<WorkspaceStartupAgentMessage> computation, FSharpFunc<WorkspaceStartupAgentMessage, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit>  ctxt)
      {
        return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, global::Vallavan.Index.WorkspaceStartupAgentMessage>(ctxt, this.computation, this.binder);
      }
    }

    [global::System.Serializable]
    internal sealed partial class ReceiveStep : Microsoft.FSharp.Core.FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
        /// <summary>
        /// One pass of the loop body: receive a message, then handle it. Nothing else runs between
        /// those two steps.
        /// </summary>
        internal ReceiveStep(global::Vallavan.Index.WorkspaceStartupAgent @this, global::Microsoft.FSharp.Control.FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage> inbox)
        {
            this.@this = @this; this.inbox = inbox;
        }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Index.WorkspaceStartupAgent @this;

      public global::Microsoft.FSharp.Control.FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage> inbox;

      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(Unit  unitVar)
      {
        // A null argument is the F# None option for the timeout, so the receive waits for a
        // message without a time limit.
        FSharpAsync<WorkspaceStartupAgentMessage> computation1 = this.inbox.Receive(null);

        FSharpFunc<WorkspaceStartupAgentMessage, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder = new global::GraphTraversal.AgentClosures.MessageLoopHandler(this.@this, this.inbox);

        // The receive is bound to MessageLoopHandler, so each message is handled to completion
        // before the while loop checks its condition and receives again.
        global::Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn> receiveBind = new global::GraphTraversal.AgentClosures.ReceiveBindStep(computation1, binder);
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(receiveBind);
      }
    }

    [global::System.Serializable]
    internal sealed partial class ExitLogger : Microsoft.FSharp.Core.FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
        /// <summary>
        /// Logs at debug level that the agent has left its loop, using the agent descriptor as the
        /// only template argument.
        /// </summary>
        internal ExitLogger(global::Vallavan.Index.WorkspaceStartupAgent @this)
        {
            this.@this = @this;
        }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Index.WorkspaceStartupAgent @this;

      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(Unit  unitVar)
      {
        // In the "{agent:l}" template, the :l format is the logging library's literal specifier
        // for a string value. It does not change which value is logged.
        this.@this.options.Logger.Debug<string>("{agent:l} exited", this.@this.agentDescriptor);
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Bind continuation that ignores its unit input and returns the delayed exit-logging
    /// computation.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FinallyComputation : Microsoft.FSharp.Core.FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation2;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal FinallyComputation(FSharpAsync<Unit> computation2)
      { this.computation2 = computation2; }

      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(Unit  unitVar)
      {
        return this.computation2;
      }
    }

    /// <summary>
    /// Runs computation1 and then part2 through Bind. part2 runs only when computation1 ends
    /// without an exception, so it is not a finally block.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DisposeSequenceBindStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> part2;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DisposeSequenceBindStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> part2)
      {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit>  ctxt)
      {
        return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, this.computation1, this.part2);
      }
    }

    [global::System.Serializable]
    internal sealed partial class AgentLoopBody : Microsoft.FSharp.Core.FSharpFunc<global::System.IDisposable, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
        /// <summary>
        /// Builds the agent's whole run: a while loop over ReceiveStep, followed by the exit log.
        /// </summary>
        internal AgentLoopBody(global::Vallavan.Index.WorkspaceStartupAgent @this, global::Microsoft.FSharp.Control.FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage> inbox)
        {
            this.@this = @this; this.inbox = inbox;
        }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Index.WorkspaceStartupAgent @this;

      public global::Microsoft.FSharp.Control.FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage> inbox;

      /// <summary>
      /// The scope argument is not read here. The loop uses only the agent and the inbox.
      /// </summary>
      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(global::System.IDisposable  scope)
      {
        // IsNotStoppedClosure is evaluated before every iteration, so a handler that sets the
        // state during one message affects whether the next receive happens. Delay rebuilds the
        // ReceiveStep computation on each iteration.
        FSharpAsync<Unit> computation1 = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.While(new global::GraphTraversal.AgentClosures.IsNotStoppedClosure(this.@this), Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new global::GraphTraversal.AgentClosures.ReceiveStep(this.@this, this.inbox)));

        // The exit log is wrapped in Delay, so it runs only when the loop finishes, not when this
        // body is built.
        FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder = new global::GraphTraversal.AgentClosures.FinallyComputation(Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new global::GraphTraversal.AgentClosures.ExitLogger(this.@this)));

        // If the loop throws, Bind skips the exit log and the exception propagates to whatever
        // runs this body.
        global::Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn> loopThenExit = new global::GraphTraversal.AgentClosures.DisposeSequenceBindStep(computation1, binder);
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(loopThenExit);
      }
    }

    [global::System.Serializable]
    internal sealed partial class AgentDisposer : Microsoft.FSharp.Core.FSharpFunc<global::System.IDisposable, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
      /// <summary>
      /// Holds the agent, a lazily run disposal and the inbox for a closure that receives an
      /// IDisposable and produces an async.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Index.WorkspaceStartupAgent @this;

      /// <summary>
      /// As a Lazy&lt;Unit&gt;, its disposal code runs at most once, when the value is first
      /// forced. Later reads return the cached unit.
      /// </summary>
      public Lazy<Unit> dispose;

      public global::Microsoft.FSharp.Control.FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage> inbox;
    }
  }
}
