/*
 * Builds the mailbox-processor body for a compilation-unit parser agent as a chain of F# async
 * closures, and also holds the step adapters and failure conversion used by the agent's dataflow
 * pipeline. When the processor starts, MailboxLoop nests one scope inside the next: an activity
 * slot, a subscription that logs inbox errors, a cancel-logging registration, three LinkTo links
 * joining the buffer, loader, parser and sender blocks, and finally an endless receive loop. Each
 * received message is posted into the buffer block as a request with a Unit state. The linked
 * blocks then turn it into a loaded-source result and then into a CompilationUnitFile for the
 * sender. Every scope is a `use` binding, so on cancellation or failure the links and
 * subscriptions are disposed in the reverse order of their creation.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Basis;
using Vallavan.Workspace;

namespace PackageCacheAsync
{
  internal static partial class ParserAgentHelpers
  {
    /// <summary>
    /// Hidden from debugger views. This is distinct from the agent's own instanceCount, which the
    /// type initializer below sets.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int InstanceCount;

    /// <summary>
    /// Turns a failed load or parse message into a CompilationUnitFile message, so a failure still
    /// reaches the sender with its request attached. The result's exception becomes the unit info,
    /// and the request's module guid becomes the unit's ID. Precondition: stateValue must be an
    /// Error. For an Ok value, ex stays None, and Option.get throws ArgumentException instead of
    /// returning.
    /// </summary>
    internal static CompilationUnitParseMessage<CompilationUnitFile> ToCompilationUnitMessage<T>(
      CompilationUnitParseMessage<FSharpResult<T, Exception>> message)
    {
      // The stamp is built from the request's source path and the current clock, with no file
      // metadata read. The null and -1 arguments are passed as they stand. The two
      // DateTimeOffset.Now reads may differ by a few ticks.
      FileStamp modifiedStamp = new FileStamp(message.requestValue.sourcePath, null, DateTimeOffset.Now, -1L, DateTimeOffset.Now);
      Guid requestID = message.requestValue.moduleGuid;
      // The comparison comes from the request's source provider, so case handling when matching
      // the path follows that provider.
      FSharpValueOption<CompilationUnitType> unitTypeByPath = WorkspaceFileExtensions.TryGetCompilationUnitType(message.requestValue.sourcePath, message.requestValue.sourceProvider.Comparison);
      // In FSharpValueOption, Tag 1 is ValueSome. When the path maps to no unit type (ValueNone,
      // tag 0), AL is used, so an unrecognised path still yields a file of type AL.
      CompilationUnitType unitType1 = unitTypeByPath.Tag == 1 ? unitTypeByPath.Item : CompilationUnitType.AL;
      FSharpResult<T, Exception> result = message.stateValue;
      FSharpOption<Exception> ex;
      // An Error keeps its exception in ex. An Ok leaves ex as None, which F# represents as null.
      if (result.IsError)
      {
        FSharpResult<T, Exception> fsharpResult = result;
        ex = FSharpOption<Exception>.Some(fsharpResult.ErrorValue);
      }
      else
        ex = (FSharpOption<Exception>) null;
      // The unit info here is always an Error wrapping that exception; this method has no success
      // path.
      FSharpResult<CompilationUnitInfo, Exception> unitInfo = FSharpResult<CompilationUnitInfo, Exception>.NewError(OptionModule.GetValue<Exception>(ex));
      CompilationUnitFile item1 = new CompilationUnitFile(modifiedStamp, requestID, unitType1, unitInfo);
      // The original request is passed through unchanged as the new message's request value.
      return new CompilationUnitParseMessage<CompilationUnitFile>(item1, message.requestValue);
    }

    /// <summary>
    /// Runs once, before the first use of any ParserAgentHelpers static. It sets the static agentId
    /// on CompilationUnitParserAgent to 0 and its instanceCount to 4. Because these are statics,
    /// every agent instance sees the same values.
    /// </summary>
    static ParserAgentHelpers()
    {
      CompilationUnitParserAgent.agentId = 0;
      CompilationUnitParserAgent.instanceCount = 4;
    }

    /// <summary>
    /// Closure over an agent and its descriptor that exposes LoadSource as an instance method, so
    /// it can be bound as a delegate. It takes a Unit-state message and returns a SourceFileInfo
    /// result, which are the types the buffer-to-loader and loader-to-parser links carry.
    /// </summary>
    [Serializable]
    internal sealed class SourceLoaderInvoker
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CompilationUnitParserAgent @this;
      public string agentDescriptor;

      internal CompilationUnitParseMessage<FSharpResult<SourceFileInfo, Exception>> Invoke(
        CompilationUnitParseMessage<Unit> message)
      {
        return ParserAgentHelpers.LoadSource(this.@this, this.agentDescriptor, message);
      }
    }

    /// <summary>
    /// Same input and output as SourceLoaderInvoker, but forwards to LoadSourceAsync and returns a
    /// Task. This suits a block that awaits the load instead of blocking on it.
    /// </summary>
    [Serializable]
    internal sealed class ParseTaskInvoker
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CompilationUnitParserAgent @this;
      public string agentDescriptor;

      internal Task<CompilationUnitParseMessage<FSharpResult<SourceFileInfo, Exception>>> Invoke(
        CompilationUnitParseMessage<Unit> message)
      {
        return ParserAgentHelpers.LoadSourceAsync(this.@this, this.agentDescriptor, message);
      }
    }

    /// <summary>
    /// Takes a loaded-source result and returns a CompilationUnitFile message through ParseSource.
    /// In message types, this is the step between the loader and the sender.
    /// </summary>
    [Serializable]
    internal sealed class ParseResultInvoker
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CompilationUnitParserAgent @this;
      public string agentDescriptor;

      internal CompilationUnitParseMessage<CompilationUnitFile> Invoke(
        CompilationUnitParseMessage<FSharpResult<SourceFileInfo, Exception>> message)
      {
        return ParserAgentHelpers.ParseSource(this.@this, this.agentDescriptor, message);
      }
    }

    /// <summary>
    /// Terminal step that returns nothing. Its input matches the ActionBlock of CompilationUnitFile
    /// messages used as the sender. It forwards to SendParsed.
    /// </summary>
    [Serializable]
    internal sealed class SenderInvoker
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CompilationUnitParserAgent @this;
      public string agentDescriptor;

      internal void Invoke(CompilationUnitParseMessage<CompilationUnitFile> message)
      {
        ParserAgentHelpers.SendParsed(this.@this, this.agentDescriptor, message);
      }
    }

    /// <summary>
    /// The add half of the F# event built over inbox.Error. RuntimeHelpers.CreateEvent calls it
    /// when an observer subscribes. The returned null is F#'s unit value.
    /// </summary>
    [Serializable]
    internal sealed class ErrorSubscriber : FSharpFunc<FSharpHandler<Exception>, Unit>
    {
      public FSharpMailboxProcessor<CompilationUnitParserAgentMessage> inbox;

      [DebuggerNonUserCode]
      internal ErrorSubscriber(FSharpMailboxProcessor<CompilationUnitParserAgentMessage> inbox) => this.inbox = inbox;

      public override Unit Invoke(FSharpHandler<Exception> eventDelegate)
      {
        // Attaches the converted handler directly to the processor's Error event, so the handler
        // fires for errors the inbox raises.
        this.inbox.Error += eventDelegate;
        return (Unit) null;
      }
    }

    /// <summary>
    /// The remove half of that event. Disposing the subscription calls it with the handler that was
    /// added, detaching the logger from inbox.Error when the error-observer scope ends.
    /// </summary>
    [Serializable]
    internal sealed class ErrorUnsubscriber : FSharpFunc<FSharpHandler<Exception>, Unit>
    {
      public FSharpMailboxProcessor<CompilationUnitParserAgentMessage> inbox;

      [DebuggerNonUserCode]
      internal ErrorUnsubscriber(FSharpMailboxProcessor<CompilationUnitParserAgentMessage> inbox) => this.inbox = inbox;

      public override Unit Invoke(FSharpHandler<Exception> eventDelegate)
      {
        this.inbox.Error -= eventDelegate;
        return (Unit) null;
      }
    }

    /// <summary>
    /// Adapts a curried F# function (sender first, then exception) to the two-argument delegate
    /// shape that FSharpHandler of Exception requires.
    /// </summary>
    [Serializable]
    internal sealed class CallbackInvoker
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<object, FSharpFunc<Exception, Unit>> callback;

      public CallbackInvoker(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback) => this.callback = callback;

      internal void Invoke(object delegateArg0, Exception delegateArg1)
      {
        // InvokeFast applies both arguments in one call when the function object supports it;
        // otherwise it applies them one at a time.
        FSharpFunc<object, Exception>.InvokeFast<Unit>(this.callback, delegateArg0, delegateArg1);
      }
    }

    /// <summary>
    /// Converter passed to CreateEvent; it wraps each subscriber callback in a FSharpHandler
    /// through a new CallbackInvoker. It holds no state, so one shared Instance serves every
    /// subscription.
    /// </summary>
    [Serializable]
    internal sealed class HandlerFactory : 
      FSharpFunc<FSharpFunc<object, FSharpFunc<Exception, Unit>>, FSharpHandler<Exception>>
    {
      internal static readonly ParserAgentHelpers.HandlerFactory Instance = new ParserAgentHelpers.HandlerFactory();

      [DebuggerNonUserCode]
      internal HandlerFactory()
      {
      }

      public override FSharpHandler<Exception> Invoke(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback)
      {
        return new FSharpHandler<Exception>(new ParserAgentHelpers.CallbackInvoker(callback).Invoke);
      }
    }

    /// <summary>
    /// Observer for exceptions raised by the inbox's Error event. It first records the exception on
    /// the activity captured when the error-observer scope was entered, then logs at error level
    /// with the agent descriptor.
    /// </summary>
    [Serializable]
    internal sealed class MailboxErrorLogger
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CompilationUnitParserAgent @this;
      public string agentDescriptor;
      public Activity mailboxProcessorActivity;

      internal void Invoke(Exception ex)
      {
        this.mailboxProcessorActivity.RecordException(ex);
        // The logger comes from the agent itself, so every agent's errors go to that agent's own
        // logger.
        this.@this.logger.Error(ex, "{agent:l} experienced a possibly critical internal error.", this.agentDescriptor);
      }
    }

    /// <summary>
    /// Callback given to Async.OnCancel. It runs if the enclosing async is cancelled while its
    /// registration is still alive. It only logs at debug level; cleanup is left to the surrounding
    /// use bindings.
    /// </summary>
    [Serializable]
    internal sealed class CancelLogger : FSharpFunc<Unit, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CompilationUnitParserAgent @this;
      public string agentDescriptor;

      public override Unit Invoke(Unit unitVar0)
      {
        this.@this.logger.Debug<string>("{agent:l} canceled", this.agentDescriptor);
        return (Unit) null;
      }
    }

    /// <summary>
    /// Guard for the receive loop's While, so that loop ends only when a receive or handler throws,
    /// or the async is cancelled. It is stateless, so a single shared Instance is used.
    /// </summary>
    [Serializable]
    internal sealed class AlwaysTrue : FSharpFunc<Unit, bool>
    {
      internal static readonly ParserAgentHelpers.AlwaysTrue Instance = new ParserAgentHelpers.AlwaysTrue();

      [DebuggerNonUserCode]
      internal AlwaysTrue()
      {
      }

      public override bool Invoke(Unit unitVar) => true;
    }

    /// <summary>
    /// Runs after each post attempt and checks the agent's cancellation flag. It logs a warning
    /// only when cancellation has been requested, and completes with Zero either way, so it never
    /// stops the loop by itself.
    /// </summary>
    [Serializable]
    internal sealed class CancellationWarning : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CompilationUnitParserAgent @this;
      public string agentDescriptor;

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        // No cancellation requested: finish at once with an empty async and log nothing.
        if (!this.@this.cancellation.IsCancellationRequested)
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        this.@this.logger.Warning<string>("{agent:l} dataflow cancellation requested.", this.agentDescriptor);
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Continuation that ignores its unit argument and returns a prebuilt async. Paired with
    /// SequenceBind, it expresses "run the first async, then this one".
    /// </summary>
    [Serializable]
    internal sealed class ConstantComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation2;

      [DebuggerNonUserCode]
      internal ConstantComputation(FSharpAsync<Unit> computation2) => this.computation2 = computation2;

      public override FSharpAsync<Unit> Invoke(Unit unitVar0) => this.computation2;
    }

    /// <summary>
    /// Runs computation1 to completion in the given activation, then passes its Unit result to
    /// part2. MakeAsync wraps the pair as a single FSharpAsync. PostRequestScope uses it to run the
    /// post step and then the cancellation check.
    /// </summary>
    [Serializable]
    internal sealed class SequenceBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

      [DebuggerNonUserCode]
      internal SequenceBind(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
      {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation1, this.part2);
      }
    }

    /// <summary>
    /// Handles one parse request inside the per-request activity scope.
    /// </summary>
    [Serializable]
    internal sealed class PostRequestScope : FSharpFunc<Activity, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CompilationUnitParserAgent @this;
      public string agentDescriptor;
      public CompilationUnitParseRequest request;

      public override FSharpAsync<Unit> Invoke(Activity requestActivity)
      {
        // inCount is incremented before Post, so it counts every request taken from the inbox,
        // including ones the buffer declines. For example, if three messages arrive and the second
        // is refused, inCount still goes 1, 2, 3. This receive loop handles one message at a time,
        // so its own increments never overlap.
        ++this.@this.inCount;
        FSharpAsync<Unit> fsharpAsync;
        // Post does not block. It returns false when the buffer block declines the message, for
        // example after the block has been completed. A declined request is then dropped with only
        // a warning, with no retry and no message sent on to the sender.
        if (this.@this.bufferBlock.Post<CompilationUnitParseMessage<Unit>>(new CompilationUnitParseMessage<Unit>((Unit) null, this.request)))
        {
          fsharpAsync = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        else
        {
          this.@this.logger.Warning<string>("{agent:l} failed to ingest new parse request.", this.agentDescriptor);
          fsharpAsync = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        // The increment, Post and possible warning have already run by this point, when Using
        // invoked this function. Only the cancellation check below is deferred until the returned
        // async runs.
        FSharpAsync<Unit> computation1 = fsharpAsync;
        FSharpAsync<Unit> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>) new ParserAgentHelpers.CancellationWarning { @this = this.@this, agentDescriptor = this.agentDescriptor });
        FSharpFunc<Unit, FSharpAsync<Unit>> part2 = (FSharpFunc<Unit, FSharpAsync<Unit>>) new ParserAgentHelpers.ConstantComputation(computation2);
        // Sequences the already-finished post step (Zero) before the delayed CancellationWarning.
        return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<AsyncActivation<Unit>, AsyncReturn>) new ParserAgentHelpers.SequenceBind(computation1, part2));
      }
    }

    /// <summary>
    /// Treats every inbox message as a parse command. It logs the message as an external "Parse"
    /// command, then reads msg.item without checking which case the message is.
    /// </summary>
    [Serializable]
    internal sealed class ParseCommandHandler : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CompilationUnitParserAgent @this;
      public string agentDescriptor;
      public CompilationUnitParserAgentMessage msg;

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        AgentMessageDescriptor.ExternalCommand("Parse").LogTo(this.@this.logger, this.agentDescriptor, true);
        CompilationUnitParseRequest item = this.msg.item;
        // Wraps the post in a use binding for the request's activity. Whatever is bound there is
        // disposed once the post and the cancellation check finish or fail.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>((Activity) null, (FSharpFunc<Activity, FSharpAsync<Unit>>) new ParserAgentHelpers.PostRequestScope { @this = this.@this, agentDescriptor = this.agentDescriptor, request = item });
      }
    }

    /// <summary>
    /// Same shape as ConstantComputation. It returns the delayed ParseCommandHandler regardless of
    /// its argument, so the handler can follow an empty first step.
    /// </summary>
    [Serializable]
    internal sealed class ReturnComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation2;

      [DebuggerNonUserCode]
      internal ReturnComputation(FSharpAsync<Unit> computation2) => this.computation2 = computation2;

      public override FSharpAsync<Unit> Invoke(Unit unitVar0) => this.computation2;
    }

    /// <summary>
    /// Binds MessageDispatcher's empty first step to the delayed command handler.
    /// </summary>
    [Serializable]
    internal sealed class SequenceBindOuter : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

      [DebuggerNonUserCode]
      internal SequenceBindOuter(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
      {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation1, this.part2);
      }
    }

    /// <summary>
    /// Binder applied to each value produced by inbox.Receive. It builds Zero followed by the
    /// delayed ParseCommandHandler. Because of the Delay, the handler's logging and post run when
    /// the returned async is started, not when the dispatcher is called.
    /// </summary>
    [Serializable]
    internal sealed class MessageDispatcher : FSharpFunc<CompilationUnitParserAgentMessage, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CompilationUnitParserAgent @this;
      public string agentDescriptor;

      public override FSharpAsync<Unit> Invoke(CompilationUnitParserAgentMessage msg)
      {
        FSharpAsync<Unit> computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        FSharpAsync<Unit> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>) new ParserAgentHelpers.ParseCommandHandler { @this = this.@this, agentDescriptor = this.agentDescriptor, msg = msg });
        FSharpFunc<Unit, FSharpAsync<Unit>> part2 = (FSharpFunc<Unit, FSharpAsync<Unit>>) new ParserAgentHelpers.ReturnComputation(computation2);
        return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<AsyncActivation<Unit>, AsyncReturn>) new ParserAgentHelpers.SequenceBindOuter(computation1, part2));
      }
    }

    /// <summary>
    /// Waits for Receive to yield a message, then hands it to the dispatcher within the same
    /// activation, so cancellation of that activation reaches both the wait and the handling.
    /// </summary>
    [Serializable]
    internal sealed class ReceiveMessageBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<CompilationUnitParserAgentMessage> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<CompilationUnitParserAgentMessage, FSharpAsync<Unit>> binder;

      [DebuggerNonUserCode]
      internal ReceiveMessageBind(FSharpAsync<CompilationUnitParserAgentMessage> computation, FSharpFunc<CompilationUnitParserAgentMessage, FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.Bind<Unit, CompilationUnitParserAgentMessage>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// One loop iteration: receive a message, then dispatch it.
    /// </summary>
    [Serializable]
    internal sealed class ReceiveLoopBody : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CompilationUnitParserAgent @this;
      public string agentDescriptor;
      public FSharpMailboxProcessor<CompilationUnitParserAgentMessage> inbox;

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        // A None timeout makes Receive wait indefinitely. A fresh Receive is built on every
        // iteration because While restarts the delayed body each time.
        FSharpAsync<CompilationUnitParserAgentMessage> computation = this.inbox.Receive((FSharpOption<int>) null);
        FSharpFunc<CompilationUnitParserAgentMessage, FSharpAsync<Unit>> binder = (FSharpFunc<CompilationUnitParserAgentMessage, FSharpAsync<Unit>>) new ParserAgentHelpers.MessageDispatcher { @this = this.@this, agentDescriptor = this.agentDescriptor };
        return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<AsyncActivation<Unit>, AsyncReturn>) new ParserAgentHelpers.ReceiveMessageBind(computation, binder));
      }
    }

    /// <summary>
    /// Debug log that SequenceBindInner places after the receive loop. It runs only if the While
    /// returns normally.
    /// </summary>
    [Serializable]
    internal sealed class ExitLogger : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CompilationUnitParserAgent @this;
      public string agentDescriptor;

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        this.@this.logger.Debug<string>("{agent:l} exited", this.agentDescriptor);
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Returns the delayed ExitLogger regardless of its unit argument.
    /// </summary>
    [Serializable]
    internal sealed class ExitComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation2;

      [DebuggerNonUserCode]
      internal ExitComputation(FSharpAsync<Unit> computation2) => this.computation2 = computation2;

      public override FSharpAsync<Unit> Invoke(Unit unitVar0) => this.computation2;
    }

    /// <summary>
    /// Runs the receive loop first and the exit log second.
    /// </summary>
    [Serializable]
    internal sealed class SequenceBindInner : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

      [DebuggerNonUserCode]
      internal SequenceBindInner(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
      {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation1, this.part2);
      }
    }

    /// <summary>
    /// Innermost scope, entered with the parser-to-sender link. By this point all three links
    /// exist, so any request posted from here can flow through the whole pipeline.
    /// </summary>
    [Serializable]
    internal sealed class LinkBlocksScope : FSharpFunc<IDisposable, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CompilationUnitParserAgent @this;
      public string agentDescriptor;
      public string loaderBlockName;
      public string parserBlockName;
      public string senderBlockName;
      public ActionBlock<CompilationUnitParseMessage<CompilationUnitFile>> senderBlock;
      public FSharpMailboxProcessor<CompilationUnitParserAgentMessage> inbox;

      public override FSharpAsync<Unit> Invoke(IDisposable parserLink)
      {
        // Called for the loader, parser and sender blocks in that order. The calls are
        // synchronous, made when this scope is entered and before the first Receive. The sender
        // block comes from the closure, while the other two blocks are agent fields.
        ParserAgentHelpers.AwaitCompletion(this.@this, this.loaderBlockName, this.@this.loaderBlock);
        ParserAgentHelpers.AwaitCompletion(this.@this, this.parserBlockName, this.@this.parserBlock);
        ParserAgentHelpers.AwaitCompletion(this.@this, this.senderBlockName, this.senderBlock);
        // Endless While over the delayed ReceiveLoopBody. Each pass waits for one inbox message
        // and posts it before the next Receive.
        FSharpAsync<Unit> fsharpAsync1 = ExtraTopLevelOperators.DefaultAsyncBuilder.While((FSharpFunc<Unit, bool>) ParserAgentHelpers.AlwaysTrue.Instance, ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>) new ParserAgentHelpers.ReceiveLoopBody { @this = this.@this, agentDescriptor = this.agentDescriptor, inbox = this.inbox }));
        FSharpAsync<Unit> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>) new ParserAgentHelpers.ExitLogger { @this = this.@this, agentDescriptor = this.agentDescriptor });
        FSharpFunc<Unit, FSharpAsync<Unit>> part2 = (FSharpFunc<Unit, FSharpAsync<Unit>>) new ParserAgentHelpers.ExitComputation(computation2);
        return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<AsyncActivation<Unit>, AsyncReturn>) new ParserAgentHelpers.SequenceBindInner(fsharpAsync1, part2));
      }
    }

    /// <summary>
    /// Entered with the loader-to-parser link. It links the parser to the sender and holds that
    /// link in a use binding for the rest of the loop. LinkTo with default options does not
    /// propagate completion, so completing the parser does not complete the sender through this
    /// link.
    /// </summary>
    [Serializable]
    internal sealed class LinkParserToSender : FSharpFunc<IDisposable, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CompilationUnitParserAgent @this;
      public string agentDescriptor;
      public string loaderBlockName;
      public string parserBlockName;
      public string senderBlockName;
      public ActionBlock<CompilationUnitParseMessage<CompilationUnitFile>> senderBlock;
      public FSharpMailboxProcessor<CompilationUnitParserAgentMessage> inbox;

      public override FSharpAsync<Unit> Invoke(IDisposable loaderLink) => ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>(DataflowBlock.LinkTo<CompilationUnitParseMessage<CompilationUnitFile>>((ISourceBlock<CompilationUnitParseMessage<CompilationUnitFile>>) this.@this.parserBlock, (ITargetBlock<CompilationUnitParseMessage<CompilationUnitFile>>) this.senderBlock), (FSharpFunc<IDisposable, FSharpAsync<Unit>>) new ParserAgentHelpers.LinkBlocksScope { @this = this.@this, agentDescriptor = this.agentDescriptor, loaderBlockName = this.loaderBlockName, parserBlockName = this.parserBlockName, senderBlockName = this.senderBlockName, senderBlock = this.senderBlock, inbox = this.inbox });
    }

    /// <summary>
    /// Entered with the buffer-to-loader link. It links the loader's SourceFileInfo results to the
    /// parser and keeps that link alive in a use binding until the inner scopes end.
    /// </summary>
    [Serializable]
    internal sealed class LinkLoaderToParser : FSharpFunc<IDisposable, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CompilationUnitParserAgent @this;
      public string agentDescriptor;
      public string loaderBlockName;
      public string parserBlockName;
      public string senderBlockName;
      public ActionBlock<CompilationUnitParseMessage<CompilationUnitFile>> senderBlock;
      public FSharpMailboxProcessor<CompilationUnitParserAgentMessage> inbox;

      public override FSharpAsync<Unit> Invoke(IDisposable bufferLink) => ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>(DataflowBlock.LinkTo<CompilationUnitParseMessage<FSharpResult<SourceFileInfo, Exception>>>((ISourceBlock<CompilationUnitParseMessage<FSharpResult<SourceFileInfo, Exception>>>) this.@this.loaderBlock, (ITargetBlock<CompilationUnitParseMessage<FSharpResult<SourceFileInfo, Exception>>>) this.@this.parserBlock), (FSharpFunc<IDisposable, FSharpAsync<Unit>>) new ParserAgentHelpers.LinkParserToSender { @this = this.@this, agentDescriptor = this.agentDescriptor, loaderBlockName = this.loaderBlockName, parserBlockName = this.parserBlockName, senderBlockName = this.senderBlockName, senderBlock = this.senderBlock, inbox = this.inbox });
    }

    /// <summary>
    /// Entered with the cancel registration, already held by BufferLinkScope. It creates the first
    /// link, from buffer to loader, so requests posted to the buffer flow into the loader. The
    /// links are made in pipeline order: buffer to loader, loader to parser, parser to sender. When
    /// the loop ends through cancellation or an exception, they are disposed in reverse.
    /// </summary>
    [Serializable]
    internal sealed class LinkBufferToLoader : FSharpFunc<IDisposable, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CompilationUnitParserAgent @this;
      public string agentDescriptor;
      public string loaderBlockName;
      public string parserBlockName;
      public string senderBlockName;
      public ActionBlock<CompilationUnitParseMessage<CompilationUnitFile>> senderBlock;
      public FSharpMailboxProcessor<CompilationUnitParserAgentMessage> inbox;

      public override FSharpAsync<Unit> Invoke(IDisposable cancelRegistration) => ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>(DataflowBlock.LinkTo<CompilationUnitParseMessage<Unit>>((ISourceBlock<CompilationUnitParseMessage<Unit>>) this.@this.bufferBlock, (ITargetBlock<CompilationUnitParseMessage<Unit>>) this.@this.loaderBlock), (FSharpFunc<IDisposable, FSharpAsync<Unit>>) new ParserAgentHelpers.LinkLoaderToParser { @this = this.@this, agentDescriptor = this.agentDescriptor, loaderBlockName = this.loaderBlockName, parserBlockName = this.parserBlockName, senderBlockName = this.senderBlockName, senderBlock = this.senderBlock, inbox = this.inbox });
    }

    /// <summary>
    /// Receives the OnCancel registration from BindDisposable and places it in a use binding, so
    /// the cancel callback is unregistered when the pipeline scope ends.
    /// </summary>
    [Serializable]
    internal sealed class BufferLinkScope : FSharpFunc<IDisposable, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CompilationUnitParserAgent @this;
      public string agentDescriptor;
      public string loaderBlockName;
      public string parserBlockName;
      public string senderBlockName;
      public ActionBlock<CompilationUnitParseMessage<CompilationUnitFile>> senderBlock;
      public FSharpMailboxProcessor<CompilationUnitParserAgentMessage> inbox;

      public override FSharpAsync<Unit> Invoke(IDisposable cancelRegistration) => ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>(cancelRegistration, (FSharpFunc<IDisposable, FSharpAsync<Unit>>) new ParserAgentHelpers.LinkBufferToLoader { @this = this.@this, agentDescriptor = this.agentDescriptor, loaderBlockName = this.loaderBlockName, parserBlockName = this.parserBlockName, senderBlockName = this.senderBlockName, senderBlock = this.senderBlock, inbox = this.inbox });
    }

    /// <summary>
    /// Runs the OnCancel async to obtain its registration, then passes that IDisposable to
    /// BufferLinkScope.
    /// </summary>
    [Serializable]
    internal sealed class BindDisposable : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<IDisposable> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<IDisposable, FSharpAsync<Unit>> binder;

      [DebuggerNonUserCode]
      internal BindDisposable(FSharpAsync<IDisposable> computation, FSharpFunc<IDisposable, FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.Bind<Unit, IDisposable>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Entered while the error subscription is held; it registers CancelLogger through
    /// Async.OnCancel. OnCancel returns an async that yields an IDisposable, so the registration is
    /// bound first and only then placed in a use binding.
    /// </summary>
    [Serializable]
    internal sealed class CancelHandlerScope : FSharpFunc<IDisposable, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CompilationUnitParserAgent @this;
      public string agentDescriptor;
      public string loaderBlockName;
      public string parserBlockName;
      public string senderBlockName;
      public ActionBlock<CompilationUnitParseMessage<CompilationUnitFile>> senderBlock;
      public FSharpMailboxProcessor<CompilationUnitParserAgentMessage> inbox;

      public override FSharpAsync<Unit> Invoke(IDisposable errorSubscription)
      {
        FSharpAsync<IDisposable> computation = FSharpAsync.OnCancel((FSharpFunc<Unit, Unit>) new ParserAgentHelpers.CancelLogger { @this = this.@this, agentDescriptor = this.agentDescriptor });
        ParserAgentHelpers.BufferLinkScope bufferLinkScope = new ParserAgentHelpers.BufferLinkScope { @this = this.@this, agentDescriptor = this.agentDescriptor, loaderBlockName = this.loaderBlockName, parserBlockName = this.parserBlockName, senderBlockName = this.senderBlockName, senderBlock = this.senderBlock, inbox = this.inbox };
        return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<AsyncActivation<Unit>, AsyncReturn>) new ParserAgentHelpers.BindDisposable(computation, (FSharpFunc<IDisposable, FSharpAsync<Unit>>) bufferLinkScope));
      }
    }

    /// <summary>
    /// Subscribes MailboxErrorLogger to inbox.Error through an F# event built from ErrorSubscriber,
    /// ErrorUnsubscriber and HandlerFactory. The handler is attached as soon as Invoke runs and
    /// stays attached until the use binding ends.
    /// </summary>
    [Serializable]
    internal sealed class ErrorObserverScope : FSharpFunc<Activity, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CompilationUnitParserAgent @this;
      public string agentDescriptor;
      public string loaderBlockName;
      public string parserBlockName;
      public string senderBlockName;
      public ActionBlock<CompilationUnitParseMessage<CompilationUnitFile>> senderBlock;
      public FSharpMailboxProcessor<CompilationUnitParserAgentMessage> inbox;

      public override FSharpAsync<Unit> Invoke(Activity mailboxProcessorActivity)
      {
        Action<Exception> action = new ParserAgentHelpers.MailboxErrorLogger { @this = this.@this, agentDescriptor = this.agentDescriptor, mailboxProcessorActivity = mailboxProcessorActivity }.Invoke;
        ParserAgentHelpers.ErrorSubscriber subscriber = new ParserAgentHelpers.ErrorSubscriber(this.inbox);
        ParserAgentHelpers.ErrorUnsubscriber unsubscriber = new ParserAgentHelpers.ErrorUnsubscriber(this.inbox);
        FSharpFunc<FSharpFunc<object, FSharpFunc<Exception, Unit>>, FSharpHandler<Exception>> handlerConverter = (FSharpFunc<FSharpFunc<object, FSharpFunc<Exception, Unit>>, FSharpHandler<Exception>>) ParserAgentHelpers.HandlerFactory.Instance;
        Action<Exception> onNextSync = action;
        // Subscribing with an Action attaches the logger as the observer's OnNext. Disposing the
        // returned subscription runs ErrorUnsubscriber, which removes the handler from
        // inbox.Error.
        IDisposable errorSubscription = ((IObservable<Exception>) RuntimeHelpers.CreateEvent<FSharpHandler<Exception>, Exception>((FSharpFunc<FSharpHandler<Exception>, Unit>) subscriber, (FSharpFunc<FSharpHandler<Exception>, Unit>) unsubscriber, handlerConverter)).Subscribe(onNextSync);
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>(errorSubscription, (FSharpFunc<IDisposable, FSharpAsync<Unit>>) new ParserAgentHelpers.CancelHandlerScope { @this = this.@this, agentDescriptor = this.agentDescriptor, loaderBlockName = this.loaderBlockName, parserBlockName = this.parserBlockName, senderBlockName = this.senderBlockName, senderBlock = this.senderBlock, inbox = this.inbox });
      }
    }

    /// <summary>
    /// Outermost scope after Delay. It opens the activity use binding and passes the bound value to
    /// ErrorObserverScope, which captures it for error recording.
    /// </summary>
    [Serializable]
    internal sealed class ActivityScope : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CompilationUnitParserAgent @this;
      public string agentDescriptor;
      public string loaderBlockName;
      public string parserBlockName;
      public string senderBlockName;
      public ActionBlock<CompilationUnitParseMessage<CompilationUnitFile>> senderBlock;
      public FSharpMailboxProcessor<CompilationUnitParserAgentMessage> inbox;

      public override FSharpAsync<Unit> Invoke(Unit unitVar) => ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>((Activity) null, (FSharpFunc<Activity, FSharpAsync<Unit>>) new ParserAgentHelpers.ErrorObserverScope { @this = this.@this, agentDescriptor = this.agentDescriptor, loaderBlockName = this.loaderBlockName, parserBlockName = this.parserBlockName, senderBlockName = this.senderBlockName, senderBlock = this.senderBlock, inbox = this.inbox });
    }

    /// <summary>
    /// Body function for an F# MailboxProcessor: it takes the inbox and returns an async. It copies
    /// the agent, descriptor, block names and sender block, and adds the inbox. Wrapping
    /// ActivityScope in Delay means no subscription or link is made until the processor starts the
    /// returned async. Each start runs the whole chain afresh and creates new links.
    /// </summary>
    [Serializable]
    internal sealed class MailboxLoop : FSharpFunc<FSharpMailboxProcessor<CompilationUnitParserAgentMessage>, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CompilationUnitParserAgent @this;
      public string agentDescriptor;
      public string loaderBlockName;
      public string parserBlockName;
      public string senderBlockName;
      public ActionBlock<CompilationUnitParseMessage<CompilationUnitFile>> senderBlock;

      public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<CompilationUnitParserAgentMessage> inbox) => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>) new ParserAgentHelpers.ActivityScope { @this = this.@this, agentDescriptor = this.agentDescriptor, loaderBlockName = this.loaderBlockName, parserBlockName = this.parserBlockName, senderBlockName = this.senderBlockName, senderBlock = this.senderBlock, inbox = inbox });
    }
  }
}
