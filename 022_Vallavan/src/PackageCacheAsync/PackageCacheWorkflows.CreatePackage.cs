/*
 * Builds the asynchronous steps that read a package manifest from a stream and then create,
 * register, start and announce a package module agent inside a package cache agent. Each class is
 * a function object over F# Async, and the steps chain through AsyncPrimitives.Bind, so one step's
 * unit result hands control to the next object's Invoke. CreatePackageModule builds the agent from
 * options plus the module definition held in a shared ref cell, adds it to the cache agent's map,
 * starts it, and then hands off to ReplyAndNotifyCreated. That step replies Ok on the reply
 * channel and launches a background wait on the agent's Completion task, whose exceptions go to
 * WipeCleanAfterAgentFailure. It then awaits the created-package event trigger, and the remaining
 * small classes supply unit-returning asyncs and bind glue.
 */
namespace PackageCacheAsync
{
    internal static partial class PackageCacheWorkflows
    {
        internal sealed partial class ManifestStreamHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.IO.Stream, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// Turns a manifest stream into an async that extracts the manifest and then passes the
            /// outcome to ManifestResultHandler. Nothing is read from the stream until the returned
            /// async is started.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::System.IO.Stream stream)
            {
                // The extraction result is a Result whose Ok case pairs a ModuleDefinition with a
                // string and whose Error case carries an Exception, so a failed extraction reaches
                // the next step as a value. PackageCachingStatus progress reports go to the
                // function returned by GetDiscardingAsyncFunction.
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<global::System.Tuple<global::Vallavan.Workspace.ModuleDefinition, global::System.String>, global::System.Exception>> workflow =
                    global::Vallavan.Workspace.Packages.ExtractPackageManifestFromStreamAsync(stream, PackageCacheWorkflows.GetDiscardingAsyncFunction<global::Vallavan.Workspace.PackageCachingStatus>());
                // The handler is given the moduleDefinitionOpt ref cell, the same kind of cell
                // that CreatePackageModule later reads through contents.Value, so a value stored
                // there by this chain is visible to that later step.
                global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpResult<global::System.Tuple<global::Vallavan.Workspace.ModuleDefinition, global::System.String>, global::System.Exception>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> part2 =

                    new ManifestResultHandler(moduleDefinitionOpt);

                // ManifestBindStep holds both the extraction and the handler; MakeAsync wraps it
                // so that, once started, extraction runs first and its Result is fed to the
                // handler.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new ManifestBindStep(workflow, part2));
            }
        }

        /// <summary>
        /// Completes its activation with unit at once. Unit is represented by null, so
        /// Success(ctxt, null) is a finished unit result rather than a missing value.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UnitSuccessContinuation2 : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal UnitSuccessContinuation2()
            {
            }

