/*
 * Runs a mailbox agent that builds a workspace symbol index one file at a time and hands out the
 * finished index through a completion source. Start, Stop and DisposeAsync post messages that
 * carry reply channels, and then wait for the reply. Loop creates the index builder and feeds each
 * received message through HandleMessage, which filters by the current state, and then
 * DispatchMessage. File updates add files to the builder and track progress and object counts. The
 * completed-updates message freezes the builder into an immutable index and sets the completion
 * result. The state, progress, objectCount and completion fields are shared between the public
 * methods, the message handlers and the error handlers.
 */
using System;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using GraphTraversal;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Serilog.Events;
using Vallavan.ALParser.Common;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.Workspace;

namespace GraphTraversal
{
    internal static partial class WorkspaceSymbolsAgentHandlers
    {
        static WorkspaceSymbolsAgentHandlers()
        {
            // The static constructor runs before the first handler is used, so these agent
            // counters are set before any handler touches an agent.
            WorkspaceSymbolsAgent.lastId = 0;
            WorkspaceSymbolsAgent.InstanceCount = 2;
        }

        /// <summary>
        /// Logs the failure under the failing message's descriptor and faults completion, then
        /// returns a finished workflow. The state is not changed here, so RunMessageLoop keeps
        /// receiving messages afterwards.
        /// </summary>
        internal static FSharpAsync<Unit> HandleAgentError(WorkspaceSymbolsAgent agent, WorkspaceSymbolsAgentMessage msg, Exception ex)
        {
            msg.Descriptor.LogErrorTo(agent.Options.Logger, agent.agentDescriptor, ex);
            agent.completion.SetException(ex);
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>
        /// Only an AlParseException with exactly one parse error is absorbed: it is logged as a
        /// warning with its position, and the file's add step counts as done. Any other exception
        /// is rethrown, including parse exceptions with zero or several errors, and reaches
        /// HandleFileUpdateError.
        /// </summary>
        internal static FSharpAsync<Unit> HandleCompilationUnitError(WorkspaceSymbolsAgent agent, WorkspaceFile workspaceFile, Exception error)
        {
            if (error is AlParseException parseException && parseException.ParseErrors.Length == 1)
            {
                IParseError parseError = parseException.ParseErrors.Head;
                int position = parseError.Position();
                string message;
                // Verbose logging gets the long message with the given context text; every other
                // level gets the short form.
                if (agent.Options.Logger.IsEnabled(LogEventLevel.Verbose))
                {
                    message = parseError.LongMessage("Compilation unit error.");
                }
                else
                {
                    message = parseError.ShortMessage();
                }
                agent.Options.Logger.Warning(parseException,
                    "{agent:l} experienced error in compilation unit {fileUri}: {message}\n\nPosition = {pos}",
                    agent.agentDescriptor, workspaceFile.GetDocument().Path.FileUri, message, position);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
            // Rethrowing through ExceptionDispatchInfo keeps the original stack trace instead of
            // starting a new one here.
            ExceptionDispatchInfo.Capture(error).Throw();
            return null;
        }

        /// <summary>
        /// A file failure that reaches this point is terminal. Setting Stopped makes
        /// RunMessageLoop's while condition end the loop after the current message, and faulting
        /// completion tells anyone awaiting the index. Indexing exceptions are written as a
        /// structured error, and all others as critical with the file name.
        /// </summary>
        internal static FSharpAsync<Unit> HandleFileUpdateError(WorkspaceSymbolsAgent agent, WorkspaceFile workspaceFile, Activity handleFileUpdatedActivity, Exception ex)
        {
            handleFileUpdatedActivity.SetException(ex);
            agent.state = WorkspaceSymbolsAgentState.Stopped;
            agent.completion.SetException(ex);
            if (ex is SymbolIndexingException indexingException)
            {
                SerilogExtensions.WriteStructured(agent.Options.Logger, LogEventLevel.Error, indexingException, FuncConvert.FromAction<ILogWriter>(writer =>
                {
                    writer.Var("agent:l", agent.agentDescriptor);
                    writer.Text(" experienced critical file error.");
                }));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
            agent.Options.Logger.LogCritical(ex, "{agent:l} experienced error processing file {file}.",
                new object[] { agent.agentDescriptor, workspaceFile.GetDocument().Path.Name });
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }
}

namespace Vallavan.Index
{
    partial class WorkspaceSymbolsAgent
    {
        /// <summary>
        /// These helpers wrap the F# async builder so that C# lambdas compose into async workflows.
        /// Delay runs its body only when the workflow runs, so state reads inside it see run-time
        /// values.
        /// </summary>
        private static FSharpAsyncBuilder Builder => ExtraTopLevelOperators.DefaultAsyncBuilder;

        private static FSharpAsync<Unit> Delay(Func<FSharpAsync<Unit>> body) =>
            Builder.Delay(FuncConvert.FromFunc(body));

        private static FSharpAsync<Unit> Then<T>(FSharpAsync<T> computation, Func<T, FSharpAsync<Unit>> binder) =>
            Builder.Bind(computation, FuncConvert.FromFunc(binder));

        /// <summary>
        /// The resource is disposed when the body finishes or throws.
        /// </summary>
        private static FSharpAsync<Unit> Use<T>(T resource, Func<T, FSharpAsync<Unit>> body) where T : IDisposable =>
            Builder.Using(resource, FuncConvert.FromFunc(body));

        /// <summary>
        /// Exceptions raised while computation runs are passed to handler, whose workflow replaces
        /// the result.
        /// </summary>
        private static FSharpAsync<Unit> Catch(FSharpAsync<Unit> computation, Func<Exception, FSharpAsync<Unit>> handler) =>
            Builder.TryWith(computation, FuncConvert.FromFunc(handler));

        /// <summary>
        /// StartActivity returns null when nothing listens to the source, so the activity given to
        /// Use may be null.
        /// </summary>
        private static Activity BeginActivity(string name) =>
            PrismTelemetry.activitySource.StartActivity(name, ActivityKind.Internal);

        /// <summary>
        /// Builds the message around a fresh reply channel, posts it to the mailbox, and waits
        /// asynchronously for the reply.
        /// </summary>
        private FSharpAsync<Unit> Request(Func<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>, WorkspaceSymbolsAgentMessage> message, FSharpOption<TimeSpan> timeout) =>
            MailboxProcessorExtensions.PostAndAsyncReply<WorkspaceSymbolsAgentMessage, Unit>(agent, FuncConvert.FromFunc(message), timeout);

        public FSharpAsync<Unit> DisposeAsync() =>
            Delay(() =>
            {
                // The disposed flag lets only the first DisposeAsync post Stop; later calls finish
                // at once. Stop waits at most one second for its reply, and the mailbox is then
                // disposed inside the open activity.
                if (disposed.TrySet())
                {
                    return Use(BeginActivity("WorkspaceSymbolsAgent.Dispose"), disposeActivity =>
                        Use(agent, mailbox =>
                            Request(WorkspaceSymbolsAgentMessage.NewStop, FSharpOption<TimeSpan>.Some(TimeSpan.FromSeconds(1.0)))));
                }
                return Builder.Zero();
            });

        /// <summary>
        /// The reactor is told Started before the state check, but the Start message is posted only
        /// from the Initial state.
        /// </summary>
        public FSharpAsync<Unit> Start() =>
            Delay(() => Use(BeginActivity("WorkspaceSymbolsAgent.Start"), handleMessageActivity =>
                Then(Options.Reactor.Invoke(Operation<PrismEvent>.NewStarted(PrismEvent.SymbolIndexBuilderAgent)), reported =>
                {
                    if (state.Equals(WorkspaceSymbolsAgentState.Initial))
                    {
                        return Request(WorkspaceSymbolsAgentMessage.NewStart, null);
                    }
                    return Builder.Zero();
                })));

        public FSharpAsync<Unit> Stop() =>
            Delay(() => Use(BeginActivity("WorkspaceSymbolsAgent.Stop"), handleMessageActivity =>
            {
                // Stop is posted only if the agent is not already Stopped. Combine with Delay
                // reports Stopped to the reactor in both cases, after the stop reply arrives.
                FSharpAsync<Unit> stopAgent = state.Equals(WorkspaceSymbolsAgentState.Stopped)
                    ? Builder.Zero()
                    : Request(WorkspaceSymbolsAgentMessage.NewStop, null);
                return Builder.Combine(stopAgent, Delay(() =>
                    Options.Reactor.Invoke(Operation<PrismEvent>.NewStopped(PrismEvent.SymbolIndexBuilderAgent))));
            }));

        private FSharpAsync<Unit> Loop(FSharpMailboxProcessor<WorkspaceSymbolsAgentMessage> inbox) =>
            Delay(() => Use((Activity)null, mailboxProcessorActivity =>
            {
                // The activity is tagged with the source type and name only when discovery has a
                // source reference.
                FSharpOption<WorkspaceSourceRef> sourceRef = Options.Workspace.Discovery.SourceRef;
                if (sourceRef != null)
                {
                    mailboxProcessorActivity.TrySetTag("source.type", sourceRef.Value.Type);
                    mailboxProcessorActivity.TrySetTag("source.name", sourceRef.Value.Name);
                }

                // The error subscription, cancel registration and index builder are nested so they
                // are disposed in reverse order once RunMessageLoop ends. The builder therefore
                // goes first, while the error subscription is still active.
                return Delay(() => Use(SubscribeToErrors(inbox, mailboxProcessorActivity), errorSubscription =>
                    Then(FSharpAsync.OnCancel(FuncConvert.FromAction(() => Options.Logger.Debug("{agent:l} canceled", agentDescriptor))), cancelRegistration =>
                        Use(cancelRegistration, registration =>
                            Use(DisposableReference<WorkspaceSymbolIndexBuilder>.Of(
                                    new WorkspaceSymbolIndexBuilder(new WorkspaceSymbolIndexBuilderOptions(Options.Workspace, Options.OnObject, Options.Logger))),
                                indexBuilder => RunMessageLoop(inbox, indexBuilder))))));
            }));

        /// <summary>
        /// Bridges the mailbox's Error event into an IObservable. Subscribing attaches a handler,
        /// and disposing the returned subscription detaches it. The third function adapts the F#
        /// callback to the event's delegate type.
        /// </summary>
        private IDisposable SubscribeToErrors(FSharpMailboxProcessor<WorkspaceSymbolsAgentMessage> inbox, Activity mailboxProcessorActivity)
        {
            IObservable<Exception> errors = RuntimeHelpers.CreateEvent<FSharpHandler<Exception>, Exception>(
                FuncConvert.FromAction<FSharpHandler<Exception>>(handler => { inbox.Error += handler; }),
                FuncConvert.FromAction<FSharpHandler<Exception>>(handler => { inbox.Error -= handler; }),
                FuncConvert.FromFunc<FSharpFunc<object, FSharpFunc<Exception, Unit>>, FSharpHandler<Exception>>(
                    callback => (sender, error) => FSharpFunc<object, Exception>.InvokeFast(callback, sender, error)));

            return errors.Subscribe(ex =>
            {
                mailboxProcessorActivity.SetException(ex);
                Options.Logger.LogCritical(ex, "{Descriptor:l} experienced possibly critical internal error", new object[] { agentDescriptor });
            });
        }

        /// <summary>
        /// The loop checks the state before each receive. A message that sets Stopped ends the loop
        /// after it has been handled; a Stop posted later (Stop and DisposeAsync read the state outside
        /// the loop) is then answered with Ok, until the mailbox is disposed.
        /// </summary>
        private FSharpAsync<Unit> RunMessageLoop(FSharpMailboxProcessor<WorkspaceSymbolsAgentMessage> inbox, DisposableReference<WorkspaceSymbolIndexBuilder> indexBuilder) =>
            Builder.Combine(
                Builder.While(
                    FuncConvert.FromFunc(() => !state.Equals(WorkspaceSymbolsAgentState.Stopped)),
                    Delay(() => Then(inbox.Receive(null), msg => HandleMessage(indexBuilder, msg)))),
                Delay(() =>
                {
                    // Logged once, when the while condition sees Stopped after a handled message.
                    Options.Logger.Debug("{agent:l} exited", agentDescriptor);
                    return Builder.Zero();
                }));

        // Runs after Loop (its scope is disposed), so the loop's resources are released as before.
        private FSharpAsync<Unit> AnswerLateStops(FSharpMailboxProcessor<WorkspaceSymbolsAgentMessage> inbox) =>
            Builder.While(FuncConvert.FromFunc(() => true), Delay(() => Then(inbox.Receive(null), msg =>
            {
                (msg as WorkspaceSymbolsAgentMessage.Stop)?.Item.Reply(FSharpResult<Unit, Exception>.NewOk(null));
                return Builder.Zero();
            })));

        private FSharpAsync<Unit> HandleMessage(DisposableReference<WorkspaceSymbolIndexBuilder> indexBuilder, WorkspaceSymbolsAgentMessage msg)
        {
            // CanProcess decides from the current state. A message it rejects is answered through
            // ReplyDroppedMessage and is not dispatched.
            Activity.Current.AddEvent("MessageLoop");
            bool canProcessMessage = state.CanProcess(msg);
            msg.Descriptor.LogTo(Options.Logger, agentDescriptor, canProcessMessage);
            if (!canProcessMessage)
            {
                msg.ReplyDroppedMessage();
                return Builder.Zero();
            }
            return Delay(() => DispatchMessage(indexBuilder, msg));
        }

        private FSharpAsync<Unit> DispatchMessage(DisposableReference<WorkspaceSymbolIndexBuilder> indexBuilder, WorkspaceSymbolsAgentMessage msg)
        {
            // DoAsync runs the body and then replies on the Start message's channel. From then on
            // the state is Started.
            if (msg is WorkspaceSymbolsAgentMessage.Start start)
            {
                return Use(BeginActivity("WorkspaceSymbolsAgent.HandleMessage.Start"), handleMessageActivity =>
                    AsyncReply.DoAsync<Unit>(start.Item, Delay(() =>
                    {
                        state = WorkspaceSymbolsAgentState.Started;
                        Options.Logger.Information("{agent:l} started.", agentDescriptor);
                        return Builder.Zero();
                    })));
            }

            if (msg is WorkspaceSymbolsAgentMessage.Stop stop)
            {
                return Use(BeginActivity("WorkspaceSymbolsAgent.HandleMessage.Stop"), handleMessageActivity =>
                {
                    // Sets Stopped, which ends the loop after this message, and cancels
                    // completion, so awaiters of the index see cancellation instead of a result.
                    // The reply goes back on the Stop message's channel.
                    AsyncReply.Do<Unit>(stop.Item, FuncConvert.FromAction(() =>
                    {
                        state = WorkspaceSymbolsAgentState.Stopped;
                        completion.SetCanceled();
                        Options.Logger.Information("{agent:l} stopped (cancelled).", agentDescriptor);
                    }));
                    return Builder.Zero();
                });
            }

            if (msg is WorkspaceSymbolsAgentMessage.HandleFileTotal fileTotal)
            {
                return Use(BeginActivity("WorkspaceSymbolsAgent.HandleMessage.FileTotal"), handleMessageActivity =>
                {
                    // Records the expected file count and keeps the current processed index. No
                    // reply is sent.
                    progress = new ProgressIndex(progress.Index, FSharpValueOption<uint>.NewValueSome(fileTotal.Item));
                    return Builder.Zero();
                });
            }

            if (msg.IsHandleFileUpdatesCompleted)
            {
                return Use(BeginActivity("WorkspaceSymbolsAgent.HandleMessage.FileUpdatesCompleted"), handleMessageActivity =>
                    Catch(Delay(() =>
                    {
                        var phaseGate = new object();
                        bool indexBuilt = false;
                        var resolutionProgress = new Progress<WorkspaceSymbolIndexResolutionPhase>(
                            phase => { lock (phaseGate) { if (!indexBuilt) state = WorkspaceSymbolsAgentState.NewResolve(phase); } });
                        WorkspaceSymbolIndex index = indexBuilder.Value.ToImmutable(resolutionProgress);
                        lock (phaseGate) { indexBuilt = true; state = WorkspaceSymbolsAgentState.Stopped; }
                        // The finished index is handed out through completion, wrapped in a
                        // DisposableReference. Statistics are logged after the result is set.
                        completion.SetResult(DisposableReference<WorkspaceSymbolIndex>.Of(index));
                        Options.Logger.Information("{agent:l} stopped (completed).", agentDescriptor);
                        index.LogStatistics();
                        return Builder.Zero();
                    }), ex => WorkspaceSymbolsAgentHandlers.HandleAgentError(this, msg, ex)));
            }

            if (msg is WorkspaceSymbolsAgentMessage.HandleFileUpdated fileUpdated)
            {
                WorkspaceFile workspaceFile = fileUpdated.Item;
                return Use((Activity)null, handleFileUpdatedActivity =>
                    Catch(Delay(() =>
                    {
                        // ObjectCount is read before and after the add so that only this file's
                        // contribution reaches objectCount. For example, if the builder goes from
                        // 40 to 43 objects, the increment is 3.
                        int revision = indexBuilder.Value.ObjectCount;
                        FSharpAsync<Unit> addFile = Catch(Delay(() =>
                        {
                            // Progress is incremented before the add, so a file that fails still
                            // counts as processed.
                            progress = progress.Increment;
                            return FSharpAsync.AwaitTask(indexBuilder.Value.AddAsync(workspaceFile));
                        }), ex => WorkspaceSymbolsAgentHandlers.HandleCompilationUnitError(this, workspaceFile, ex));

                        // Combine runs the count step after a successful or absorbed add. An
                        // exception rethrown from the add skips it and goes to the outer handler.
                        return Builder.Combine(addFile, Delay(() =>
                        {
                            int revisionCount = indexBuilder.Value.ObjectCount;
                            int increment = revisionCount - revision;
                            objectCount = objectCount + increment;
                            return Builder.Zero();
                        }));
                    }), ex => WorkspaceSymbolsAgentHandlers.HandleFileUpdateError(this, workspaceFile, handleFileUpdatedActivity, ex)));
            }

            // Message kinds not matched above are accepted and do nothing.
            return Builder.Zero();
        }
    }
}
