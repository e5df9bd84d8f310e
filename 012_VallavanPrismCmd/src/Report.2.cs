/*
 * Builds a code graph for a workspace and starts a graph database service over it, as a chain of
 * F# async closures that GraphServiceBuilder.Invoke runs as a Task. BuildGraphComputation adds two
 * progress bars, translates the workspace into triples at triplePath, and binds the resulting
 * WorkspaceCodeGraphIndex to ValidateAndStartService. That step marks export done, fails in strict
 * mode when translation reported errors, and then runs StartServiceComputation, which configures
 * the service and starts it through the supervisor. SpecializeServiceContinuation marks startup
 * done and casts the started service to ISpecializedCodeGraphService. Each closure copies the
 * arguments it needs into its own fields and passes them on to the next step.
 */
#nullable enable

using System;
using System.CommandLine;
using System.IO;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Spectre.Console;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;
using Vallavan.Index;
using Vallavan.Semantics;
using Vallavan.Graph;
using Vallavan.Graph.Rdf;
using Vallavan.Reporting;
using FlowDetail = Vallavan.Graph.FlowDetail;

namespace Vallavan.PrismCmd;

public static partial class Report {
    internal sealed partial class SpecializeServiceContinuation : FSharpFunc<ICodeGraphService, FSharpAsync<ISpecializedCodeGraphService>> {
        /// <summary>
        /// Runs once the supervisor's start computation has produced a service, as the binder given
        /// to BindServiceContinuation.
        /// </summary>
        public override FSharpAsync<ISpecializedCodeGraphService> Invoke(ICodeGraphService service) {
            // Startup has MaxValue 1.0 (set in BuildGraphComputation), so this fills the startup
            // bar only after the service has actually started.
            startupTask.Value = 1.0;
            // The supervisor hands back the general interface; this unbox throws if the started
            // service does not also implement ISpecializedCodeGraphService, and that exception
            // fails the whole computation.
            ISpecializedCodeGraphService specialized = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<ISpecializedCodeGraphService>(service);
            // Wraps the cast service in a fresh async so the result of the chain is the
            // specialized service rather than the raw one.
            return AsyncPrimitives.MakeAsync<ISpecializedCodeGraphService>(new ServiceResultContinuation(specialized));
        }
    }

    /// <summary>
    /// Async step that runs computation (the supervisor's start call) and feeds its result to
    /// binder, yielding the specialized service.
    /// </summary>
    internal sealed class BindServiceContinuation : FSharpFunc<AsyncActivation<ISpecializedCodeGraphService>, AsyncReturn> {
        public FSharpAsync<ICodeGraphService> computation;
        public FSharpFunc<ICodeGraphService, FSharpAsync<ISpecializedCodeGraphService>> binder;

        internal BindServiceContinuation(FSharpAsync<ICodeGraphService> computation,
                                         FSharpFunc<ICodeGraphService, FSharpAsync<ISpecializedCodeGraphService>> binder) {
            this.computation = computation;
            this.binder = binder;
        }

