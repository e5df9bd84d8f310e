/*
 * Runs the message loop of a package cache agent. Each message is checked once against the agent
 * state and logged. A message that cannot be processed gets a dropped-message reply, and the rest
 * are dispatched by union case to a handler that runs inside a telemetry activity named after the
 * case. The steps are F# async function objects chained with AsyncPrimitives.Bind, where a first
 * computation runs and a constant continuation then yields the next delayed computation. For a
 * full wipe, the handler collects errors into a list shared by its steps, replies on the caller's
 * channel, and only then raises the WipedClean event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Channels;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;


namespace PackageCacheAsync
{
    static partial class PackageCacheWorkflows
    {
        internal sealed partial class EmptyAsyncSource : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Returns an async that completes at once with unit. It serves as the last binder
            /// after the event is triggered, so the chain ends without further work.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _arg53)
            {
                return AsyncPrimitives.MakeAsync<Unit>(AsyncRunner.CompletedEmptyContinuationInstance);
            }

            /// <summary>
            /// The type has no fields, so this one shared instance can serve as the binder in every
            /// wipe.
            /// </summary>
            internal static readonly EmptyAsyncSource Instance = new();
        }

        /// <summary>
        /// Activation body for "run computation, then feed its unit result to binder". MakeAsync
        /// turns this into an FSharpAsync.
        /// </summary>
        [Serializable]
        internal sealed class BindAsyncStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal BindAsyncStep(FSharpAsync<Unit> computation,
                FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Passing the caller's activation context to Bind lets cancellation, exception and
            /// completion continuations flow through both the computation and the async that binder
            /// returns.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed partial class WipeCleanEventStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Agent whose onEvent is raised once the wipe reply has been sent.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal WipeCleanEventStep(PackageCacheAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Runs only when the Delay built in WipeCleanReplyStep is started, so TriggerAsync is
            /// not called until after the reply step has finished.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                var wipedClean = PackageCacheAgentEvent.WipedClean;
                // The second argument is passed as null, as it stands.
                FSharpAsync<Unit> triggerEvent = @this.onEvent.TriggerAsync(wipedClean, null);
                // The bind ends with EmptyAsyncSource, so the event trigger is the final real work
                // of a wipe.
                FSharpFunc<Unit, FSharpAsync<Unit>> continuation = EmptyAsyncSource.Instance;
                return AsyncPrimitives.MakeAsync(new BindAsyncStep(triggerEvent, continuation));
            }
        }

        /// <summary>
        /// Ignores its unit input and returns the same stored async on every call. This turns a
        /// finished computation into the second half of a sequence.
        /// </summary>
        [Serializable]
        internal sealed class ConstantAsyncFirst : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;

            [DebuggerNonUserCode]
            internal ConstantAsyncFirst(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Paired with ConstantAsyncFirst, this expresses "computation1; then part2's async" for
        /// the reply-then-event order of a wipe.
        /// </summary>
        [Serializable]
        internal sealed class SequenceAsyncFirst : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            [DebuggerNonUserCode]
            internal SequenceAsyncFirst(FSharpAsync<Unit> computation1,
                FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation1, part2);
            }
        }

        [Serializable]
        internal sealed partial class WipeCleanReplyStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;

            /// <summary>
            /// Channel on which the wipe's caller receives exactly one result from Invoke below.
            /// </summary>
            public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;

            /// <summary>
            /// List created by WipeCleanActivityHandler and filled by the earlier collecting steps.
            /// It is read here only after those steps have completed.
            /// </summary>
            public List<Exception> errors;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal WipeCleanReplyStep(PackageCacheAgent @this, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel, List<Exception> errors)
            {
                this.@this = @this;
                this.replyChannel = replyChannel;
                this.errors = errors;
            }

            /// <summary>
            /// Chooses the reply from the collected errors. With 0 errors the reply is Ok(unit).
            /// With 1 error the reply is Error carrying that exception unwrapped. With 3 errors the
            /// reply is Error carrying an AggregateException whose inner exceptions are the 3 in
            /// list order.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> replied;
                Exception aggregate;
                FSharpAsync<Unit> replyStep;
                // Reply is sent synchronously as soon as this delayed step starts, before the
                // event step is even constructed.
                if (errors.Count > 0)
                {
                    if (errors.Count == 1)
                    {
                        var replyResult = FSharpResult<Unit, Exception>.NewError(errors[0]);
                        replyChannel.Reply(replyResult);
                        replyStep = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }
                    else
                    {
                        // ToArray copies the list, so the AggregateException's contents stay fixed
                        // even if the list changes later.
                        aggregate = new AggregateException(errors.ToArray());
                        var replyResult = FSharpResult<Unit, Exception>.NewError(aggregate);
                        replyChannel.Reply(replyResult);
                        replyStep = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }
                }
                else
                {
                    // F# represents the unit value as null, so Ok(null) is the normal success
                    // result.
                    Unit unit = null;
                    var replyResult = FSharpResult<Unit, Exception>.NewOk(unit);
                    replyChannel.Reply(replyResult);
                    replyStep = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                replied = replyStep;
                // Delay defers building the event trigger until the reply step's Zero has
                // completed, keeping reply before notification.
                FSharpAsync<Unit> notify =
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new WipeCleanEventStep(@this));
                FSharpFunc<Unit, FSharpAsync<Unit>> continuation = new ConstantAsyncFirst(notify);
                // Sequence of the already-sent reply and then the WipedClean event notification.
                return AsyncPrimitives.MakeAsync(new SequenceAsyncFirst(replied, continuation));
            }
        }

        /// <summary>
        /// Same constant-continuation shape as ConstantAsyncFirst, used here to follow the
        /// error-collecting phase with the reply phase of a wipe.
        /// </summary>
        [Serializable]
        internal sealed class ConstantAsyncSecond : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;

            [DebuggerNonUserCode]
            internal ConstantAsyncSecond(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs the collecting computation and then the reply step returned by ConstantAsyncSecond.
        /// </summary>
        [Serializable]
        internal sealed class SequenceAsyncSecond : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            [DebuggerNonUserCode]
            internal SequenceAsyncSecond(FSharpAsync<Unit> computation1,
                FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation1, part2);
            }
        }

        [Serializable]
        internal sealed partial class WipeCleanActivityHandler : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;

            /// <summary>
            /// Reply channel from the WipeClean message, handed on to WipeCleanReplyStep.
            /// </summary>
            public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal WipeCleanActivityHandler(PackageCacheAgent @this, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
            {
                this.@this = @this;
                this.replyChannel = replyChannel;
            }

            /// <summary>
            /// Builds the wipe for one message: the collecting phase first, then the
            /// reply-and-event phase. A fresh error list per call keeps errors from one wipe out of
            /// the reply to another.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Activity handleActivity)
            {
                // Shared by ErrorCollector, ActivityErrorTryWith and WipeCleanReplyStep, which all
                // receive this same list.
                List<Exception> errors = new List<Exception>();
                FSharpAsync<Unit> collect;
                FSharpAsync<Unit> delayed =
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ErrorCollector(@this,
                        errors));
                // The collecting computation wraps the delayed ErrorCollector together with the
                // activity and the list. The current value of delayed is captured here.
                collect = AsyncPrimitives.MakeAsync(new ActivityErrorTryWith(@this, handleActivity, errors,
                    delayed));
                // Reassigning delayed does not change the computation already captured by
                // ActivityErrorTryWith. From here on, it names the reply step.
                delayed = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new WipeCleanReplyStep(
                    @this, replyChannel, errors));
                FSharpFunc<Unit, FSharpAsync<Unit>> continuation = new ConstantAsyncSecond(delayed);
                // Bind starts the reply step only after collect completes, so the reply sees every
                // error that was added.
                return AsyncPrimitives.MakeAsync(new SequenceAsyncSecond(collect, continuation));
            }
        }

        [Serializable]
        internal sealed partial class MessageDispatchStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;

            /// <summary>
            /// Reference cell holding the agent. Only the GetOrAdd case passes it on.
            /// </summary>
            public FSharpRef<PackageCacheAgent> self;

            /// <summary>
            /// Token forwarded only to the TryFindPackages handler.
            /// </summary>
            public CancellationToken cancellationToken;

            public PackageCacheAgentMessage msg;

            /// <summary>
            /// Result of the state check made in MessageLoopStep. When false, no handler runs,
            /// because the dropped reply was already sent.
            /// </summary>
            public bool canProcessMessage;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal MessageDispatchStep(PackageCacheAgent @this, FSharpRef<PackageCacheAgent> self, CancellationToken cancellationToken, PackageCacheAgentMessage msg, bool canProcessMessage)
            {
                this.@this = @this;
                this.self = self;
                this.cancellationToken = cancellationToken;
                this.msg = msg;
                this.canProcessMessage = canProcessMessage;
            }

            /// <summary>
            /// Tests the union cases in order. A matching case unpacks its fields into a handler
            /// object, and Using starts an activity named after the case and disposes it when the
            /// handler's async ends. ActivitySource.StartActivity returns null when nothing
            /// listens, so handlers may receive a null activity.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                if (canProcessMessage)
                {
                    // Module reference and channel go to LoadModuleAgentStep together with the
                    // loop's cancellation token.
                    if (msg.IsTryFindPackages)
                    {
                        PackageCacheAgentMessage.TryFindPackages tryFindPackages =
                            ((PackageCacheAgentMessage.TryFindPackages)msg);
                        Channel<IPackageCacheModuleAgent> channel =
                            tryFindPackages.item2;
                        ModuleRef moduleRef = tryFindPackages.item1;
                        FSharpFunc<Activity, FSharpAsync<Unit>> item =
                            new LoadModuleAgentStep(@this, cancellationToken, channel,
                                moduleRef);
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(
                            PrismTelemetry.activitySource.StartActivity(
                                "PackageCacheAgent.HandleMessage.TryFindPackages"),
                            item);
                    }

                    // Package folder and option reply channel go to FindAgentByPathStep.
                    if (msg.IsTryGetPackage)
                    {
                        PackageCacheAgentMessage.TryGetPackage tryGetPackage =
                            ((PackageCacheAgentMessage.TryGetPackage)msg);
                        FSharpAsyncReplyChannel<FSharpOption<IPackageCacheModuleAgent>>
                            replyChannel = tryGetPackage.item2;
                        FilePath packageFolder = tryGetPackage.item1;
                        FSharpFunc<Activity, FSharpAsync<Unit>> item =
                            new FindAgentByPathStep(@this, replyChannel, packageFolder);
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(
                            PrismTelemetry.activitySource.StartActivity(
                                "PackageCacheAgent.HandleMessage.TryGetPackage"),
                            item);
                    }

                    // Stop hands its result channel to StopAllStartStep.
                    if (msg.IsStop)
                    {
                        PackageCacheAgentMessage.Stop stop =
                            ((PackageCacheAgentMessage.Stop)msg);
                        FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>
                            replyChannel = stop.item;
                        FSharpFunc<Activity, FSharpAsync<Unit>> item =
                            new StopAllStartStep(@this, replyChannel);
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(
                            PrismTelemetry.activitySource.StartActivity(
                                "PackageCacheAgent.HandleMessage.Stop"), item);
                    }

                    // Start hands its result channel to HandleActivityContinuation.
                    if (msg.IsStart)
                    {
                        PackageCacheAgentMessage.Start start =
                            ((PackageCacheAgentMessage.Start)msg);
                        FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>
                            replyChannel = start.item;
                        FSharpFunc<Activity, FSharpAsync<Unit>> item =
                            new HandleActivityContinuation(@this, replyChannel);
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(
                            PrismTelemetry.activitySource.StartActivity(
                                "PackageCacheAgent.HandleMessage.Start"), item);
                    }

                    // GetOrAdd is the only case whose handler gets the self reference. Its
                    // accessor, optional definition, optional signature and reply channel are
                    // passed on unchanged.
                    if (msg.IsGetOrAdd)
                    {
                        PackageCacheAgentMessage.GetOrAdd getOrAdd =
                            ((PackageCacheAgentMessage.GetOrAdd)msg);
                        FSharpOption<PackageSignature> processingResult =
                            getOrAdd.item3;
                        FSharpAsyncReplyChannel<FSharpResult<IPackageCacheModuleAgent, Exception>>
                            replyChannel = getOrAdd.item4;
                        IFileAccessor accessor = getOrAdd.item1;
                        FSharpOption<ModuleDefinition> packageDefinition =
                            getOrAdd.item2;
                        FSharpFunc<Activity, FSharpAsync<Unit>> item =
                            new AddPackageActivityHandler(@this, self, processingResult, replyChannel,
                                accessor, packageDefinition);
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(
                            PrismTelemetry.activitySource.StartActivity(
                                "PackageCacheAgent.HandleMessage.GetOrAdd"),
                            item);
                    }

                    // Single-package wipe: the folder and reply channel go to
                    // PackageActivityStarter rather than to the full-wipe handler in this file.
                    if (msg.IsWipeCleanPackage)
                    {
                        PackageCacheAgentMessage.WipeCleanPackage
                            wipeCleanPackage =
                                ((PackageCacheAgentMessage.WipeCleanPackage)msg);
                        FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>
                            replyChannel = wipeCleanPackage.item2;
                        FilePath packageFolder = wipeCleanPackage.item1;
                        FSharpFunc<Activity, FSharpAsync<Unit>> item =
                            new PackageActivityStarter(@this, replyChannel, packageFolder);
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(
                            PrismTelemetry.activitySource.StartActivity(
                                "PackageCacheAgent.HandleMessage.WipeCleanPackage"),
                            item);
                    }

                    // Full wipe goes to WipeCleanActivityHandler, which replies and then raises
                    // WipedClean.
                    if (msg.IsWipeClean)
                    {
                        PackageCacheAgentMessage.WipeClean wipeClean =
                            ((PackageCacheAgentMessage.WipeClean)msg);
                        FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>
                            replyChannel = wipeClean.item;
                        FSharpFunc<Activity, FSharpAsync<Unit>> item =
                            new WipeCleanActivityHandler(@this, replyChannel);
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(
                            PrismTelemetry.activitySource.StartActivity(
                                "PackageCacheAgent.HandleMessage.WipeClean"),
                            item);
                    }
                }

                // Reached when the state check failed or the message is none of the listed cases.
                // The loop step then completes without a reply from this method.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Constant continuation that yields the dispatch computation after the reject step in
        /// MessageLoopStep.
        /// </summary>
        [Serializable]
        internal sealed class ConstantAsyncThird : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;

            [DebuggerNonUserCode]
            internal ConstantAsyncThird(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Sequences MessageLoopStep's reject step before its dispatch step.
        /// </summary>
        [Serializable]
        internal sealed class SequenceAsyncThird : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            [DebuggerNonUserCode]
            internal SequenceAsyncThird(FSharpAsync<Unit> computation1,
                FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation1, part2);
            }
        }

        [Serializable]
        internal sealed partial class MessageLoopStep : FSharpFunc<PackageCacheAgentMessage, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;

            /// <summary>
            /// Passed through to MessageDispatchStep for the GetOrAdd case.
            /// </summary>
            public FSharpRef<PackageCacheAgent> self;

            public CancellationToken cancellationToken;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal MessageLoopStep(PackageCacheAgent @this, FSharpRef<PackageCacheAgent> self, CancellationToken cancellationToken)
            {
                this.@this = @this;
                this.self = self;
                this.cancellationToken = cancellationToken;
            }

            /// <summary>
            /// Per-message entry of the loop. It decides whether the message may be handled, logs
            /// that decision, answers rejected messages, and then runs the dispatch.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(PackageCacheAgentMessage msg)
            {
                // Called on the ambient Activity.Current with the "MessageLoop" label, as it
                // stands.
                OpenTelemetryExtensions.__n698f070a215d092f4fa47553(Activity.Current, "MessageLoop");
                // Checked once so that the log entry, the dropped reply and the dispatch all act
                // on the same decision.
                bool canProcess = @this.state.CanProcess(msg);
                msg.Descriptor.LogTo(@this.Options.Logger, @this.agentDescriptor, canProcess);
                FSharpAsync<Unit> rejectStep;
                if (canProcess)
                {
                    rejectStep = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else
                {
                    // Sent synchronously before dispatch is built. MessageDispatchStep, receiving
                    // false, then returns Zero, so the message gets no second reply from here.
                    msg.ReplyDroppedMessage();
                    rejectStep = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                // Delay keeps MessageDispatchStep.Invoke, and therefore handler construction and
                // activity start, from running until the reject step has completed.
                FSharpAsync<Unit> dispatch =
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new MessageDispatchStep(
                        @this, self, cancellationToken, msg, canProcess));
                FSharpFunc<Unit, FSharpAsync<Unit>> continuation = new ConstantAsyncThird(dispatch);
                // Both branches yield Zero, so the sequence only fixes order: the state check and
                // any dropped reply come first, then the dispatch.
                return AsyncPrimitives.MakeAsync(new SequenceAsyncThird(rejectStep, continuation));
            }
        }

        [Serializable]
        internal sealed partial class MessageBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// Computation whose result is a PackageCacheAgentMessage. The binder has the same type
            /// as MessageLoopStep.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<PackageCacheAgentMessage> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<PackageCacheAgentMessage, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal MessageBindStep(FSharpAsync<PackageCacheAgentMessage> computation,
                FSharpFunc<PackageCacheAgentMessage, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
        }
    }
}
