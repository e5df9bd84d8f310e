/*
 * Scans the package cache and starts one module agent for each package it finds, as a chain of F#
 * async steps. HandleActivityContinuation is the entry point: it wraps ScanPackagesBody in a
 * try-with whose handler reports any failure through the reply channel. ScanPackagesBody feeds
 * each scan result to StartPackageCacheModule, one at a time, through a shared counter cell. A
 * good result creates and starts a module agent, which AddPackageAgentStep then registers and
 * announces. A faulted result goes to a delete step instead. When all results are done,
 * FinishScanReply marks the agent Started and replies Ok.
 */
namespace PackageCacheAsync
{
    using System;
    using System.Diagnostics;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using Vallavan.Workspace;
    using AsyncSeqModule = global::FSharp.Control.AsyncSeq;
    using UnitAsync = Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>;
    using UnitActivation = Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>;
    using UnitBinder = Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>;
    using UnitStep = Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>;
    using UnitResultReplyChannel = Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>>;
    using ManifestResult = Microsoft.FSharp.Core.FSharpResult<System.Tuple<Vallavan.Workspace.ModuleDefinition, string>, System.Exception>;
    using ModuleDefinitionRef = Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.ModuleDefinition>>;

    internal static partial class PackageCacheWorkflows
    {
        /// <summary>
        /// Sequences two unit asyncs: the computation runs first, and the binder is called with its
        /// unit result only if it succeeds. If the computation throws or is cancelled, the binder
        /// never runs.
        /// </summary>
        internal sealed class AsyncBindStep : UnitStep
        {
            public UnitAsync computation;
            public UnitBinder binder;

