/*
 * Builds a specialized code graph service for a workspace symbol index and yields it from an F#
 * async workflow, with each workflow step written as a class deriving from FSharpFunc. The
 * outermost step, CancellationTokenStart, reads the ambient async cancellation token and hands it
 * to ServiceSession. ServiceSession creates a fresh service id and a "triples" data path, then
 * runs GraphBuildWorkflow inside a Using block tied to a TempGraphFilesCleanup resource.
 * GraphBuildWorkflow runs the builder under a Spectre.Console progress display and binds the
 * resulting service to GraphErrorReporter, which prints translation errors when not strict and
 * passes the same service on. The remaining classes are small reusable pieces: steps that complete
 * with unit, a stop step for a running service, and a factory that opens an output file stream.
 */
namespace Vallavan.PrismCmd
{
  using System;
  using System.IO;
  using System.Threading;
  using Basis;
  using Graph;
  using Graph.Server;
  using Index;
  using Microsoft.FSharp.Control;
  using Microsoft.FSharp.Core;
  using Serilog;
  using Spectre.Console;

  public static partial class Report
  {
    internal sealed partial class GraphErrorReporter
      : FSharpFunc<ISpecializedCodeGraphService, FSharpAsync<ISpecializedCodeGraphService>>
    {
      /// <summary>
      /// Last step of the build chain: it receives the built service and returns an async that
      /// yields that same service, so callers get it back unchanged after any error output.
      /// </summary>
      public override FSharpAsync<ISpecializedCodeGraphService> Invoke(ISpecializedCodeGraphService service)
      {
        // The error printing runs synchronously here, before the returned async is even started,
        // and only when the isStrict field is false; in strict mode nothing is printed at this
        // point.
        if (!isStrict)
        {
          PrintSyntaxGraphTranslationErrors(
            symbols,
            service.Configuration.WorkspaceGraphIndex);

          PrintNameResolutionGraphTranslationErrors(
            symbols,
            service.Configuration.WorkspaceGraphIndex);
        }

        // Zero is an async that does nothing and yields unit; it is the first half of the sequence
        // built below.
        var printed = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();

        // Delay keeps ServiceComputation from running until the combined async actually reaches
        // it, so the service is returned only after the first step has completed.
        var returnService =
          new ReturnServiceComputation(
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ISpecializedCodeGraphService>(
              new ServiceComputation(service)));

        // Both halves go to SequencedServiceSteps, and MakeAsync turns that step into the
        // FSharpAsync handed back to ServiceBindStep's Bind.
        return
          AsyncPrimitives.MakeAsync<ISpecializedCodeGraphService>(
            new SequencedServiceSteps(printed, returnService));
      }
    }