        /// <summary>
        /// Bind receives the caller's activation, so a failure or cancellation in either
        /// computation or binder travels the same path as success.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<ISpecializedCodeGraphService> ctxt) {
            return AsyncPrimitives.Bind<ISpecializedCodeGraphService, ICodeGraphService>(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Delayed body that builds the service configuration and starts the graph database service; it
    /// runs only after the translation has produced a workspace graph index.
    /// </summary>
    internal sealed class StartServiceComputation : FSharpFunc<Unit, FSharpAsync<ISpecializedCodeGraphService>> {
        public ICodeGraphServiceSupervisor graphServiceSupervisor;
        public WorkspaceSymbolIndex symbols;
        public ILogger logger;
        public Ulid serviceId;
        public string triplePath;
        public FlowDetail flowDetail;
        public ProgressTask startupTask;
        public WorkspaceCodeGraphIndex workspaceGraphIndex;

        internal StartServiceComputation(ICodeGraphServiceSupervisor graphServiceSupervisor,
                                         WorkspaceSymbolIndex symbols,
                                         ILogger logger,
                                         Ulid serviceId,
                                         string triplePath,
                                         FlowDetail flowDetail,
                                         ProgressTask startupTask,
                                         WorkspaceCodeGraphIndex workspaceGraphIndex) {
            this.graphServiceSupervisor = graphServiceSupervisor;
            this.symbols = symbols;
            this.logger = logger;
            this.serviceId = serviceId;
            this.triplePath = triplePath;
            this.flowDetail = flowDetail;
            this.startupTask = startupTask;
            this.workspaceGraphIndex = workspaceGraphIndex;
        }

        /// <summary>
        /// The Unit argument is the trigger from Delay, so none of the runtime settings or the
        /// configuration are created until the async actually runs.
        /// </summary>
        public override FSharpAsync<ISpecializedCodeGraphService> Invoke(Unit unitVar) {
            // The cast assumes the symbol index's workspace also exposes file scope; a workspace
            // of another kind throws InvalidCastException here.
            var workspace = (IWorkspaceFileScope)symbols.Workspace;

            // The RDF and SPARQL runtime settings differ only in their second option, 2000 versus
            // 4000; the first option is None and the flag false in both.
            var rdfRuntime = new JavaRuntimeSettings(FSharpOption<uint>.None, FSharpOption<uint>.Some(2000u), false);
            var sparqlRuntime = new JavaRuntimeSettings(FSharpOption<uint>.None, FSharpOption<uint>.Some(4000u), false);

            // When the file provider yields a path, that path names the service; otherwise the
            // workspace's own Path is used.
            FSharpOption<FilePath> rootPath = IFileProviderExtensions2.__n1e26dd6c8e24dcc7386f287c(workspace.FileProvider);
            FilePath workspacePath = rootPath != null ? rootPath.Value : workspace.Path;

            // The configuration takes the index just built and starts from the triples file
            // written by the translation step, so triplePath must match the path given to
            // TurtleUtils.Options.
            var useLimitedMemory = new CodeGraphServiceConfiguration(
                serviceId,
                workspacePath.Name,
                workspaceGraphIndex,
                FSharpOption<JavaRuntimeSettings>.Some(sparqlRuntime),
                FSharpOption<JavaRuntimeSettings>.Some(rdfRuntime),
                flowDetail,
                CodeGraphStartupData.NewTriples(triplePath),
                logger);

            // Startup progress reports are forwarded to StartupProgressReporter, which holds the
            // same startupTask that SpecializeServiceContinuation later sets to 1.0.
            var progress = new Progress<ProgressInfo>(new StartupProgressReporter(startupTask).Invoke);

            // Only creates the start computation; nothing begins until the bind below runs it.
            FSharpAsync<ICodeGraphService> startService = graphServiceSupervisor.StartServiceAsync(useLimitedMemory, progress);
            // Chains the start call and the specialization so this delayed body resolves to the
            // specialized service.
            return AsyncPrimitives.MakeAsync<ISpecializedCodeGraphService>(
                new BindServiceContinuation(startService, new SpecializeServiceContinuation(startupTask)));
        }
    }

    /// <summary>
    /// Delayed wrapper that returns an already built async when Bind invokes it with Unit.
    /// </summary>
    internal sealed class ReturnSpecializedComputation : FSharpFunc<Unit, FSharpAsync<ISpecializedCodeGraphService>> {
        public FSharpAsync<ISpecializedCodeGraphService> computation2;

        internal ReturnSpecializedComputation(FSharpAsync<ISpecializedCodeGraphService> computation2) {
            this.computation2 = computation2;
        }

        public override FSharpAsync<ISpecializedCodeGraphService> Invoke(Unit unitVar0) {
            return computation2;
        }
    }

    /// <summary>
    /// Runs computation1 to its Unit result and then the async returned by part2, producing the
    /// specialized service.
    /// </summary>
    internal sealed class SequencedServiceComputation : FSharpFunc<AsyncActivation<ISpecializedCodeGraphService>, AsyncReturn> {
        public FSharpAsync<Unit> computation1;
        public FSharpFunc<Unit, FSharpAsync<ISpecializedCodeGraphService>> part2;

        internal SequencedServiceComputation(FSharpAsync<Unit> computation1,
                                             FSharpFunc<Unit, FSharpAsync<ISpecializedCodeGraphService>> part2) {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<ISpecializedCodeGraphService> ctxt) {
            return AsyncPrimitives.Bind<ISpecializedCodeGraphService, Unit>(ctxt, computation1, part2);
        }
    }

    /// <summary>
    /// Binder applied to the translation result: checks strict mode and then starts the service
    /// over the index.
    /// </summary>
    internal sealed class ValidateAndStartService : FSharpFunc<WorkspaceCodeGraphIndex, FSharpAsync<ISpecializedCodeGraphService>> {
        public ICodeGraphServiceSupervisor graphServiceSupervisor;
        public WorkspaceSymbolIndex symbols;
        public ILogger logger;
        public bool isStrict;
        public Ulid serviceId;
        public string triplePath;
        public FlowDetail flowDetail;
        public ProgressTask exportTask;
        public ProgressTask startupTask;

        internal ValidateAndStartService(ICodeGraphServiceSupervisor graphServiceSupervisor,
                                         WorkspaceSymbolIndex symbols,
                                         ILogger logger,
                                         bool isStrict,
                                         Ulid serviceId,
                                         string triplePath,
                                         FlowDetail flowDetail,
                                         ProgressTask exportTask,
                                         ProgressTask startupTask) {
            this.graphServiceSupervisor = graphServiceSupervisor;
            this.symbols = symbols;
            this.logger = logger;
            this.isStrict = isStrict;
            this.serviceId = serviceId;
            this.triplePath = triplePath;
            this.flowDetail = flowDetail;
            this.exportTask = exportTask;
            this.startupTask = startupTask;
        }

        public override FSharpAsync<ISpecializedCodeGraphService> Invoke(WorkspaceCodeGraphIndex workspaceGraphIndex) {
            // Export is marked complete before the strict check, so the export bar shows full even
            // when strict mode fails the run.
            exportTask.Value = 1.0;

            // In strict mode a single syntax or name resolution translation error is enough; with
            // zero errors of both kinds, or when not strict, the service starts as usual.
            if (isStrict
                && (   workspaceGraphIndex.SyntaxTranslationErrors.Count > 0
                    || workspaceGraphIndex.NameResolutionTranslationErrors.Count > 0)) {
                // Thrown inside the binder, this faults the async chain, so the task from
                // GraphServiceBuilder.Invoke fails and the service is never started.
                throw new StrictGraphTranslationException(symbols, workspaceGraphIndex, null);
            }

            // Zero is an async that completes at once with Unit, so the sequence below goes
            // straight on to starting the service.
            FSharpAsync<Unit> check = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            // Delay keeps StartServiceComputation from running until the sequence reaches it,
            // after the check above has passed.
            FSharpAsync<ISpecializedCodeGraphService> startService =
                ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ISpecializedCodeGraphService>(
                    new StartServiceComputation(graphServiceSupervisor,
                                                symbols,
                                                logger,
                                                serviceId,
                                                triplePath,
                                                flowDetail,
                                                startupTask,
                                                workspaceGraphIndex));
            // Sequences the no-op step before the delayed start; the result is whatever the start
            // computation yields.
            return AsyncPrimitives.MakeAsync<ISpecializedCodeGraphService>(
                new SequencedServiceComputation(check, new ReturnSpecializedComputation(startService)));
        }
    }

    /// <summary>
    /// Async step that runs the triple export (computation) and passes the finished
    /// WorkspaceCodeGraphIndex to binder.
    /// </summary>
    internal sealed class BindWorkspaceIndexComputation : FSharpFunc<AsyncActivation<ISpecializedCodeGraphService>, AsyncReturn> {
        public FSharpAsync<WorkspaceCodeGraphIndex> computation;
        public FSharpFunc<WorkspaceCodeGraphIndex, FSharpAsync<ISpecializedCodeGraphService>> binder;

        internal BindWorkspaceIndexComputation(FSharpAsync<WorkspaceCodeGraphIndex> computation,
                                               FSharpFunc<WorkspaceCodeGraphIndex, FSharpAsync<ISpecializedCodeGraphService>> binder) {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<ISpecializedCodeGraphService> ctxt) {
            return AsyncPrimitives.Bind<ISpecializedCodeGraphService, WorkspaceCodeGraphIndex>(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Delayed first step of the chain: sets up progress bars, launches the triple export, and
    /// binds its result to validation and startup.
    /// </summary>
    internal sealed class BuildGraphComputation : FSharpFunc<Unit, FSharpAsync<ISpecializedCodeGraphService>> {
        public ICodeGraphServiceSupervisor graphServiceSupervisor;
        public WorkspaceSymbolIndex symbols;
        public ILogger logger;
        public bool isStrict;
        public CancellationToken cancellationToken;
        public Ulid serviceId;
        public string triplePath;
        public CodeGraphCounter graphCounter;
        public FlowDetail flowDetail;
        public ProgressContext ctx;

        internal BuildGraphComputation(ICodeGraphServiceSupervisor graphServiceSupervisor,
                                       WorkspaceSymbolIndex symbols,
                                       ILogger logger,
                                       bool isStrict,
                                       CancellationToken cancellationToken,
                                       Ulid serviceId,
                                       string triplePath,
                                       CodeGraphCounter graphCounter,
                                       FlowDetail flowDetail,
                                       ProgressContext ctx) {
            this.graphServiceSupervisor = graphServiceSupervisor;
            this.symbols = symbols;
            this.logger = logger;
            this.isStrict = isStrict;
            this.cancellationToken = cancellationToken;
            this.serviceId = serviceId;
            this.triplePath = triplePath;
            this.graphCounter = graphCounter;
            this.flowDetail = flowDetail;
            this.ctx = ctx;
        }

        /// <summary>
        /// Runs inside the progress context passed to GraphServiceBuilder.Invoke; the two tasks are
        /// added in this order, so export appears above startup.
        /// </summary>
        public override FSharpAsync<ISpecializedCodeGraphService> Invoke(Unit unitVar) {
            var exportTask = ctx.AddTask("Export code graph");
            // MaxValue 1.0 lets the later assignments of 1.0 mark each task as finished.
            exportTask.MaxValue = 1.0;

            var startupTask = ctx.AddTask("Startup graph database");
            startupTask.MaxValue = 1.0;

            // Worker count is 2 * ProcessorCount - 1, so eight processors give 15; the
            // cancellation token reaches the translation only through these options, and its
            // progress goes to ExportProgressUpdater on exportTask.
            var graphBuilderOptions = new TurtleUtils.Options(
                GraphDetailingOptions.Of(flowDetail),
                symbols,
                triplePath,
                true,
                FSharpOption<CodeGraphCounter>.Some(graphCounter),
                2u,
                (uint)(2 * Environment.ProcessorCount - 1),
                false,
                FSharpOption<SuperEdgeMaterialization>.Some(SuperEdgeMaterialization.GraphAsserted),
                new Progress<WorkspaceCodeGraphTranslatorProgress>(new ExportProgressUpdater(exportTask).Invoke),
                cancellationToken,
                logger);

            // BuildFilesAsync starts a .NET task as soon as this line runs, and AwaitTask then
            // waits on it inside the async chain.
            FSharpAsync<WorkspaceCodeGraphIndex> buildFiles =
                FSharpAsync.AwaitTask<WorkspaceCodeGraphIndex>(TurtleUtils.BuildFilesAsync(graphBuilderOptions));
            // Captures both progress tasks so the next step can complete the export bar and hand
            // the startup bar to the service start.
            var startService = new ValidateAndStartService(graphServiceSupervisor,
                                                           symbols,
                                                           logger,
                                                           isStrict,
                                                           serviceId,
                                                           triplePath,
                                                           flowDetail,
                                                           exportTask,
                                                           startupTask);
            // The bind makes the service start wait for the export to finish and receive its
            // index.
            return AsyncPrimitives.MakeAsync<ISpecializedCodeGraphService>(
                new BindWorkspaceIndexComputation(buildFiles, startService));
        }
    }

    /// <summary>
    /// Entry point of the chain: holds the arguments for one graph build and service start, and
    /// runs them when given a progress context.
    /// </summary>
    internal sealed class GraphServiceBuilder {
        public ICodeGraphServiceSupervisor graphServiceSupervisor;
        public WorkspaceSymbolIndex symbols;
        public ILogger logger;
        public bool isStrict;
        public CancellationToken cancellationToken;
        public Ulid serviceId;
        public string triplePath;
        public CodeGraphCounter graphCounter;
        public FlowDetail flowDetail;

        public GraphServiceBuilder(ICodeGraphServiceSupervisor graphServiceSupervisor,
                                   WorkspaceSymbolIndex symbols,
                                   ILogger logger,
                                   bool isStrict,
                                   CancellationToken cancellationToken,
                                   Ulid serviceId,
                                   string triplePath,
                                   CodeGraphCounter graphCounter,
                                   FlowDetail flowDetail) {
            this.graphServiceSupervisor = graphServiceSupervisor;
            this.symbols = symbols;
            this.logger = logger;
            this.isStrict = isStrict;
            this.cancellationToken = cancellationToken;
            this.serviceId = serviceId;
            this.triplePath = triplePath;
            this.graphCounter = graphCounter;
            this.flowDetail = flowDetail;
        }

        /// <summary>
        /// Delay defers all work until the task starts, so the progress tasks are added only within
        /// the ctx passed here.
        /// </summary>
        internal Task<ISpecializedCodeGraphService> Invoke(ProgressContext ctx) {
            FSharpAsync<ISpecializedCodeGraphService> computation =
                ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ISpecializedCodeGraphService>(
                    new BuildGraphComputation(graphServiceSupervisor,
                                              symbols,
                                              logger,
                                              isStrict,
                                              cancellationToken,
                                              serviceId,
                                              triplePath,
                                              graphCounter,
                                              flowDetail,
                                              ctx));
            // Both optional arguments are null, so the task uses default creation options and no
            // cancellation token of its own; cancellation reaches the build only through the token
            // in the translation options.
            return FSharpAsync.StartAsTask<ISpecializedCodeGraphService>(computation, null, null);
        }
    }

    /// <summary>
    /// Async step that completes at once, passing the stored service to the caller's success
    /// continuation.
    /// </summary>
    internal sealed class ReturnServiceResult : FSharpFunc<AsyncActivation<ISpecializedCodeGraphService>, AsyncReturn> {
        public ISpecializedCodeGraphService service;

        internal ReturnServiceResult(ISpecializedCodeGraphService service) {
            this.service = service;
        }

        public override AsyncReturn Invoke(AsyncActivation<ISpecializedCodeGraphService> ctxt) {
            return AsyncActivation<ISpecializedCodeGraphService>.Success(ctxt, service);
        }
    }

    /// <summary>
    /// Delayed body that returns an async yielding the stored service unchanged.
    /// </summary>
    internal sealed class ServiceComputation : FSharpFunc<Unit, FSharpAsync<ISpecializedCodeGraphService>> {
        public ISpecializedCodeGraphService service;

        internal ServiceComputation(ISpecializedCodeGraphService service) {
            this.service = service;
        }

        public override FSharpAsync<ISpecializedCodeGraphService> Invoke(Unit unitVar) {
            return AsyncPrimitives.MakeAsync<ISpecializedCodeGraphService>(new ReturnServiceResult(service));
        }
    }

    /// <summary>
    /// Returns the async stored in computation2 when invoked with Unit, for use as the second part
    /// of a sequence.
    /// </summary>
    internal sealed class ReturnServiceComputation : FSharpFunc<Unit, FSharpAsync<ISpecializedCodeGraphService>> {
        public FSharpAsync<ISpecializedCodeGraphService> computation2;

        internal ReturnServiceComputation(FSharpAsync<ISpecializedCodeGraphService> computation2) {
            this.computation2 = computation2;
        }

        public override FSharpAsync<ISpecializedCodeGraphService> Invoke(Unit unitVar0) {
            return computation2;
        }
    }

    /// <summary>
    /// Runs computation1 and then the async produced by part2, with the result type
    /// ISpecializedCodeGraphService.
    /// </summary>
    internal sealed class SequencedServiceSteps : FSharpFunc<AsyncActivation<ISpecializedCodeGraphService>, AsyncReturn> {
        public FSharpAsync<Unit> computation1;
        public FSharpFunc<Unit, FSharpAsync<ISpecializedCodeGraphService>> part2;

        internal SequencedServiceSteps(FSharpAsync<Unit> computation1,
                                       FSharpFunc<Unit, FSharpAsync<ISpecializedCodeGraphService>> part2) {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<ISpecializedCodeGraphService> ctxt) {
            return AsyncPrimitives.Bind<ISpecializedCodeGraphService, Unit>(ctxt, computation1, part2);
        }
    }

    internal sealed partial class GraphErrorReporter : FSharpFunc<ISpecializedCodeGraphService, FSharpAsync<ISpecializedCodeGraphService>> {
        /// <summary>
        /// Takes a started specialized service and returns an async of the same type; the symbol
        /// index and strict flag are kept for the reporting it does.
        /// </summary>
        public WorkspaceSymbolIndex symbols;
        public bool isStrict;

        internal GraphErrorReporter(WorkspaceSymbolIndex symbols, bool isStrict) {
            this.symbols = symbols;
            this.isStrict = isStrict;
        }
    }
}
