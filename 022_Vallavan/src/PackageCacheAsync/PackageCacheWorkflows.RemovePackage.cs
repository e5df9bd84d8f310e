/*
 * Wipes package agents out of a PackageCacheAgent using chained F# async continuation objects. One
 * package: PackageActivityStarter delays WipePackagePathWorkflow inside a try-with whose handler
 * passes the exception, reply channel, path and Activity to ReportWipeCleanPackageFailure. All
 * packages: ErrorCollector loops over packageAgentsByFilePath and, for each entry, runs
 * StopPackageAgentAsync, RemovePackageAgentAsync and WipedCleanPackageNotifier, joined by
 * AsyncPrimitives.Bind. Each entry has its own try-with that adds failures to one shared
 * List<Exception> through RecordWipeCleanPackageError, so one failing agent does not stop the
 * loop. The other classes are small binders and continuations that finish with unit.
 */
using Vallavan;
using Vallavan.Workspace;
using Vallavan.FileSystem;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Diagnostics;

namespace PackageCacheAsync
{
    internal static partial class PackageCacheWorkflows
    {
        /// <summary>
        /// Continuation that ends an async immediately with the unit result. F# represents unit as
        /// null at runtime, so Success(ctxt, null) is a successful completion carrying ().
        /// </summary>
        [global::System.Serializable]
        internal sealed class CompleteWithUnitContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CompleteWithUnitContinuation()
            {
            }

            /// <summary>
            /// Does no work and has no failure path. Whoever runs this continuation goes straight
            /// to its success step.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                // Calls the success continuation held in ctxt. Control returns to whatever step
                // was waiting on this async.
                return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>.Success(ctxt, null);
            }