    /// <summary>
    /// Async step that runs a computation producing a service and passes its result to a binder,
    /// which returns the next async in the chain.
    /// </summary>
    internal sealed class ServiceBindStep
      : FSharpFunc<AsyncActivation<ISpecializedCodeGraphService>, AsyncReturn>
    {
      public FSharpAsync<ISpecializedCodeGraphService> computation;

      public FSharpFunc<ISpecializedCodeGraphService, FSharpAsync<ISpecializedCodeGraphService>> binder;

      internal ServiceBindStep(
        FSharpAsync<ISpecializedCodeGraphService> computation,
        FSharpFunc<ISpecializedCodeGraphService, FSharpAsync<ISpecializedCodeGraphService>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      /// <summary>
      /// Bind starts computation and, once it succeeds, calls binder with its result; the binder's
      /// async then finishes under the same activation, so failure or cancellation of either one
      /// stops the chain.
      /// </summary>
      public override AsyncReturn Invoke(AsyncActivation<ISpecializedCodeGraphService> ctxt) =>
        AsyncPrimitives.Bind<ISpecializedCodeGraphService, ISpecializedCodeGraphService>(ctxt, computation, binder);
    }

    /// <summary>
    /// Body of the Using block opened by ServiceSession: it prepares the output directory, runs the
    /// graph builder under a live progress display, then chains to error reporting.
    /// </summary>
    internal sealed class GraphBuildWorkflow
      : FSharpFunc<IDisposable, FSharpAsync<ISpecializedCodeGraphService>>
    {
      public ICodeGraphServiceSupervisor graphServiceSupervisor;

      public WorkspaceSymbolIndex symbols;

      public ILogger logger;

      public bool isStrict;

      public CancellationToken cancellationToken;

      /// <summary>
      /// Id created by ServiceSession for this run; the builder receives the same id that was used
      /// to derive triplePath.
      /// </summary>
      public Ulid serviceId;

      /// <summary>
      /// Directory that receives the triple files; it comes from the service data path resolved for
      /// serviceId.
      /// </summary>
      public string triplePath;

      internal GraphBuildWorkflow(
        ICodeGraphServiceSupervisor graphServiceSupervisor,
        WorkspaceSymbolIndex symbols,
        ILogger logger,
        bool isStrict,
        CancellationToken cancellationToken,
        Ulid serviceId,
        string triplePath)
      {
        this.graphServiceSupervisor = graphServiceSupervisor;
        this.symbols = symbols;
        this.logger = logger;
        this.isStrict = isStrict;
        this.cancellationToken = cancellationToken;
        this.serviceId = serviceId;
        this.triplePath = triplePath;
      }

      /// <summary>
      /// The argument is the resource from the Using block; it is ignored here, and the Using block
      /// disposes it when this workflow ends.
      /// </summary>
      public override FSharpAsync<ISpecializedCodeGraphService> Invoke(IDisposable _)
      {
        var counter = new CodeGraphCounter();

        // Runs before the builder is created, so the directory already exists when the builder
        // gets triplePath; CreateDirectory does nothing if the directory is already there.
        Directory.CreateDirectory(triplePath);

        // Progress display whose columns come from ProgressColumns; StartAsync below renders it
        // while builder.Invoke runs with the progress context.
        var progress =
          AnsiConsole
            .Progress()
            .Columns(ProgressColumns());

        var flowDetail = FlowDetail.Full;

        var builder =
          new GraphServiceBuilder(
            graphServiceSupervisor,
            symbols,
            logger,
            isStrict,
            cancellationToken,
            serviceId,
            triplePath,
            counter,
            flowDetail);

        // AwaitTask turns the Task returned by StartAsync into an F# async; a faulted task
        // rethrows in the workflow and a cancelled task cancels it.
        var startService =
          FSharpAsync.AwaitTask(
            progress.StartAsync<ISpecializedCodeGraphService>(builder.Invoke));

        // Once the progress task yields the service, it is passed to GraphErrorReporter, which
        // receives the same symbols and isStrict used for the build.
        return
          AsyncPrimitives.MakeAsync<ISpecializedCodeGraphService>(
            new ServiceBindStep(startService, new GraphErrorReporter(symbols, isStrict)));
      }
    }

    /// <summary>
    /// Per-run setup, called with the workflow's cancellation token; each call starts a separate
    /// service run with its own id and data directory.
    /// </summary>
    internal sealed class ServiceSession
      : FSharpFunc<CancellationToken, FSharpAsync<ISpecializedCodeGraphService>>
    {
      public ICodeGraphServiceSupervisor graphServiceSupervisor;

      public WorkspaceSymbolIndex symbols;

      public ILogger logger;

      public bool isStrict;

      internal ServiceSession(
        ICodeGraphServiceSupervisor graphServiceSupervisor,
        WorkspaceSymbolIndex symbols,
        ILogger logger,
        bool isStrict)
      {
        this.graphServiceSupervisor = graphServiceSupervisor;
        this.symbols = symbols;
        this.logger = logger;
        this.isStrict = isStrict;
      }

      public override FSharpAsync<ISpecializedCodeGraphService> Invoke(CancellationToken cancellationToken)
      {
        // A fresh Ulid on every Invoke keeps runs from sharing a data directory.
        var serviceId = Ulid.NewUlid();

        // Path.Combine appends one segment; if the resolved service path were "/data/svc",
        // triplePath would be "/data/svc/triples".
        var triplePath =
          Path.Combine(
            GraphServerEnv.ResolveServiceDataPath(serviceId),
            "triples");

        // Using disposes the TempGraphFilesCleanup resource when GraphBuildWorkflow's async
        // completes, fails or is cancelled, so the resource stays alive for the whole build.
        return
          ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, ISpecializedCodeGraphService>(
            Disposable.Of(new TempGraphFilesCleanup(logger, cancellationToken, triplePath), null),
            new GraphBuildWorkflow(
              graphServiceSupervisor,
              symbols,
              logger,
              isStrict,
              cancellationToken,
              serviceId,
              triplePath));
      }
    }

    /// <summary>
    /// Async step that reads a cancellation token from a computation and passes it to a binder that
    /// continues the workflow.
    /// </summary>
    internal sealed class CancellationTokenBind
      : FSharpFunc<AsyncActivation<ISpecializedCodeGraphService>, AsyncReturn>
    {
      public FSharpAsync<CancellationToken> computation;

      public FSharpFunc<CancellationToken, FSharpAsync<ISpecializedCodeGraphService>> binder;

      internal CancellationTokenBind(
        FSharpAsync<CancellationToken> computation,
        FSharpFunc<CancellationToken, FSharpAsync<ISpecializedCodeGraphService>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      /// <summary>
      /// Bind runs computation to get the token, then runs the async that binder returns for it
      /// under the same activation.
      /// </summary>
      public override AsyncReturn Invoke(AsyncActivation<ISpecializedCodeGraphService> ctxt) =>
        AsyncPrimitives.Bind<ISpecializedCodeGraphService, CancellationToken>(ctxt, computation, binder);
    }

    /// <summary>
    /// Entry step of the chain; it captures the inputs that ServiceSession needs and takes unit as
    /// its argument.
    /// </summary>
    internal sealed class CancellationTokenStart
      : FSharpFunc<Unit, FSharpAsync<ISpecializedCodeGraphService>>
    {
      public ICodeGraphServiceSupervisor graphServiceSupervisor;

      public WorkspaceSymbolIndex symbols;

      public ILogger logger;

      public bool isStrict;

      internal CancellationTokenStart(
        ICodeGraphServiceSupervisor graphServiceSupervisor,
        WorkspaceSymbolIndex symbols,
        ILogger logger,
        bool isStrict)
      {
        this.graphServiceSupervisor = graphServiceSupervisor;
        this.symbols = symbols;
        this.logger = logger;
        this.isStrict = isStrict;
      }

      /// <summary>
      /// FSharpAsync.CancellationToken yields the token of the running async, so the token passed
      /// on is whatever the caller started this workflow with.
      /// </summary>
      public override FSharpAsync<ISpecializedCodeGraphService> Invoke(Unit unitVar) =>
        AsyncPrimitives.MakeAsync<ISpecializedCodeGraphService>(
          new CancellationTokenBind(
            FSharpAsync.CancellationToken,
            new ServiceSession(graphServiceSupervisor, symbols, logger, isStrict)));
    }

    /// <summary>
    /// Completes at once with unit; null is how the F# unit value is passed here.
    /// </summary>
    internal sealed class SuccessStepOne : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      internal static readonly SuccessStepOne Instance = new SuccessStepOne();

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
        AsyncActivation<Unit>.Success(ctxt, null);
    }

    /// <summary>
    /// Wraps SuccessStepOne in an async, giving a binder that ignores its unit input and finishes
    /// immediately.
    /// </summary>
    internal sealed class UnitAsyncStepOne : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      internal static readonly UnitAsyncStepOne Instance = new UnitAsyncStepOne();

      public override FSharpAsync<Unit> Invoke(Unit _) =>
        AsyncPrimitives.MakeAsync<Unit>(SuccessStepOne.Instance);
    }