            internal AsyncBindStep(UnitAsync computation, UnitBinder binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Bind runs the computation under the caller's activation, so cancellation and error
            /// continuations carry over to the binder's async.
            /// </summary>
            public override AsyncReturn Invoke(UnitActivation ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class AddPackageAgentStep : UnitBinder
        {
            /// <summary>
            /// Captured state for the last step of starting a package: the owning agent, the scan
            /// result that gave the path, and the module agent already started.
            /// </summary>
            public PackageCacheAgent @this;
            public PackageCacheScanResult result;
            public IPackageCacheModuleAgent newInstance;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AddPackageAgentStep(PackageCacheAgent @this, PackageCacheScanResult result, IPackageCacheModuleAgent newInstance)
            {
                this.@this = @this;
                this.result = result;
                this.newInstance = newInstance;
            }

            /// <summary>
            /// Runs only after the module agent's StartAsync has completed, so a package that
            /// failed to start is never registered or announced.
            /// </summary>
            public override UnitAsync Invoke(Unit unitValue)
            {
                // The map is keyed by the last name of the package path, and the field is
                // reassigned with the value Add returns. Registration happens before the event
                // fires, so subscribers can already find the agent in the map.
                @this.packageAgentsByFilePath = @this.packageAgentsByFilePath.Add(result.PathValue.LastNameAsPath, newInstance);
                UnitAsync notifyFound = @this.onEvent.TriggerAsync(PackageCacheAgentEvent.NewFoundPackage(newInstance), null);
                UnitBinder completed = CompletedAsyncStep.Instance;
                // The NewFoundPackage notification must complete before the chain moves on to
                // CompletedAsyncStep.
                return AsyncPrimitives.MakeAsync<Unit>(new AsyncBindStep(notifyFound, completed));
            }
        }

        /// <summary>
        /// Binds the module agent's start to its registration step, so that registration waits for
        /// startup.
        /// </summary>
        internal sealed class AsyncBindRun : UnitStep
        {
            public UnitAsync computation;
            public UnitBinder binder;

            internal AsyncBindRun(UnitAsync computation, UnitBinder binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(UnitActivation ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class StartPackageCacheModule : UnitBinder
        {
            public PackageCacheAgent @this;
            /// <summary>
            /// Shared with ScanPackagesBody and FinishScanReply; it counts only packages whose
            /// commit succeeded.
            /// </summary>
            public FSharpRef<int> packageCount;
            public PackageCacheScanResult result;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StartPackageCacheModule(PackageCacheAgent @this, FSharpRef<int> packageCount, PackageCacheScanResult result)
            {
                this.@this = @this;
                this.packageCount = packageCount;
                this.result = result;
            }

            /// <summary>
            /// Called once for each scan result, in order, by the iteration in ScanPackagesBody.
            /// </summary>
            public override UnitAsync Invoke(Unit unitValue)
            {
                FSharpResult<PackageCommit, Exception> commitResult = result.CommitResult;
                // For FSharpResult, tag 0 is Ok and any other tag is Error, so this branch handles
                // a faulted commit.
                if (commitResult.Tag != 0)
                {
                    Exception error = commitResult.ErrorValue;
                    // Adding zero leaves the count unchanged, so faulted packages are not reported
                    // as found.
                    packageCount.Value = packageCount.Value + 0;
                    // The delete work is delayed, so it runs only when the try step built next
                    // executes it.
                    UnitAsync deleteFaulted = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new DeleteFaultedPackageStep(@this, result, error));
                    return AsyncPrimitives.MakeAsync<Unit>(new DeleteFaultedPackageTryStep(@this, result, deleteFaulted));
                }

                // Example: scan results Ok, Error, Ok leave the counter at 2, and FinishScanReply
                // logs "found 2 packages".
                packageCount.Value = packageCount.Value + 1;
                // The initial state pairs the agent's shared options (file provider, logger,
                // reactor) with this result's path and module.
                InitialPackageCacheModuleState initialState = InitialPackageCacheModuleState.NewDirectory(
                    new InitialPackageDirectoryOptions(@this.Options.FileProvider, result.PathValue, result.ModuleValue, @this.Options.Logger, @this.Options.Reactor));
                IPackageCacheModuleAgent moduleAgent = @this.Options.ModuleConstructor.Invoke(initialState);
                // StartAsync is reached through the IProcessAgent<PackageCommit> interface that
                // the module agent implements.
                UnitAsync start = ((IProcessAgent<PackageCommit>)moduleAgent).StartAsync();
                UnitBinder addAgent = new AddPackageAgentStep(@this, result, moduleAgent);
                return AsyncPrimitives.MakeAsync<Unit>(new AsyncBindRun(start, addAgent));
            }
        }

        internal sealed partial class ScanResultHandler : FSharpFunc<PackageCacheScanResult, UnitAsync>
        {
            public PackageCacheAgent @this;
            public FSharpRef<int> packageCount;

            internal ScanResultHandler(PackageCacheAgent @this, FSharpRef<int> packageCount)
            {
                this.@this = @this;
                this.packageCount = packageCount;
            }

            public override UnitAsync Invoke(PackageCacheScanResult result)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new StartPackageCacheModule(@this, packageCount, result));
            }
        }

        internal sealed partial class FinishScanReply : UnitBinder
        {
            public PackageCacheAgent @this;
            public UnitResultReplyChannel replyChannel;
            public FSharpRef<int> packageCount;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal FinishScanReply(PackageCacheAgent @this, UnitResultReplyChannel replyChannel, FSharpRef<int> packageCount)
            {
                this.@this = @this;
                this.replyChannel = replyChannel;
                this.packageCount = packageCount;
            }

            public override UnitAsync Invoke(Unit unitValue)
            {
                // The state is set and the count logged before the reply, so a caller that awaits
                // the reply sees the agent already Started.
                @this.state = PackageCacheAgentState.Started;
                @this.Options.Logger.Information<string, int>("{agent:l} found {count} packages and is now started", @this.agentDescriptor, packageCount.Value);
                // Unit is represented as null, so this replies Ok of unit.
                replyChannel.Reply(FSharpResult<Unit, Exception>.NewOk(null));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        internal sealed class AsyncBindScanStep : UnitStep
        {
            public UnitAsync computation;
            public UnitBinder binder;

            internal AsyncBindScanStep(UnitAsync computation, UnitBinder binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(UnitActivation ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class ScanPackagesBody : UnitBinder
        {
            public PackageCacheAgent @this;
            public UnitResultReplyChannel replyChannel;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ScanPackagesBody(PackageCacheAgent @this, UnitResultReplyChannel replyChannel)
            {
                this.@this = @this;
                this.replyChannel = replyChannel;
            }

            public override UnitAsync Invoke(Unit unitValue)
            {
                @this.Options.Logger.Information<string>("{agent:l} scanning for packages", @this.agentDescriptor);
                var scanResults = Packages.ScanPackageCacheAsync(@this.Options.FileProvider, @this.Options.Logger);
                // The counter is a fresh cell for each scan. It is shared by reference with every
                // handler and with the finish step.
                FSharpRef<int> packageCount = new FSharpRef<int>(0);
                // AsyncSeq.iterAsync awaits each handler before it pulls the next result, so
                // results are handled one at a time. The counter and the agent map therefore never
                // see concurrent updates.
                UnitAsync scanAll = AsyncSeqModule.iterAsync<PackageCacheScanResult>(new ScanResultHandler(@this, packageCount), scanResults);
                UnitBinder finish = new FinishScanReply(@this, replyChannel, packageCount);
                // The reply is sent only after the whole sequence has been consumed.
                return AsyncPrimitives.MakeAsync<Unit>(new AsyncBindScanStep(scanAll, finish));
            }
        }

        internal sealed partial class ScanErrorHandler : FSharpFunc<Exception, FSharpOption<UnitAsync>>
        {
            public PackageCacheAgent @this;
            public UnitResultReplyChannel replyChannel;
            public Activity handleActivity;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ScanErrorHandler(PackageCacheAgent @this, UnitResultReplyChannel replyChannel, Activity handleActivity)
            {
                this.@this = @this;
                this.replyChannel = replyChannel;
                this.handleActivity = handleActivity;
            }

            /// <summary>
            /// Always returns Some, so every exception is handled here and none propagates past the
            /// try-with. FinishScanReply is skipped, and the state is not set to Started.
            /// </summary>
            public override FSharpOption<UnitAsync> Invoke(Exception error)
            {
                return FSharpOption<UnitAsync>.Some(PackageCacheWorkflows.ReportProcessingFailure(@this, replyChannel, handleActivity, error));
            }
        }

        internal sealed partial class ScanWithErrorHandling : UnitStep
        {
            public PackageCacheAgent @this;
            public UnitResultReplyChannel replyChannel;
            public Activity handleActivity;
            public UnitAsync computation;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ScanWithErrorHandling(PackageCacheAgent @this, UnitResultReplyChannel replyChannel, Activity handleActivity, UnitAsync computation)
            {
                this.@this = @this;
                this.replyChannel = replyChannel;
                this.handleActivity = handleActivity;
                this.computation = computation;
            }

            public override AsyncReturn Invoke(UnitActivation ctxt)
            {
                // The protected computation covers logging, the scan itself, every module start
                // and the success reply.
                return AsyncPrimitives.TryWith<Unit>(ctxt, computation, new ScanErrorHandler(@this, replyChannel, handleActivity));
            }
        }

        internal sealed partial class HandleActivityContinuation : FSharpFunc<Activity, UnitAsync>
        {
            public PackageCacheAgent @this;
            public UnitResultReplyChannel replyChannel;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal HandleActivityContinuation(PackageCacheAgent @this, UnitResultReplyChannel replyChannel)
            {
                this.@this = @this;
                this.replyChannel = replyChannel;
            }

            public override UnitAsync Invoke(Activity handleActivity)
            {
                // Delay defers the body until the try-with runs it, so even an exception thrown
                // while setting up the scan reaches the error handler.
                UnitAsync scan = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ScanPackagesBody(@this, replyChannel));
                return AsyncPrimitives.MakeAsync<Unit>(new ScanWithErrorHandling(@this, replyChannel, handleActivity, scan));
            }
        }

        /// <summary>
        /// A step that completes at once with unit, without running anything first.
        /// </summary>
        internal sealed class AsyncSuccessStep : UnitStep
        {
            internal static readonly AsyncSuccessStep Instance = new AsyncSuccessStep();

            internal AsyncSuccessStep()
            {
            }

            public override AsyncReturn Invoke(UnitActivation ctxt)
            {
                return UnitActivation.Success(ctxt, null);
            }
        }

        /// <summary>
        /// A binder that ignores its unit input and returns an async that finishes immediately.
        /// </summary>
        internal sealed class AsyncEmptyStep : UnitBinder
        {
            internal static readonly AsyncEmptyStep Instance = new AsyncEmptyStep();

            internal AsyncEmptyStep()
            {
            }

            public override UnitAsync Invoke(Unit unitValue)
            {
                return AsyncPrimitives.MakeAsync<Unit>(AsyncSuccessStep.Instance);
            }
        }

        /// <summary>
        /// Same unit bind as the other bind steps: it runs the computation, then the binder.
        /// </summary>
        internal sealed class AsyncBindUnitStep : UnitStep
        {
            public UnitAsync computation;
            public UnitBinder binder;

            internal AsyncBindUnitStep(UnitAsync computation, UnitBinder binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(UnitActivation ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// A binder that ignores its input and returns the builder's empty async.
        /// </summary>
        internal sealed class AsyncZeroStep : UnitBinder
        {
            internal static readonly AsyncZeroStep Instance = new AsyncZeroStep();

            internal AsyncZeroStep()
            {
            }

            public override UnitAsync Invoke(Unit unitValue)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Function for any input type T. It ignores the value and returns a delayed empty async,
        /// and one instance per T is reused.
        /// </summary>
        internal sealed class ConstantAsyncFunctionCache<T> : FSharpFunc<T, UnitAsync>
        {
            internal static readonly ConstantAsyncFunctionCache<T> Instance = new ConstantAsyncFunctionCache<T>();

            internal ConstantAsyncFunctionCache()
            {
            }

            public override UnitAsync Invoke(T value)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(AsyncZeroStep.Instance);
            }
        }

        /// <summary>
        /// Stores the module definition from a manifest-read result into the shared option cell.
        /// </summary>
        internal sealed class ManifestResultHandler : FSharpFunc<ManifestResult, UnitAsync>
        {
            public ModuleDefinitionRef moduleDefinitionOpt;

            internal ManifestResultHandler(ModuleDefinitionRef moduleDefinitionOpt)
            {
                this.moduleDefinitionOpt = moduleDefinitionOpt;
            }

            public override UnitAsync Invoke(ManifestResult result)
            {
                // An Error result becomes a thrown exception with the original error as its inner
                // exception. Inside the bind this fails the enclosing async, and the cell is left
                // unset.
                if (result.Tag != 0)
                {
                    throw new Exception("Unable to extract package manifest.", result.ErrorValue);
                }

                ModuleDefinition moduleDefinition = result.ResultValue.Item1;
                // Only the ModuleDefinition is kept; the string half of the tuple is dropped.
                moduleDefinitionOpt.Value = FSharpOption<ModuleDefinition>.Some(moduleDefinition);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Awaits the manifest read, then passes its result to the handler; this step's own result
        /// is unit.
        /// </summary>
        internal sealed class ManifestBindStep : UnitStep
        {
            public FSharpAsync<ManifestResult> computation;
            public FSharpFunc<ManifestResult, UnitAsync> binder;

            internal ManifestBindStep(FSharpAsync<ManifestResult> computation, FSharpFunc<ManifestResult, UnitAsync> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(UnitActivation ctxt)
            {
                return AsyncPrimitives.Bind<Unit, ManifestResult>(ctxt, computation, binder);
            }
        }

        internal sealed partial class ManifestStreamHandler : FSharpFunc<System.IO.Stream, UnitAsync>
        {
            public ModuleDefinitionRef moduleDefinitionOpt;

            internal ManifestStreamHandler(ModuleDefinitionRef moduleDefinitionOpt)
            {
                this.moduleDefinitionOpt = moduleDefinitionOpt;
            }
        }
    }
}
