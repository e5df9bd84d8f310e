/*
 * Builds, as F# async closures, a workflow that loads a code graph, writes a usages report as CSV
 * and then shuts the graph services down. LoadAndGenerateReport starts it: its Invoke binds the
 * graph load to GenerateUsagesCsv, which saves the CSV and then hands off to
 * ServiceShutdownWorkflow, which runs ServiceStopper over the supervisor's services and then waits
 * five seconds. Each closure whose Invoke takes an AsyncActivation calls AsyncPrimitives.Bind to
 * run one computation and pass its result to the next function. A second chain stops one service,
 * increments an FSharpRef<int> counter shared with DelayIfCounterPositive, and waits only when
 * that counter is above zero.
 */
using System;
using System.IO;

using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

using Serilog;

using Vallavan.Basis;
using Vallavan.Graph;
using Vallavan.Index;
using IxdaRio.Reporting;

namespace Vallavan.PrismCmd
{
    public static partial class Report
    {
        /// <summary>
        /// Runs after the five-second sleep in DelayFiveSecondsStep and ends the shutdown chain
        /// with an async built from IdleStep.Instance. It holds no state, so one shared instance
        /// serves every use.
        /// </summary>
        [Serializable]
        internal sealed class DelayedStepSingleton : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal static readonly DelayedStepSingleton SharedInstance = new DelayedStepSingleton();

            internal DelayedStepSingleton()
            {
            }