    /// <summary>
    /// Runs a unit computation and then the binder, for example UnitAsyncStepOne, which ends the
    /// sequence with unit.
    /// </summary>
    internal sealed class UnitBindStepOne : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      public FSharpAsync<Unit> computation;

      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      internal UnitBindStepOne(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
        AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
    }

    /// <summary>
    /// Same shape as SuccessStepOne: completes immediately with unit.
    /// </summary>
    internal sealed class SuccessStepTwo : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      internal static readonly SuccessStepTwo Instance = new SuccessStepTwo();

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
        AsyncActivation<Unit>.Success(ctxt, null);
    }

    internal sealed class UnitAsyncStepTwo : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      internal static readonly UnitAsyncStepTwo Instance = new UnitAsyncStepTwo();

      public override FSharpAsync<Unit> Invoke(Unit _) =>
        AsyncPrimitives.MakeAsync<Unit>(SuccessStepTwo.Instance);
    }

    /// <summary>
    /// Same Bind pattern as UnitBindStepOne, used with its own step-two binder.
    /// </summary>
    internal sealed class UnitBindStepTwo : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      public FSharpAsync<Unit> computation;

      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      internal UnitBindStepTwo(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
        AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
    }

    internal sealed class SuccessStepThree : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      internal static readonly SuccessStepThree Instance = new SuccessStepThree();

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
        AsyncActivation<Unit>.Success(ctxt, null);
    }

    internal sealed class UnitAsyncStepThree : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      internal static readonly UnitAsyncStepThree Instance = new UnitAsyncStepThree();

      public override FSharpAsync<Unit> Invoke(Unit _) =>
        AsyncPrimitives.MakeAsync<Unit>(SuccessStepThree.Instance);
    }

    /// <summary>
    /// Same Bind pattern as the step-one and step-two classes.
    /// </summary>
    internal sealed class UnitBindStepThree : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      public FSharpAsync<Unit> computation;

      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      internal UnitBindStepThree(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
        AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
    }

    /// <summary>
    /// Produces the output stream only when invoked, so the file is not opened until a caller needs
    /// it.
    /// </summary>
    internal sealed class OutputStreamFactory : FSharpFunc<Unit, Stream>
    {
      public FileInfo outputFile;

      internal OutputStreamFactory(FileInfo outputFile)
      {
        this.outputFile = outputFile;
      }

      /// <summary>
      /// Each call passes the file's full path to IOExtensions.OpenWriteStream and returns the
      /// stream it gives back.
      /// </summary>
      public override Stream Invoke(Unit _) =>
        IOExtensions.OpenWriteStream(outputFile.FullName);
    }

    internal sealed class SuccessStepFour : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      internal static readonly SuccessStepFour Instance = new SuccessStepFour();

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
        AsyncActivation<Unit>.Success(ctxt, null);
    }

    internal sealed class UnitAsyncStepFour : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      internal static readonly UnitAsyncStepFour Instance = new UnitAsyncStepFour();

      public override FSharpAsync<Unit> Invoke(Unit _) =>
        AsyncPrimitives.MakeAsync<Unit>(SuccessStepFour.Instance);
    }

    internal sealed class UnitBindStepFour : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      public FSharpAsync<Unit> computation;

      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      internal UnitBindStepFour(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
        AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
    }

    /// <summary>
    /// Stops a running code graph service and yields unit when the stop has finished.
    /// </summary>
    internal sealed class ServiceStopper : FSharpFunc<ICodeGraphService, FSharpAsync<Unit>>
    {
      internal static readonly ServiceStopper Instance = new ServiceStopper();

      public override FSharpAsync<Unit> Invoke(ICodeGraphService service)
      {
        // A Progress with no handler and no subscribers, so progress reports from StopAsync have
        // no visible effect.
        var stop = service.StopAsync(new Progress<ProgressInfo>());

        // Binding the stop computation to UnitAsyncStepFour makes the returned async finish only
        // after StopAsync's async has completed.
        return
          AsyncPrimitives.MakeAsync<Unit>(
            new UnitBindStepFour(stop, UnitAsyncStepFour.Instance));
      }
    }

    /// <summary>
    /// Step that succeeds immediately with unit and does no work.
    /// </summary>
    internal sealed class IdleStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      internal static readonly IdleStep Instance = new IdleStep();

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
        AsyncActivation<Unit>.Success(ctxt, null);
    }
  }
}
