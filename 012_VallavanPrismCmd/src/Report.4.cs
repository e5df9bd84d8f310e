/*
 * Builds the F# async pipeline behind report generation out of small closure classes that each
 * wrap one async step. LockedCleanupStep takes a lock file beside the temp data path. Inside that
 * lock, SupervisedReportStep creates a graph service supervisor and runs the report under
 * try/finally, so RunSupervisorSync stops the services even when the report fails. Stopping the
 * services goes through SupervisorServicesAsync, which shares an FSharpRef counter between its
 * stop loop and its follow-up delay. The remaining classes are reusable pieces: zero and success
 * steps, bind and sequence steps, predicates over declaration references, a file-locked exception
 * handler and the final "saved" console message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.Graph;
using Vallavan.Graph.Server;
using Vallavan.Index;
using Vallavan.Semantics;
using Vallavan.Workspace;

namespace Vallavan.PrismCmd
{
  /// <summary>
  /// Generate a Static Program Report
  /// </summary>
  public static partial class Report
  {
    // Stops every supervised graph service, then waits briefly if any were stopped.
    internal sealed class SupervisorServicesAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      /// <summary>
      /// The supervisor whose Services collection is walked each time Invoke runs.
      /// </summary>
      public ICodeGraphServiceSupervisor supervisor;

      internal SupervisorServicesAsync(ICodeGraphServiceSupervisor supervisor)
      {
        this.supervisor = supervisor;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        // A ref cell rather than a local, so the stop loop and the delay step read and write the
        // same value.
        var counter = new FSharpRef<int>(0);
        // For runs one async per service in sequence, so each service's stop finishes before the
        // next begins.
        FSharpAsync<Unit> stopServices = ExtraTopLevelOperators.DefaultAsyncBuilder.For<ICodeGraphService>(
          (IEnumerable<ICodeGraphService>)supervisor.Services,
          new StopServiceAndCount(counter));
        // Delay defers reading the counter until this step actually runs. That happens only after
        // the loop has completed, so the delay sees every stop the loop recorded.
        FSharpAsync<Unit> delayIfStopped = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new DelayIfCounterPositive(counter));
        FSharpFunc<Unit, FSharpAsync<Unit>> afterStop = new StoredAsyncReturner(delayIfStopped);
        // The stop loop is bound to the delay step, so the delay runs only after every service has
        // been handled.
        return AsyncPrimitives.MakeAsync<Unit>(new SequenceAsyncStep(stopServices, afterStop));
      }
    }

    /// <summary>
    /// Shuts down the supervisor's services as a blocking call. TryFinally needs its compensation
    /// to be a plain Unit-to-Unit function rather than an async.
    /// </summary>
    internal sealed class RunSupervisorSync : FSharpFunc<Unit, Unit>
    {
      public ICodeGraphServiceSupervisor supervisor;

      internal RunSupervisorSync(ICodeGraphServiceSupervisor supervisor)
      {
        this.supervisor = supervisor;
      }

      public override Unit Invoke(Unit unitVar)
      {
        FSharpAsync<Unit> shutdown = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new SupervisorServicesAsync(supervisor));
        // Passing null for the timeout and the cancellation token means None for both: no timeout
        // and the default token. The calling thread blocks until shutdown finishes or throws.
        return FSharpAsync.RunSynchronously<Unit>(shutdown, null, null);
      }
    }

    /// <summary>
    /// Adapts AsyncPrimitives.TryFinally into an async body. The compensation runs after the
    /// computation whether it succeeds, throws or is cancelled.
    /// </summary>
    internal sealed class TryFinallyAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      public FSharpAsync<Unit> computation;
      public FSharpFunc<Unit, Unit> compensation;

      internal TryFinallyAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, Unit> compensation)
      {
        this.computation = computation;
        this.compensation = compensation;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.TryFinally<Unit>(ctxt, computation, compensation);
      }
    }

    // Runs the report under a graph service supervisor and always shuts the services down afterwards.
    internal sealed class SupervisedReportStep : FSharpFunc<IDisposable, FSharpAsync<Unit>>
    {
      public GenerateReportOptions options;
      public ILogger logger;
      public FileInfo outputFile;
      public WorkspaceSymbolIndex symbols;
      public string reportName;

      internal SupervisedReportStep(GenerateReportOptions options, ILogger logger, FileInfo outputFile, WorkspaceSymbolIndex symbols, string reportName)
      {
        this.options = options;
        this.logger = logger;
        this.outputFile = outputFile;
        this.symbols = symbols;
        this.reportName = reportName;
      }

      /// <summary>
      /// cleanupLock is the disposable from LockFile.Lock. It is not used here because the
      /// enclosing Using disposes it once the returned async ends.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(IDisposable cleanupLock)
      {
        // The supervisor is created inside the lock scope, so its services exist only while the
        // cleanup lock is held.
        ICodeGraphServiceSupervisor supervisor = Report.CreateGraphServiceSupervisor(logger);
        FSharpAsync<Unit> report = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
          new LoadAndGenerateReport(options, logger, outputFile, symbols, reportName, supervisor));
        FSharpFunc<Unit, Unit> shutdown = new RunSupervisorSync(supervisor);
        // The report is the protected body and the synchronous shutdown is the finally block. A
        // failing report still stops every service before the lock is released.
        return AsyncPrimitives.MakeAsync<Unit>(new TryFinallyAsync(report, shutdown));
      }
    }

    // Holds the temp data cleanup lock for the duration of the report.
    internal sealed class LockedCleanupStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public GenerateReportOptions options;
      public ILogger logger;
      public FileInfo outputFile;
      public WorkspaceSymbolIndex symbols;
      public string reportName;

      internal LockedCleanupStep(GenerateReportOptions options, ILogger logger, FileInfo outputFile, WorkspaceSymbolIndex symbols, string reportName)
      {
        this.options = options;
        this.logger = logger;
        this.outputFile = outputFile;
        this.symbols = symbols;
        this.reportName = reportName;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        // The suffix is appended to the temp data path string itself, so the lock is a separate
        // path next to that location.
        var tempDataCleanupLockFile = string.Concat(GraphServerEnv.TempDataPath, ".cleanup");
        // LockFile.Lock is called as soon as Invoke runs, before the inner async starts. Using
        // releases the lock when the supervised report completes or fails.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>(
          LockFile.Lock(tempDataCleanupLockFile),
          new SupervisedReportStep(options, logger, outputFile, symbols, reportName));
      }
    }

    /// <summary>
    /// Exception filter for TryWith. It returns Some for every exception, so each failure is handed
    /// to RethrowUnlessFileLocked, which produces the async that replaces the failed computation.
    /// </summary>
    internal sealed class FileLockedHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
    {
      public string fileLockedMessage;

      internal FileLockedHandler(string fileLockedMessage)
      {
        this.fileLockedMessage = fileLockedMessage;
      }

      public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x)
      {
        // fileLockedMessage is passed along so RethrowUnlessFileLocked has the text it may report
        // for a file-locked failure.
        return FSharpOption<FSharpAsync<Unit>>.Some(Report.RethrowUnlessFileLocked(fileLockedMessage, x));
      }
    }

    /// <summary>
    /// Wraps a computation so that any exception it raises goes through FileLockedHandler instead
    /// of propagating directly.
    /// </summary>
    internal sealed class TryWithFileLockedAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      public string fileLockedMessage;
      public FSharpAsync<Unit> computation;

      internal TryWithFileLockedAsync(string fileLockedMessage, FSharpAsync<Unit> computation)
      {
        this.fileLockedMessage = fileLockedMessage;
        this.computation = computation;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.TryWith<Unit>(ctxt, computation, new FileLockedHandler(fileLockedMessage));
      }
    }

    /// <summary>
    /// Predicate that accepts every declaration reference. Its single shared instance avoids
    /// allocating a new closure per use.
    /// </summary>
    internal sealed class AlwaysTruePredicate : FSharpFunc<SemanticAnalysis.DeclarationReference, bool>
    {
      internal AlwaysTruePredicate()
      {
      }

      public override bool Invoke(SemanticAnalysis.DeclarationReference declarationReference)
      {
        return true;
      }

      internal static readonly AlwaysTruePredicate AlwaysTrueInstance = new AlwaysTruePredicate();
    }

    /// <summary>
    /// Produces the builder's Zero async, which completes immediately with unit and has no side
    /// effects.
    /// </summary>
    internal sealed class EmptyAsyncUnit : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      internal EmptyAsyncUnit()
      {
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }

      internal static readonly EmptyAsyncUnit EmptyAsyncInstance = new EmptyAsyncUnit();
    }

    /// <summary>
    /// Continuation that completes at once by calling the success continuation with unit. Unit is
    /// passed as null because that is how F# represents it.
    /// </summary>
    internal sealed class SucceedUnitContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      internal SucceedUnitContinuation()
      {
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncActivation<Unit>.Success(ctxt, null);
      }

      internal static readonly SucceedUnitContinuation SucceedUnitInstance = new SucceedUnitContinuation();
    }

    /// <summary>
    /// Wraps SucceedUnitContinuation in an async, giving an already-finished step to bind against.
    /// </summary>
    internal sealed class SucceedUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      internal SucceedUnitAsync()
      {
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        return AsyncPrimitives.MakeAsync<Unit>(SucceedUnitContinuation.SucceedUnitInstance);
      }

      internal static readonly SucceedUnitAsync SucceedUnitAsyncInstance = new SucceedUnitAsync();
    }

    /// <summary>
    /// Runs computation and, when it succeeds, passes its unit result to binder and continues with
    /// the async that binder returns.
    /// </summary>
    internal sealed class BindAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      public FSharpAsync<Unit> computation;
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      internal BindAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
    /// Selects only the declaration references whose IsUnresolvable flag is set.
    /// </summary>
    internal sealed class IsUnresolvedReference : FSharpFunc<SemanticAnalysis.DeclarationReference, bool>
    {
      internal IsUnresolvedReference()
      {
      }

      public override bool Invoke(SemanticAnalysis.DeclarationReference declarationReference)
      {
        return declarationReference.IsUnresolvable;
      }

      internal static readonly IsUnresolvedReference UnresolvedReferenceInstance = new IsUnresolvedReference();
    }

    /// <summary>
    /// Another immediate-completion step built from the builder's Zero, with one shared instance.
    /// </summary>
    internal sealed class ZeroAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      internal ZeroAsync()
      {
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }

      internal static readonly ZeroAsync ZeroAsyncInstance = new ZeroAsync();
    }

    /// <summary>
    /// Completes immediately with unit (null) through the success continuation.
    /// </summary>
    internal sealed class SucceedContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      internal SucceedContinuation()
      {
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncActivation<Unit>.Success(ctxt, null);
      }

      internal static readonly SucceedContinuation SucceedInstance = new SucceedContinuation();
    }

    /// <summary>
    /// Async form of SucceedContinuation that finishes at once without doing any work.
    /// </summary>
    internal sealed class SucceedAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      internal SucceedAsync()
      {
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        return AsyncPrimitives.MakeAsync<Unit>(SucceedContinuation.SucceedInstance);
      }

      internal static readonly SucceedAsync SucceedAsyncInstance = new SucceedAsync();
    }

    /// <summary>
    /// Bind step: computation runs first, then binder supplies the async that continues the chain.
    /// </summary>
    internal sealed class BindWithBinderAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      public FSharpAsync<Unit> computation;
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      internal BindWithBinderAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
    /// Success continuation that reports unit completion immediately.
    /// </summary>
    internal sealed class SucceedUnitCallback : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      internal SucceedUnitCallback()
      {
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncActivation<Unit>.Success(ctxt, null);
      }

      internal static readonly SucceedUnitCallback SucceedUnitCallbackInstance = new SucceedUnitCallback();
    }

    /// <summary>
    /// Wraps SucceedUnitCallback so it can be bound as an already-completed unit async.
    /// </summary>
    internal sealed class SucceedUnitCallbackAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      internal SucceedUnitCallbackAsync()
      {
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        return AsyncPrimitives.MakeAsync<Unit>(SucceedUnitCallback.SucceedUnitCallbackInstance);
      }

      internal static readonly SucceedUnitCallbackAsync SucceedUnitCallbackAsyncInstance = new SucceedUnitCallbackAsync();
    }

    /// <summary>
    /// Sequences computation before the async produced by binder. An exception in computation skips
    /// binder entirely.
    /// </summary>
    internal sealed class BindStepAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      public FSharpAsync<Unit> computation;
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      internal BindStepAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
    /// Final user-facing step that prints the absolute path from FileInfo.FullName, then completes
    /// with Zero.
    /// </summary>
    internal sealed class PrintSavedFileMessage : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public FileInfo outputFile;

      internal PrintSavedFileMessage(FileInfo outputFile)
      {
        this.outputFile = outputFile;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        // Written to standard output, not the logger, so the message appears regardless of log
        // configuration.
        Console.Out.WriteLine($"Report saved to file: '{outputFile.FullName}'");
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Ignores its unit argument and returns the stored computation. This lets an existing async be
    /// used where a binder function is required.
    /// </summary>
    internal sealed class ReturnComputation2 : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public FSharpAsync<Unit> computation2;

      internal ReturnComputation2(FSharpAsync<Unit> computation2)
      {
        this.computation2 = computation2;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        return computation2;
      }
    }

    /// <summary>
    /// Runs computation1 to completion, then calls part2 for the next async. This is the "do first;
    /// then second" step used to chain report stages.
    /// </summary>
    internal sealed class SequenceAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      public FSharpAsync<Unit> computation1;
      public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

      internal SequenceAsync(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
      {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
      }
    }

    internal sealed partial class ReportGenerationRunner : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public GenerateReportOptions options;
      public ILogger logger;
      /// <summary>
      /// The text handed to the file-locked handling when the report run hits a locked file.
      /// </summary>
      public string fileLockedMessage;
      public WorkspaceSourceRef wsSrcRef;
      public FileInfo outputFile;
      /// <summary>
      /// Symbol index carried through to the report steps together with options, logger and
      /// outputFile.
      /// </summary>
      public WorkspaceSymbolIndex symbols;
    }
  }
}
