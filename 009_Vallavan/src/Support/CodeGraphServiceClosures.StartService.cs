/*
 * Builds the asynchronous workflows that start, stop and restart graph services as chains of small
 * function objects, each holding the values one step needs and handing them on. Starting opens a
 * tracing activity, picks a free port, obtains a GraphServerConfiguration, launches the server
 * process with those settings and turns the resulting process token into an ICodeGraphService; any
 * exception along that path is routed to OnStartFailed. Stopping and restarting look the service
 * up by its Ulid in the supervisor's services list, so that list must already hold a matching
 * entry. Every workflow is lazy: nothing runs until the returned FSharpAsync is started.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Vallavan.Basis;
using Vallavan.Graph;
using Vallavan.Graph.Server;
using Vallavan.Net;

namespace Support;

internal static partial class CodeGraphServiceClosures
{
  /// <summary>
  /// Second start stage: given the server configuration produced by the port step, it launches the
  /// server process and continues with ServiceFromTokenContinuation to produce the service.
  /// </summary>
  [Serializable]
  internal sealed class ServiceStartContinuation : FSharpFunc<GraphServerConfiguration, FSharpAsync<ICodeGraphService>>
  {
      internal ServiceStartContinuation(GraphServerSupervisor @this, CodeGraphServiceConfiguration config, Activity activity, ObservableProgressInfo progress)
      {
          this.@this = @this; this.config = config; this.activity = activity; this.progress = progress;
      }

    /// <summary>
    /// The supervisor, configuration, activity and shared progress object are captured from the
    /// earlier stage so that later stages report into the same activity and progress.
    /// </summary>
    public GraphServerSupervisor @this;
    public CodeGraphServiceConfiguration config;
    public Activity activity;
    public ObservableProgressInfo progress;

    public override FSharpAsync<ICodeGraphService> Invoke(GraphServerConfiguration graphServerConfig)
    {
      // Resets the shared progress to step 0 with no known total, because the process launch has
      // no fixed number of steps to report.
      progress.ProgressIndex = new ProgressIndex(0u, FSharpValueOption<uint>.ValueNone);
      progress.Title = "Starting service";
      // Paths, dataset name and port come from the per-start server configuration, while the Java
      // runtime settings come from the service configuration; every output line from the process
      // is passed to ProcessLineHandler, which updates the same progress object.
      GraphServerStarter.Options options = new GraphServerStarter.Options(
        graphServerConfig.AppPath,
        graphServerConfig.AppDataPath,
        PrismEnv.JavaExe,
        config.serverJavaRuntimeSettingsValue,
        graphServerConfig.DatasetName,
        graphServerConfig.Port,
        @this.logger,
        new Progress<ProcessDataLine>(new Action<ProcessDataLine>(new ProcessLineHandler(progress).Invoke)),
        FSharpList<IDisposable>.Empty);
      // Tags are read back from the options object, so the trace records the values the starter
      // actually received.
      OpenTelemetryExtensions.AddTag(activity, "app.path", options.graphServerPath);
      OpenTelemetryExtensions.AddTag(activity, "appdata.path", options.appDataPath);
      OpenTelemetryExtensions.AddTag(activity, "dataset.name", options.datasetName);
      // Clears the incomplete-assertion flag that StartServiceBody set to true, just before the
      // server launch begins.
      progress.AssertIncomplete = false;
      // Only builds the start computation; the process is not launched until the bind below runs
      // it.
      FSharpAsync<ProcessToken> startServer = GraphServerStarter.StartAsync(options);
      FSharpFunc<ProcessToken, FSharpAsync<ICodeGraphService>> toService =
        new ServiceFromTokenContinuation(@this, config, progress, graphServerConfig);
      // Runs the start computation and then feeds its process token into
      // ServiceFromTokenContinuation.
      return AsyncPrimitives.MakeAsync<ICodeGraphService>(new BindProcessTokenFunc(startServer, toService));
    }
  }

  /// <summary>
  /// Sequences the port step before ServiceStartContinuation: it runs computation and passes its
  /// GraphServerConfiguration to binder.
  /// </summary>
  [Serializable]
  internal sealed class BindServiceStartContinuation : FSharpFunc<AsyncActivation<ICodeGraphService>, AsyncReturn>
  {
    public FSharpAsync<GraphServerConfiguration> computation;
    public FSharpFunc<GraphServerConfiguration, FSharpAsync<ICodeGraphService>> binder;

    internal BindServiceStartContinuation(
      FSharpAsync<GraphServerConfiguration> computation,
      FSharpFunc<GraphServerConfiguration, FSharpAsync<ICodeGraphService>> binder)
    {
      this.computation = computation;
      this.binder = binder;
    }

    public override AsyncReturn Invoke(AsyncActivation<ICodeGraphService> ctxt)
    {
      return AsyncPrimitives.Bind(ctxt, computation, binder);
    }
  }

  /// <summary>
  /// First start stage, run inside the activity and the error handler: it records the
  /// configuration, sets up progress, chooses a port and chains the port step with the launch
  /// stage.
  /// </summary>
  [Serializable]
  internal sealed class StartServiceBody : FSharpFunc<Unit, FSharpAsync<ICodeGraphService>>
  {
      internal StartServiceBody(GraphServerSupervisor @this, CodeGraphServiceConfiguration config, IProgress<ProgressInfo> progress, Activity activity)
      {
          this.@this = @this; this.config = config; this.progress = progress; this.activity = activity;
      }

    public GraphServerSupervisor @this;
    public CodeGraphServiceConfiguration config;
    public IProgress<ProgressInfo> progress;
    public Activity activity;

    public override FSharpAsync<ICodeGraphService> Invoke(Unit unitVar)
    {
      OpenTelemetryExtensions.AddTag(activity, "config", config);
      // One ObservableProgressInfo wraps the caller's progress sink and is shared by every later
      // stage of this start.
      ObservableProgressInfo observableProgressInfo = new ObservableProgressInfo { Progress = progress };
      // Set to true here and cleared again in ServiceStartContinuation just before the server
      // launch.
      observableProgressInfo.AssertIncomplete = true;

      // A null option means no port was found, so the random search is tried only when the primary
      // range has no free port.
      FSharpOption<int> freePort = Network.TryFindFreePortInRange(@this.primaryPortRange, null)
                                   ?? Network.TryFindRandomFreePort(Random.Shared);
      // Turns the found int into a PortNumber, for example 52000 becomes PortNumber 52000u; a
      // missing port stays missing.
      FSharpOption<PortNumber> portOption = freePort == null
        ? null
        : FSharpOption<PortNumber>.Some(PortNumber.NewPortNumber((uint)freePort.Value));
      // Reached only when both searches fail; the exception is raised inside the delayed body, so
      // StartServiceTryWith catches it and passes it to OnStartFailed.
      if (portOption == null)
      {
        throw new InvalidOperationException("No free port numbers found in range");
      }

      PortNumber portNumber = portOption.Value;
      // The port is tagged before the port step runs, so the trace keeps it even if a later step
      // fails.
      OpenTelemetryExtensions.AddTag(activity, "port", portNumber);

      // Delay keeps PortAllocationBody from running until the combined workflow is started.
      FSharpAsync<GraphServerConfiguration> startServer =
        ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<GraphServerConfiguration>(
          new PortAllocationBody(@this, config, observableProgressInfo, portNumber));
      FSharpFunc<GraphServerConfiguration, FSharpAsync<ICodeGraphService>> toService =
        new ServiceStartContinuation(@this, config, activity, observableProgressInfo);
      // The configuration from the port step is bound to ServiceStartContinuation, which starts
      // the server with it.
      return AsyncPrimitives.MakeAsync<ICodeGraphService>(new BindServiceStartContinuation(startServer, toService));
    }
  }

  /// <summary>
  /// Completes an async activation at once with a service that is already known, without doing any
  /// work of its own.
  /// </summary>
  [Serializable]
  internal sealed class ServiceResultContinuation : FSharpFunc<AsyncActivation<ICodeGraphService>, AsyncReturn>
  {
    public ICodeGraphService value;

    internal ServiceResultContinuation(ICodeGraphService value)
    {
      this.value = value;
    }

    public override AsyncReturn Invoke(AsyncActivation<ICodeGraphService> ctxt)
    {
      return AsyncActivation<ICodeGraphService>.Success(ctxt, value);
    }
  }

  /// <summary>
  /// Always returns Some, so every exception from the start body is handled by OnStartFailed with
  /// the same supervisor and activity, and none passes through unhandled.
  /// </summary>
  [Serializable]
  internal sealed class StartServiceFailureHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<ICodeGraphService>>>
  {
      internal StartServiceFailureHandler(GraphServerSupervisor @this, Activity activity)
      {
          this.@this = @this; this.activity = activity;
      }

    public GraphServerSupervisor @this;
    public Activity activity;

    public override FSharpOption<FSharpAsync<ICodeGraphService>> Invoke(Exception x)
    {
      return FSharpOption<FSharpAsync<ICodeGraphService>>.Some(OnStartFailed(@this, activity, x));
    }
  }

  /// <summary>
  /// Wraps the delayed start body in an async try/with so that failures raised in any of its bound
  /// stages reach StartServiceFailureHandler.
  /// </summary>
  [Serializable]
  internal sealed class StartServiceTryWith : FSharpFunc<AsyncActivation<ICodeGraphService>, AsyncReturn>
  {
      internal StartServiceTryWith(GraphServerSupervisor @this, Activity activity, FSharpAsync<ICodeGraphService> computation)
      {
          this.@this = @this; this.activity = activity; this.computation = computation;
      }

    public GraphServerSupervisor @this;
    public Activity activity;
    public FSharpAsync<ICodeGraphService> computation;

    public override AsyncReturn Invoke(AsyncActivation<ICodeGraphService> ctxt)
    {
      return AsyncPrimitives.TryWith(ctxt, computation, new StartServiceFailureHandler(@this, activity));
    }
  }

  /// <summary>
  /// Receives the started activity and builds the protected start workflow, so the activity is
  /// available to the body and to the failure handler.
  /// </summary>
  [Serializable]
  internal sealed class StartServiceActivityBody : FSharpFunc<Activity, FSharpAsync<ICodeGraphService>>
  {
      internal StartServiceActivityBody(GraphServerSupervisor @this, CodeGraphServiceConfiguration config, IProgress<ProgressInfo> progress)
      {
          this.@this = @this; this.config = config; this.progress = progress;
      }

    public GraphServerSupervisor @this;
    public CodeGraphServiceConfiguration config;
    public IProgress<ProgressInfo> progress;

    public override FSharpAsync<ICodeGraphService> Invoke(Activity activity)
    {
      FSharpAsync<ICodeGraphService> body = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ICodeGraphService>(
        new StartServiceBody(@this, config, progress, activity));
      // The body stays delayed, so the try/with is already in place when StartServiceBody first
      // runs and can catch its port error.
      return AsyncPrimitives.MakeAsync<ICodeGraphService>(new StartServiceTryWith(@this, activity, body));
    }
  }

  /// <summary>
  /// Outermost start closure: it opens the "GraphServerSupervisor.StartService" activity and hands
  /// it to StartServiceActivityBody.
  /// </summary>
  [Serializable]
  internal sealed class StartServiceUsing : FSharpFunc<Unit, FSharpAsync<ICodeGraphService>>
  {
      internal StartServiceUsing(GraphServerSupervisor @this, CodeGraphServiceConfiguration config, IProgress<ProgressInfo> progress)
      {
          this.@this = @this; this.config = config; this.progress = progress;
      }

    public GraphServerSupervisor @this;
    public CodeGraphServiceConfiguration config;
    public IProgress<ProgressInfo> progress;

    public override FSharpAsync<ICodeGraphService> Invoke(Unit unitVar)
    {
      // Using disposes the activity when the workflow ends, whether it succeeds or fails, so the
      // activity spans the whole start including failure handling.
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, ICodeGraphService>(
        PrismTelemetry.activitySource.StartActivity("GraphServerSupervisor.StartService", ActivityKind.Internal),
        new StartServiceActivityBody(@this, config, progress));
    }
  }

  /// <summary>
  /// Matches a service whose configured Ulid equals the captured id; stopping uses it to find the
  /// service to stop.
  /// </summary>
  [Serializable]
  internal sealed class ServiceIdPredicate : FSharpFunc<ICodeGraphService, bool>
  {
    public Ulid serviceId;

    internal ServiceIdPredicate(Ulid serviceId)
    {
      this.serviceId = serviceId;
    }

    public override bool Invoke(ICodeGraphService s)
    {
      // Uses F# structural equality on the Ulid values, so two ids match when their values are
      // equal, even if they are separate copies.
      return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Ulid>(s.Configuration.serviceIdValue, serviceId);
    }
  }

  /// <summary>
  /// Completes a unit workflow at once; one shared instance is enough because it captures no state.
  /// </summary>
  [Serializable]
  internal sealed class UnitSuccessContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
  {
    internal static readonly UnitSuccessContinuation Instance = new UnitSuccessContinuation();

    internal UnitSuccessContinuation()
    {
    }

    public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
    {
      return AsyncActivation<Unit>.Success(ctxt, null);
    }
  }

  /// <summary>
  /// Returns the workflow that finishes with unit and does nothing else; stopping binds it after
  /// the service's own stop.
  /// </summary>
  [Serializable]
  internal sealed class UnitAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
  {
    internal static readonly UnitAsyncFactory Instance = new UnitAsyncFactory();

    internal UnitAsyncFactory()
    {
    }

    public override FSharpAsync<Unit> Invoke(Unit _arg8)
    {
      return AsyncPrimitives.MakeAsync<Unit>(UnitSuccessContinuation.Instance);
    }
  }

  /// <summary>
  /// Runs a unit computation and then the unit binder, which the stop path uses to run StopAsync
  /// and then finish.
  /// </summary>
  [Serializable]
  internal sealed class BindUnitContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
  {
    public FSharpAsync<Unit> computation;
    public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

    internal BindUnitContinuation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
    {
      this.computation = computation;
      this.binder = binder;
    }

    public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
    {
      return AsyncPrimitives.Bind(ctxt, computation, binder);
    }
  }

  /// <summary>
  /// Stop body run inside the stop activity: it tags the id, finds the service and runs its
  /// StopAsync with the caller's progress.
  /// </summary>
  [Serializable]
  internal sealed class StopServiceActivityBody : FSharpFunc<Activity, FSharpAsync<Unit>>
  {
    public GraphServerSupervisor Supervisor;
    public Ulid serviceId;
    public IProgress<ProgressInfo> progress;

    internal StopServiceActivityBody(GraphServerSupervisor supervisor, Ulid serviceId, IProgress<ProgressInfo> progress)
    {
      Supervisor = supervisor;
      this.serviceId = serviceId;
      this.progress = progress;
    }

    public override FSharpAsync<Unit> Invoke(Activity activity)
    {
      OpenTelemetryExtensions.AddTag(activity, "service.id", serviceId);
      // ListModule.Find throws when no service has this id, so stopping an id that is not in the
      // list fails before any stop is attempted.
      ICodeGraphService service = ListModule.Find(new ServiceIdPredicate(serviceId), Supervisor.services);
      FSharpAsync<Unit> stop = service.StopAsync(progress);
      // The result of StopAsync is bound to a unit completion, so the workflow finishes only after
      // the service's stop has completed.
      return AsyncPrimitives.MakeAsync<Unit>(new BindUnitContinuation(stop, UnitAsyncFactory.Instance));
    }
  }

  /// <summary>
  /// Outermost stop closure: it opens the "GraphServerSupervisor.StopService" activity, which is
  /// disposed when the stop workflow ends.
  /// </summary>
  [Serializable]
  internal sealed class StopServiceUsing : FSharpFunc<Unit, FSharpAsync<Unit>>
  {
    public GraphServerSupervisor Supervisor;
    public Ulid serviceId;
    public IProgress<ProgressInfo> progress;

    internal StopServiceUsing(GraphServerSupervisor supervisor, Ulid serviceId, IProgress<ProgressInfo> progress)
    {
      Supervisor = supervisor;
      this.serviceId = serviceId;
      this.progress = progress;
    }

    public override FSharpAsync<Unit> Invoke(Unit unitVar)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(
        PrismTelemetry.activitySource.StartActivity("GraphServerSupervisor.StopService", ActivityKind.Internal),
        new StopServiceActivityBody(Supervisor, serviceId, progress));
    }
  }

  /// <summary>
  /// Same id match as ServiceIdPredicate; the restart path uses it to find the service being
  /// restarted.
  /// </summary>
  [Serializable]
  internal sealed class RestartServiceIdPredicate : FSharpFunc<ICodeGraphService, bool>
  {
    public Ulid serviceId;

    internal RestartServiceIdPredicate(Ulid serviceId)
    {
      this.serviceId = serviceId;
    }

    public override bool Invoke(ICodeGraphService s)
    {
      return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Ulid>(s.Configuration.serviceIdValue, serviceId);
    }
  }

  /// <summary>
  /// Starts a service again by calling StartServiceAsync through the supervisor interface with the
  /// stored configuration and the caller's progress.
  /// </summary>
  [Serializable]
  internal sealed class RestartServiceBody : FSharpFunc<Unit, FSharpAsync<ICodeGraphService>>
  {
    public IProgress<ProgressInfo> progress;
    public ICodeGraphServiceSupervisor supervisor;
    public CodeGraphServiceConfiguration restartConfig;

    internal RestartServiceBody(
      IProgress<ProgressInfo> progress,
      ICodeGraphServiceSupervisor supervisor,
      CodeGraphServiceConfiguration restartConfig)
    {
      this.progress = progress;
      this.supervisor = supervisor;
      this.restartConfig = restartConfig;
    }

    public override FSharpAsync<ICodeGraphService> Invoke(Unit _arg10)
    {
      return supervisor.StartServiceAsync(restartConfig, progress);
    }
  }

  /// <summary>
  /// Runs a unit computation and then the binder that produces the service, putting one step ahead
  /// of the start in a restart sequence.
  /// </summary>
  [Serializable]
  internal sealed class BindRestartContinuation : FSharpFunc<AsyncActivation<ICodeGraphService>, AsyncReturn>
  {
    public FSharpAsync<Unit> computation;
    public FSharpFunc<Unit, FSharpAsync<ICodeGraphService>> binder;

    internal BindRestartContinuation(
      FSharpAsync<Unit> computation,
      FSharpFunc<Unit, FSharpAsync<ICodeGraphService>> binder)
    {
      this.computation = computation;
      this.binder = binder;
    }

    public override AsyncReturn Invoke(AsyncActivation<ICodeGraphService> ctxt)
    {
      return AsyncPrimitives.Bind(ctxt, computation, binder);
    }
  }

  /// <summary>
  /// True for every id that differs from the captured service's id, so filtering a list of ids with
  /// it leaves out only that service's id.
  /// </summary>
  [Serializable]
  internal sealed class ServiceIdNotEqualPredicate : FSharpFunc<Ulid, bool>
  {
    public ICodeGraphService service;

    internal ServiceIdNotEqualPredicate(ICodeGraphService service)
    {
      this.service = service;
    }

    public override bool Invoke(Ulid id)
    {
      // The id is read from the service's configuration each time the predicate runs, not captured
      // once when it is built.
      Ulid serviceId = service.Configuration.serviceIdValue;
      return !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Ulid>(id, serviceId);
    }
  }

  /// <summary>
  /// Runs compensation after computation whether it succeeds, throws or is cancelled, and passes
  /// the computation's result or error on.
  /// </summary>
  [Serializable]
  internal sealed class StartServiceTryFinally : FSharpFunc<AsyncActivation<ICodeGraphService>, AsyncReturn>
  {
    public FSharpAsync<ICodeGraphService> computation;
    public FSharpFunc<Unit, Unit> compensation;

    internal StartServiceTryFinally(FSharpAsync<ICodeGraphService> computation, FSharpFunc<Unit, Unit> compensation)
    {
      this.computation = computation;
      this.compensation = compensation;
    }

    public override AsyncReturn Invoke(AsyncActivation<ICodeGraphService> ctxt)
    {
      return AsyncPrimitives.TryFinally(ctxt, computation, compensation);
    }
  }

  /// <summary>
  /// Restart body run inside the restart activity: it finds the existing service and runs the
  /// restart with a compensation step that always runs afterwards.
  /// </summary>
  [Serializable]
  internal sealed class RestartServiceActivityBody : FSharpFunc<Activity, FSharpAsync<ICodeGraphService>>
  {
      internal RestartServiceActivityBody(GraphServerSupervisor @this, Ulid serviceId, IProgress<ProgressInfo> progress)
      {
          this.@this = @this; this.serviceId = serviceId; this.progress = progress;
      }

    public GraphServerSupervisor @this;
    public Ulid serviceId;
    public IProgress<ProgressInfo> progress;

    public override FSharpAsync<ICodeGraphService> Invoke(Activity activity)
    {
      OpenTelemetryExtensions.AddTag(activity, "service.id", serviceId);
      // The supervisor is passed as its interface, which is the type the restart step expects.
      ICodeGraphServiceSupervisor supervisor = @this;
      // As with stop, an id that is not in the services list makes Find throw before any restart
      // work is set up.
      ICodeGraphService service = ListModule.Find(new RestartServiceIdPredicate(serviceId), @this.services);
      FSharpAsync<ICodeGraphService> restart = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ICodeGraphService>(
        new RestartServiceCreateBody(@this, serviceId, progress, supervisor, service));
      // The compensation gets the service found here, so it acts on the original instance even if
      // the restart produces a new one.
      FSharpFunc<Unit, Unit> compensation = new RestartServiceCompensation(@this, service);
      return AsyncPrimitives.MakeAsync<ICodeGraphService>(new StartServiceTryFinally(restart, compensation));
    }
  }

  /// <summary>
  /// Outermost restart closure: it opens the "GraphServerSupervisor.RestartService" activity, and
  /// Using disposes it once the restart and its compensation have finished.
  /// </summary>
  [Serializable]
  internal sealed class RestartServiceUsing : FSharpFunc<Unit, FSharpAsync<ICodeGraphService>>
  {
      internal RestartServiceUsing(GraphServerSupervisor @this, Ulid serviceId, IProgress<ProgressInfo> progress)
      {
          this.@this = @this; this.serviceId = serviceId; this.progress = progress;
      }

    public GraphServerSupervisor @this;
    public Ulid serviceId;
    public IProgress<ProgressInfo> progress;

    public override FSharpAsync<ICodeGraphService> Invoke(Unit unitVar)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, ICodeGraphService>(
        PrismTelemetry.activitySource.StartActivity("GraphServerSupervisor.RestartService", ActivityKind.Internal),
        new RestartServiceActivityBody(@this, serviceId, progress));
    }
  }
}
