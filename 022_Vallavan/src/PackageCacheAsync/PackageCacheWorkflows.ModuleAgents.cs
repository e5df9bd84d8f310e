/*
 * Implements the message-handling workflows of a PackageCacheAgent as F# async steps built from
 * FSharpFunc classes. The workflows load a module agent, find an agent by path, stop every module
 * agent, and delete a faulted package's cache directory. Each class keeps the values its step
 * needs in public fields. Its Invoke either returns an FSharpAsync or, when it takes an
 * AsyncActivation, drives one step through AsyncPrimitives. Steps are chained with Bind and
 * TryWith, so the stop workflow runs stop, completion wait and removal for each agent in turn
 * before marking the cache agent stopped and replying. These steps read and reassign the agent's
 * packageAgentsByFilePath map and state field directly, with no locking of their own.
 */
using Empty = Microsoft.FSharp.Core.Unit;
using unit = Microsoft.FSharp.Core.Unit;

namespace PackageCacheAsync
{
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Core.CompilerServices;
    using Microsoft.FSharp.Linq.RuntimeHelpers;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using global::Serilog;
    using global::Vallavan;
    using global::Vallavan.FileSystem;
    using global::Vallavan.Workspace;
    using System.Diagnostics;
    using System.Threading.Channels;

    internal static partial class PackageCacheWorkflows
    {
        /// <summary>
        /// Runs the captured computation under TryWith, so any exception it raises goes to an
        /// ErrorToOptionalAsync built from the same reply channel and activity instead of escaping
        /// the workflow.
        /// </summary>
        internal sealed class ReplyOnFailureStep : FSharpFunc<AsyncActivation<Empty>, AsyncReturn>
        {
            public Channel<IPackageCacheModuleAgent> replyChannel;
            public Activity handleActivity;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Empty> computation;
            [DebuggerNonUserCode]
            internal ReplyOnFailureStep(Channel<IPackageCacheModuleAgent> replyChannel, Activity handleActivity, FSharpAsync<Empty> computation)
            {
                this.replyChannel = replyChannel;
                this.handleActivity = handleActivity;
                this.computation = computation;
            }
            public override AsyncReturn Invoke(AsyncActivation<Empty> ctxt)
            {
                return AsyncPrimitives.TryWith<Empty>(ctxt, computation, new ErrorToOptionalAsync(replyChannel, handleActivity));
            }
        }
        /// <summary>
        /// Entry step for loading a module agent. Given the handler's Activity, it builds the load
        /// workflow and returns it wrapped in the failure guard; nothing runs until the returned
        /// async is started.
        /// </summary>
        internal sealed class LoadModuleAgentStep : FSharpFunc<Activity, FSharpAsync<Empty>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;
            public CancellationToken cancellationToken;
            public Channel<IPackageCacheModuleAgent> replyChannel;
            public ModuleRef moduleRef;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal LoadModuleAgentStep(PackageCacheAgent @this, CancellationToken cancellationToken, Channel<IPackageCacheModuleAgent> replyChannel, ModuleRef moduleRef)
            {
                this.@this = @this;
                this.cancellationToken = cancellationToken;
                this.replyChannel = replyChannel;
                this.moduleRef = moduleRef;
            }
            public override FSharpAsync<Empty> Invoke(Activity handleActivity)
            {
                // Delay defers building the ProcessorBroadcastAsync body until the async runs. An
                // exception thrown while building it therefore still falls inside the TryWith set
                // up on the next line.
                FSharpAsync<Empty> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Empty>(new ProcessorBroadcastAsync(@this, cancellationToken, replyChannel, moduleRef));
                return AsyncPrimitives.MakeAsync<Empty>(new ReplyOnFailureStep(replyChannel, handleActivity, computation));
            }
        }
        /// <summary>
        /// Answers a lookup request synchronously. It replies with Some agent when the map holds
        /// one under the path's key, and otherwise with null, which is how FSharpOption represents
        /// None. Both branches reply exactly once before returning an empty async.
        /// </summary>
        internal sealed class FindAgentByPathStep : FSharpFunc<Activity, FSharpAsync<Empty>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;
            /// <summary>
            /// Caller's reply slot; it must receive one reply per request or the caller keeps
            /// waiting.
            /// </summary>
            public FSharpAsyncReplyChannel<FSharpOption<IPackageCacheModuleAgent>> replyChannel;
            public FilePath path;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal FindAgentByPathStep(PackageCacheAgent @this, FSharpAsyncReplyChannel<FSharpOption<IPackageCacheModuleAgent>> replyChannel, FilePath path)
            {
                this.@this = @this;
                this.replyChannel = replyChannel;
                this.path = path;
            }
            public override FSharpAsync<Empty> Invoke(Activity activity)
            {
                FSharpOption<IPackageCacheModuleAgent> result;
                IReadOnlyDictionary<FilePath, IPackageCacheModuleAgent> agents = @this.packageAgentsByFilePath;
                // The key is LastNameAsPath rather than the full path, so agents must be stored
                // under the same derived key for a lookup to hit.
                FilePath key = path.LastNameAsPath;
                IPackageCacheModuleAgent agent = null;
                FSharpOption<IPackageCacheModuleAgent> found;
                if (agents.TryGetValue(key, out agent))
                {
                    found = FSharpOption<IPackageCacheModuleAgent>.Some(agent);
                }
                else
                {
                    found = null;
                }
                result = found;
                replyChannel.Reply(result);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Final step of stopping one agent, run after its completion has been awaited. It drops
        /// the agent's entry from the map. If the key is already gone, it logs an error naming the
        /// agent descriptor and package file name and still completes normally.
        /// </summary>
        internal sealed class RemoveDisposedAgentStep : FSharpFunc<Empty, FSharpAsync<Empty>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;
            public FilePath agentKey;
            public IPackageCacheModuleAgent agent;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal RemoveDisposedAgentStep(PackageCacheAgent @this, FilePath agentKey, IPackageCacheModuleAgent agent)
            {
                this.@this = @this;
                this.agentKey = agentKey;
                this.agent = agent;
            }
            public override FSharpAsync<Empty> Invoke(Empty unitValue)
            {
                // An absent key takes the logging branch below instead of failing, so the
                // surrounding stop workflow continues either way.
                if (@this.packageAgentsByFilePath.ContainsKey(agentKey))
                {
                    // Remove's result is written back to the field, so later reads of
                    // packageAgentsByFilePath, such as the next FindAgentByPathStep lookup, see
                    // the map without this key.
                    @this.packageAgentsByFilePath = @this.packageAgentsByFilePath.Remove(agentKey);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                Serilog.ILogger logger = @this.Options.Logger;
                // The :l format renders the descriptor without quotes; the package placeholder
                // gets the agent's file name.
                string template = "{agent:l} could not remove disposed package cache agent {package}.";
                string descriptor = @this.agentDescriptor;
                FileName fileName = agent.FileName;
                logger.Error<string, string>(template, descriptor, fileName.Name);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Binds computation to binder through AsyncPrimitives.Bind. The binder is invoked with
        /// unit only after computation succeeds, and its async continues on the same activation. An
        /// exception or cancellation in computation skips the binder.
        /// </summary>
        internal sealed class BindStep : FSharpFunc<AsyncActivation<Empty>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpAsync<Empty> computation;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<Empty, FSharpAsync<Empty>> binder;
            [DebuggerNonUserCode]
            internal BindStep(FSharpAsync<Empty> computation, FSharpFunc<Empty, FSharpAsync<Empty>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Empty> ctxt)
            {
                return AsyncPrimitives.Bind<Empty, Empty>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Middle step of stopping one agent. It waits for the agent's Completion task, discarding
        /// the PackageCommit it yields, and then continues into RemoveDisposedAgentStep. An entry
        /// is therefore removed only after the agent has finished.
        /// </summary>
        internal sealed class StopAgentCompletionStep : FSharpFunc<Empty, FSharpAsync<Empty>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;
            public FilePath agentKey;
            public IPackageCacheModuleAgent agent;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StopAgentCompletionStep(PackageCacheAgent @this, FilePath agentKey, IPackageCacheModuleAgent agent)
            {
                this.@this = @this;
                this.agentKey = agentKey;
                this.agent = agent;
            }
            public override FSharpAsync<Empty> Invoke(Empty unitValue)
            {
                // The cast to IProcessAgent<PackageCommit> exposes Completion. If that task faults
                // or is cancelled, AwaitTask raises it in this workflow and the removal step does
                // not run.
                FSharpAsync<Empty> completion = FSharpAsync.Ignore<PackageCommit>(FSharpAsync.AwaitTask<PackageCommit>(((IProcessAgent<PackageCommit>)agent).Completion));
                FSharpFunc<Empty, FSharpAsync<Empty>> continuation = new RemoveDisposedAgentStep(@this, agentKey, agent);
                return AsyncPrimitives.MakeAsync<Empty>(new BindStep(completion, continuation));
            }
        }
        /// <summary>
        /// Performs the same Bind as BindStep; here it chains StopAsync to the completion wait.
        /// </summary>
        internal sealed class BindUnitStep : FSharpFunc<AsyncActivation<Empty>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpAsync<Empty> computation;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<Empty, FSharpAsync<Empty>> binder;
            [DebuggerNonUserCode]
            internal BindUnitStep(FSharpAsync<Empty> computation, FSharpFunc<Empty, FSharpAsync<Empty>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Empty> ctxt)
            {
                return AsyncPrimitives.Bind<Empty, Empty>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Loop body for StopAllAgentsStep, called with one map key at a time. It asks that agent
        /// to stop and then hands off to StopAgentCompletionStep, so stop, completion wait and
        /// removal happen in that order for each agent.
        /// </summary>
        internal sealed class StopAgentStep : FSharpFunc<FilePath, FSharpAsync<Empty>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;
            internal StopAgentStep(PackageCacheAgent @this)
            {
                this.@this = @this;
            }
            public override FSharpAsync<Empty> Invoke(FilePath agentKey)
            {
                // The indexer throws if the key is no longer in the map. That exception propagates
                // to the TryWith around the whole stop workflow.
                IPackageCacheModuleAgent agent = @this.packageAgentsByFilePath[agentKey];
                FSharpAsync<Empty> stop = ((IProcessAgent<PackageCommit>)agent).StopAsync();
                FSharpFunc<Empty, FSharpAsync<Empty>> continuation = new StopAgentCompletionStep(@this, agentKey, agent);
                return AsyncPrimitives.MakeAsync<Empty>(new BindUnitStep(stop, continuation));
            }
        }
        /// <summary>
        /// Last step of a successful stop. It sets the cache agent's state to Stopped and replies
        /// Ok with unit, which is null. It runs only after every loop iteration has succeeded, so a
        /// failure in any of them leaves the state unchanged here.
        /// </summary>
        internal sealed class MarkStoppedStep : FSharpFunc<Empty, FSharpAsync<Empty>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;
            /// <summary>
            /// Reply slot shared with StopAllAgentsStep and StopFailureHandler; on the success path
            /// only this step answers it.
            /// </summary>
            public FSharpAsyncReplyChannel<FSharpResult<Empty, Exception>> replyChannel;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal MarkStoppedStep(PackageCacheAgent @this, FSharpAsyncReplyChannel<FSharpResult<Empty, Exception>> replyChannel)
            {
                this.@this = @this;
                this.replyChannel = replyChannel;
            }
            public override FSharpAsync<Empty> Invoke(Empty unitValue)
            {
                @this.state = PackageCacheAgentState.Stopped;
                replyChannel.Reply(FSharpResult<Empty, Exception>.NewOk(null));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Ignores the unit result of the first computation and returns the already built second
        /// one, which lets SequenceStep run two asyncs one after the other.
        /// </summary>
        internal sealed class ReturnComputationStep : FSharpFunc<Empty, FSharpAsync<Empty>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpAsync<Empty> computation2;
            [DebuggerNonUserCode]
            internal ReturnComputationStep(FSharpAsync<Empty> computation2)
            {
                this.computation2 = computation2;
            }
            public override FSharpAsync<Empty> Invoke(Empty unitValue)
            {
                return computation2;
            }
        }
        /// <summary>
        /// Runs computation1 and, when it succeeds, continues with the async that part2 returns.
        /// This orders "stop every agent" before "mark stopped".
        /// </summary>
        internal sealed class SequenceStep : FSharpFunc<AsyncActivation<Empty>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpAsync<Empty> computation1;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<Empty, FSharpAsync<Empty>> part2;
            [DebuggerNonUserCode]
            internal SequenceStep(FSharpAsync<Empty> computation1, FSharpFunc<Empty, FSharpAsync<Empty>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }
            public override AsyncReturn Invoke(AsyncActivation<Empty> ctxt)
            {
                return AsyncPrimitives.Bind<Empty, Empty>(ctxt, computation1, part2);
            }
        }
        /// <summary>
        /// Body of the stop-all workflow. It iterates over the agent keys with StopAgentStep, one
        /// agent at a time, and then runs MarkStoppedStep. With an empty map the loop does nothing,
        /// and the agent is marked stopped and answered at once.
        /// </summary>
        internal sealed class StopAllAgentsStep : FSharpFunc<Empty, FSharpAsync<Empty>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;
            public FSharpAsyncReplyChannel<FSharpResult<Empty, Exception>> replyChannel;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StopAllAgentsStep(PackageCacheAgent @this, FSharpAsyncReplyChannel<FSharpResult<Empty, Exception>> replyChannel)
            {
                this.@this = @this;
                this.replyChannel = replyChannel;
            }
            public override FSharpAsync<Empty> Invoke(Empty unitValue)
            {
                // The keys are copied into an array before the loop because
                // RemoveDisposedAgentStep reassigns packageAgentsByFilePath during the loop; the
                // array fixes which agents are visited. An exception in one iteration ends the
                // loop, so the agents after it are not stopped.
                FSharpAsync<Empty> computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.For<FilePath>(SeqModule.ToArray<FilePath>(@this.packageAgentsByFilePath.Keys), new StopAgentStep(@this));
                // Delay keeps MarkStoppedStep from running until the loop has finished.
                FSharpAsync<Empty> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Empty>(new MarkStoppedStep(@this, replyChannel));
                FSharpFunc<Empty, FSharpAsync<Empty>> part2 = new ReturnComputationStep(computation2);
                return AsyncPrimitives.MakeAsync<Empty>(new SequenceStep(computation1, part2));
            }
        }
        /// <summary>
        /// Catch handler for the stop-all workflow. It always returns Some, so every exception
        /// counts as handled and is replaced by the async from ReportStopFailure, which receives
        /// the reply channel, the activity and the exception.
        /// </summary>
        internal sealed class StopFailureHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Empty>>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;
            public FSharpAsyncReplyChannel<FSharpResult<Empty, Exception>> replyChannel;
            public Activity handleActivity;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StopFailureHandler(PackageCacheAgent @this, FSharpAsyncReplyChannel<FSharpResult<Empty, Exception>> replyChannel, Activity handleActivity)
            {
                this.@this = @this;
                this.replyChannel = replyChannel;
                this.handleActivity = handleActivity;
            }
            public override FSharpOption<FSharpAsync<Empty>> Invoke(Exception x)
            {
                return FSharpOption<FSharpAsync<Empty>>.Some(ReportStopFailure(@this, replyChannel, handleActivity, x));
            }
        }
        /// <summary>
        /// Wraps the whole stop-all computation in TryWith with StopFailureHandler. A failure from
        /// any agent's lookup, stop or completion wait is routed there instead of escaping.
        /// </summary>
        internal sealed class StopAllWithErrorStep : FSharpFunc<AsyncActivation<Empty>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;
            public FSharpAsyncReplyChannel<FSharpResult<Empty, Exception>> replyChannel;
            public Activity handleActivity;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpAsync<Empty> computation;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StopAllWithErrorStep(PackageCacheAgent @this, FSharpAsyncReplyChannel<FSharpResult<Empty, Exception>> replyChannel, Activity handleActivity, FSharpAsync<Empty> computation)
            {
                this.@this = @this;
                this.replyChannel = replyChannel;
                this.handleActivity = handleActivity;
                this.computation = computation;
            }
            public override AsyncReturn Invoke(AsyncActivation<Empty> ctxt)
            {
                return AsyncPrimitives.TryWith<Empty>(ctxt, computation, new StopFailureHandler(@this, replyChannel, handleActivity));
            }
        }
        /// <summary>
        /// Entry step of stopping. Given the handler's Activity, it builds the delayed stop-all
        /// body and returns it inside the error guard. Because the body is delayed, an exception
        /// raised while it is being built is also caught.
        /// </summary>
        internal sealed class StopAllStartStep : FSharpFunc<Activity, FSharpAsync<Empty>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;
            public FSharpAsyncReplyChannel<FSharpResult<Empty, Exception>> replyChannel;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StopAllStartStep(PackageCacheAgent @this, FSharpAsyncReplyChannel<FSharpResult<Empty, Exception>> replyChannel)
            {
                this.@this = @this;
                this.replyChannel = replyChannel;
            }
            public override FSharpAsync<Empty> Invoke(Activity handleActivity)
            {
                FSharpAsync<Empty> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Empty>(new StopAllAgentsStep(@this, replyChannel));
                return AsyncPrimitives.MakeAsync<Empty>(new StopAllWithErrorStep(@this, replyChannel, handleActivity, computation));
            }
        }
        /// <summary>
        /// Removes a package whose commit failed. It logs at Information level with cex attached,
        /// then deletes the cache directory at result.PathValue using PathRecursionDepth.Bottom.
        /// Logging comes first, so the entry is written even if Delete throws.
        /// </summary>
        internal sealed class DeleteFaultedPackageStep : FSharpFunc<Empty, FSharpAsync<Empty>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;
            public PackageCacheScanResult result;
            /// <summary>
            /// Commit error that marked the package as faulted; it is only logged and never
            /// rethrown.
            /// </summary>
            public Exception cex;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DeleteFaultedPackageStep(PackageCacheAgent @this, PackageCacheScanResult result, Exception cex)
            {
                this.@this = @this;
                this.result = result;
                this.cex = cex;
            }
            public override FSharpAsync<Empty> Invoke(Empty unitValue)
            {
                @this.Options.Logger.Information<string, string>(cex, "{agent:l} detected package with commit error; deleting package cache directory {path}.", @this.agentDescriptor, result.PathValue.Name);
                // The path is wrapped with FileName.NewDirectory so the file provider treats it as
                // a directory, not a file.
                @this.Options.FileProvider.Delete(FileName.NewDirectory(result.PathValue), PathRecursionDepth.Bottom);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Handler for a failed deletion. It always returns Some, so the exception is absorbed and
        /// replaced by WarnInvalidCacheDirectory's async for the same scan result.
        /// </summary>
        internal sealed class DeleteFaultedPackageHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Empty>>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;
            public PackageCacheScanResult result;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DeleteFaultedPackageHandler(PackageCacheAgent @this, PackageCacheScanResult result)
            {
                this.@this = @this;
                this.result = result;
            }
            public override FSharpOption<FSharpAsync<Empty>> Invoke(Exception x)
            {
                return FSharpOption<FSharpAsync<Empty>>.Some(WarnInvalidCacheDirectory(@this, result, x));
            }
        }
        /// <summary>
        /// Runs the given computation under TryWith with DeleteFaultedPackageHandler. Any exception
        /// from it ends in WarnInvalidCacheDirectory rather than propagating to the caller.
        /// </summary>
        internal sealed class DeleteFaultedPackageTryStep : FSharpFunc<AsyncActivation<Empty>, AsyncReturn>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public PackageCacheAgent @this;
            public PackageCacheScanResult result;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpAsync<Empty> computation;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DeleteFaultedPackageTryStep(PackageCacheAgent @this, PackageCacheScanResult result, FSharpAsync<Empty> computation)
            {
                this.@this = @this;
                this.result = result;
                this.computation = computation;
            }
            public override AsyncReturn Invoke(AsyncActivation<Empty> ctxt)
            {
                return AsyncPrimitives.TryWith<Empty>(ctxt, computation, new DeleteFaultedPackageHandler(@this, result));
            }
        }
        /// <summary>
        /// Shared stateless step that finishes the activation successfully with unit, which is
        /// null. The single Instance can be reused because it holds no state.
        /// </summary>
        internal sealed class CompletedStep : FSharpFunc<AsyncActivation<Empty>, AsyncReturn>
        {
            internal static readonly CompletedStep Instance = new CompletedStep();
            [DebuggerNonUserCode]
            internal CompletedStep()
            {
            }
            public override AsyncReturn Invoke(AsyncActivation<Empty> ctxt)
            {
                return AsyncActivation<Empty>.Success(ctxt, null);
            }
        }
        /// <summary>
        /// Returns an async that completes immediately with unit. The shared Instance can be passed
        /// as a continuation wherever nothing further needs to happen.
        /// </summary>
        internal sealed class CompletedAsyncStep : FSharpFunc<Empty, FSharpAsync<Empty>>
        {
            internal static readonly CompletedAsyncStep Instance = new CompletedAsyncStep();
            [DebuggerNonUserCode]
            internal CompletedAsyncStep()
            {
            }
            public override FSharpAsync<Empty> Invoke(Empty unitValue)
            {
                return AsyncPrimitives.MakeAsync<Empty>(CompletedStep.Instance);
            }
        }
    }
}