            /// <summary>
            /// Calls the success continuation directly, so no extra work or thread hop happens
            /// before the caller continues.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>.Success(ctxt, null);
            }

            /// <summary>
            /// Holds no state, so one shared instance serves every use and nothing is allocated per
            /// call.
            /// </summary>
            internal static readonly UnitSuccessContinuation2 Instance = new UnitSuccessContinuation2();
        }

        /// <summary>
        /// Maps its unit argument to an async that returns unit immediately; AwaitAgentCompletion
        /// uses it as the final link after the completion wait.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReturnUnitAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ReturnUnitAsync()
            {
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit _arg35)
            {
                // MakeAsync over the shared success continuation gives the equivalent of returning
                // unit from an async block.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(UnitSuccessContinuation2.Instance);
            }

            /// <summary>
            /// Shared stateless instance, reused by AwaitAgentCompletion on every invocation.
            /// </summary>
            internal static readonly ReturnUnitAsync Instance = new ReturnUnitAsync();
        }

        /// <summary>
        /// Bind glue: runs computation, feeds its unit result to binder, and continues with the
        /// async the binder returns. Both run under the same activation, so cancellation and the
        /// final continuations carry through.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindUnitAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// First step; it finishes before the binder is called.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;

            /// <summary>
            /// Receives the first step's unit result and returns the async that runs next.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal BindUnitAsync(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                // Bind hands the second step the same ctxt, so an exception from either step
                // reaches the exception continuation of whoever started this async.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Waits for a module agent to finish and throws away its final PackageCommit value.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AwaitAgentCompletion : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// The module agent whose Completion task is awaited.
            /// </summary>
            public global::Vallavan.Workspace.IPackageCacheModuleAgent newInstance;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AwaitAgentCompletion(global::Vallavan.Workspace.IPackageCacheModuleAgent newInstance)
            {
                this.newInstance = newInstance;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                // AwaitTask turns the Completion task into an async. If that task faults, the
                // exception is raised into this chain, where TryWithCacheAgent catches it. Ignore
                // drops the PackageCommit so the chain stays unit-typed.
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation = global::Microsoft.FSharp.Control.FSharpAsync.Ignore<global::Vallavan.Workspace.PackageCommit>(global::Microsoft.FSharp.Control.FSharpAsync.AwaitTask<global::Vallavan.Workspace.PackageCommit>(newInstance.Completion));
                global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> part2 =
                    ReturnUnitAsync.Instance;
                // Runs the wait, then ReturnUnitAsync, so this async completes only after the
                // agent's Completion task does.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new BindUnitAsync(computation, part2));
            }
        }

        /// <summary>
        /// Same behaviour as UnitSuccessContinuation2: it completes the activation with unit (null)
        /// at once.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UnitSuccessFunction : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal UnitSuccessFunction()
            {
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>.Success(ctxt, null);
            }

            /// <summary>
            /// Shared stateless instance used by ReturnUnitAsyncFactory.
            /// </summary>
            internal static readonly UnitSuccessFunction Instance = new UnitSuccessFunction();
        }

        /// <summary>
        /// Maps unit to an async that returns unit immediately, built on UnitSuccessFunction.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReturnUnitAsyncFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ReturnUnitAsyncFactory()
            {
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit _arg37)
            {
                // Each call creates a new async object, but all of them share the one continuation
                // instance.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(UnitSuccessFunction.Instance);
            }

            internal static readonly ReturnUnitAsyncFactory Instance = new ReturnUnitAsyncFactory();
        }

        /// <summary>
        /// Same bind shape as BindUnitAsync: run computation, then continue with the async the
        /// binder returns for its unit result.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SequenceUnitAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;

            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SequenceUnitAsync(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                // The activation is passed through unchanged, so cancellation and error handling
                // belong to whoever started the outer async.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, this.computation, this.binder);
            }
        }

        [global::System.Serializable]
        internal sealed partial class CacheFailureHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Exception, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>>
        {
            /// <summary>
            /// The cache agent that the cleanup works on; it is passed to
            /// WipeCleanAfterAgentFailure as the second argument.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Workspace.PackageCacheAgent @this;

            /// <summary>
            /// Ref cell holding a PackageCacheAgent, passed through as the first argument to
            /// WipeCleanAfterAgentFailure.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpRef<global::Vallavan.Workspace.PackageCacheAgent> self;
            /// <summary>
            /// The module agent whose completion wait failed; the cleanup receives it together with
            /// the exception.
            /// </summary>
            public global::Vallavan.Workspace.IPackageCacheModuleAgent newInstance;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CacheFailureHandler(global::Vallavan.Workspace.PackageCacheAgent @this, global::Microsoft.FSharp.Core.FSharpRef<global::Vallavan.Workspace.PackageCacheAgent> self, global::Vallavan.Workspace.IPackageCacheModuleAgent newInstance)
            {
                this.@this = @this;
                this.self = self;
                this.newInstance = newInstance;
            }
            /// <summary>
            /// Exception filter for TryWith: returning Some marks the exception as handled and runs
            /// the async inside it. This filter returns Some for every exception, so each failure
            /// of the guarded wait is routed to WipeCleanAfterAgentFailure, and the filter itself
            /// never rethrows.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> Invoke(global::System.Exception x)
            {
                return global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>.Some(
                    PackageCacheWorkflows.WipeCleanAfterAgentFailure(self, @this, newInstance, x));
            }
        }

        [global::System.Serializable]
        internal sealed partial class TryWithCacheAgent : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// The cache agent handed on to each CacheFailureHandler created by Invoke.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Workspace.PackageCacheAgent @this;
            /// <summary>
            /// Ref cell passed unchanged to the failure handler.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpRef<global::Vallavan.Workspace.PackageCacheAgent> self;
            /// <summary>
            /// Module agent passed unchanged to the failure handler.
            /// </summary>
            public global::Vallavan.Workspace.IPackageCacheModuleAgent newInstance;
            /// <summary>
            /// The guarded async, which here is the delayed wait on the agent's Completion task.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TryWithCacheAgent(global::Vallavan.Workspace.PackageCacheAgent @this, global::Microsoft.FSharp.Core.FSharpRef<global::Vallavan.Workspace.PackageCacheAgent> self, global::Vallavan.Workspace.IPackageCacheModuleAgent newInstance, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation)
            {
                this.@this = @this;
                this.self = self;
                this.newInstance = newInstance;
                this.computation = computation;
            }
            /// <summary>
            /// Runs computation under TryWith. A normal finish completes ctxt with unit, and an
            /// exception goes to the CacheFailureHandler filter and then to the cleanup async.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                // A new handler is built on each invocation from the same three captured values,
                // so every run of the guarded wait gets matching cleanup arguments.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.TryWith<global::Microsoft.FSharp.Core.Unit>(
                    ctxt,
                    this.computation,
                    new CacheFailureHandler(@this, self, newInstance));
            }
        }

        [global::System.Serializable]
        internal sealed partial class DelayedAgentCompletion : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// The cache agent forwarded to TryWithCacheAgent and, through it, to the failure
            /// handler.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Workspace.PackageCacheAgent @this;
            /// <summary>
            /// Ref cell forwarded unchanged to the guarded step.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpRef<global::Vallavan.Workspace.PackageCacheAgent> self;

            /// <summary>
            /// The module agent whose Completion task the guarded step waits on.
            /// </summary>
            public global::Vallavan.Workspace.IPackageCacheModuleAgent newInstance;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DelayedAgentCompletion(global::Vallavan.Workspace.PackageCacheAgent @this, global::Microsoft.FSharp.Core.FSharpRef<global::Vallavan.Workspace.PackageCacheAgent> self, global::Vallavan.Workspace.IPackageCacheModuleAgent newInstance)
            {
                this.@this = @this;
                this.self = self;
                this.newInstance = newInstance;
            }
            /// <summary>
            /// Builds the guarded wait. AwaitAgentCompletion is wrapped in Delay so the wait is
            /// built only when the async runs, and it is placed inside TryWithCacheAgent so a
            /// failing agent leads to cleanup instead of an unobserved fault.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation =
                        global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.Unit>(
                            new AwaitAgentCompletion(newInstance));
                // The try/with wraps only the completion wait, so exceptions raised elsewhere,
                // such as by the event trigger in ReplyAndNotifyCreated, are not sent to the
                // cleanup.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(
                    new TryWithCacheAgent(@this, self, newInstance, computation));
            }
        }

        /// <summary>
        /// Completes the activation with unit (null) at once; UnitAsyncStart wraps it.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UnitCompletionContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal UnitCompletionContinuation()
            {
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>.Success(ctxt, null);
            }

            /// <summary>
            /// Shared stateless instance, so no allocation per call.
            /// </summary>
            internal static readonly UnitCompletionContinuation Instance = new UnitCompletionContinuation();
        }

        /// <summary>
        /// Maps unit to an immediately finished unit async; ReplyAndNotifyCreated uses it as the
        /// step after the event trigger.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UnitAsyncStart : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal UnitAsyncStart()
            {
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit _arg38)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(UnitCompletionContinuation.Instance);
            }

            internal static readonly UnitAsyncStart Instance = new UnitAsyncStart();
        }

        /// <summary>
        /// Bind glue used by ReplyAndNotifyCreated: it runs the event trigger async first, then
        /// UnitAsyncStart.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindAfterReply : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// The event trigger async; the chain waits for it before finishing.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;

            /// <summary>
            /// Continuation that returns unit once the trigger completes.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal BindAfterReply(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, this.computation, this.binder);
            }
        }

        [global::System.Serializable]
        internal sealed partial class ReplyAndNotifyCreated : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// The cache agent whose onEvent trigger announces the new package and which is
            /// forwarded to the completion watcher.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Workspace.PackageCacheAgent @this;

            /// <summary>
            /// Ref cell forwarded to the completion watcher and from there to any cleanup.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpRef<global::Vallavan.Workspace.PackageCacheAgent> self;

            /// <summary>
            /// Reply channel of the request that asked for the package; it gets Ok carrying the new
            /// agent.
            /// </summary>
            public global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Vallavan.Workspace.IPackageCacheModuleAgent, global::System.Exception>> replyChannel;

            /// <summary>
            /// The freshly started module agent being reported and watched.
            /// </summary>
            public global::Vallavan.Workspace.IPackageCacheModuleAgent newInstance;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReplyAndNotifyCreated(global::Vallavan.Workspace.PackageCacheAgent @this, global::Microsoft.FSharp.Core.FSharpRef<global::Vallavan.Workspace.PackageCacheAgent> self, global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Vallavan.Workspace.IPackageCacheModuleAgent, global::System.Exception>> replyChannel, global::Vallavan.Workspace.IPackageCacheModuleAgent newInstance)
            {
                this.@this = @this;
                this.self = self;
                this.replyChannel = replyChannel;
                this.newInstance = newInstance;
            }
            /// <summary>
            /// Runs after the agent has started. It replies first, then starts the completion
            /// watcher in the background, and only then triggers the created-package event,
            /// completing when the trigger does.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit _arg34)
            {
                // The reply is sent before the watcher starts and before the event is raised, so
                // the requester gets the agent without waiting on event handlers or on the agent
                // finishing.
                replyChannel.Reply(global::Microsoft.FSharp.Core.FSharpResult<global::Vallavan.Workspace.IPackageCacheModuleAgent, global::System.Exception>.NewOk(newInstance));
                global::System.Threading.Tasks.Task<global::Microsoft.FSharp.Core.Unit> conversionResult;
                // Delay defers building the guarded wait until StartAsTask actually runs it.
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation =
                    global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.Unit>(
                        new DelayedAgentCompletion(@this, self, newInstance));
                // StartAsTask is given no task options and no cancellation token, so the watcher
                // runs independently of this chain. The returned task is kept only in a local and
                // is not awaited, so this step never waits for the agent to finish.
                conversionResult = global::Microsoft.FSharp.Control.FSharpAsync.StartAsTask<global::Microsoft.FSharp.Core.Unit>(computation, null, null);
                // The computation variable is reused for the event trigger. The watcher was
                // already started from the earlier value, so reassigning it does not affect the
                // running watcher.
                computation =
                    @this.onEvent.TriggerAsync(global::Vallavan.Workspace.PackageCacheAgentEvent.NewCreatedPackage(newInstance), null);
                global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
                    part2 = UnitAsyncStart.Instance;
                // The step finishes only after the CreatedPackage trigger completes, and
                // UnitAsyncStart then yields unit.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(
                    new BindAfterReply(computation, part2));
            }
        }

        /// <summary>
        /// Bind glue used by CreatePackageModule: it runs the agent's StartAsync, then
        /// ReplyAndNotifyCreated.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindAfterStart : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// The agent start async; its completion gates the reply.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;

            /// <summary>
            /// Continuation that replies, starts the watcher and raises the event.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal BindAfterStart(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                // If StartAsync fails, Bind skips the binder, so no reply, watcher or event
                // follows from this chain.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, this.computation, this.binder);
            }
        }

        [global::System.Serializable]
        internal sealed partial class CreatePackageModule : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// The cache agent whose Options supply the constructor, memory mirror and logger, and
            /// whose map receives the new agent.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Workspace.PackageCacheAgent @this;

            /// <summary>
            /// Ref cell forwarded to the reply step and onward to the failure handling.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpRef<global::Vallavan.Workspace.PackageCacheAgent> self;

            /// <summary>
            /// Reply channel forwarded to ReplyAndNotifyCreated, which sends the Ok result.
            /// </summary>
            public global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Vallavan.Workspace.IPackageCacheModuleAgent, global::System.Exception>> replyChannel;

            /// <summary>
            /// File accessor for the package contents, passed into the initial package options.
            /// </summary>
            public global::Vallavan.FileSystem.IFileAccessor packageAccessor;

            /// <summary>
            /// Optional package signature, passed through as is; None is allowed here.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.PackageSignature> signature;

            /// <summary>
            /// Directory of the package, passed into the initial options.
            /// </summary>
            public global::Vallavan.FileSystem.FilePath pathToPackageDirectory;
            /// <summary>
            /// File provider passed as the first field of the initial options.
            /// </summary>
            public global::Vallavan.FileSystem.IFileProvider restrictedProvider;
            /// <summary>
            /// Shared ref cell read through contents.Value. It must hold Some when Invoke runs,
            /// because None is represented by null and reading Value from it throws.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.ModuleDefinition>> moduleDefinitionOpt;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CreatePackageModule(global::Vallavan.Workspace.PackageCacheAgent @this, global::Microsoft.FSharp.Core.FSharpRef<global::Vallavan.Workspace.PackageCacheAgent> self, global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Vallavan.Workspace.IPackageCacheModuleAgent, global::System.Exception>> replyChannel, global::Vallavan.FileSystem.IFileAccessor packageAccessor, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.PackageSignature> signature, global::Vallavan.FileSystem.FilePath pathToPackageDirectory, global::Vallavan.FileSystem.IFileProvider restrictedProvider, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.ModuleDefinition>> moduleDefinitionOpt)
            {
                this.@this = @this;
                this.self = self;
                this.replyChannel = replyChannel;
                this.packageAccessor = packageAccessor;
                this.signature = signature;
                this.pathToPackageDirectory = pathToPackageDirectory;
                this.restrictedProvider = restrictedProvider;
                this.moduleDefinitionOpt = moduleDefinitionOpt;
            }
            /// <summary>
            /// Creates the module agent, registers it in the cache map, and returns an async that
            /// starts it before handing off to the reply and notify step. The construction and
            /// registration happen in Invoke itself, before the returned async is run.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                // Collects provider, accessor, directory, module definition and signature from the
                // captured values, plus MemoryMirror and Logger from the cache agent's own
                // Options, into a NewPackage initial state.
                global::Vallavan.Workspace.InitialPackageCacheModuleState newPackage =
                    global::Vallavan.Workspace.InitialPackageCacheModuleState.NewPackage(
                        new global::Vallavan.Workspace.InitialPackageOptions(
                            restrictedProvider,
                            packageAccessor,
                            pathToPackageDirectory,
                            moduleDefinitionOpt.contents.Value,
                            signature,
                            @this.Options.MemoryMirror,
                            @this.Options.Logger));

                // The agent is built by the constructor in the cache options, so the concrete
                // module agent type is chosen by whoever configured the cache.
                global::Vallavan.Workspace.IPackageCacheModuleAgent newInstance =
                    @this.Options.ModuleConstructor.Invoke(newPackage);

                // The agent is registered before StartAsync runs, so the map already holds it
                // while it is starting. The key is the last name of its LocalPath, and the
                // collection returned by Add is stored back into the field.
                @this.packageAgentsByFilePath =
                    @this.packageAgentsByFilePath.Add(
                        newInstance.LocalPath.LastNameAsPath,
                        newInstance);

                // StartAsync only produces an async here; the agent starts when the bind step
                // runs.
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation =
                    newInstance.StartAsync();

                // The continuation captures everything the reply step needs, including the same
                // agent instance that was just registered.
                global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
                    part2 = new ReplyAndNotifyCreated(@this, self, replyChannel, newInstance);
                // Start first, then reply and notify; the ordering comes from Bind.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(
                    new BindAfterStart(computation, part2));
            }
        }

        /// <summary>
        /// Ignores its unit argument and returns the stored async, the same object on every call,
        /// so delaying it yields that computation unchanged.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ConstantComputation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// The prebuilt async returned on each invocation.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation2;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ConstantComputation(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation2)
            {
                this.computation2 = computation2;
            }

            /// <summary>
            /// The unit argument carries no data and is not read.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Same bind shape as the other glue classes, with fields named computation1 and part2.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SequenceComputation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Runs first; part2 is called only after it completes with unit.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation1;

            /// <summary>
            /// Receives the unit result and returns the next async.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> part2;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SequenceComputation(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation1, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                // Shares ctxt with both steps, so cancellation and errors flow to the starter of
                // this async.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, this.computation1, this.part2);
            }
        }

        [global::System.Serializable]
        internal sealed partial class AddPackageWorkflow : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// The cache agent the add-package steps act on.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Workspace.PackageCacheAgent @this;

            /// <summary>
            /// Ref cell for the cache agent, of the same kind forwarded through the create and
            /// cleanup steps above.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpRef<global::Vallavan.Workspace.PackageCacheAgent> self;

            /// <summary>
            /// Reply channel of the same Result type that CreatePackageModule replies on, carrying
            /// the module agent or an exception.
            /// </summary>
            public global::Microsoft.FSharp.Control.FSharpAsyncReplyChannel<global::Microsoft.FSharp.Core.FSharpResult<global::Vallavan.Workspace.IPackageCacheModuleAgent, global::System.Exception>> replyChannel;

            /// <summary>
            /// File accessor for the package being added.
            /// </summary>
            public global::Vallavan.FileSystem.IFileAccessor packageAccessor;

            /// <summary>
            /// The module definition as a plain option, unlike the ref cell that
            /// CreatePackageModule reads through contents.Value.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.ModuleDefinition> moduleDefinitionOpt;

            /// <summary>
            /// Optional package signature for the package being added.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.PackageSignature> signature;

            /// <summary>
            /// Directory of the package being added.
            /// </summary>
            public global::Vallavan.FileSystem.FilePath pathToPackageDirectory;
        }
    }
}
