/*
 * Builds the asynchronous factories that create a workspace startup agent, each written as a
 * function object that captures its arguments in fields and does its work only when invoked. The
 * adaptive path opens a telemetry activity and, for some source kinds, first obtains a file
 * provider and searches it for module files. If any are found, the provider is disposed and the
 * regular agent creation runs; if none are found, the provider is handed to a separate creation
 * routine. The artificial path wraps its own setup in a second activity. The small classes near
 * the end either complete an async with a ready value or chain one async into a function that
 * produces the next.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Index;
using Vallavan.Workspace;
using System;
using System.Diagnostics;
using ObjectEventOption = Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Control.FSharpEvent<System.Tuple<Vallavan.Workspace.AlObjectInfo, System.Guid>>>;
using ReactorOption = Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Basis.Operation<Vallavan.Basis.PrismEvent>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>>;
using Unit = Microsoft.FSharp.Core.Unit;

namespace GraphTraversal
{

    internal static partial class AgentClosures
    {
        internal sealed partial class ArtificialAgentScope : FSharpFunc<Unit, FSharpAsync<IWorkspaceStartupAgent>>
        {
            /// <summary>
            /// Only captures the arguments; no telemetry or setup starts until Invoke, and each
            /// Invoke opens its own activity.
            /// </summary>
            internal ArtificialAgentScope(WorkspaceSourceRef sourceRef, IPackageCacheAgent packageCache, IFileProvider fileProvider, ILogger logger, ReactorOption reactor, FSharpOption<Synchronicity> loading, ObjectEventOption onObject, FSharpOption<bool> isResolvingModulesUsingPackageCache, FSharpOption<ModuleFormats> acceptedModuleFormats)
            {
                this.sourceRef = sourceRef;
                this.packageCache = packageCache;
                this.fileProvider = fileProvider;
                this.logger = logger;
                this.reactor = reactor;
                this.loading = loading;
                this.onObject = onObject;
                this.isResolvingModulesUsingPackageCache = isResolvingModulesUsingPackageCache;
                this.acceptedModuleFormats = acceptedModuleFormats;
            }

            public override FSharpAsync<IWorkspaceStartupAgent> Invoke(Unit unitVar)
            {
                // StartActivity can return null when nothing listens to the activity source, so
                // the activity handed to Using below may be null.
                var activity = PrismTelemetry.activitySource.StartActivity("WorkspaceStartupAgent.CreateArtificialAsync", ActivityKind.Internal);
                var body = new ResolverSetupClosure(sourceRef, packageCache, fileProvider, logger, reactor, loading, onObject, isResolvingModulesUsingPackageCache, acceptedModuleFormats);
                // Using ties the activity's lifetime to the async from the setup closure, so it is
                // disposed once that async finishes, whether it succeeds or throws.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, IWorkspaceStartupAgent>(activity, body);
            }
        }

        /// <summary>
        /// Completes the caller's async straight away with an agent that has already been built, so
        /// there is no further waiting.
        /// </summary>
        internal sealed class AgentSuccessContinuation : FSharpFunc<AsyncActivation<IWorkspaceStartupAgent>, AsyncReturn>
        {
            public IWorkspaceStartupAgent value;

            internal AgentSuccessContinuation(IWorkspaceStartupAgent value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<IWorkspaceStartupAgent> ctxt)
            {
                // Success hands value to the activation's success continuation, which finishes the
                // async with that agent.
                return AsyncActivation<IWorkspaceStartupAgent>.Success(ctxt, value);
            }
        }

        /// <summary>
        /// Thunk for the regular creation path; it carries every option, including reactor, caching
        /// flags, resolution depth and setting resolver.
        /// </summary>
        internal sealed class CreateAgentThunk : FSharpFunc<Unit, FSharpAsync<IWorkspaceStartupAgent>>
        {
            public WorkspaceSourceRef sourceRef;
            public IPackageCacheAgent packageCache;
            public ILogger logger;
            public ReactorOption reactor;
            public FSharpOption<bool> memoryCacheFiles;
            public FSharpOption<Synchronicity> loading;
            public FSharpOption<bool> keepObjectsInMemory;
            public ObjectEventOption onObject;
            public FSharpOption<PackageResolutionDepth> packageResolutionDepth;
            public FSharpOption<bool> isResolvingModulesUsingPackageCache;
            public FSharpOption<IPackageCachePathSettingResolver> settingResolver;
            public FSharpOption<ModuleFormats> acceptedModuleFormats;

            internal CreateAgentThunk(WorkspaceSourceRef sourceRef, IPackageCacheAgent packageCache, ILogger logger, ReactorOption reactor, FSharpOption<bool> memoryCacheFiles, FSharpOption<Synchronicity> loading, FSharpOption<bool> keepObjectsInMemory, ObjectEventOption onObject, FSharpOption<PackageResolutionDepth> packageResolutionDepth, FSharpOption<bool> isResolvingModulesUsingPackageCache, FSharpOption<IPackageCachePathSettingResolver> settingResolver, FSharpOption<ModuleFormats> acceptedModuleFormats)
            {
                this.sourceRef = sourceRef;
                this.packageCache = packageCache;
                this.logger = logger;
                this.reactor = reactor;
                this.memoryCacheFiles = memoryCacheFiles;
                this.loading = loading;
                this.keepObjectsInMemory = keepObjectsInMemory;
                this.onObject = onObject;
                this.packageResolutionDepth = packageResolutionDepth;
                this.isResolvingModulesUsingPackageCache = isResolvingModulesUsingPackageCache;
                this.settingResolver = settingResolver;
                this.acceptedModuleFormats = acceptedModuleFormats;
            }

            public override FSharpAsync<IWorkspaceStartupAgent> Invoke(Unit unitVar)
            {
                // Create runs synchronously here. Because the thunk is given to Delay, this runs
                // only when the delayed async is started, and it runs again on every start.
                var agent = WorkspaceStartupAgent.Create(sourceRef, packageCache, logger, reactor, memoryCacheFiles, loading, keepObjectsInMemory, onObject, packageResolutionDepth, isResolvingModulesUsingPackageCache, settingResolver, acceptedModuleFormats);
                // Wraps the ready agent in an async that returns it at once through
                // AgentSuccessContinuation.
                return AsyncPrimitives.MakeAsync<IWorkspaceStartupAgent>(new AgentSuccessContinuation(agent));
            }
        }

        /// <summary>
        /// Thunk for the artificial creation path; it carries only the subset of settings that
        /// CreateArtificialAsync is given here.
        /// </summary>
        internal sealed class ArtificialAgentThunk : FSharpFunc<Unit, FSharpAsync<IWorkspaceStartupAgent>>
        {
            public WorkspaceSourceRef sourceRef;
            public IPackageCacheAgent packageCache;
            public ObjectEventOption onObject;
            public ILogger logger;
            public FSharpOption<Synchronicity> loading;
            public FSharpOption<bool> isResolvingModulesUsingPackageCache;
            public IFileProvider fileProvider;

            internal ArtificialAgentThunk(WorkspaceSourceRef sourceRef, IPackageCacheAgent packageCache, ObjectEventOption onObject, ILogger logger, FSharpOption<Synchronicity> loading, FSharpOption<bool> isResolvingModulesUsingPackageCache, IFileProvider fileProvider)
            {
                this.sourceRef = sourceRef;
                this.packageCache = packageCache;
                this.onObject = onObject;
                this.logger = logger;
                this.loading = loading;
                this.isResolvingModulesUsingPackageCache = isResolvingModulesUsingPackageCache;
                this.fileProvider = fileProvider;
            }

            public override FSharpAsync<IWorkspaceStartupAgent> Invoke(Unit unitVar)
            {
                // The two null arguments are F# None values, so the reactor and the accepted
                // module formats are both passed as absent.
                return WorkspaceStartupAgent.CreateArtificialAsync(sourceRef, packageCache, fileProvider, logger, null, loading, onObject, isResolvingModulesUsingPackageCache, null);
            }
        }

        /// <summary>
        /// Decides between the regular agent and a provider-based agent once a file provider is
        /// available. It owns the provider it receives until it either disposes it or passes it on.
        /// </summary>
        internal sealed class FileProviderBinder : FSharpFunc<IFileProvider, FSharpAsync<IWorkspaceStartupAgent>>
        {
            public WorkspaceSourceRef sourceRef;
            public IPackageCacheAgent packageCache;
            public ILogger logger;
            public FSharpOption<Synchronicity> loading;
            public ObjectEventOption onObject;
            public FSharpOption<bool> isResolvingModulesUsingPackageCache;
            public FSharpOption<ModuleFormats> acceptedModuleFormats;
            public FSharpAsync<IWorkspaceStartupAgent> regularAsync;

            internal FileProviderBinder(WorkspaceSourceRef sourceRef, IPackageCacheAgent packageCache, ILogger logger, FSharpOption<Synchronicity> loading, ObjectEventOption onObject, FSharpOption<bool> isResolvingModulesUsingPackageCache, FSharpOption<ModuleFormats> acceptedModuleFormats, FSharpAsync<IWorkspaceStartupAgent> regularAsync)
            {
                this.sourceRef = sourceRef;
                this.packageCache = packageCache;
                this.logger = logger;
                this.loading = loading;
                this.onObject = onObject;
                this.isResolvingModulesUsingPackageCache = isResolvingModulesUsingPackageCache;
                this.acceptedModuleFormats = acceptedModuleFormats;
                this.regularAsync = regularAsync;
            }

            public override FSharpAsync<IWorkspaceStartupAgent> Invoke(IFileProvider fileProvider)
            {
                // An absent option (null) falls back to ModuleFormats.AppJson. For example, None
                // gives the AppJson pattern, while Some(f) gives the pattern for f.
                var moduleFormats = acceptedModuleFormats == null ? ModuleFormats.AppJson : acceptedModuleFormats.Value;
                var modulePattern = WorkspaceFilePatterns.GetModulePattern(moduleFormats);

                // Searches from the root path through every depth for files that match the module
                // pattern. The whole result is turned into a list and its length compared with
                // zero, so a single match is enough to pick the regular path.
                if (SeqModule.ToList(fileProvider.FindFiles(FilePath.Empty, PathRecursionDepth.Bottom, modulePattern)).Length > 0)
                {
                    (fileProvider as IDisposable)?.Dispose();
                    // regularAsync was built with Delay, so the agent is created only when the
                    // caller runs this async.
                    return regularAsync;
                }

                // With no module files found, the provider is not disposed but passed on along
                // with the captured settings; reactor, caching flags, resolution depth, setting
                // resolver and module formats are not forwarded.
                return CreateWorkspaceStartupAgentAsync(sourceRef, packageCache, onObject, logger, loading, isResolvingModulesUsingPackageCache, fileProvider);
            }
        }

        /// <summary>
        /// Sequences two steps: it runs computation to get a file provider, then passes that
        /// provider to binder to get the agent async.
        /// </summary>
        internal sealed class BindFileProviderContinuation : FSharpFunc<AsyncActivation<IWorkspaceStartupAgent>, AsyncReturn>
        {
            public FSharpAsync<IFileProvider> computation;
            public FSharpFunc<IFileProvider, FSharpAsync<IWorkspaceStartupAgent>> binder;

            internal BindFileProviderContinuation(FSharpAsync<IFileProvider> computation, FSharpFunc<IFileProvider, FSharpAsync<IWorkspaceStartupAgent>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<IWorkspaceStartupAgent> ctxt)
            {
                // Bind runs computation under ctxt's cancellation and exception handling, then
                // calls binder with its result. If computation fails, the failure goes to ctxt and
                // binder is never called.
                return AsyncPrimitives.Bind<IWorkspaceStartupAgent, IFileProvider>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Body run inside the adaptive activity; it decides whether to probe the source for module
        /// files before building an agent.
        /// </summary>
        internal sealed class AdaptiveAgentActivityBody : FSharpFunc<Activity, FSharpAsync<IWorkspaceStartupAgent>>
        {
            public WorkspaceSourceRef sourceRef;
            public IPackageCacheAgent packageCache;
            public ILogger logger;
            public ReactorOption reactor;
            public FSharpOption<bool> memoryCacheFiles;
            public FSharpOption<Synchronicity> loading;
            public FSharpOption<bool> keepObjectsInMemory;
            public ObjectEventOption onObject;
            public FSharpOption<PackageResolutionDepth> packageResolutionDepth;
            public FSharpOption<bool> isResolvingModulesUsingPackageCache;
            public FSharpOption<IPackageCachePathSettingResolver> settingResolver;
            public FSharpOption<ModuleFormats> acceptedModuleFormats;

            internal AdaptiveAgentActivityBody(WorkspaceSourceRef sourceRef, IPackageCacheAgent packageCache, ILogger logger, ReactorOption reactor, FSharpOption<bool> memoryCacheFiles, FSharpOption<Synchronicity> loading, FSharpOption<bool> keepObjectsInMemory, ObjectEventOption onObject, FSharpOption<PackageResolutionDepth> packageResolutionDepth, FSharpOption<bool> isResolvingModulesUsingPackageCache, FSharpOption<IPackageCachePathSettingResolver> settingResolver, FSharpOption<ModuleFormats> acceptedModuleFormats)
            {
                this.sourceRef = sourceRef;
                this.packageCache = packageCache;
                this.logger = logger;
                this.reactor = reactor;
                this.memoryCacheFiles = memoryCacheFiles;
                this.loading = loading;
                this.keepObjectsInMemory = keepObjectsInMemory;
                this.onObject = onObject;
                this.packageResolutionDepth = packageResolutionDepth;
                this.isResolvingModulesUsingPackageCache = isResolvingModulesUsingPackageCache;
                this.settingResolver = settingResolver;
                this.acceptedModuleFormats = acceptedModuleFormats;
            }

            public override FSharpAsync<IWorkspaceStartupAgent> Invoke(Activity activity)
            {
                // Delay keeps regular creation from running now, so it can be returned unchanged
                // either from the switch or later from the binder without having run early.
                var regularAsync = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<IWorkspaceStartupAgent>(new CreateAgentThunk(sourceRef, packageCache, logger, reactor, memoryCacheFiles, loading, keepObjectsInMemory, onObject, packageResolutionDepth, isResolvingModulesUsingPackageCache, settingResolver, acceptedModuleFormats));

                // Only tags 0, 1, 3, 4 and 5 go on to create a file provider; any other tag, such
                // as 2, skips the probe and uses the regular path directly.
                switch (sourceRef.Tag)
                {
                    case 0:
                    case 1:
                    case 3:
                    case 4:
                    case 5:
                        break;
                    default:
                        return regularAsync;
                }

                // The provider is created with the same logger, loading mode and memory-cache flag
                // as the agent, and the final option is None.
                var fileProviderAsync = sourceRef.CreateFileProviderAsync(logger, loading, memoryCacheFiles, FSharpOption<bool>.None);
                // regularAsync is captured by the binder so that it can fall back to it once the
                // search finds module files.
                var binder = new FileProviderBinder(sourceRef, packageCache, logger, loading, onObject, isResolvingModulesUsingPackageCache, acceptedModuleFormats, regularAsync);
                // Returns an async that, when started, creates the provider and then runs the
                // binder; nothing is created until then.
                return AsyncPrimitives.MakeAsync<IWorkspaceStartupAgent>(new BindFileProviderContinuation(fileProviderAsync, binder));
            }
        }

        /// <summary>
        /// Entry thunk for adaptive creation; it carries the full option set so the regular path
        /// can still be built after the probe.
        /// </summary>
        internal sealed class CreateAdaptiveAgentThunk : FSharpFunc<Unit, FSharpAsync<IWorkspaceStartupAgent>>
        {
            public WorkspaceSourceRef sourceRef;
            public IPackageCacheAgent packageCache;
            public ILogger logger;
            public ReactorOption reactor;
            public FSharpOption<bool> memoryCacheFiles;
            public FSharpOption<Synchronicity> loading;
            public FSharpOption<bool> keepObjectsInMemory;
            public ObjectEventOption onObject;
            public FSharpOption<PackageResolutionDepth> packageResolutionDepth;
            public FSharpOption<bool> isResolvingModulesUsingPackageCache;
            public FSharpOption<IPackageCachePathSettingResolver> settingResolver;
            public FSharpOption<ModuleFormats> acceptedModuleFormats;

            internal CreateAdaptiveAgentThunk(WorkspaceSourceRef sourceRef, IPackageCacheAgent packageCache, ILogger logger, ReactorOption reactor, FSharpOption<bool> memoryCacheFiles, FSharpOption<Synchronicity> loading, FSharpOption<bool> keepObjectsInMemory, ObjectEventOption onObject, FSharpOption<PackageResolutionDepth> packageResolutionDepth, FSharpOption<bool> isResolvingModulesUsingPackageCache, FSharpOption<IPackageCachePathSettingResolver> settingResolver, FSharpOption<ModuleFormats> acceptedModuleFormats)
            {
                this.sourceRef = sourceRef;
                this.packageCache = packageCache;
                this.logger = logger;
                this.reactor = reactor;
                this.memoryCacheFiles = memoryCacheFiles;
                this.loading = loading;
                this.keepObjectsInMemory = keepObjectsInMemory;
                this.onObject = onObject;
                this.packageResolutionDepth = packageResolutionDepth;
                this.isResolvingModulesUsingPackageCache = isResolvingModulesUsingPackageCache;
                this.settingResolver = settingResolver;
                this.acceptedModuleFormats = acceptedModuleFormats;
            }

            public override FSharpAsync<IWorkspaceStartupAgent> Invoke(Unit unitVar)
            {
                // The activity covers the whole adaptive decision, including provider creation,
                // the file search and agent creation, because it wraps the entire body async.
                var activity = PrismTelemetry.activitySource.StartActivity("WorkspaceStartupAgent.CreateAdaptive", ActivityKind.Internal);
                var body = new AdaptiveAgentActivityBody(sourceRef, packageCache, logger, reactor, memoryCacheFiles, loading, keepObjectsInMemory, onObject, packageResolutionDepth, isResolvingModulesUsingPackageCache, settingResolver, acceptedModuleFormats);
                // Using disposes the activity when the body's async completes or fails.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, IWorkspaceStartupAgent>(activity, body);
            }
        }

        /// <summary>
        /// Holds no state, so one shared Instance serves every use.
        /// </summary>
        internal sealed class UnitSuccessContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal static readonly UnitSuccessContinuation Instance = new UnitSuccessContinuation();

            internal UnitSuccessContinuation()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // The single Unit value is represented as null, so this finishes the async with
                // unit.
                return AsyncActivation<Unit>.Success(ctxt, null);
            }
        }

        /// <summary>
        /// Binder that ignores its unit argument and yields an async that completes at once. It
        /// holds no state, so a single Instance is shared.
        /// </summary>
        internal sealed class UnitBinderHolder : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal static readonly UnitBinderHolder Instance = new UnitBinderHolder();

            internal UnitBinderHolder()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Reuses the shared success continuation, so no new continuation object is
                // allocated for each call.
                return AsyncPrimitives.MakeAsync<Unit>(UnitSuccessContinuation.Instance);
            }
        }

        /// <summary>
        /// Unit-to-unit counterpart of BindFileProviderContinuation: it runs computation, then the
        /// async that binder returns.
        /// </summary>
        internal sealed class BindUnitContinuation2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindUnitContinuation2(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // As with the provider bind, a failure or cancellation in computation reaches ctxt
                // without binder being called.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class AgentMailboxLoop : FSharpFunc<FSharpMailboxProcessor<WorkspaceStartupAgentMessage>, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The agent instance this mailbox loop works on, kept so the loop body can reach its
            /// state.
            /// </summary>
            public WorkspaceStartupAgent @this;
        }
    }
}