            /// <summary>
            /// One shared instance covers every use, because the class holds no fields.
            /// </summary>
            internal static readonly global::PackageCacheAsync.PackageCacheWorkflows.CompleteWithUnitContinuation CompletedUnitInstance = new global::PackageCacheAsync.PackageCacheWorkflows.CompleteWithUnitContinuation();
        }


        /// <summary>
        /// Function from unit to an async that completes immediately. It fits as the binder after a
        /// step whose value is not needed.
        /// </summary>
        [global::System.Serializable]
        internal sealed class EventTriggerContinuationHolder : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EventTriggerContinuationHolder()
            {
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                // The returned async wraps the shared completing continuation, so starting it only
                // signals success with ().
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>)global::PackageCacheAsync.PackageCacheWorkflows.CompleteWithUnitContinuation.CompletedUnitInstance);
            }

            /// <summary>
            /// Shared instance, since the function has no captured state.
            /// </summary>
            internal static readonly global::PackageCacheAsync.PackageCacheWorkflows.EventTriggerContinuationHolder UnitToCompletedAsyncInstance = new global::PackageCacheAsync.PackageCacheWorkflows.EventTriggerContinuationHolder();
        }


        /// <summary>
        /// Sequences two unit asyncs. It runs computation and, once that succeeds, calls binder
        /// with its () result to get the async that runs next.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindComputationContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// First step of the pair; binder is not called until this finishes successfully.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;

            /// <summary>
            /// Produces the second step from the first step's unit result.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindComputationContinuation(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                // Bind starts computation under ctxt. If computation raises, binder is skipped and
                // the exception goes to ctxt's exception continuation, where any enclosing
                // try-with handler receives it.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Exception handler for the single-package wipe. It turns every exception into Some, so
        /// the surrounding try-with never rethrows. The handler async is built from the four
        /// captured values plus the exception.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PackageErrorFilter : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Exception, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>>
        {
            /// <summary>
            /// Package cache the failed wipe belonged to, passed through to the failure handler.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Workspace.PackageCacheAgent @this;

            /// <summary>
            /// Reply channel of the request. It is handed to the failure handler with the
            /// exception; its FSharpResult type carries an Exception in the error case.
            /// </summary>
            public global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, global::System.Exception>> replyChannel;

            /// <summary>
            /// Path of the package being wiped, forwarded unchanged to the handler.
            /// </summary>
            public global::Vallavan.FileSystem.FilePath packagePath;

            /// <summary>
            /// Diagnostics Activity of the request, forwarded unchanged to the handler.
            /// </summary>
            public global::System.Diagnostics.Activity handleActivity;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PackageErrorFilter(global::Vallavan.Workspace.PackageCacheAgent @this, global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, global::System.Exception>> replyChannel, global::Vallavan.FileSystem.FilePath packagePath, global::System.Diagnostics.Activity handleActivity)
            {
                this.@this = @this;
                this.replyChannel = replyChannel;
                this.packagePath = packagePath;
                this.handleActivity = handleActivity;
            }

            /// <summary>
            /// Called by TryWith only when the guarded computation raises. x is the raised
            /// exception.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> Invoke(global::System.Exception x)
            {
                // Returning Some marks the exception as handled. The async from
                // ReportWipeCleanPackageFailure then runs and its result becomes the result of the
                // whole try-with.
                return FSharpOption<FSharpAsync<Unit>>.Some(ReportWipeCleanPackageFailure(this.@this, this.replyChannel, this.packagePath, this.handleActivity, x));
            }
        }


        /// <summary>
        /// Runs the delayed single-package wipe inside a try-with, with PackageErrorFilter as
        /// handler. It carries the same four values the handler needs, plus the guarded
        /// computation.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PackageTryWithAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Workspace.PackageCacheAgent @this;

            public global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, global::System.Exception>> replyChannel;

            public global::Vallavan.FileSystem.FilePath packagePath;

            public global::System.Diagnostics.Activity handleActivity;

            /// <summary>
            /// The delayed wipe workflow. Because it is delayed, code that throws while it starts
            /// is still inside this try-with.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PackageTryWithAsync(global::Vallavan.Workspace.PackageCacheAgent @this, global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, global::System.Exception>> replyChannel, global::Vallavan.FileSystem.FilePath packagePath, global::System.Diagnostics.Activity handleActivity, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation)
            {
                this.@this = @this;
                this.replyChannel = replyChannel;
                this.packagePath = packagePath;
                this.handleActivity = handleActivity;
                this.computation = computation;
            }

            /// <summary>
            /// Runs when the async made from this object is started with ctxt.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                // A new filter is created on each run, holding the same references. TryWith calls
                // it only if computation raises, and runs the async it returns in place of the
                // failed computation.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.TryWith<global::Microsoft.FSharp.Core.Unit>(ctxt, computation, (global::Microsoft.FSharp.Core.FSharpFunc<global::System.Exception, FSharpOption<FSharpAsync<Unit>>>)new global::PackageCacheAsync.PackageCacheWorkflows.PackageErrorFilter(@this, replyChannel, packagePath, handleActivity));
            }
        }


        /// <summary>
        /// Entry point for wiping one package. Given the request's Activity, it returns an async
        /// that runs WipePackagePathWorkflow guarded by PackageErrorFilter. Nothing runs until the
        /// caller starts the returned async.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PackageActivityStarter : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Diagnostics.Activity, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Workspace.PackageCacheAgent @this;

            public global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, global::System.Exception>> replyChannel;

            public global::Vallavan.FileSystem.FilePath packagePath;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PackageActivityStarter(global::Vallavan.Workspace.PackageCacheAgent @this, global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, global::System.Exception>> replyChannel, global::Vallavan.FileSystem.FilePath packagePath)
            {
                this.@this = @this;
                this.replyChannel = replyChannel;
                this.packagePath = packagePath;
            }

            /// <summary>
            /// handleActivity is the only value supplied per call; the agent, reply channel and
            /// path were captured at construction.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::System.Diagnostics.Activity handleActivity)
            {
                // Delay defers WipePackagePathWorkflow's body until the async is started. Its side
                // effects therefore happen under the try-with built on the next line, and again on
                // each start.
                FSharpAsync<Unit> func = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new WipePackagePathWorkflow(@this, replyChannel, packagePath));
                // The activity goes only to the error-handling wrapper. The wipe workflow itself
                // receives just the agent, reply channel and path.
                return AsyncPrimitives.MakeAsync<Unit>(new PackageTryWithAsync(@this, replyChannel, packagePath, handleActivity, func));
            }
        }


        /// <summary>
        /// Behaves the same as CompleteWithUnitContinuation: it ends the async at once with (), and
        /// EmptyUnitToAsync builds its async from this.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CompletedUnitContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CompletedUnitContinuation()
            {
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                // Passes null, the runtime form of unit, to the success continuation.
                return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>.Success(ctxt, null);
            }

            /// <summary>
            /// Shared instance, since the class is stateless.
            /// </summary>
            internal static readonly global::PackageCacheAsync.PackageCacheWorkflows.CompletedUnitContinuation CompletedUnitContinuationInstance = new global::PackageCacheAsync.PackageCacheWorkflows.CompletedUnitContinuation();
        }


        /// <summary>
        /// Binder that ignores its unit argument and returns an async that completes immediately.
        /// Placed after the event trigger, it ends that chain without adding work.
        /// </summary>
        [global::System.Serializable]
        internal sealed class EmptyUnitToAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EmptyUnitToAsync()
            {
            }

            /// <summary>
            /// unitVar is the () result of the preceding step. It carries nothing and is not read.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                // Wraps the shared CompletedUnitContinuation instance, so no allocation beyond the
                // async itself is needed per call.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>)global::PackageCacheAsync.PackageCacheWorkflows.CompletedUnitContinuation.CompletedUnitContinuationInstance);
            }

            /// <summary>
            /// Shared binder instance used by WipedCleanPackageNotifier.
            /// </summary>
            internal static readonly global::PackageCacheAsync.PackageCacheWorkflows.EmptyUnitToAsync EmptyUnitToAsyncInstance = new global::PackageCacheAsync.PackageCacheWorkflows.EmptyUnitToAsync();
        }


        /// <summary>
        /// Runs the event-trigger async and then the empty binder. The chain completes with () once
        /// every handler reached by TriggerAsync has finished.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindEmptyContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindEmptyContinuation(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Runs when the notifier's async is started.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                // If the trigger raises, the empty binder is skipped and the exception reaches the
                // per-agent try-with.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
            }
        }


        /// <summary>
        /// Last step for one agent, run only after its directory removal has completed. It logs the
        /// wipe and raises the WipedCleanPackage event.
        /// </summary>
        [global::System.Serializable]
        internal sealed class WipedCleanPackageNotifier : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Workspace.PackageCacheAgent @this;

            /// <summary>
            /// Key the agent was stored under in packageAgentsByFilePath. Only its Name is used
            /// here, for the log message.
            /// </summary>
            public global::Vallavan.FileSystem.FilePath key;

            /// <summary>
            /// The agent that was stopped; its LocalPath is what the event reports.
            /// </summary>
            public global::Vallavan.Workspace.IPackageCacheModuleAgent agent;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal WipedCleanPackageNotifier(global::Vallavan.Workspace.PackageCacheAgent @this, global::Vallavan.FileSystem.FilePath key, global::Vallavan.Workspace.IPackageCacheModuleAgent agent)
            {
                this.@this = @this;
                this.key = key;
                this.agent = agent;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                // Logs before the event is raised, so the message is written even if an event
                // handler later fails. The :l format writes agentDescriptor without quotes, and
                // key.Name fills {path}.
                @this.Options.Logger.Information<string, string>("{agent:l} wiped clean package {path}.", @this.agentDescriptor, key.Name);
                // TriggerAsync only builds an async here; handlers run when the bind below starts
                // it. The event carries agent.LocalPath rather than key.
                FSharpAsync<Unit> func = @this.onEvent.TriggerAsync(PackageCacheAgentEvent.NewWipedCleanPackage(agent.LocalPath), null);
                FSharpFunc<Unit, FSharpAsync<Unit>> func2 = EmptyUnitToAsync.EmptyUnitToAsyncInstance;
                // Binding to the empty binder ends this step with () after the trigger finishes.
                return AsyncPrimitives.MakeAsync<Unit>(new BindEmptyContinuation(func, func2));
            }
        }


        /// <summary>
        /// Runs the agent directory removal, then the notifier. The log entry and event therefore
        /// happen only after removeAgentDirectory succeeds.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindWipedCleanContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindWipedCleanContinuation(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Starts the removal step under ctxt.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                // A failure in the directory removal skips the notifier, so no WipedCleanPackage
                // event is raised for that agent.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
            }
        }


        /// <summary>
        /// Third step for one agent, run after StopAsync completes. It drops the agent from the
        /// table, removes its directory, then chains the notifier.
        /// </summary>
        [global::System.Serializable]
        internal sealed class RemovePackageAgentAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Workspace.PackageCacheAgent @this;

            public global::Vallavan.FileSystem.FilePath key;

            public global::Vallavan.Workspace.IPackageCacheModuleAgent agent;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal RemovePackageAgentAsync(global::Vallavan.Workspace.PackageCacheAgent @this, global::Vallavan.FileSystem.FilePath key, global::Vallavan.Workspace.IPackageCacheModuleAgent agent)
            {
                this.@this = @this;
                this.key = key;
                this.agent = agent;
            }

            /// <summary>
            /// unitVar is the () result of StopAsync.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                // The field is reassigned with Remove's result, so later readers of
                // packageAgentsByFilePath no longer find key. This happens before the directory
                // removal, so the entry is gone even if that removal fails.
                @this.packageAgentsByFilePath = @this.packageAgentsByFilePath.Remove(key);
                // removeAgentDirectory returns an async; nothing on disk changes until the bind
                // below starts it.
                FSharpAsync<Unit> func2 = @this.removeAgentDirectory(key);
                // The notifier needs key only for logging and agent for the event path.
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new WipedCleanPackageNotifier(@this, key, agent);

                // The returned async runs the directory removal first and the notifier second.
                return AsyncPrimitives.MakeAsync<Unit>(new BindWipedCleanContinuation(func2, binder));
            }
        }


        /// <summary>
        /// Runs the agent's StopAsync, then RemovePackageAgentAsync. If stopping fails, the table
        /// entry and directory are left in place and the exception goes to the per-agent handler.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindRemoveContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindRemoveContinuation(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Starts the stop step under ctxt.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
            }
        }


        /// <summary>
        /// First step for one agent, run only when its delayed async starts. It removes the agent's
        /// commit file, then stops the agent.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StopPackageAgentAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Workspace.PackageCacheAgent @this;

            public global::Vallavan.FileSystem.FilePath key;

            public global::Vallavan.Workspace.IPackageCacheModuleAgent agent;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StopPackageAgentAsync(global::Vallavan.Workspace.PackageCacheAgent @this, global::Vallavan.FileSystem.FilePath key, global::Vallavan.Workspace.IPackageCacheModuleAgent agent)
            {
                this.@this = @this;
                this.key = key;
                this.agent = agent;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                // Runs synchronously at the start of the step, before the agent is stopped.
                // Because the step is delayed inside the per-agent try-with, an exception here is
                // collected instead of ending the loop.
                @this.removeAgentCommitFile(key);
                // StopAsync is reached through IProcessAgent<PackageCommit>. The cast goes through
                // object, so an agent that does not implement that interface throws
                // InvalidCastException, and the per-agent handler catches it.
                FSharpAsync<Unit> func = ((IProcessAgent<PackageCommit>)(object)agent).StopAsync();
                // Removal from the table waits until StopAsync has completed.
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new RemovePackageAgentAsync(@this, key, agent);
                return AsyncPrimitives.MakeAsync<Unit>(new BindRemoveContinuation(func, binder));
            }
        }


        /// <summary>
        /// Handler for one agent's failure during the all-packages wipe. Every exception maps to
        /// Some, so the For loop continues with the next entry.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CollectAgentErrorFilter : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Exception, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Workspace.PackageCacheAgent @this;

            /// <summary>
            /// The error list is shared by all entries of one loop and by ErrorCollector; each
            /// handler call appends to the same instance.
            /// </summary>
            public global::System.Collections.Generic.List<global::System.Exception> errors;

            /// <summary>
            /// The agent whose chain failed, passed to the handler with the exception.
            /// </summary>
            public global::Vallavan.Workspace.IPackageCacheModuleAgent agent;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CollectAgentErrorFilter(global::Vallavan.Workspace.PackageCacheAgent @this, global::System.Collections.Generic.List<global::System.Exception> errors, global::Vallavan.Workspace.IPackageCacheModuleAgent agent)
            {
                this.@this = @this;
                this.errors = errors;
                this.agent = agent;
            }

            public override global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> Invoke(global::System.Exception x)
            {
                // RecordWipeCleanPackageError receives the shared list, the agent and the
                // exception. Its async replaces the failed chain, so the loop moves on.
                return FSharpOption<FSharpAsync<Unit>>.Some(RecordWipeCleanPackageError(this.@this, this.errors, this.agent, x));
            }
        }


        /// <summary>
        /// Runs one agent's delayed stop, remove and notify chain under a try-with whose handler is
        /// CollectAgentErrorFilter.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CollectAgentErrorsTryWith : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Workspace.PackageCacheAgent @this;

            public global::System.Collections.Generic.List<global::System.Exception> errors;

            public global::Vallavan.Workspace.IPackageCacheModuleAgent agent;

            /// <summary>
            /// The delayed StopPackageAgentAsync chain for one agent.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CollectAgentErrorsTryWith(global::Vallavan.Workspace.PackageCacheAgent @this, global::System.Collections.Generic.List<global::System.Exception> errors, global::Vallavan.Workspace.IPackageCacheModuleAgent agent, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation)
            {
                this.@this = @this;
                this.errors = errors;
                this.agent = agent;
                this.computation = computation;
            }

            /// <summary>
            /// Each start builds a new filter holding the same shared error list.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                // TryWith calls the filter only when the chain raises; a successful chain
                // completes with () and the list is left unchanged.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.TryWith<global::Microsoft.FSharp.Core.Unit>(ctxt, computation, (global::Microsoft.FSharp.Core.FSharpFunc<global::System.Exception, FSharpOption<FSharpAsync<Unit>>>)new global::PackageCacheAsync.PackageCacheWorkflows.CollectAgentErrorFilter(@this, errors, agent));
            }
        }


        /// <summary>
        /// Loop body of ErrorCollector. It turns one table entry into a guarded async for that
        /// agent.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ShutdownAgentEntryAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Generic.KeyValuePair<global::Vallavan.FileSystem.FilePath, global::Vallavan.Workspace.IPackageCacheModuleAgent>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Workspace.PackageCacheAgent @this;

            /// <summary>
            /// List shared across the whole loop, handed to every entry's handler.
            /// </summary>
            public global::System.Collections.Generic.List<global::System.Exception> errors;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ShutdownAgentEntryAsync(global::Vallavan.Workspace.PackageCacheAgent @this, global::System.Collections.Generic.List<global::System.Exception> errors)
            {
                this.@this = @this;
                this.errors = errors;
            }

            /// <summary>
            /// Called once per entry by the For loop.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::System.Collections.Generic.KeyValuePair<global::Vallavan.FileSystem.FilePath, global::Vallavan.Workspace.IPackageCacheModuleAgent> agentKV)
            {
                // The key is the FilePath the agent is stored under; the later steps pass it to
                // the commit-file removal, the table Remove and the directory removal.
                FilePath key = agentKV.Key;
                IPackageCacheModuleAgent agent = agentKV.Value;
                // Delay keeps StopPackageAgentAsync from running until the try-with below starts
                // it, so errors in its synchronous part are also caught.
                FSharpAsync<Unit> func = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new StopPackageAgentAsync(@this, key, agent));
                // Wrapping each entry separately isolates failures: one agent's exception is
                // recorded and the next entry still runs.
                return AsyncPrimitives.MakeAsync<Unit>(new CollectAgentErrorsTryWith(@this, errors, agent, func));
            }
        }


        /// <summary>
        /// Starts the all-packages wipe. It returns an async that visits each entry of
        /// packageAgentsByFilePath in turn and runs that entry's guarded chain, adding failures to
        /// errors.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ErrorCollector : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Workspace.PackageCacheAgent @this;

            /// <summary>
            /// Error list shared by every entry of this loop.
            /// </summary>
            public global::System.Collections.Generic.List<global::System.Exception> errors;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ErrorCollector(global::Vallavan.Workspace.PackageCacheAgent @this, global::System.Collections.Generic.List<global::System.Exception> errors)
            {
                this.@this = @this;
                this.errors = errors;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                // For runs one entry's async to completion before starting the next, so agents are
                // stopped one at a time. The table is read when For is called; reassigning the
                // field during the loop does not redirect the enumeration. An empty table gives an
                // async that completes at once with ().
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.For<KeyValuePair<FilePath, IPackageCacheModuleAgent>>((IEnumerable<KeyValuePair<FilePath, IPackageCacheModuleAgent>>)(object)@this.packageAgentsByFilePath, new ShutdownAgentEntryAsync(@this, errors));
            }
        }


        /// <summary>
        /// Handler that maps every exception to Some, using the async from
        /// RecordFinalWipeCleanFailure. That async receives the request's Activity and the shared
        /// error list.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ActivityErrorFilter : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Exception, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Workspace.PackageCacheAgent @this;

            /// <summary>
            /// Activity of the request, passed unchanged to the handler.
            /// </summary>
            public global::System.Diagnostics.Activity handleActivity;

            /// <summary>
            /// Error list passed to the handler, the same instance the enclosing work uses.
            /// </summary>
            public global::System.Collections.Generic.List<global::System.Exception> errors;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ActivityErrorFilter(global::Vallavan.Workspace.PackageCacheAgent @this, global::System.Diagnostics.Activity handleActivity, global::System.Collections.Generic.List<global::System.Exception> errors)
            {
                this.@this = @this;
                this.handleActivity = handleActivity;
                this.errors = errors;
            }

            public override global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> Invoke(global::System.Exception x)
            {
                // The exception counts as handled, and the async returned here becomes the
                // try-with's result.
                return FSharpOption<FSharpAsync<Unit>>.Some(RecordFinalWipeCleanFailure(this.@this, this.handleActivity, this.errors, x));
            }
        }


        /// <summary>
        /// Runs computation under a try-with whose handler is ActivityErrorFilter. The same
        /// handleActivity and errors references reach that handler.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ActivityErrorTryWith : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Workspace.PackageCacheAgent @this;

            public global::System.Diagnostics.Activity handleActivity;

            public global::System.Collections.Generic.List<global::System.Exception> errors;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ActivityErrorTryWith(global::Vallavan.Workspace.PackageCacheAgent @this, global::System.Diagnostics.Activity handleActivity, global::System.Collections.Generic.List<global::System.Exception> errors, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation)
            {
                this.@this = @this;
                this.handleActivity = handleActivity;
                this.errors = errors;
                this.computation = computation;
            }

            /// <summary>
            /// Each start builds a new filter with the same Activity and list.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                // The filter is called only if computation raises; otherwise the result is
                // computation's own ().
                return global::Microsoft.FSharp.Control.AsyncPrimitives.TryWith<global::Microsoft.FSharp.Core.Unit>(ctxt, computation, (global::Microsoft.FSharp.Core.FSharpFunc<global::System.Exception, FSharpOption<FSharpAsync<Unit>>>)new global::PackageCacheAsync.PackageCacheWorkflows.ActivityErrorFilter(@this, handleActivity, errors));
            }
        }
        /// <summary>
        /// Continuation that completes at once with (), the same as the other two completing
        /// continuations. Its shared instance holds no state.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AsyncRunner : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AsyncRunner()
            {
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                // Passes null, the runtime form of unit, to the success continuation.
                return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>.Success(ctxt, null);
            }

            /// <summary>
            /// Shared instance, since the class has no fields.
            /// </summary>
            internal static readonly global::PackageCacheAsync.PackageCacheWorkflows.AsyncRunner CompletedEmptyContinuationInstance = new global::PackageCacheAsync.PackageCacheWorkflows.AsyncRunner();
        }


        [global::System.Serializable]
        internal sealed partial class EmptyAsyncSource : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// EmptyAsyncSource maps unit to an async of unit and holds no fields, so the
            /// constructor has nothing to set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EmptyAsyncSource()
            {
            }
        }

    }
}
