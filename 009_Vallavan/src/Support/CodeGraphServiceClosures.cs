/*
 * Backs the code graph service's startup, import, query and stop paths with plain helpers and
 * small function objects built on F# async primitives. The failure handlers record the exception
 * on the telemetry activity, log it, and throw a wrapped exception. Stop failures are the
 * exception: they are swallowed once the server token no longer reports running. At startup,
 * PortAllocationBody either builds a configuration from existing app files or imports triples. For
 * an import, ImportTriplesStartFunc opens an activity and hands it to ImportTriplesFunc, which
 * runs the loader and then yields the configuration through BindConfigurationFunc and
 * StartConfigurationFunc. Loader statuses and server process lines reach progress objects through
 * thin handler classes, and the remaining closures wire the service's Stopped event and filter
 * services by id.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.ExceptionServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Graph;
using Vallavan.Graph.Server;
using Vallavan.Graph.TDB2;

namespace Support;

internal static partial class CodeGraphServiceClosures
{
    /// <summary>
    /// Called by LoaderStatusHandler for each status the loader posts. For example, EndFile with
    /// Index 3 and TotalOrZero 10 reports "Imported 3 of 10 files into database".
    /// </summary>
    internal static void ReportLoaderProgress(
        IProgress<ProgressInfo> progress,
        TDB2LoaderStatus loaderStatus,
        ProgressIndex loaderProgress
    )
    {
        // Maps each loader stage to a user-facing title; unlisted stages fall back to a generic
        // preparing message. Only EndFile uses the index values in its text, but every stage
        // passes loaderProgress on to the report.
        var fSharpProgressInfo = loaderStatus.Tag switch
        {
            TDB2LoaderStatus.Tags.StartFiles =>
                $"Importing {((TDB2LoaderStatus.StartFiles)loaderStatus)._fileCount} files into database",
            TDB2LoaderStatus.Tags.EndFile =>
                $"Imported {loaderProgress.Index} of {loaderProgress.TotalOrZero} files into database",
            TDB2LoaderStatus.Tags.CompletedFiles => "Indexing",
            TDB2LoaderStatus.Tags.CompletedIndexSPO => "Indexed Subject-Predicate-Object triples",
            TDB2LoaderStatus.Tags.CompletedIndexPOS => "Indexed Predicate-Object-Subject triples",
            TDB2LoaderStatus.Tags.CompletedIndexOSP => "Indexed Object-Subject-Predicate triples",
            TDB2LoaderStatus.Tags.ProcessExit => "Code graph database is prepared",
            _ => "Preparing code graph database"
        };

        // The title and the untouched loaderProgress travel together, so a consumer such as
        // ProgressTitleUpdater can update both from one report.
        progress.Report(new ProgressInfo(fSharpProgressInfo, loaderProgress));
    }

    /// <summary>
    /// Each server stdout or stderr line becomes the title verbatim, so the title always shows the
    /// latest line. An Exit carrying 1 shows "...exited with exit code 1", and any other line kind
    /// shows the generic starting text.
    /// </summary>
    internal static void ReportServerProcessLine(ObservableProgressInfo progress, ProcessDataLine starterProgress)
    {
        progress.Title = starterProgress switch
        {
            ProcessDataLine.StandardOutput output => output.Item,
            ProcessDataLine.StandardError error => error.Item,
            ProcessDataLine.Exit exit => $"Code graph database server exited with exit code {exit.Item}",
            _ => "Starting code graph database server"
        };
    }

    internal static bool UlidEquals(Ulid id, Ulid listElement) => id.Equals(listElement);

    /// <summary>
    /// Scans the F# list from the head and stops at the first id that matches. An empty list gives
    /// false, and duplicates change nothing because the first hit returns.
    /// </summary>
    internal static bool ContainsUlid<T>(Ulid id, T element, FSharpList<Ulid> ids)
    {
        // Walking by Tail until IsEmpty makes the cost linear in the list length.
        for (var rest = ids; !rest.IsEmpty; rest = rest.Tail)
        {
            if (UlidEquals(id, rest.Head))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Declared to return an async so it can sit on an async error path, but it never returns
    /// normally: every call ends in a throw.
    /// </summary>
    internal static FSharpAsync<ICodeGraphService> OnStartFailed(
        GraphServerSupervisor @this,
        Activity activity,
        Exception ex
    )
    {
        // The null-conditional call lets this run when no activity was started, for example when
        // no listener is attached to the source.
        activity?.AddException(ex);

        @this.logger.LogError(
            ex,
            "{Descriptor:l} failed to start service",
            @this.Descriptor
        );

        // The original exception is kept as the inner option, so callers catching the supervisor
        // exception can still reach the root cause.
        throw new CodeGraphServiceSupervisorException("Service failed to start", FSharpOption<Exception>.Some(ex));
    }

    /// <summary>
    /// Like OnStartFailed, this always throws. The query text appears in the message and is also
    /// stored on the exception so handlers can read it without parsing.
    /// </summary>
    internal static FSharpAsync<SparqlResultsStream> OnQueryFailed(
        GraphServerCodeGraphService @this,
        string query,
        Activity activity,
        Exception ex
    )
    {
        activity?.AddException(ex);

        // The wrapped exception is built before logging, so the logged object and the thrown
        // object are the same instance.
        CodeGraphServiceQueryException bentException = new CodeGraphServiceQueryException(
            $"Error executing query:\n{query}",
            query,
            FSharpOption<Exception>.Some(ex)
        );

        // The service id is read through the ICodeGraphService view of this service's
        // Configuration.
        @this.logger.LogError(
            bentException,
            "{Descriptor:l} executing code graph query with service {Id}:\n{Query}",
            @this.Descriptor,
            ((ICodeGraphService)@this).Configuration.serviceIdValue,
            query
        );

        throw bentException;
    }

    /// <summary>
    /// Turns an ObjectDisposedException into an empty completed async and rethrows every other
    /// exception.
    /// </summary>
    internal static FSharpAsync<Unit> IgnoreDisposedException(Exception ex)
    {
        if (ex is ObjectDisposedException)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        // ExceptionDispatchInfo keeps the original stack trace, which a plain "throw ex" would
        // replace.
        ExceptionDispatchInfo.Capture(ex).Throw();
        // Unreachable, because Throw always throws; the line exists only because the method must
        // return a value.
        return null;
    }

    /// <summary>
    /// A stop failure is ignored when the server token shows the server is no longer running. In
    /// every case the exception is still recorded on the activity first.
    /// </summary>
    internal static FSharpAsync<Unit> OnStopFailed(
        GraphServerCodeGraphService @this,
        Activity activity,
        Exception ex
    )
    {
        activity?.AddException(ex);

        // Returning Zero here completes the stop as a success, so no error is logged or thrown.
        if (!@this.serverToken.IsRunning)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        CodeGraphServiceException bentException = new CodeGraphServiceException(
            $"Failed to stop service (id = {((ICodeGraphService)@this).Configuration.serviceIdValue}).",
            FSharpOption<Exception>.Some(ex)
        );

        @this.logger.LogError(
            bentException,
            "{Descriptor:l} failed stopping code graph service {Id}",
            @this.Descriptor,
            ((ICodeGraphService)@this).Configuration.serviceIdValue
        );

        throw bentException;
    }

    /// <summary>
    /// Adapts the loader's tuple-shaped progress callback to ReportLoaderProgress. Its Invoke is
    /// passed as the Progress&lt;T&gt; callback in ImportTriplesFunc.
    /// </summary>
    internal sealed class LoaderStatusHandler
    {
        public IProgress<ProgressInfo> progress;

        public LoaderStatusHandler(IProgress<ProgressInfo> progress)
        {
            this.progress = progress;
        }

        internal void Invoke(Tuple<TDB2LoaderStatus, ProgressIndex> delegateArg0)
        {
            ReportLoaderProgress(progress, delegateArg0.Item1, delegateArg0.Item2);
        }
    }

    /// <summary>
    /// An async body that completes at once with the stored configuration and does no work of its
    /// own.
    /// </summary>
    internal sealed class ReturnConfigurationFunc : FSharpFunc<AsyncActivation<GraphServerConfiguration>, AsyncReturn>
    {
        public GraphServerConfiguration graphServerConfig;

        internal ReturnConfigurationFunc(GraphServerConfiguration graphServerConfig)
        {
            this.graphServerConfig = graphServerConfig;
        }

        public override AsyncReturn Invoke(AsyncActivation<GraphServerConfiguration> ctxt) =>
            AsyncActivation<GraphServerConfiguration>.Success(ctxt, graphServerConfig);
    }

    /// <summary>
    /// The continuation run after the load's unit result. It ignores that unit and returns an async
    /// that yields the configuration.
    /// </summary>
    internal sealed class StartConfigurationFunc : FSharpFunc<Unit, FSharpAsync<GraphServerConfiguration>>
    {
        public GraphServerConfiguration graphServerConfig;

        internal StartConfigurationFunc(GraphServerConfiguration graphServerConfig)
        {
            this.graphServerConfig = graphServerConfig;
        }

        public override FSharpAsync<GraphServerConfiguration> Invoke(Unit _) =>
            AsyncPrimitives.MakeAsync<GraphServerConfiguration>(new ReturnConfigurationFunc(graphServerConfig));
    }

    /// <summary>
    /// Runs the load computation first and then the binder, so the configuration comes out only
    /// after loading finishes. Under F# async Bind, an exception from the computation skips the
    /// binder and flows to the caller.
    /// </summary>
    internal sealed class BindConfigurationFunc : FSharpFunc<AsyncActivation<GraphServerConfiguration>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation;

        public FSharpFunc<Unit, FSharpAsync<GraphServerConfiguration>> binder;

        internal BindConfigurationFunc(
            FSharpAsync<Unit> computation,
            FSharpFunc<Unit, FSharpAsync<GraphServerConfiguration>> binder
        )
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<GraphServerConfiguration> ctxt) =>
            AsyncPrimitives.Bind<GraphServerConfiguration, Unit>(ctxt, computation, binder);
    }

    /// <summary>
    /// The body of a using block. It receives the activity that ImportTriplesStartFunc started,
    /// which may be null, and that activity stays open until the returned async ends.
    /// </summary>
    internal sealed class ImportTriplesFunc : FSharpFunc<Activity, FSharpAsync<GraphServerConfiguration>>
    {
        public GraphServerSupervisor Supervisor;
        public string triplesDirectoryPath;
        public PortNumber portNumber;
        public CodeGraphServiceConfiguration config;
        public IProgress<ProgressInfo> progress;

        internal ImportTriplesFunc(
            GraphServerSupervisor supervisor,
            string triplesDirectoryPath,
            PortNumber portNumber,
            CodeGraphServiceConfiguration config,
            IProgress<ProgressInfo> progress
        )
        {
            Supervisor = supervisor;
            this.triplesDirectoryPath = triplesDirectoryPath;
            this.portNumber = portNumber;
            this.config = config;
            this.progress = progress;
        }

        public override FSharpAsync<GraphServerConfiguration> Invoke(Activity importActivity)
        {
            importActivity?.SetTag("service.id", config.serviceIdValue);
            importActivity?.SetTag("triples.path", triplesDirectoryPath);
            importActivity?.SetTag("port", portNumber);

            // The index directory is the "server" folder under the service's data path, derived
            // from the service id.
            var tripleIndexDirectoryPath = Path.Combine(
                GraphServerEnv.ResolveServiceDataPath(config.serviceIdValue),
                "server"
            );

            // The configuration is built before the loader options because the options take
            // resultConfig.AppDataPath.
            var resultConfig = new GraphServerConfiguration(
                config.serviceIdValue,
                triplesDirectoryPath,
                portNumber,
                tripleIndexDirectoryPath,
                null
            );

            // Progress<T> captures the SynchronizationContext current when it is constructed, so
            // loader updates are posted there rather than run on the loader's thread.
            var options = new TDB2Loader.Options(
                triplesDirectoryPath,
                PrismEnv.JavaExe,
                config.loaderJavaRuntimeSettingsValue,
                GraphServerEnv.GraphServerPath,
                resultConfig.AppDataPath,
                Supervisor.logger,
                new Progress<Tuple<TDB2LoaderStatus, ProgressIndex>>(new LoaderStatusHandler(progress).Invoke)
            );

            importActivity?.SetTag("options", options);

            // F# asyncs are cold, so this only describes the load; nothing runs until the async
            // returned below is started.
            FSharpAsync<Unit> load = TDB2Loader.LoadAsync(options);

            // Equivalent to loading and then returning resultConfig. A load failure means no
            // configuration is produced.
            return AsyncPrimitives.MakeAsync<GraphServerConfiguration>(
                new BindConfigurationFunc(load, new StartConfigurationFunc(resultConfig))
            );
        }
    }

    /// <summary>
    /// A delayed body, so the "GraphServerSupervisor.ImportTriples" activity starts only when the
    /// async actually runs, not when it is built. Using disposes the activity after
    /// ImportTriplesFunc's async completes or fails.
    /// </summary>
    internal sealed class ImportTriplesStartFunc : FSharpFunc<Unit, FSharpAsync<GraphServerConfiguration>>
    {
        public GraphServerSupervisor Supervisor;
        public string triplesDirectoryPath;
        public PortNumber portNumber;
        public CodeGraphServiceConfiguration config;
        public IProgress<ProgressInfo> progress;

        internal ImportTriplesStartFunc(
            GraphServerSupervisor supervisor,
            string triplesDirectoryPath,
            PortNumber portNumber,
            CodeGraphServiceConfiguration config,
            IProgress<ProgressInfo> progress
        )
        {
            Supervisor = supervisor;
            this.triplesDirectoryPath = triplesDirectoryPath;
            this.portNumber = portNumber;
            this.config = config;
            this.progress = progress;
        }

        public override FSharpAsync<GraphServerConfiguration> Invoke(Unit _) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, GraphServerConfiguration>(
                PrismTelemetry.activitySource.StartActivity("GraphServerSupervisor.ImportTriples", ActivityKind.Internal),
                new ImportTriplesFunc(Supervisor, triplesDirectoryPath, portNumber, config, progress)
            );
    }

    /// <summary>
    /// Bridges IProgress&lt;ProgressInfo&gt; reports onto the observable progress object the UI
    /// side reads.
    /// </summary>
    internal sealed class ProgressTitleUpdater
    {
        public ObservableProgressInfo progress;

        public ProgressTitleUpdater(ObservableProgressInfo progress)
        {
            this.progress = progress;
        }

        internal void Invoke(ProgressInfo x)
        {
            progress.Title = x.Title;
            // The reported progress is combined through ProgressIndex's + operator with a fixed
            // ProgressIndex(0, ValueSome 1) before it is stored.
            progress.ProgressIndex = x.Progress + new ProgressIndex(0u, FSharpValueOption<uint>.NewValueSome(1u));
        }
    }

    /// <summary>
    /// The same immediate-success shape as ReturnConfigurationFunc, used for the app-files startup
    /// path.
    /// </summary>
    internal sealed class ReturnValueFunc : FSharpFunc<AsyncActivation<GraphServerConfiguration>, AsyncReturn>
    {
        public GraphServerConfiguration value;

        internal ReturnValueFunc(GraphServerConfiguration value)
        {
            this.value = value;
        }

        public override AsyncReturn Invoke(AsyncActivation<GraphServerConfiguration> ctxt) =>
            AsyncActivation<GraphServerConfiguration>.Success(ctxt, value);
    }

    /// <summary>
    /// Chooses how the server configuration is obtained for an already chosen port, based on the
    /// service's startup data.
    /// </summary>
    internal sealed class PortAllocationBody : FSharpFunc<Unit, FSharpAsync<GraphServerConfiguration>>
    {
        internal PortAllocationBody(GraphServerSupervisor @this, CodeGraphServiceConfiguration config, ObservableProgressInfo progress, PortNumber portNumber)
        {
            this.@this = @this; this.config = config; this.progress = progress; this.portNumber = portNumber;
        }

        public GraphServerSupervisor @this;
        public CodeGraphServiceConfiguration config;
        public ObservableProgressInfo progress;
        public PortNumber portNumber;

        public override FSharpAsync<GraphServerConfiguration> Invoke(Unit _)
        {
            // With AppFiles, nothing is imported: the configuration points at existing
            // directories. The triple path becomes null when that option is absent.
            if (config.startupDataValue is CodeGraphStartupData.AppFiles appFiles)
            {
                var resultConfig = new GraphServerConfiguration(
                    appFiles._serviceId,
                    appFiles._tripleDirectoryPath?.Value,
                    portNumber,
                    appFiles._appDirectoryPath,
                    null
                );

                return AsyncPrimitives.MakeAsync<GraphServerConfiguration>(new ReturnValueFunc(resultConfig));
            }

            // Startup data is treated as one of two cases. Anything other than AppFiles or Triples
            // makes this cast throw InvalidCastException.
            var triples = (CodeGraphStartupData.Triples)config.startupDataValue;

            // Import progress reaches the observable object through ProgressTitleUpdater, so each
            // loader stage changes both title and progress index.
            return @this.ImportTriplesAsync(
                triples._tripleDirectoryPath,
                portNumber,
                config,
                new Progress<ProgressInfo>(new ProgressTitleUpdater(progress).Invoke)
            );
        }
    }

    /// <summary>
    /// Adapts the server process line callback to ReportServerProcessLine for a fixed progress
    /// object.
    /// </summary>
    internal sealed class ProcessLineHandler
    {
        public ObservableProgressInfo progress;

        public ProcessLineHandler(ObservableProgressInfo progress)
        {
            this.progress = progress;
        }

        internal void Invoke(ProcessDataLine delegateArg0)
        {
            ReportServerProcessLine(progress, delegateArg0);
        }
    }

    /// <summary>
    /// Subscribes a handler to the service's Stopped event; Unit is returned as null.
    /// </summary>
    internal sealed class AddStoppedHandlerFunc : FSharpFunc<FSharpHandler<Unit>, Unit>
    {
        public ICodeGraphService service;

        internal AddStoppedHandlerFunc(ICodeGraphService service)
        {
            this.service = service;
        }

        public override Unit Invoke(FSharpHandler<Unit> eventDelegate)
        {
            service.Stopped += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// The counterpart of AddStoppedHandlerFunc: it unsubscribes the handler, so the same delegate
    /// instance must be passed for removal to take effect.
    /// </summary>
    internal sealed class RemoveStoppedHandlerFunc : FSharpFunc<FSharpHandler<Unit>, Unit>
    {
        public ICodeGraphService service;

        internal RemoveStoppedHandlerFunc(ICodeGraphService service)
        {
            this.service = service;
        }

        public override Unit Invoke(FSharpHandler<Unit> eventDelegate)
        {
            service.Stopped -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Calls a curried F# callback with the sender first and the event args second.
    /// </summary>
    internal sealed class HandlerInvoker
    {
        public FSharpFunc<object, FSharpFunc<Unit, Unit>> callback;

        public HandlerInvoker(FSharpFunc<object, FSharpFunc<Unit, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, Unit args)
        {
            callback.Invoke(sender).Invoke(args);
        }
    }

    /// <summary>
    /// Stateless, so one shared Instance serves all callers. With the add and remove closures
    /// above, it supplies the add, remove and handler-creation functions needed to expose Stopped
    /// as an F# event.
    /// </summary>
    internal sealed class HandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<Unit, Unit>>, FSharpHandler<Unit>>
    {
        internal static readonly HandlerFactory Instance = new HandlerFactory();

        internal HandlerFactory()
        {
        }

        public override FSharpHandler<Unit> Invoke(FSharpFunc<object, FSharpFunc<Unit, Unit>> callback) =>
            new FSharpHandler<Unit>(new HandlerInvoker(callback).Invoke);
    }

    /// <summary>
    /// True for services whose id differs from the stored one. Used as a filter predicate, it keeps
    /// every service except those with this id.
    /// </summary>
    internal sealed class ServiceIdMismatchFilter : FSharpFunc<ICodeGraphService, bool>
    {
        public Ulid id;

        internal ServiceIdMismatchFilter(Ulid id)
        {
            this.id = id;
        }

        public override bool Invoke(ICodeGraphService s) =>
            !s.Configuration.serviceIdValue.Equals(id);
    }

    /// <summary>
    /// Completes at once with the captured service instance.
    /// </summary>
    internal sealed class ReturnServiceFunc : FSharpFunc<AsyncActivation<ICodeGraphService>, AsyncReturn>
    {
        public ICodeGraphService service;

        internal ReturnServiceFunc(ICodeGraphService service)
        {
            this.service = service;
        }

        public override AsyncReturn Invoke(AsyncActivation<ICodeGraphService> ctxt) =>
            AsyncActivation<ICodeGraphService>.Success(ctxt, service);
    }

    /// <summary>
    /// Awaits the process-token async and then passes the token to the binder to produce the
    /// service. A failure in the token step skips the binder.
    /// </summary>
    internal sealed class BindProcessTokenFunc : FSharpFunc<AsyncActivation<ICodeGraphService>, AsyncReturn>
    {
        public FSharpAsync<ProcessToken> computation;

        public FSharpFunc<ProcessToken, FSharpAsync<ICodeGraphService>> binder;

        internal BindProcessTokenFunc(
            FSharpAsync<ProcessToken> computation,
            FSharpFunc<ProcessToken, FSharpAsync<ICodeGraphService>> binder
        )
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<ICodeGraphService> ctxt) =>
            AsyncPrimitives.Bind<ICodeGraphService, ProcessToken>(ctxt, computation, binder);
    }
}
