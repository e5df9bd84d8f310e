/*
 * Runs a package cache module agent as an F# mailbox processor built from small closure classes.
 * Each FSharpFunc holds the values one step needs and returns the next async, and the Bind step
 * classes chain a first computation to a continuation through AsyncPrimitives.Bind. Start and Stop
 * requests carry reply channels and are handled by a receive loop that runs while the state is
 * neither Failed nor Stopped. Start either posts ProcessDirectory at once or launches package
 * processing (open, extract, commit) on its own cancellation token, which posts ProcessDirectory
 * when it finishes; ProcessDirectory loads the commit file and ends in Ready or Failed. A state
 * change passes an equality guard and a terminal-state check, is assigned, then notifies listeners
 * and settles the completion source under a try/with, and is finally logged.
 */
using System;
using System.Diagnostics;
using System.IO.Compression;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;

namespace PackageCacheAsync
{
    internal static partial class PackageCacheAgentSteps
    {
        /// <summary>
        /// Turns an unexpected exception into an Unknown failure and moves the agent to Failed.
        /// DirectoryBindStep only sequences that update with an async that returns unit, so the
        /// result completes when the state update does. TryWithErrorHandler calls this for
        /// exceptions thrown while handling ProcessDirectory.
        /// </summary>
        internal static FSharpAsync<Unit> SetUnknownFailureAsync(PackageCacheModuleAgent @this, Exception ex)
        {
            PackageCacheModuleAgentFailure failure = PackageCacheModuleAgentFailure.NewUnknown(ex);
            FSharpAsync<Unit> update = @this.updateWorkStateAsync(PackageCacheModuleAgentState.NewFailed(failure));
            return AsyncPrimitives.MakeAsync<Unit>(new DirectoryBindStep(update, DirectoryCompletedFactory.Instance));
        }

        /// <summary>
        /// Handles an exception thrown while listeners are notified or the completion source is
        /// settled. It writes a warning and returns an empty async, so the exception is swallowed
        /// and the rest of the state change, including its verbose log line, still runs.
        /// </summary>
        internal static FSharpAsync<Unit> LogStateTransitionError(PackageCacheModuleAgent @this, Exception ex)
        {
            @this.options.Logger.Warning<string>(ex, "{agent:l} could not process state transition (event or completion).", @this.agentDescriptor);
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>
        /// Same outcome as SetUnknownFailureAsync (Failed with an Unknown failure) but sequenced
        /// through EmptyBindStep. OpenFailureHandler calls it for exceptions that escape the
        /// guarded package run.
        /// </summary>
        internal static FSharpAsync<Unit> HandleUnknownErrorAsync(PackageCacheModuleAgent @this, Exception ex)
        {
            FSharpAsync<Unit> update = @this.updateWorkStateAsync(PackageCacheModuleAgentState.NewFailed(PackageCacheModuleAgentFailure.NewUnknown(ex)));
            return AsyncPrimitives.MakeAsync<Unit>(new EmptyBindStep(update, EmptyFactory.Instance));
        }

        /// <summary>
        /// Add half of an event adapter: invoking it attaches the given delegate to the mailbox
        /// processor's Error event. ActivityTagger pairs it with ErrorUnsubscriber and
        /// ErrorHandlerFactory to expose that event as an IObservable.
        /// </summary>
        internal sealed class ErrorSubscriber : FSharpFunc<FSharpHandler<Exception>, Unit>
        {
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;

            internal ErrorSubscriber(FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox)
            {
                this.inbox = inbox;
            }

            public override Unit Invoke(FSharpHandler<Exception> eventDelegate)
            {
                inbox.Error += eventDelegate;
                // Unit has no runtime instance in F# interop, so null is the unit value returned
                // to the caller.
                return null;
            }
        }

        /// <summary>
        /// Remove half of the adapter: it detaches the delegate when the observable subscription
        /// made in ActivityTagger is disposed, so the reporter stops receiving mailbox errors once
        /// the mailbox body ends.
        /// </summary>
        internal sealed class ErrorUnsubscriber : FSharpFunc<FSharpHandler<Exception>, Unit>
        {
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;

            internal ErrorUnsubscriber(FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox)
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
        /// Bridges a curried F# callback, which takes the sender and then the exception, to the
        /// two-argument method shape that an FSharpHandler delegate needs.
        /// </summary>
        internal sealed class ErrorCallbackAdapter
        {
            public FSharpFunc<object, FSharpFunc<Exception, Unit>> callback;

            public ErrorCallbackAdapter(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object sender, Exception error)
            {
                // InvokeFast applies both curried arguments in one call instead of building an
                // intermediate function for the sender alone.
                FSharpFunc<object, Exception>.InvokeFast<Unit>(callback, sender, error);
            }
        }

        /// <summary>
        /// Stateless singleton that turns the curried callback from the event plumbing into an
        /// FSharpHandler delegate. It captures nothing, so one shared instance serves every
        /// subscription.
        /// </summary>
        internal sealed class ErrorHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<Exception, Unit>>, FSharpHandler<Exception>>
        {
            internal static readonly ErrorHandlerFactory Instance = new ErrorHandlerFactory();

            internal ErrorHandlerFactory()
            {
            }

            public override FSharpHandler<Exception> Invoke(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback)
            {
                return new FSharpHandler<Exception>(new ErrorCallbackAdapter(callback).Invoke);
            }
        }

        internal sealed partial class CriticalErrorReporter
        {
            public PackageCacheModuleAgent @this;
            /// <summary>
            /// Activity for the whole mailbox run. Every error reported here is recorded on it, so
            /// errors show up on that activity's trace.
            /// </summary>
            public Activity mailboxProcessorActivity;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CriticalErrorReporter(PackageCacheModuleAgent @this, Activity mailboxProcessorActivity)
            {
                this.@this = @this;
                this.mailboxProcessorActivity = mailboxProcessorActivity;
            }

            /// <summary>
            /// Called for each exception the mailbox processor raises through its Error event. It
            /// records the exception on the activity first and then logs it with the agent
            /// descriptor and the module. It does not change the agent state, so the loop's fate
            /// depends on the state alone.
            /// </summary>
            internal void Invoke(Exception ex)
            {
                OpenTelemetryExtensions.RecordException(mailboxProcessorActivity, ex);
                ILoggerExtensions.LogError(this.@this.options.Logger, ex, "{agent:l} experienced possibly critical internal error.\nModule:\n{module}", new object[] { this.@this.agentDescriptor, this.@this.options.Module });
            }
        }

        internal sealed partial class CanceledLogger : FSharpFunc<Unit, Unit>
        {
            public PackageCacheModuleAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CanceledLogger(PackageCacheModuleAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Registered through Async.OnCancel in CancelOnExitStep. It only fires if the mailbox
            /// computation is cancelled while that registration is still alive, and it just writes
            /// a debug line.
            /// </summary>
            public override Unit Invoke(Unit unitVar)
            {
                this.@this.options.Logger.Debug<string>("{agent:l} canceled", this.@this.agentDescriptor);
                return null;
            }
        }

        internal sealed partial class ContinueRunningCheck : FSharpFunc<Unit, bool>
        {
            public PackageCacheModuleAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ContinueRunningCheck(PackageCacheModuleAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Loop condition for the receive loop built in MailboxLoopDisposer, checked before
            /// each receive. The loop continues until the state is Failed or Stopped, so a message
            /// whose handling moves the agent into either state is the last one processed.
            /// </summary>
            public override bool Invoke(Unit unitVar)
            {
                PackageCacheModuleAgentState state = this.@this.state;
                return !(state.IsFailed || state.IsStopped);
            }
        }

        internal sealed partial class PackageProcessingRunner : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            /// <summary>
            /// Token source for package processing. Its token goes to the background task, and
            /// PackageCancellationHandler cancels it on Stop.
            /// </summary>
            public CancellationTokenSource packageCancellationTokenSource;
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;
            /// <summary>
            /// Package case of the initial options; its packageAccessor names the package file to
            /// process.
            /// </summary>
            public InitialPackageOptions opt;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PackageProcessingRunner(PackageCacheModuleAgent @this, CancellationTokenSource packageCancellationTokenSource, FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox, InitialPackageOptions opt)
            {
                this.@this = @this;
                this.packageCancellationTokenSource = packageCancellationTokenSource;
                this.inbox = inbox;
                this.opt = opt;
            }

            /// <summary>
            /// Starts package processing as a separate task on the package cancellation token and
            /// returns at once, so the mailbox keeps receiving messages such as Stop while
            /// extraction runs. The returned task is not awaited here; outcomes reach the agent
            /// only through state updates and the ProcessDirectory message posted after a
            /// successful commit.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> processing = this.@this.processPackageAsync(opt.packageAccessor, inbox);
                FSharpAsync.StartAsTask<Unit>(processing, null, FSharpOption<CancellationToken>.Some(packageCancellationTokenSource.Token));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Runs a unit computation and then the binder. PackageProcessingStarter uses it so the
        /// ProcessingPackage Starting state is set before PackageProcessingRunner launches the
        /// task.
        /// </summary>
        internal sealed class AsyncBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal AsyncBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class PackageProcessingStarter : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public CancellationTokenSource packageCancellationTokenSource;
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PackageProcessingStarter(PackageCacheModuleAgent @this, CancellationTokenSource packageCancellationTokenSource, FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox)
            {
                this.@this = @this;
                this.packageCancellationTokenSource = packageCancellationTokenSource;
                this.inbox = inbox;
            }

            /// <summary>
            /// Chooses the Start path from the initial options. Any case other than Package skips
            /// extraction and posts ProcessDirectory to the same mailbox. For a package it logs,
            /// then binds the ProcessingPackage Starting update ahead of PackageProcessingRunner.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                InitialPackageCacheModuleState options = this.@this.options;
                if (!(options is InitialPackageCacheModuleState.Package package))
                {
                    // Post enqueues without waiting, so ProcessDirectory is handled as a later
                    // message after this Start handler has finished and replied.
                    inbox.Post(PackageCacheModuleAgentMessage.ProcessDirectory);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                InitialPackageOptions opt = package.Item;
                this.@this.options.Logger.Debug<string>("{agent:l} processing package file", this.@this.agentDescriptor);
                FSharpAsync<Unit> update = this.@this.updateWorkStateAsync(PackageCacheModuleAgentState.NewProcessingPackage(PackageCachingStatus.Starting));
                FSharpFunc<Unit, FSharpAsync<Unit>> runner = new PackageProcessingRunner(this.@this, packageCancellationTokenSource, inbox, opt);
                return AsyncPrimitives.MakeAsync<Unit>(new AsyncBindStep(update, runner));
            }
        }

        /// <summary>
        /// Activation body that succeeds immediately with unit, wrapped into an async by
        /// CompletedAsyncFactory.
        /// </summary>
        internal sealed class CompletedReturn : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal static readonly CompletedReturn Completed = new CompletedReturn();

            internal CompletedReturn()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Passing null as the result is how the unit value is written here.
                return AsyncActivation<Unit>.Success(ctxt, null);
            }
        }

        /// <summary>
        /// Singleton continuation that ignores its unit input and returns an already finished
        /// async. StartReplyHandler binds it after the reply computation so the handler yields
        /// plain unit.
        /// </summary>
        internal sealed class CompletedAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal static readonly CompletedAsyncFactory Instance = new CompletedAsyncFactory();

            internal CompletedAsyncFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(CompletedReturn.Completed);
            }
        }