            /// <summary>
            /// The unit argument is ignored. Each call builds a new async, but every one wraps the
            /// same IdleStep.Instance.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return AsyncPrimitives.MakeAsync<Unit>(IdleStep.Instance);
            }
        }

        /// <summary>
        /// Runs the stored computation under the caller's activation, then calls binder with its
        /// unit result. DelayFiveSecondsStep uses it to chain the sleep into DelayedStepSingleton.
        /// </summary>
        [Serializable]
        internal sealed class BindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // The activation's continuation receives whatever the async returned by binder
                // produces. If computation fails, binder is not called.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Serves as the body of the Delay in ServiceShutdownWorkflow. It is invoked only when that
        /// delayed async starts, so the sleep is not created until the services have been stopped.
        /// </summary>
        [Serializable]
        internal sealed class DelayFiveSecondsStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal static readonly DelayFiveSecondsStep SharedInstance = new DelayFiveSecondsStep();

            internal DelayFiveSecondsStep()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // Sleep returns a cold async, so the five seconds count from when the bound
                // computation runs, not from this line.
                FSharpAsync<Unit> sleep = FSharpAsync.Sleep(TimeSpan.FromSeconds(5d));
                FSharpFunc<Unit, FSharpAsync<Unit>> next = DelayedStepSingleton.SharedInstance;
                return AsyncPrimitives.MakeAsync<Unit>(new BindStep(sleep, next));
            }
        }

        /// <summary>
        /// Acts as the binder for SequenceStep. It discards the unit result of the first
        /// computation and returns the prebuilt second one, which expresses "run a, then b".
        /// </summary>
        [Serializable]
        internal sealed class StoredComputationReturner : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation2;

            internal StoredComputationReturner(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return computation2;
            }
        }

        /// <summary>
        /// In ServiceShutdownWorkflow, computation1 is the loop over services and part2 returns the
        /// delayed five-second wait.
        /// </summary>
        [Serializable]
        internal sealed class SequenceStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal SequenceStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Continuation bound after SaveCsvAsync, so it receives the unit result of the save.
        /// </summary>
        [Serializable]
        internal sealed class ServiceShutdownWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Services is read when Invoke runs, not at construction, so the loop sees the
            /// supervisor's services as they are after the report is saved.
            /// </summary>
            public ICodeGraphServiceSupervisor supervisor;

            internal ServiceShutdownWorkflow(ICodeGraphServiceSupervisor supervisor)
            {
                this.supervisor = supervisor;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // Stop every graph service, then give them a moment to shut down
                FSharpAsync<Unit> stopAll = ExtraTopLevelOperators.DefaultAsyncBuilder.For<ICodeGraphService>(supervisor.Services, ServiceStopper.Instance);
                // Wrapping DelayFiveSecondsStep in Delay defers building the sleep until the stop
                // loop has finished.
                FSharpAsync<Unit> delay = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(DelayFiveSecondsStep.SharedInstance);
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new StoredComputationReturner(delay);
                // The order is the stop loop, then the delay. If stopping a service throws, the
                // delay never runs.
                return AsyncPrimitives.MakeAsync<Unit>(new SequenceStep(stopAll, next));
            }
        }

        /// <summary>
        /// Binds the CSV save to ServiceShutdownWorkflow so that shutdown follows the save.
        /// </summary>
        [Serializable]
        internal sealed class ChainedAsyncStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal ChainedAsyncStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Binder that receives the graph service produced by LoadGraphAsync and turns it into the
        /// save-then-shutdown workflow. The supervisor is kept so the services it owns can be
        /// stopped afterwards.
        /// </summary>
        [Serializable]
        internal sealed class GenerateUsagesCsv : FSharpFunc<ISpecializedCodeGraphService, FSharpAsync<Unit>>
        {
            public ILogger logger;
            public FileInfo outputFile;
            public WorkspaceSymbolIndex symbols;
            public string reportName;
            public ICodeGraphServiceSupervisor supervisor;

            internal GenerateUsagesCsv(ILogger logger, FileInfo outputFile, WorkspaceSymbolIndex symbols, string reportName, ICodeGraphServiceSupervisor supervisor)
            {
                this.logger = logger;
                this.outputFile = outputFile;
                this.symbols = symbols;
                this.reportName = reportName;
                this.supervisor = supervisor;
            }

            public override FSharpAsync<Unit> Invoke(ISpecializedCodeGraphService graphService)
            {
                // The options carry an output stream factory over outputFile and the ResumedToken.
                // They also carry a new Progress with no handler attached, so progress reports are
                // not observed here.
                OnPremUsagesReport.Options reportOptions = new OnPremUsagesReport.Options(
                    graphService,
                    symbols,
                    new OutputStreamFactory(outputFile),
                    SuspendResumeTokenSource.ResumedToken,
                    new Progress<ProgressInfo>(),
                    logger);

                // This line is written to standard output rather than the logger. It prints when
                // Invoke runs, before the save async has started.
                Console.Out.WriteLine($"Generating {reportName} report...");

                // SaveCsvAsync returns a cold async, and nothing is written to outputFile until
                // the returned workflow is run.
                FSharpAsync<Unit> save = OnPremUsagesReport.SaveCsvAsync(reportOptions);
                FSharpFunc<Unit, FSharpAsync<Unit>> shutdown = new ServiceShutdownWorkflow(supervisor);
                // Shutdown is reached only after the save completes successfully. A failing save
                // propagates its error and leaves the services running.
                return AsyncPrimitives.MakeAsync<Unit>(new ChainedAsyncStep(save, shutdown));
            }
        }

        /// <summary>
        /// Works like the other bind steps, except the intermediate result is the loaded
        /// ISpecializedCodeGraphService rather than unit.
        /// </summary>
        [Serializable]
        internal sealed class BindGraphService : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<ISpecializedCodeGraphService> computation;
            public FSharpFunc<ISpecializedCodeGraphService, FSharpAsync<Unit>> binder;

            internal BindGraphService(FSharpAsync<ISpecializedCodeGraphService> computation, FSharpFunc<ISpecializedCodeGraphService, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Bind's type arguments are the final result type first, here Unit, and then the
                // intermediate type, here the graph service passed to binder.
                return AsyncPrimitives.Bind<Unit, ISpecializedCodeGraphService>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Top-level closure for the report command. Its captured values are handed down unchanged
        /// to GenerateUsagesCsv, and only options.strict is read here.
        /// </summary>
        [Serializable]
        internal sealed class LoadAndGenerateReport : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public GenerateReportOptions options;
            public ILogger logger;
            public FileInfo outputFile;
            public WorkspaceSymbolIndex symbols;
            public string reportName;
            public ICodeGraphServiceSupervisor supervisor;

            internal LoadAndGenerateReport(GenerateReportOptions options, ILogger logger, FileInfo outputFile, WorkspaceSymbolIndex symbols, string reportName, ICodeGraphServiceSupervisor supervisor)
            {
                this.options = options;
                this.logger = logger;
                this.outputFile = outputFile;
                this.symbols = symbols;
                this.reportName = reportName;
                this.supervisor = supervisor;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // Load graph (can take a while, use cache)
                FSharpAsync<ISpecializedCodeGraphService> loadGraph = LoadGraphAsync(supervisor, symbols, logger, options.strict);
                // The same supervisor goes to both the load and the shutdown, so the services
                // stopped are those of the supervisor that produced the graph.
                FSharpFunc<ISpecializedCodeGraphService, FSharpAsync<Unit>> generate = new GenerateUsagesCsv(logger, outputFile, symbols, reportName, supervisor);
                return AsyncPrimitives.MakeAsync<Unit>(new BindGraphService(loadGraph, generate));
            }
        }

        /// <summary>
        /// Continuation run after one service has stopped. It adds one to the shared counter, so
        /// after two stops a counter that started at 0 reads 2.
        /// </summary>
        [Serializable]
        internal sealed class IncrementCounter : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpRef<int> counter;

            internal IncrementCounter(FSharpRef<int> counter)
            {
                this.counter = counter;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                counter.contents = counter.contents + 1;
                // Zero completes at once with unit.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed class BindStopStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindStopStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Per-service body that stops the service and then counts the stop in the counter shared
        /// with DelayIfCounterPositive.
        /// </summary>
        [Serializable]
        internal sealed class StopServiceAndCount : FSharpFunc<ICodeGraphService, FSharpAsync<Unit>>
        {
            public FSharpRef<int> counter;

            internal StopServiceAndCount(FSharpRef<int> counter)
            {
                this.counter = counter;
            }

            public override FSharpAsync<Unit> Invoke(ICodeGraphService service)
            {
                // Each stop gets a new Progress with no handler. The counter is incremented only
                // if StopAsync completes without error, so it counts successful stops.
                FSharpAsync<Unit> stop = service.StopAsync(new Progress<ProgressInfo>());
                FSharpFunc<Unit, FSharpAsync<Unit>> increment = new IncrementCounter(counter);
                return AsyncPrimitives.MakeAsync<Unit>(new BindStopStep(stop, increment));
            }
        }

        /// <summary>
        /// Finishes immediately by reporting success on the activation, without running any further
        /// computation.
        /// </summary>
        [Serializable]
        internal sealed class CompletedUnitStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal static readonly CompletedUnitStep SharedInstance = new CompletedUnitStep();

            internal CompletedUnitStep()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // null is how Unit is represented at run time, so this passes the unit value to
                // the success continuation.
                return AsyncActivation<Unit>.Success(ctxt, null);
            }
        }

        /// <summary>
        /// Continuation after the conditional sleep. It returns an async that succeeds at once and
        /// holds no state, so one shared instance serves every use.
        /// </summary>
        [Serializable]
        internal sealed class CompletedUnitAsyncSingleton : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal static readonly CompletedUnitAsyncSingleton SharedInstance = new CompletedUnitAsyncSingleton();

            internal CompletedUnitAsyncSingleton()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return AsyncPrimitives.MakeAsync<Unit>(CompletedUnitStep.SharedInstance);
            }
        }

        [Serializable]
        internal sealed class DelayedBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal DelayedBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Waits only when at least one service was counted as stopped. With a counter of 0 it
        /// returns Zero immediately, and with 2 it sleeps five seconds and then completes.
        /// </summary>
        [Serializable]
        internal sealed class DelayIfCounterPositive : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpRef<int> counter;

            internal DelayIfCounterPositive(FSharpRef<int> counter)
            {
                this.counter = counter;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // The counter is read when Invoke runs, so this step has to be sequenced after the
                // stop steps that increment it.
                if (counter.contents > 0)
                {
                    FSharpAsync<Unit> sleep = FSharpAsync.Sleep(TimeSpan.FromSeconds(5d));
                    FSharpFunc<Unit, FSharpAsync<Unit>> next = CompletedUnitAsyncSingleton.SharedInstance;
                    return AsyncPrimitives.MakeAsync<Unit>(new DelayedBindStep(sleep, next));
                }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Acts as a sequencing binder that discards the first computation's unit result and
        /// returns the prebuilt second computation.
        /// </summary>
        [Serializable]
        internal sealed class StoredAsyncReturner : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation2;

            internal StoredAsyncReturner(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs computation1 and then the async returned by part2, all under the caller's
        /// activation. If computation1 fails, part2 is skipped.
        /// </summary>
        [Serializable]
        internal sealed class SequenceAsyncStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal SequenceAsyncStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }
    }
}