        /// <summary>
        /// Sequences the reply computation in StartReplyHandler with CompletedAsyncFactory.
        /// </summary>
        internal sealed class AsyncThenStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal AsyncThenStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class StartReplyHandler : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public CancellationTokenSource packageCancellationTokenSource;
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;
            /// <summary>
            /// Reply channel of the Start caller; its Result type carries either unit or an
            /// exception.
            /// </summary>
            public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StartReplyHandler(PackageCacheModuleAgent @this, CancellationTokenSource packageCancellationTokenSource, FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
            {
                this.@this = @this;
                this.packageCancellationTokenSource = packageCancellationTokenSource;
                this.inbox = inbox;
                this.replyChannel = replyChannel;
            }

            /// <summary>
            /// Runs PackageProcessingStarter through AsyncReply.DoAsync with the caller's reply
            /// channel. Delay defers the starter so its code runs when DoAsync runs it, not when
            /// this handler is built. The activity argument is the HandleMessage.Start activity
            /// opened by MessageHandlerRunner, which disposes it after this async ends.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                FSharpAsync<Unit> reply = AsyncReply.DoAsync<Unit>(replyChannel, ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new PackageProcessingStarter(this.@this, packageCancellationTokenSource, inbox)));
                return AsyncPrimitives.MakeAsync<Unit>(new AsyncThenStep(reply, CompletedAsyncFactory.Instance));
            }
        }

        /// <summary>
        /// Immediate unit success used on the success path of PackageCommitResultHandler.
        /// </summary>
        internal sealed class SucceededReturn : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal static readonly SucceededReturn Completed = new SucceededReturn();

            internal SucceededReturn()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }
        }

        /// <summary>
        /// Singleton continuation returning SucceededReturn's completed async after the Ready
        /// update.
        /// </summary>
        internal sealed class SucceededAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal static readonly SucceededAsyncFactory Instance = new SucceededAsyncFactory();

            internal SucceededAsyncFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(SucceededReturn.Completed);
            }
        }

        /// <summary>
        /// Chains the Ready update to SucceededAsyncFactory in PackageCommitResultHandler.
        /// </summary>
        internal sealed class AsyncAfterSucceededStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal AsyncAfterSucceededStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Immediate unit success used on the failure path of PackageCommitResultHandler.
        /// </summary>
        internal sealed class ZeroCompletedReturn : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal static readonly ZeroCompletedReturn Completed = new ZeroCompletedReturn();

            internal ZeroCompletedReturn()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }
        }

        /// <summary>
        /// Singleton continuation returning ZeroCompletedReturn's async after the Failed update.
        /// </summary>
        internal sealed class ZeroCompletedFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal static readonly ZeroCompletedFactory Instance = new ZeroCompletedFactory();

            internal ZeroCompletedFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(ZeroCompletedReturn.Completed);
            }
        }

        /// <summary>
        /// Chains the PackageCommitError failure update to ZeroCompletedFactory.
        /// </summary>
        internal sealed class AsyncAfterZeroStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal AsyncAfterZeroStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class PackageCommitResultHandler : FSharpFunc<FSharpResult<PackageCommit, Exception>, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PackageCommitResultHandler(PackageCacheModuleAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Receives the outcome of loading the commit file. An error is logged and becomes a
            /// PackageCommitError failure. A success stores the commit and then moves the agent to
            /// Ready.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpResult<PackageCommit, Exception> commitResult)
            {
                if (commitResult.IsError)
                {
                    Exception error = commitResult.ErrorValue;
                    ILoggerExtensions.LogError(this.@this.options.Logger, error, "{agent:l} error reading package commit file", new object[] { this.@this.agentDescriptor });
                    PackageCacheModuleAgentFailure failure = PackageCacheModuleAgentFailure.NewPackageCommitError(error);
                    FSharpAsync<Unit> failed = this.@this.updateWorkStateAsync(PackageCacheModuleAgentState.NewFailed(failure));
                    return AsyncPrimitives.MakeAsync<Unit>(new AsyncAfterZeroStep(failed, ZeroCompletedFactory.Instance));
                }
                PackageCommit commit = commitResult.ResultValue;
                this.@this.options.Logger.Debug<string>("{agent:l} package commit file is ok", this.@this.agentDescriptor);
                // The commit must be stored before the Ready update, because the Ready branch of
                // WorkStateChangeHandler runs CompletionSetter, which completes the completion
                // source with commit.Value. Swapping these two steps would read the field before
                // it is set.
                this.@this.commit = FSharpOption<PackageCommit>.Some(commit);
                FSharpAsync<Unit> ready = this.@this.updateWorkStateAsync(PackageCacheModuleAgentState.Ready);
                return AsyncPrimitives.MakeAsync<Unit>(new AsyncAfterSucceededStep(ready, SucceededAsyncFactory.Instance));
            }
        }

        /// <summary>
        /// Binds the commit-file load, which yields a Result rather than unit, to
        /// PackageCommitResultHandler so the handler can branch on Ok or Error.
        /// </summary>
        internal sealed class PackageCommitResultBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpResult<PackageCommit, Exception>> computation;
            public FSharpFunc<FSharpResult<PackageCommit, Exception>, FSharpAsync<Unit>> binder;

            internal PackageCommitResultBind(FSharpAsync<FSharpResult<PackageCommit, Exception>> computation, FSharpFunc<FSharpResult<PackageCommit, Exception>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, FSharpResult<PackageCommit, Exception>>(ctxt, computation, binder);
            }
        }

        internal sealed partial class PackageDirectoryProcessor : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PackageDirectoryProcessor(PackageCacheModuleAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Handles ProcessDirectory. It builds a file accessor for the commit file under the
            /// module's LocalPath with the configured file provider and loads it with
            /// PackageCommit.TryLoadAsync. Both the non-package Start path and a finished package
            /// run arrive here, so this is how either route reaches Ready or a commit failure.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                this.@this.options.Logger.Debug<string>("{agent:l} processing directory", this.@this.agentDescriptor);
                FilePath localPath = this.@this.options.LocalPath;
                // The commit file is looked up directly inside LocalPath; no subfolder is added.
                FilePath commitPath = localPath.Combine(new string[] { ".prism-commit" });
                IFileAccessor commitAccessor = new FileProviderFileAccessor(this.@this.options.FileProvider, commitPath);
                this.@this.options.Logger.Debug<string>("{agent:l} loading package commit file", this.@this.agentDescriptor);
                // The null second argument is the F# representation of None for an option
                // parameter.
                FSharpAsync<FSharpResult<PackageCommit, Exception>> load = PackageCommit.TryLoadAsync(commitAccessor, null);
                return AsyncPrimitives.MakeAsync<Unit>(new PackageCommitResultBind(load, new PackageCommitResultHandler(this.@this)));
            }
        }

        /// <summary>
        /// Immediate unit success that follows the Unknown failure update in
        /// SetUnknownFailureAsync.
        /// </summary>
        internal sealed class DirectoryCompletedReturn : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal static readonly DirectoryCompletedReturn Completed = new DirectoryCompletedReturn();

            internal DirectoryCompletedReturn()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }
        }

        /// <summary>
        /// Singleton continuation returning DirectoryCompletedReturn's async.
        /// </summary>
        internal sealed class DirectoryCompletedFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal static readonly DirectoryCompletedFactory Instance = new DirectoryCompletedFactory();

            internal DirectoryCompletedFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(DirectoryCompletedReturn.Completed);
            }
        }

        /// <summary>
        /// Chains the Failed update in SetUnknownFailureAsync to DirectoryCompletedFactory.
        /// </summary>
        internal sealed class DirectoryBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal DirectoryBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class TryWithErrorHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            public PackageCacheModuleAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TryWithErrorHandler(PackageCacheModuleAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Catch clause for ProcessDirectory. It always returns Some, so every exception is
            /// handled rather than rethrown, and each one becomes a Failed state with an Unknown
            /// failure through SetUnknownFailureAsync.
            /// </summary>
            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x)
            {
                return FSharpOption<FSharpAsync<Unit>>.Some(SetUnknownFailureAsync(this.@this, x));
            }
        }

        internal sealed partial class TryWithStarter : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public PackageCacheModuleAgent @this;
            public FSharpAsync<Unit> computation;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TryWithStarter(PackageCacheModuleAgent @this, FSharpAsync<Unit> computation)
            {
                this.@this = @this;
                this.computation = computation;
            }

            /// <summary>
            /// Applies the try/with around the delayed directory work, so an exception from
            /// building the accessor, from TryLoadAsync or from the following state update goes to
            /// TryWithErrorHandler.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.TryWith<Unit>(ctxt, computation, new TryWithErrorHandler(this.@this));
            }
        }

        internal sealed partial class ProcessDirectoryActivity : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ProcessDirectoryActivity(PackageCacheModuleAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Body run under the HandleMessage.ProcessDirectory activity. Delay makes
            /// PackageDirectoryProcessor's synchronous code (logging and building the accessor) run
            /// inside the try/with instead of before it is set up.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                FSharpAsync<Unit> processing = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new PackageDirectoryProcessor(this.@this));
                return AsyncPrimitives.MakeAsync<Unit>(new TryWithStarter(this.@this, processing));
            }
        }

        /// <summary>
        /// Immediate unit success that follows the Stopped update in PackageCancellationHandler.
        /// </summary>
        internal sealed class ProcessDirectoryCompletedReturn : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal static readonly ProcessDirectoryCompletedReturn Completed = new ProcessDirectoryCompletedReturn();

            internal ProcessDirectoryCompletedReturn()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }
        }

        /// <summary>
        /// Singleton continuation returning ProcessDirectoryCompletedReturn's async.
        /// </summary>
        internal sealed class ProcessDirectoryCompletedFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal static readonly ProcessDirectoryCompletedFactory Instance = new ProcessDirectoryCompletedFactory();

            internal ProcessDirectoryCompletedFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(ProcessDirectoryCompletedReturn.Completed);
            }
        }

        /// <summary>
        /// Chains the Stopped update in PackageCancellationHandler to
        /// ProcessDirectoryCompletedFactory.
        /// </summary>
        internal sealed class ProcessDirectoryBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal ProcessDirectoryBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class PackageCancellationHandler : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public CancellationTokenSource packageCancellationTokenSource;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PackageCancellationHandler(PackageCacheModuleAgent @this, CancellationTokenSource packageCancellationTokenSource)
            {
                this.@this = @this;
                this.packageCancellationTokenSource = packageCancellationTokenSource;
            }

            /// <summary>
            /// Handles Stop. It cancels the package token first, so a running package task sees
            /// cancellation before the state changes. It then moves the state to Stopped, which
            /// ends the receive loop and makes WorkStateChangeHandler cancel the completion source
            /// if it is not already settled.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                packageCancellationTokenSource.Cancel();
                FSharpAsync<Unit> stopped = this.@this.updateWorkStateAsync(PackageCacheModuleAgentState.Stopped);
                return AsyncPrimitives.MakeAsync<Unit>(new ProcessDirectoryBindStep(stopped, ProcessDirectoryCompletedFactory.Instance));
            }
        }

        /// <summary>
        /// Immediate unit success that follows the Stop reply in StopReplyHandler.
        /// </summary>
        internal sealed class StoppedCompletedReturn : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal static readonly StoppedCompletedReturn Completed = new StoppedCompletedReturn();

            internal StoppedCompletedReturn()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }
        }

        /// <summary>
        /// Singleton continuation returning StoppedCompletedReturn's async.
        /// </summary>
        internal sealed class StoppedCompletedFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal static readonly StoppedCompletedFactory Instance = new StoppedCompletedFactory();

            internal StoppedCompletedFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(StoppedCompletedReturn.Completed);
            }
        }

        /// <summary>
        /// Chains the Stop reply computation to StoppedCompletedFactory.
        /// </summary>
        internal sealed class StoppedBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal StoppedBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class StopReplyHandler : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public CancellationTokenSource packageCancellationTokenSource;
            public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StopReplyHandler(PackageCacheModuleAgent @this, CancellationTokenSource packageCancellationTokenSource, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
            {
                this.@this = @this;
                this.packageCancellationTokenSource = packageCancellationTokenSource;
                this.replyChannel = replyChannel;
            }

            /// <summary>
            /// Runs PackageCancellationHandler through AsyncReply.DoAsync with the Stop caller's
            /// channel. Delay keeps the cancel-and-stop work from running until DoAsync executes
            /// it, inside the HandleMessage.Stop activity.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                FSharpAsync<Unit> reply = AsyncReply.DoAsync<Unit>(replyChannel, ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new PackageCancellationHandler(this.@this, packageCancellationTokenSource)));
                return AsyncPrimitives.MakeAsync<Unit>(new StoppedBindStep(reply, StoppedCompletedFactory.Instance));
            }
        }

        internal sealed partial class MessageHandlerRunner : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public CancellationTokenSource packageCancellationTokenSource;
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;
            public PackageCacheModuleAgentMessage msg;
            /// <summary>
            /// Result of canProcess taken in MessageLoopHandler. When false, the message was
            /// already answered as dropped there, and this runner does nothing.
            /// </summary>
            public bool canProcessMessage;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal MessageHandlerRunner(PackageCacheModuleAgent @this, CancellationTokenSource packageCancellationTokenSource, FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox, PackageCacheModuleAgentMessage msg, bool canProcessMessage)
            {
                this.@this = @this;
                this.packageCancellationTokenSource = packageCancellationTokenSource;
                this.inbox = inbox;
                this.msg = msg;
                this.canProcessMessage = canProcessMessage;
            }

            /// <summary>
            /// Dispatches one accepted message. Each kind gets its own activity, whose Using scope
            /// disposes it when that handler's async finishes.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                if (!canProcessMessage)
                {
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                if (msg.IsProcessDirectory)
                {
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("PackageCacheModuleAgent.HandleMessage.ProcessDirectory", ActivityKind.Internal), new ProcessDirectoryActivity(this.@this));
                }
                if (msg.IsStop)
                {
                    PackageCacheModuleAgentMessage.Stop stop = (PackageCacheModuleAgentMessage.Stop)msg;
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("PackageCacheModuleAgent.HandleMessage.Stop", ActivityKind.Internal), new StopReplyHandler(this.@this, packageCancellationTokenSource, stop.Item));
                }
                // Any message that is neither ProcessDirectory nor Stop is treated as Start. The
                // cast throws InvalidCastException if the message type gains another case without
                // a branch here.
                PackageCacheModuleAgentMessage.Start start = (PackageCacheModuleAgentMessage.Start)msg;
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("PackageCacheModuleAgent.HandleMessage.Start", ActivityKind.Internal), new StartReplyHandler(this.@this, packageCancellationTokenSource, inbox, start.Item));
            }
        }

        /// <summary>
        /// Continuation that ignores its unit input and returns a prepared async. It sequences two
        /// computations when the second does not need the first's result.
        /// </summary>
        internal sealed class ConstantAsyncContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation2;

            internal ConstantAsyncContinuation(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs the empty first computation and then the message handler in MessageLoopHandler.
        /// </summary>
        internal sealed class AsyncSequenceStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal AsyncSequenceStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        internal sealed partial class MessageLoopHandler : FSharpFunc<PackageCacheModuleAgentMessage, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public CancellationTokenSource packageCancellationTokenSource;
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal MessageLoopHandler(PackageCacheModuleAgent @this, CancellationTokenSource packageCancellationTokenSource, FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox)
            {
                this.@this = @this;
                this.packageCancellationTokenSource = packageCancellationTokenSource;
                this.inbox = inbox;
            }

            /// <summary>
            /// Handles each received message. It tags the ambient activity, asks the agent whether
            /// this message is allowed in the current state, and logs that decision. For a refused
            /// message it calls ReplyToDroppedMessage, so the reply for a dropped message is given
            /// here. The handler is then sequenced after an empty step and returns at once when the
            /// message was refused.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(PackageCacheModuleAgentMessage msg)
            {
                OpenTelemetryExtensions.SetTagExt(Activity.Current, "MessageLoop");
                bool canProcessMessage = this.@this.canProcess(msg);
                msg.Descriptor.LogTo(this.@this.options.Logger, this.@this.agentDescriptor, canProcessMessage);
                if (!canProcessMessage)
                {
                    msg.ReplyToDroppedMessage();
                }
                // Empty first step; the delayed handler follows it, so no handler code runs until
                // the returned async is run by the loop.
                FSharpAsync<Unit> dropped = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                FSharpAsync<Unit> handler = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new MessageHandlerRunner(this.@this, packageCancellationTokenSource, inbox, msg, canProcessMessage));
                return AsyncPrimitives.MakeAsync<Unit>(new AsyncSequenceStep(dropped, new ConstantAsyncContinuation(handler)));
            }
        }

        /// <summary>
        /// Feeds the message produced by Receive into MessageLoopHandler.
        /// </summary>
        internal sealed class ReceiveBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<PackageCacheModuleAgentMessage> computation;
            public FSharpFunc<PackageCacheModuleAgentMessage, FSharpAsync<Unit>> binder;

            internal ReceiveBindStep(FSharpAsync<PackageCacheModuleAgentMessage> computation, FSharpFunc<PackageCacheModuleAgentMessage, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, PackageCacheModuleAgentMessage>(ctxt, computation, binder);
            }
        }

        internal sealed partial class ReceiveMessageStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public CancellationTokenSource packageCancellationTokenSource;
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReceiveMessageStep(PackageCacheModuleAgent @this, CancellationTokenSource packageCancellationTokenSource, FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox)
            {
                this.@this = @this;
                this.packageCancellationTokenSource = packageCancellationTokenSource;
                this.inbox = inbox;
            }

            /// <summary>
            /// One iteration of the receive loop: it waits for the next message with no timeout
            /// (null option) and passes it to MessageLoopHandler. A new handler is built on each
            /// iteration, but it captures the same agent, token source and inbox.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<PackageCacheModuleAgentMessage> receive = inbox.Receive(null);
                return AsyncPrimitives.MakeAsync<Unit>(new ReceiveBindStep(receive, new MessageLoopHandler(this.@this, packageCancellationTokenSource, inbox)));
            }
        }

        internal sealed partial class ExitedLogger : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExitedLogger(PackageCacheModuleAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Runs only after the while loop ends normally, which means the state became Failed or
            /// Stopped. An exception or cancellation inside the loop skips this line, because Bind
            /// never reaches its continuation in those cases.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                this.@this.options.Logger.Debug<string>("{agent:l} exited", this.@this.agentDescriptor);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Returns the prepared exit-logging async regardless of its unit input.
        /// </summary>
        internal sealed class ExitedContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation2;

            internal ExitedContinuation(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Sequences the receive loop with the exit log.
        /// </summary>
        internal sealed class ExitedBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal ExitedBindStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        internal sealed partial class MailboxLoopDisposer : FSharpFunc<IDisposable, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public CancellationTokenSource packageCancellationTokenSource;
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal MailboxLoopDisposer(PackageCacheModuleAgent @this, CancellationTokenSource packageCancellationTokenSource, FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox)
            {
                this.@this = @this;
                this.packageCancellationTokenSource = packageCancellationTokenSource;
                this.inbox = inbox;
            }

            /// <summary>
            /// Builds the receive loop guarded by ContinueRunningCheck and chains the exit log
            /// after it. The cancelRegistration parameter is owned by the enclosing Using in
            /// MailboxUsingStep and is not touched here.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(IDisposable cancelRegistration)
            {
                FSharpAsync<Unit> loop = ExtraTopLevelOperators.DefaultAsyncBuilder.While(new ContinueRunningCheck(this.@this), ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ReceiveMessageStep(this.@this, packageCancellationTokenSource, inbox)));
                FSharpAsync<Unit> exited = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ExitedLogger(this.@this));
                return AsyncPrimitives.MakeAsync<Unit>(new ExitedBindStep(loop, new ExitedContinuation(exited)));
            }
        }

        internal sealed partial class MailboxUsingStep : FSharpFunc<IDisposable, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public CancellationTokenSource packageCancellationTokenSource;
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal MailboxUsingStep(PackageCacheModuleAgent @this, CancellationTokenSource packageCancellationTokenSource, FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox)
            {
                this.@this = @this;
                this.packageCancellationTokenSource = packageCancellationTokenSource;
                this.inbox = inbox;
            }

            /// <summary>
            /// Puts the OnCancel registration under Using, so it is disposed however the loop ends.
            /// After that, CanceledLogger can no longer fire for this run.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(IDisposable cancelRegistration)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>(cancelRegistration, new MailboxLoopDisposer(this.@this, packageCancellationTokenSource, inbox));
            }
        }

        /// <summary>
        /// Binds the OnCancel registration, which Async.OnCancel returns as an IDisposable, to
        /// MailboxUsingStep.
        /// </summary>
        internal sealed class DisposableBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<IDisposable> computation;
            public FSharpFunc<IDisposable, FSharpAsync<Unit>> binder;

            internal DisposableBindStep(FSharpAsync<IDisposable> computation, FSharpFunc<IDisposable, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, IDisposable>(ctxt, computation, binder);
            }
        }

        internal sealed partial class CancelOnExitStep : FSharpFunc<IDisposable, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public CancellationTokenSource packageCancellationTokenSource;
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CancelOnExitStep(PackageCacheModuleAgent @this, CancellationTokenSource packageCancellationTokenSource, FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox)
            {
                this.@this = @this;
                this.packageCancellationTokenSource = packageCancellationTokenSource;
                this.inbox = inbox;
            }

            /// <summary>
            /// Registers CanceledLogger with Async.OnCancel for the current computation and passes
            /// the registration on. The errorSubscription parameter belongs to the Using in
            /// ActivityTagger, which disposes it after everything below completes.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(IDisposable errorSubscription)
            {
                FSharpAsync<IDisposable> onCancel = FSharpAsync.OnCancel(new CanceledLogger(this.@this));
                return AsyncPrimitives.MakeAsync<Unit>(new DisposableBindStep(onCancel, new MailboxUsingStep(this.@this, packageCancellationTokenSource, inbox)));
            }
        }

        internal sealed partial class ActivityTagger : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public CancellationTokenSource packageCancellationTokenSource;
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ActivityTagger(PackageCacheModuleAgent @this, CancellationTokenSource packageCancellationTokenSource, FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox)
            {
                this.@this = @this;
                this.packageCancellationTokenSource = packageCancellationTokenSource;
                this.inbox = inbox;
            }

            /// <summary>
            /// Sets file and module tags on the mailbox activity and subscribes
            /// CriticalErrorReporter to the mailbox's Error event. The rest of the mailbox body
            /// runs inside a Using on that subscription, so the handler is detached once the body
            /// ends, by any route.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Activity mailboxProcessorActivity)
            {
                FileName name = this.@this.options.FileName;
                OpenTelemetryExtensions.SetTagExt(mailboxProcessorActivity, "file.name", (object)name.Name);
                OpenTelemetryExtensions.SetTagExt(mailboxProcessorActivity, "module.id", (object)this.@this.options.Module.Id);
                OpenTelemetryExtensions.SetTagExt(mailboxProcessorActivity, "module.publisher", (object)this.@this.options.Module.Publisher);
                OpenTelemetryExtensions.SetTagExt(mailboxProcessorActivity, "module.name", (object)this.@this.options.Module.Name);
                OpenTelemetryExtensions.SetTagExt(mailboxProcessorActivity, "module.version", (object)this.@this.options.Module.Version);
                // CreateEvent builds an IObservable from add, remove and delegate-factory
                // functions. Subscribing calls ErrorSubscriber with a delegate from
                // ErrorHandlerFactory, and disposing the subscription calls ErrorUnsubscriber with
                // that same delegate.
                IObservable<Exception> errors = Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<FSharpHandler<Exception>, Exception>(new ErrorSubscriber(inbox), new ErrorUnsubscriber(inbox), ErrorHandlerFactory.Instance);
                IDisposable subscription = ObservableExtensions.Subscribe<Exception>(errors, new Action<Exception>(new CriticalErrorReporter(this.@this, mailboxProcessorActivity).Invoke));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>(subscription, new CancelOnExitStep(this.@this, packageCancellationTokenSource, inbox));
            }
        }

        internal sealed partial class MailboxActivityStarter : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public CancellationTokenSource packageCancellationTokenSource;
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal MailboxActivityStarter(PackageCacheModuleAgent @this, CancellationTokenSource packageCancellationTokenSource, FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox)
            {
                this.@this = @this;
                this.packageCancellationTokenSource = packageCancellationTokenSource;
                this.inbox = inbox;
            }

            /// <summary>
            /// Opens the mailbox body with Using over an Activity value and passes it to
            /// ActivityTagger as mailboxProcessorActivity. Here that value is null, and F# use
            /// skips Dispose for null.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>((Activity)null, new ActivityTagger(this.@this, packageCancellationTokenSource, inbox));
            }
        }

        internal sealed partial class MailboxDelayStep : FSharpFunc<FSharpMailboxProcessor<PackageCacheModuleAgentMessage>, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public CancellationTokenSource packageCancellationTokenSource;

            [DebuggerNonUserCode]
            internal MailboxDelayStep(PackageCacheModuleAgent @this, CancellationTokenSource packageCancellationTokenSource)
            {
                this.@this = @this;
                this.packageCancellationTokenSource = packageCancellationTokenSource;
            }

            /// <summary>
            /// Has the signature of a mailbox processor body: it takes the inbox and returns a
            /// delayed async, so no step runs until the body is started. The token source given
            /// here is threaded down to PackageProcessingRunner and PackageCancellationHandler, so
            /// Stop cancels the task that Start launched.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new MailboxActivityStarter(this.@this, packageCancellationTokenSource, inbox));
            }
        }

        /// <summary>
        /// Immediate unit success that follows StopAsync in MailboxStopper.
        /// </summary>
        internal sealed class ReturnUnitCompleted : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal static readonly ReturnUnitCompleted Completed = new ReturnUnitCompleted();

            internal ReturnUnitCompleted()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }
        }

        /// <summary>
        /// Singleton continuation returning ReturnUnitCompleted's async.
        /// </summary>
        internal sealed class ReturnUnitFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal static readonly ReturnUnitFactory Instance = new ReturnUnitFactory();

            internal ReturnUnitFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(ReturnUnitCompleted.Completed);
            }
        }

        /// <summary>
        /// Chains the agent's StopAsync to ReturnUnitFactory.
        /// </summary>
        internal sealed class UnitBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal UnitBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class MailboxStopper : FSharpFunc<FSharpMailboxProcessor<PackageCacheModuleAgentMessage>, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal MailboxStopper(PackageCacheModuleAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Runs the agent's own StopAsync through the IProcessAgent interface. The agent
            /// parameter is the mailbox bound by the Using in StopActivityHandler, which disposes
            /// it only after this stop has completed.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<PackageCacheModuleAgentMessage> agent)
            {
                FSharpAsync<Unit> stop = ((IProcessAgent<PackageCommit>)this.@this).StopAsync();
                return AsyncPrimitives.MakeAsync<Unit>(new UnitBindStep(stop, ReturnUnitFactory.Instance));
            }
        }

        internal sealed partial class StopActivityHandler : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StopActivityHandler(PackageCacheModuleAgent @this)
            {
                this.@this = @this;
            }

            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                // Binds the agent's mailbox with Using, so the mailbox is disposed after
                // MailboxStopper's stop finishes, even if the stop throws.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<FSharpMailboxProcessor<PackageCacheModuleAgentMessage>, Unit>(this.@this.agent, new MailboxStopper(this.@this));
            }
        }

        internal sealed partial class DisposeHandler : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Stop and dispose run only when disposed.TrySet returns true. Otherwise an empty
                // async is returned and nothing else happens.
                if (this.@this.disposed.TrySet())
                {
                    // The Dispose activity encloses both the stop request and the mailbox
                    // disposal.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("PackageCacheModuleAgent.Dispose", ActivityKind.Internal), new StopActivityHandler(this.@this));
                }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Builds a Start message around the reply channel that PostAndAsyncReply supplies. It is
        /// stateless, so one shared instance is used.
        /// </summary>
        internal sealed class StartMessageFactory : FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>, PackageCacheModuleAgentMessage>
        {
            internal static readonly StartMessageFactory Instance = new StartMessageFactory();

            internal StartMessageFactory()
            {
            }

            public override PackageCacheModuleAgentMessage Invoke(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
            {
                return PackageCacheModuleAgentMessage.NewStart(replyChannel);
            }
        }

        /// <summary>
        /// Immediate unit success that follows the Start reply in InitialStateStarter.
        /// </summary>
        internal sealed class SucceededUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal static readonly SucceededUnit Completed = new SucceededUnit();

            internal SucceededUnit()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }
        }

        /// <summary>
        /// Singleton continuation returning SucceededUnit's async.
        /// </summary>
        internal sealed class SucceededUnitFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal static readonly SucceededUnitFactory Instance = new SucceededUnitFactory();

            internal SucceededUnitFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(SucceededUnit.Completed);
            }
        }

        /// <summary>
        /// Chains the Start round trip to SucceededUnitFactory.
        /// </summary>
        internal sealed class ReplyBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal ReplyBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed class InitialStateStarter : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Agent whose state is checked and whose mailbox receives Start.
            /// </summary>
            public PackageCacheModuleAgent Agent;

            internal InitialStateStarter(PackageCacheModuleAgent agent)
            {
                this.Agent = agent;
            }

            /// <summary>
            /// Posts Start only when the state structurally equals Initial. In any other state the
            /// start request finishes without sending anything, so starting an agent that is
            /// already running, failed or stopped posts no second Start.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                PackageCacheModuleAgentState state = Agent.state;
                if (state.Equals(PackageCacheModuleAgentState.Initial, LanguagePrimitives.GenericEqualityComparer))
                {
                    // PostAndAsyncReply creates the reply channel, wraps it in Start through
                    // StartMessageFactory, and completes when the handler replies. The null
                    // timeout option leaves the timeout unset.
                    FSharpAsync<Unit> reply = MailboxProcessorExtensions.PostAndAsyncReply<PackageCacheModuleAgentMessage, Unit>(Agent.agent, StartMessageFactory.Instance, null);
                    return AsyncPrimitives.MakeAsync<Unit>(new ReplyBindStep(reply, SucceededUnitFactory.Instance));
                }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        internal sealed class ReplyBindWrapper : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal ReplyBindWrapper(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed class StartActivityHandler : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent Agent;

            internal StartActivityHandler(PackageCacheModuleAgent agent)
            {
                this.Agent = agent;
            }

            /// <summary>
            /// Reports the Started operation for this agent kind to the configured reactor first,
            /// then runs InitialStateStarter. The reactor therefore sees the start even when the
            /// state check posts nothing.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                FSharpAsync<Unit> started = Agent.options.Reactor.Invoke(Operation<PrismEvent>.NewStarted(PrismEvent.PackageCacheModuleAgent));
                return AsyncPrimitives.MakeAsync<Unit>(new ReplyBindWrapper(started, new InitialStateStarter(Agent)));
            }
        }

        /// <summary>
        /// Start body: it opens a PackageCacheModuleAgent.Start activity that stays open until the
        /// reactor call and the optional Start round trip finish.
        /// </summary>
        internal sealed class StartActivityStarter : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent Agent;

            internal StartActivityStarter(PackageCacheModuleAgent agent)
            {
                this.Agent = agent;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("PackageCacheModuleAgent.Start", ActivityKind.Internal), new StartActivityHandler(Agent));
            }
        }

        /// <summary>
        /// Builds a Stop message around the supplied reply channel; it is stateless and shared.
        /// </summary>
        internal sealed class StopMessageFactory : FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>, PackageCacheModuleAgentMessage>
        {
            internal static readonly StopMessageFactory Instance = new StopMessageFactory();

            internal StopMessageFactory()
            {
            }

            public override PackageCacheModuleAgentMessage Invoke(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
            {
                return PackageCacheModuleAgentMessage.NewStop(replyChannel);
            }
        }

        /// <summary>
        /// Immediate unit success that follows the reactor's Stopped notification.
        /// </summary>
        internal sealed class CompletedUnitReturn : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal static readonly CompletedUnitReturn Completed = new CompletedUnitReturn();

            internal CompletedUnitReturn()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }
        }

        /// <summary>
        /// Singleton continuation returning CompletedUnitReturn's async.
        /// </summary>
        internal sealed class CompletedUnitFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal static readonly CompletedUnitFactory Instance = new CompletedUnitFactory();

            internal CompletedUnitFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(CompletedUnitReturn.Completed);
            }
        }

        /// <summary>
        /// Chains the reactor's Stopped notification to CompletedUnitFactory.
        /// </summary>
        internal sealed class StoppedBindWrapper : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal StoppedBindWrapper(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed class StoppedReporter : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent Agent;

            internal StoppedReporter(PackageCacheModuleAgent agent)
            {
                this.Agent = agent;
            }

            /// <summary>
            /// Runs after the Stop reply arrives and reports the Stopped operation for this agent
            /// kind to the reactor. The reactor therefore hears about the stop only after the
            /// mailbox has processed it.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> stopped = Agent.options.Reactor.Invoke(Operation<PrismEvent>.NewStopped(PrismEvent.PackageCacheModuleAgent));
                return AsyncPrimitives.MakeAsync<Unit>(new StoppedBindWrapper(stopped, CompletedUnitFactory.Instance));
            }
        }

        /// <summary>
        /// Sequences the Stop round trip with StoppedReporter.
        /// </summary>
        internal sealed class StoppedBindContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal StoppedBindContinuation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed class StopActivityRunner : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent Agent;

            internal StopActivityRunner(PackageCacheModuleAgent agent)
            {
                this.Agent = agent;
            }

            /// <summary>
            /// Stop body: it posts Stop and waits for the reply only while the state is neither
            /// Failed nor Stopped. An agent already in a terminal state gets no message, and the
            /// reactor is not told Stopped again. The same terminal test is used by
            /// ContinueRunningCheck.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                PackageCacheModuleAgentState state = Agent.state;
                if (!(state.IsFailed || state.IsStopped))
                {
                    FSharpAsync<Unit> reply = MailboxProcessorExtensions.PostAndAsyncReply<PackageCacheModuleAgentMessage, Unit>(Agent.agent, StopMessageFactory.Instance, null);
                    return AsyncPrimitives.MakeAsync<Unit>(new StoppedBindContinuation(reply, new StoppedReporter(Agent)));
                }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Stop entry: it opens a PackageCacheModuleAgent.Stop activity around StopActivityRunner.
        /// </summary>
        internal sealed class StopActivityStarter : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent Agent;

            internal StopActivityStarter(PackageCacheModuleAgent agent)
            {
                this.Agent = agent;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("PackageCacheModuleAgent.Stop", ActivityKind.Internal), new StopActivityRunner(Agent));
            }
        }

        internal sealed partial class CompletionSetter : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CompletionSetter(PackageCacheModuleAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Completes the completion source with the stored commit after the Ready notification.
            /// TrySetResult leaves a source that is already completed, faulted or cancelled
            /// unchanged, so only the first terminal outcome counts.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                this.@this.completion.TrySetResult(this.@this.commit.Value);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Sequences the Ready notification with CompletionSetter.
        /// </summary>
        internal sealed class CompletionBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal CompletionBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class CompletionFailureSetter : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public PackageCacheModuleAgentFailure err;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CompletionFailureSetter(PackageCacheModuleAgent @this, PackageCacheModuleAgentFailure err)
            {
                this.@this = @this;
                this.err = err;
            }

            /// <summary>
            /// Faults the completion source with the exception carried by the failure after the
            /// Failed notification. A source that is already settled stays as it was.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                this.@this.completion.TrySetException(err.Exception);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Sequences the Failed notification with CompletionFailureSetter.
        /// </summary>
        internal sealed class FailureBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal FailureBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class CompletionCancelSetter : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CompletionCancelSetter(PackageCacheModuleAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Cancels the completion source after the Stopped notification, unless it already
            /// holds a result or exception. A Stop after Ready therefore leaves the Ready result in
            /// place.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                this.@this.completion.TrySetCanceled();
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Sequences the Stopped notification with CompletionCancelSetter.
        /// </summary>
        internal sealed class CancelBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal CancelBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class WorkStateChangeHandler : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public PackageCacheModuleAgentState newState;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal WorkStateChangeHandler(PackageCacheModuleAgent @this, PackageCacheModuleAgentState newState)
            {
                this.@this = @this;
                this.newState = newState;
            }

            /// <summary>
            /// Notifies listeners of the new state and settles the completion source for the three
            /// outcome states: Ready gives the commit, Failed gives the failure's exception, and
            /// Stopped gives a cancellation. Those three await the asynchronous trigger before
            /// settling, so listeners have seen the state before completion awaiters resume. Every
            /// other state uses the synchronous Trigger and leaves the completion untouched.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                if (newState.IsReady)
                {
                    FSharpAsync<Unit> triggered = this.@this.onWorkStateChanged.TriggerAsync(newState, null);
                    return AsyncPrimitives.MakeAsync<Unit>(new CompletionBindStep(triggered, new CompletionSetter(this.@this)));
                }
                if (newState.IsFailed)
                {
                    PackageCacheModuleAgentState.Failed failed = (PackageCacheModuleAgentState.Failed)newState;
                    PackageCacheModuleAgentFailure failure = failed.Item;
                    FSharpAsync<Unit> triggered = this.@this.onWorkStateChanged.TriggerAsync(newState, null);
                    return AsyncPrimitives.MakeAsync<Unit>(new FailureBindStep(triggered, new CompletionFailureSetter(this.@this, failure)));
                }
                if (newState.IsStopped)
                {
                    FSharpAsync<Unit> triggered = this.@this.onWorkStateChanged.TriggerAsync(newState, null);
                    return AsyncPrimitives.MakeAsync<Unit>(new CancelBindStep(triggered, new CompletionCancelSetter(this.@this)));
                }
                this.@this.onWorkStateChanged.Trigger(newState, null);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        internal sealed partial class TryWithCompletionHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            public PackageCacheModuleAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TryWithCompletionHandler(PackageCacheModuleAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Catch clause for the notification step. It always returns Some, so every exception
            /// there is logged by LogStateTransitionError and handled.
            /// </summary>
            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x)
            {
                return FSharpOption<FSharpAsync<Unit>>.Some(LogStateTransitionError(this.@this, x));
            }
        }

        internal sealed partial class TryWithStateStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public PackageCacheModuleAgent @this;
            public FSharpAsync<Unit> computation;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TryWithStateStep(PackageCacheModuleAgent @this, FSharpAsync<Unit> computation)
            {
                this.@this = @this;
                this.computation = computation;
            }

            /// <summary>
            /// Wraps the notification in try/with. A failing listener or completion setter
            /// therefore cannot abort the state change, and by this point the new state has already
            /// been assigned.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.TryWith<Unit>(ctxt, computation, new TryWithCompletionHandler(this.@this));
            }
        }

        internal sealed partial class StateChangeLogger : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public PackageCacheModuleAgentState newState;
            public PackageCacheModuleAgentState oldState;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StateChangeLogger(PackageCacheModuleAgent @this, PackageCacheModuleAgentState newState, PackageCacheModuleAgentState oldState)
            {
                this.@this = @this;
                this.newState = newState;
                this.oldState = oldState;
            }

            /// <summary>
            /// Writes one verbose line per state change. When either state's tag is 1, only the new
            /// state's descriptor is logged; otherwise both old and new descriptors are logged.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                if (oldState.Tag == 1 || newState.Tag == 1)
                {
                    this.@this.options.Logger.Verbose<string, string>("{agent:l} changed to state {newState}.", this.@this.agentDescriptor, newState.Descriptor);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                this.@this.options.Logger.Verbose<string, string, string>("{agent:l} changed state from {oldState} to {newState}.", this.@this.agentDescriptor, oldState.Descriptor, newState.Descriptor);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Returns the prepared logging async regardless of its unit input.
        /// </summary>
        internal sealed class LoggerContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation2;

            internal LoggerContinuation(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs the guarded notification first and the log line second, so the log reflects a
        /// change whose notification has already run.
        /// </summary>
        internal sealed class LoggerBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal LoggerBindStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        internal sealed partial class StateSetter : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public PackageCacheModuleAgentState newState;
            public PackageCacheModuleAgentState oldState;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StateSetter(PackageCacheModuleAgent @this, PackageCacheModuleAgentState newState, PackageCacheModuleAgentState oldState)
            {
                this.@this = @this;
                this.newState = newState;
                this.oldState = oldState;
            }

            /// <summary>
            /// Assigns the new state before anything else, so ContinueRunningCheck sees it even if
            /// notification throws. It then runs the guarded notification and finally the log line.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                this.@this.state = newState;
                FSharpAsync<Unit> notification = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new WorkStateChangeHandler(this.@this, newState));
                FSharpAsync<Unit> guardedNotification = AsyncPrimitives.MakeAsync<Unit>(new TryWithStateStep(this.@this, notification));
                FSharpAsync<Unit> logging = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new StateChangeLogger(this.@this, newState, oldState));
                return AsyncPrimitives.MakeAsync<Unit>(new LoggerBindStep(guardedNotification, new LoggerContinuation(logging)));
            }
        }

        /// <summary>
        /// Returns the prepared StateSetter async regardless of its unit input.
        /// </summary>
        internal sealed class StateSetterContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation2;

            internal StateSetterContinuation(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Sequences the empty guard step with StateSetter.
        /// </summary>
        internal sealed class StateSetterBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal StateSetterBindStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        internal sealed partial class TerminalStateLogger : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public PackageCacheModuleAgentState newState;
            public PackageCacheModuleAgentState oldState;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TerminalStateLogger(PackageCacheModuleAgent @this, PackageCacheModuleAgentState newState, PackageCacheModuleAgentState oldState)
            {
                this.@this = @this;
                this.newState = newState;
                this.oldState = oldState;
            }

            /// <summary>
            /// Refuses to leave a terminal state. If the old state is Failed or Stopped, the
            /// printf-style failure raises an exception naming the agent and both states, and the
            /// assignment never happens. Otherwise the empty guard is followed by StateSetter.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                if (oldState.IsFailed || oldState.IsStopped)
                {
                    // %s takes the agent descriptor, and each %A prints a state with F# structured
                    // formatting; the Type array lists the types of the two %A arguments.
                    PrintfModule.PrintFormatToStringThenFail<Unit, Unit>(new PrintfFormat<Unit, Unit, string, Unit, Tuple<string, PackageCacheModuleAgentState, PackageCacheModuleAgentState>>("%s%P() attempt to update terminal workstate from %A%P() to %A%P()", new object[] { this.@this.agentDescriptor, oldState, newState }, new Type[] { typeof(PackageCacheModuleAgentState), typeof(PackageCacheModuleAgentState) }));
                }
                FSharpAsync<Unit> guard = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                FSharpAsync<Unit> setter = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new StateSetter(this.@this, newState, oldState));
                return AsyncPrimitives.MakeAsync<Unit>(new StateSetterBindStep(guard, new StateSetterContinuation(setter)));
            }
        }

        internal sealed partial class StateEqualityGuard : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public PackageCacheModuleAgentState newState;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StateEqualityGuard(PackageCacheModuleAgent @this, PackageCacheModuleAgentState newState)
            {
                this.@this = @this;
                this.newState = newState;
            }

            /// <summary>
            /// First step of a state change. It compares the current state with the requested one
            /// by structural equality and does nothing when they match, so asking for the same
            /// state again (for example Ready while Ready) does not notify, log or touch the
            /// completion.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                PackageCacheModuleAgentState oldState = this.@this.state;
                if (!oldState.Equals(newState, LanguagePrimitives.GenericEqualityComparer))
                {
                    // The terminal check runs only for a real change. Requesting Stopped while
                    // already Stopped is therefore a silent no-op, while requesting Ready while
                    // Stopped throws.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>((Activity)null, new TerminalStateLogger(this.@this, newState, oldState));
                }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Immediate unit success that follows the ProcessingPackage update in
        /// ProcessingStatusUpdater.
        /// </summary>
        internal sealed class ZeroReturn : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal static readonly ZeroReturn Completed = new ZeroReturn();

            internal ZeroReturn()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }
        }

        /// <summary>
        /// Singleton continuation returning ZeroReturn's async.
        /// </summary>
        internal sealed class ZeroFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal static readonly ZeroFactory Instance = new ZeroFactory();

            internal ZeroFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(ZeroReturn.Completed);
            }
        }

        /// <summary>
        /// Chains the ProcessingPackage state update to ZeroFactory.
        /// </summary>
        internal sealed class ZeroBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal ZeroBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class ProcessingStatusUpdater : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public PackageCachingStatus status;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ProcessingStatusUpdater(PackageCacheModuleAgent @this, PackageCachingStatus status)
            {
                this.@this = @this;
                this.status = status;
            }

            /// <summary>
            /// Publishes the latest caching status as a ProcessingPackage state through the normal
            /// state update. An identical status repeated is dropped by the equality guard, and any
            /// status arriving after Failed or Stopped hits the terminal check.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> update = this.@this.updateWorkStateAsync(PackageCacheModuleAgentState.NewProcessingPackage(status));
                return AsyncPrimitives.MakeAsync<Unit>(new ZeroBindStep(update, ZeroFactory.Instance));
            }
        }

        /// <summary>
        /// Returns the prepared status update regardless of its unit input.
        /// </summary>
        internal sealed class ProcessingStatusContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation2;

            internal ProcessingStatusContinuation(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Sequences the empty progress step with the status update.
        /// </summary>
        internal sealed class ProcessingStatusBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal ProcessingStatusBindStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        internal sealed partial class PackageProgressHandler : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public PackageCachingStatus status;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PackageProgressHandler(PackageCacheModuleAgent @this, PackageCachingStatus status)
            {
                this.@this = @this;
                this.status = status;
            }

            /// <summary>
            /// Records progress counters before publishing the status as the state.
            /// ExtractingPackageFile replaces the extraction progress with its second item,
            /// PartitioningSymbolFile sets symbol progress to that status's second item, and a
            /// status with tag 10 marks extraction progress completed and also marks symbol
            /// progress completed when one exists. Other statuses leave both counters unchanged.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                if (status.IsExtractingPackageFile)
                {
                    PackageCachingStatus.ExtractingPackageFile extracting = (PackageCachingStatus.ExtractingPackageFile)status;
                    this.@this.packageExtractionProgress = extracting.Item2;
                }
                else if (status.IsPartitioningSymbolFile)
                {
                    PackageCachingStatus.PartitioningSymbolFile partitioning = (PackageCachingStatus.PartitioningSymbolFile)status;
                    this.@this.symbolPartitionProgress = FSharpValueOption<ProgressIndex>.NewValueSome(partitioning.Item2);
                }
                else if (status.Tag == 10)
                {
                    this.@this.packageExtractionProgress = this.@this.packageExtractionProgress.Completed;
                    FSharpValueOption<ProgressIndex> symbolProgress = this.@this.symbolPartitionProgress;
                    // Symbol progress may never have been reported; ValueNone stays ValueNone
                    // rather than becoming a completed value.
                    this.@this.symbolPartitionProgress = symbolProgress.IsSome
                        ? FSharpValueOption<ProgressIndex>.NewValueSome(symbolProgress.Item.Completed)
                        : FSharpValueOption<ProgressIndex>.ValueNone;
                }
                // Counters are updated synchronously above; the state update is then deferred
                // behind an empty first step.
                FSharpAsync<Unit> progress = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                FSharpAsync<Unit> update = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ProcessingStatusUpdater(this.@this, status));
                return AsyncPrimitives.MakeAsync<Unit>(new ProcessingStatusBindStep(progress, new ProcessingStatusContinuation(update)));
            }
        }

        internal sealed partial class PackageProgressForwarder : FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PackageProgressForwarder(PackageCacheModuleAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Progress callback given to OpenPackageAsync. Like ExtractionProgressForwarder and
            /// SymbolProgressForwarder, it sends each status to handlePackageProgressAsync, so
            /// opening, extraction and symbol partitioning all feed the same counters and state.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(PackageCachingStatus status)
            {
                return this.@this.handlePackageProgressAsync(status);
            }
        }

        /// <summary>
        /// Immediate unit success that follows the OpenPackageError failure update.
        /// </summary>
        internal sealed class SucceededAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal static readonly SucceededAsync Completed = new SucceededAsync();

            internal SucceededAsync()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }
        }

        /// <summary>
        /// Singleton continuation returning SucceededAsync's async.
        /// </summary>
        internal sealed class SucceededEmptyFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal static readonly SucceededEmptyFactory Instance = new SucceededEmptyFactory();

            internal SucceededEmptyFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(SucceededAsync.Completed);
            }
        }

        /// <summary>
        /// Chains the open-failure state update to SucceededEmptyFactory.
        /// </summary>
        internal sealed class OpenFailureBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal OpenFailureBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class ExtractionProgressForwarder : FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExtractionProgressForwarder(PackageCacheModuleAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Progress callback given to ExtractPackageArchiveAsync; it forwards each status to
            /// handlePackageProgressAsync.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(PackageCachingStatus status)
            {
                return this.@this.handlePackageProgressAsync(status);
            }
        }

        internal sealed partial class SymbolProgressForwarder : FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SymbolProgressForwarder(PackageCacheModuleAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Progress callback carried in CommitOptions for the commit step; it forwards each
            /// status to handlePackageProgressAsync.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(PackageCachingStatus status)
            {
                return this.@this.handlePackageProgressAsync(status);
            }
        }

        /// <summary>
        /// Immediate unit success that follows the commit failure update in CommitResultHandler.
        /// </summary>
        internal sealed class SucceededEmptyReturn : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal static readonly SucceededEmptyReturn Completed = new SucceededEmptyReturn();

            internal SucceededEmptyReturn()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }
        }

        /// <summary>
        /// Singleton continuation returning SucceededEmptyReturn's async.
        /// </summary>
        internal sealed class EmptyAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal static readonly EmptyAsyncFactory Instance = new EmptyAsyncFactory();

            internal EmptyAsyncFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(SucceededEmptyReturn.Completed);
            }
        }

        /// <summary>
        /// Chains the PackageCommitError failure update to EmptyAsyncFactory.
        /// </summary>
        internal sealed class CommitErrorBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal CommitErrorBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed class ProcessDirectoryPoster : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;

            internal ProcessDirectoryPoster(FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox)
            {
                this.inbox = inbox;
            }

            /// <summary>
            /// Last step of a successful package run: it posts ProcessDirectory so the message loop
            /// loads the commit file that was just written. Package work runs as a separate task,
            /// so this post is what links it back into the mailbox.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                inbox.Post(PackageCacheModuleAgentMessage.ProcessDirectory);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Returns the prepared post step regardless of its unit input.
        /// </summary>
        internal sealed class PostContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation2;

            internal PostContinuation(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Sequences the empty step after logging with the ProcessDirectory post.
        /// </summary>
        internal sealed class PackageCommitBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal PackageCommitBindStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        internal sealed partial class CommitResultHandler : FSharpFunc<bool, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public IFileAccessor packageAccessor;
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;
            /// <summary>
            /// Only chooses which debug message is written after a successful commit.
            /// </summary>
            public bool allowCode;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CommitResultHandler(PackageCacheModuleAgent @this, IFileAccessor packageAccessor, FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox, bool allowCode)
            {
                this.@this = @this;
                this.packageAccessor = packageAccessor;
                this.inbox = inbox;
                this.allowCode = allowCode;
            }

            /// <summary>
            /// Reacts to the boolean returned by the commit step. False becomes a
            /// PackageCommitError failure with a generic exception, because the boolean carries no
            /// cause. True logs which variant was cached and then posts ProcessDirectory.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(bool commitOk)
            {
                if (!commitOk)
                {
                    PackageCacheModuleAgentFailure failure = PackageCacheModuleAgentFailure.NewPackageCommitError(new Exception("Package commit error."));
                    FSharpAsync<Unit> failed = this.@this.updateWorkStateAsync(PackageCacheModuleAgentState.NewFailed(failure));
                    return AsyncPrimitives.MakeAsync<Unit>(new CommitErrorBindStep(failed, EmptyAsyncFactory.Instance));
                }
                FilePath path = packageAccessor.Path;
                if (allowCode)
                {
                    this.@this.options.Logger.Debug<string, string>("{agent:l} cached package file {package}.", this.@this.agentDescriptor, path.Name);
                }
                else
                {
                    this.@this.options.Logger.Debug<string, string>("{agent:l} cached package file (with ShowMyCode=false) {package}.", this.@this.agentDescriptor, path.Name);
                }
                FSharpAsync<Unit> logged = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                FSharpAsync<Unit> post = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ProcessDirectoryPoster(inbox));
                return AsyncPrimitives.MakeAsync<Unit>(new PackageCommitBindStep(logged, new PostContinuation(post)));
            }
        }

        /// <summary>
        /// Binds the commit step's boolean result to CommitResultHandler.
        /// </summary>
        internal sealed class CommitBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<bool> computation;
            public FSharpFunc<bool, FSharpAsync<Unit>> binder;

            internal CommitBindStep(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, bool>(ctxt, computation, binder);
            }
        }

        internal sealed partial class CommitPackageCacheHandler : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public IFileAccessor packageAccessor;
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;
            public PackageSignature signature;
            public ZipArchive packageArchive;
            public bool allowCode;
            /// <summary>
            /// Directory form of LocalPath; its Path is the cache directory handed to the commit.
            /// </summary>
            public FileName specificPackageCacheDir;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CommitPackageCacheHandler(PackageCacheModuleAgent @this, IFileAccessor packageAccessor, FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox, PackageSignature signature, ZipArchive packageArchive, bool allowCode, FileName specificPackageCacheDir)
            {
                this.@this = @this;
                this.packageAccessor = packageAccessor;
                this.inbox = inbox;
                this.signature = signature;
                this.packageArchive = packageArchive;
                this.allowCode = allowCode;
                this.specificPackageCacheDir = specificPackageCacheDir;
            }

            /// <summary>
            /// Runs after extraction. It gathers the product version, file provider, cache
            /// directory, package length, last write time, signature, archive entry count, module,
            /// symbol progress callback and logger into CommitOptions, then calls
            /// CommitSpecificPackageCacheAsync.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FilePath path = packageAccessor.Path;
                this.@this.options.Logger.Debug<string, string>("{agent:l} writing package cache commit file for package file {package}...", this.@this.agentDescriptor, path.Name);
                // The entry count is read from the archive that the Using in
                // OpenArchiveResultHandler still holds open, so this step has to run inside that
                // scope.
                int entryCount = packageArchive.Entries.Count;
                Version productVersion = PrismEnv.FullProductVersion;
                IFileProvider fileProvider = this.@this.options.FileProvider;
                FilePath cacheDir = specificPackageCacheDir.Path;
                long packageLength = packageAccessor.Length;
                FSharpOption<FileInfo> info = packageAccessor.Info;
                // Info is an F# option, where null is None. In that case the fixed fallback
                // timestamp below is recorded instead.
                FSharpOption<DateTimeOffset> lastWrite = info != null ? FSharpOption<DateTimeOffset>.Some(info.Value.LastWrite) : null;
                // Fallback last-write value used only when the accessor reports no file info, so
                // the commit always gets a timestamp.
                DateTimeOffset defaultLastWrite = new DateTimeOffset(new DateTime(2000, 1, 1));
                DateTimeOffset packageLastWrite = lastWrite != null ? lastWrite.Value : defaultLastWrite;
                CommitOptions commitOptions = new CommitOptions(productVersion, fileProvider, cacheDir, packageLength, packageLastWrite, signature, entryCount, this.@this.options.Module, new SymbolProgressForwarder(this.@this), this.@this.options.Logger);
                FSharpAsync<bool> commit = Packages.CommitSpecificPackageCacheAsync(commitOptions);
                return AsyncPrimitives.MakeAsync<Unit>(new CommitBindStep(commit, new CommitResultHandler(this.@this, packageAccessor, inbox, allowCode)));
            }
        }

        /// <summary>
        /// Sequences extraction with CommitPackageCacheHandler.
        /// </summary>
        internal sealed class ExtractBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal ExtractBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class ExtractPackageHandler : FSharpFunc<ZipArchive, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public IFileAccessor packageAccessor;
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;
            public PackageSignature signature;
            public ZipArchive packageArchive;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExtractPackageHandler(PackageCacheModuleAgent @this, IFileAccessor packageAccessor, FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox, PackageSignature signature, ZipArchive packageArchive)
            {
                this.@this = @this;
                this.packageAccessor = packageAccessor;
                this.inbox = inbox;
                this.signature = signature;
                this.packageArchive = packageArchive;
            }

            /// <summary>
            /// Takes allowCode from the module's dependency-propagation setting and extracts the
            /// archive held in packageArchive into LocalPath, with progress sent to
            /// ExtractionProgressForwarder. It then continues with CommitPackageCacheHandler,
            /// passing the same flag and the directory form of LocalPath.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(ZipArchive archive)
            {
                // This one value is captured for extraction and for the later log choice, so both
                // steps use the same setting.
                bool allowCode = ModuleExtensions.ShouldPropagateDependencies(this.@this.options.Module);
                FileName specificPackageCacheDir = FileName.NewDirectory(this.@this.options.LocalPath);
                FilePath path = packageAccessor.Path;
                this.@this.options.Logger.Debug<string, string>("{agent:l} extracting package contents for package file {package}.", this.@this.agentDescriptor, path.Name);
                FSharpAsync<Unit> extraction = Packages.ExtractPackageArchiveAsync(packageArchive, this.@this.options.FileProvider, this.@this.options.LocalPath, allowCode, new ExtractionProgressForwarder(this.@this), this.@this.options.Logger);
                FSharpFunc<Unit, FSharpAsync<Unit>> commit = new CommitPackageCacheHandler(this.@this, packageAccessor, inbox, signature, packageArchive, allowCode, specificPackageCacheDir);
                return AsyncPrimitives.MakeAsync<Unit>(new ExtractBindStep(extraction, commit));
            }
        }

        internal sealed partial class OpenArchiveResultHandler : FSharpFunc<FSharpResult<ZipArchive, Exception>, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public IFileAccessor packageAccessor;
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;
            public PackageSignature signature;

            internal OpenArchiveResultHandler(PackageCacheModuleAgent @this, IFileAccessor packageAccessor, FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox, PackageSignature signature)
            {
                this.@this = @this;
                this.packageAccessor = packageAccessor;
                this.inbox = inbox;
                this.signature = signature;
            }

            /// <summary>
            /// Branches on the result of opening the archive. An error is logged and becomes an
            /// OpenPackageError failure. A success keeps the archive under Using for the whole
            /// extract-and-commit chain, so it is disposed when that chain ends or throws.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpResult<ZipArchive, Exception> archiveResult)
            {
                if (archiveResult.IsError)
                {
                    Exception error = archiveResult.ErrorValue;
                    FilePath failedPath = packageAccessor.Path;
                    ILoggerExtensions.LogError(this.@this.options.Logger, error, "{agent:l} failed opening package zip archive for package file {package}...", new object[] { this.@this.agentDescriptor, failedPath.Name });
                    FSharpAsync<Unit> failed = this.@this.updateWorkStateAsync(PackageCacheModuleAgentState.NewFailed(PackageCacheModuleAgentFailure.NewOpenPackageError(error)));
                    return AsyncPrimitives.MakeAsync<Unit>(new OpenFailureBindStep(failed, SucceededEmptyFactory.Instance));
                }
                ZipArchive packageArchive = archiveResult.ResultValue;
                FilePath path = packageAccessor.Path;
                this.@this.options.Logger.Debug<string, string>("{agent:l} opened package {package}...", this.@this.agentDescriptor, path.Name);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<ZipArchive, Unit>(packageArchive, new ExtractPackageHandler(this.@this, packageAccessor, inbox, signature, packageArchive));
            }
        }

        /// <summary>
        /// Binds the archive open Result to OpenArchiveResultHandler.
        /// </summary>
        internal sealed class OpenArchiveBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpResult<ZipArchive, Exception>> computation;
            public FSharpFunc<FSharpResult<ZipArchive, Exception>, FSharpAsync<Unit>> binder;

            internal OpenArchiveBindStep(FSharpAsync<FSharpResult<ZipArchive, Exception>> computation, FSharpFunc<FSharpResult<ZipArchive, Exception>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, FSharpResult<ZipArchive, Exception>>(ctxt, computation, binder);
            }
        }

        internal sealed partial class PackageStreamOpener : FSharpFunc<System.IO.Stream, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public IFileAccessor packageAccessor;
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;
            public PackageSignature signature;

            /// <summary>
            /// Receives a stream for the package file and asks OpenPackageAsync for a zip archive,
            /// with progress sent to the agent. It then passes the Result to
            /// OpenArchiveResultHandler, which holds the accessor, inbox and signature the later
            /// steps need.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(System.IO.Stream packageStream)
            {
                FilePath path = packageAccessor.Path;
                this.@this.options.Logger.Verbose<string, string>("{agent:l} opening package zip archive for package {package}...", this.@this.agentDescriptor, path.Name);
                FSharpAsync<FSharpResult<ZipArchive, Exception>> packageArchiveResult = Packages.OpenPackageAsync(packageStream, new PackageProgressForwarder(this.@this));
                FSharpFunc<FSharpResult<ZipArchive, Exception>, FSharpAsync<Unit>> handler = new OpenArchiveResultHandler(this.@this, packageAccessor, inbox, signature);
                return AsyncPrimitives.MakeAsync<Unit>(new OpenArchiveBindStep(packageArchiveResult, handler));
            }
        }

        /// <summary>
        /// Immediate unit success that follows the Unknown failure update in
        /// HandleUnknownErrorAsync.
        /// </summary>
        internal sealed class EmptyReturn : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal static readonly EmptyReturn Completed = new EmptyReturn();

            internal EmptyReturn()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }
        }

        /// <summary>
        /// Singleton continuation returning EmptyReturn's async.
        /// </summary>
        internal sealed class EmptyFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal static readonly EmptyFactory Instance = new EmptyFactory();

            internal EmptyFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(EmptyReturn.Completed);
            }
        }

        /// <summary>
        /// Chains the Failed update in HandleUnknownErrorAsync to EmptyFactory.
        /// </summary>
        internal sealed class EmptyBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal EmptyBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class OpenFailureHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            public PackageCacheModuleAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal OpenFailureHandler(PackageCacheModuleAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Catch clause for the whole package run. It always returns Some, so each exception
            /// that reaches it ends in Failed with an Unknown failure through
            /// HandleUnknownErrorAsync.
            /// </summary>
            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x)
            {
                return FSharpOption<FSharpAsync<Unit>>.Some(HandleUnknownErrorAsync(this.@this, x));
            }
        }

        internal sealed partial class ProcessPackageTryWith : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public PackageCacheModuleAgent @this;
            public FSharpAsync<Unit> computation;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ProcessPackageTryWith(PackageCacheModuleAgent @this, FSharpAsync<Unit> computation)
            {
                this.@this = @this;
                this.computation = computation;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Applies that try/with around the delayed package body.
                return AsyncPrimitives.TryWith<Unit>(ctxt, computation, new OpenFailureHandler(this.@this));
            }
        }

        internal sealed partial class ProcessPackageActivityStarter : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public IFileAccessor packageAccessor;
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ProcessPackageActivityStarter(PackageCacheModuleAgent @this, IFileAccessor packageAccessor, FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox)
            {
                this.@this = @this;
                this.packageAccessor = packageAccessor;
                this.inbox = inbox;
            }

            /// <summary>
            /// Defers ProcessPackageBody with Delay, so exceptions thrown while it starts as well
            /// as while it runs reach OpenFailureHandler instead of escaping the background task.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                FSharpAsync<Unit> processing = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ProcessPackageBody(this.@this, packageAccessor, inbox));
                return AsyncPrimitives.MakeAsync<Unit>(new ProcessPackageTryWith(this.@this, processing));
            }
        }

        internal sealed partial class ProcessPackageWorker : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public IFileAccessor packageAccessor;
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ProcessPackageWorker(PackageCacheModuleAgent @this, IFileAccessor packageAccessor, FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox)
            {
                this.@this = @this;
                this.packageAccessor = packageAccessor;
                this.inbox = inbox;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Opens a PackageCacheModuleAgent.ProcessPackage activity around the whole guarded
                // package run; Using disposes it when that run finishes.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("PackageCacheModuleAgent.ProcessPackage", ActivityKind.Internal), new ProcessPackageActivityStarter(this.@this, packageAccessor, inbox));
            }
        }
    }
}
