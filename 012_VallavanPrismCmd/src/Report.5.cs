/*
 * Generates one report from a workspace in stages. The entry stage announces and starts loading
 * the symbol index. It then binds the loaded temporary index into a Using scope that disposes it
 * when the body finishes. Inside that scope, parse errors are printed unless strict mode is on,
 * and the chosen report runs against the index. Each stage is a function object that builds the
 * next async computation only when invoked, so nothing past index loading happens until the load
 * completes; two further printers write strict-mode failure counts to standard error.
 */
using System;
using System.IO;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.Index;
using IxdaRio.Reporting;
using Vallavan.Workspace;

namespace Vallavan.PrismCmd;

public static partial class Report
{
    internal sealed partial class ReportGenerationRunner : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        /// <summary>
        /// Captures the options, logger, output target and loaded index. The index is only usable
        /// while the Using scope opened in TempIndexUsingFunc is still open, and this runner is
        /// sequenced inside that scope.
        /// </summary>
        internal ReportGenerationRunner(
            GenerateReportOptions options,
            ILogger logger,
            string fileLockedMessage,
            WorkspaceSourceRef wsSrcRef,
            FileInfo outputFile,
            WorkspaceSymbolIndex symbols)
        {
            this.options = options;
            this.logger = logger;
            this.fileLockedMessage = fileLockedMessage;
            this.wsSrcRef = wsSrcRef;
            this.outputFile = outputFile;
            this.symbols = symbols;
        }

        /// <summary>
        /// Reached lazily through Delay, so the console messages and any synchronous save happen
        /// when the async runs, not when it is built. Each branch leaves exactly one computation in
        /// reportComputation, and the final step sequences it with the saved-file message. That
        /// message therefore follows every branch, including Excel, which writes nothing.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(Unit unitVar)
        {
            // Lowercases the kind's name for the messages, so a name such as "ParseErrors" prints
            // as "parseerrors".
            var reportName = options.reportKind.Name.ToLower();
            FSharpAsync<Unit> reportComputation;
            FSharpAsync<Unit> saveComputation;
            FSharpFunc<Unit, FSharpAsync<Unit>> continuation;
            switch (options.reportKind.Tag)
            {
                case ReportKind.Tags.SolutionMetrics:
                // default shares the solution metrics branch, so any tag without its own case
                // produces the metrics Excel file.
                default:
                    Console.WriteLine($"Generating {reportName} report...");
                    // Each report gets a fresh Progress with no handler attached, so reported
                    // progress reaches no listener.
                    var solutionMetricsReportOptions = new SolutionMetricsReport.Options(
                        outputFile.FullName,
                        symbols,
                        new Progress<ProgressInfo>());
                    // This save runs synchronously inside Invoke; the branch then yields an empty
                    // computation so the common saved-file step can follow it.
                    SolutionMetricsReport.SaveExcelFile(solutionMetricsReportOptions);
                    reportComputation = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    break;
                case ReportKind.Tags.CategorizedObjectUsages:
                    Console.WriteLine($"Generating {reportName} report...");
                    var categorizedObjectUsagesReportOptions = new CategorizedObjectUsagesReport.Options(
                        outputFile.FullName,
                        symbols,
                        new Progress<ProgressInfo>());
                    // The CSV save is asynchronous and is bound to a continuation producing unit,
                    // so reportComputation completes only after the save computation has finished.
                    saveComputation = CategorizedObjectUsagesReport.SaveCsvFileAsync(categorizedObjectUsagesReportOptions);
                    continuation = UnitAsyncStepOne.Instance;
                    reportComputation = AsyncPrimitives.MakeAsync<Unit>(new UnitBindStepOne(saveComputation, continuation));
                    break;
                case ReportKind.Tags.ObjectUsages:
                    categorizedObjectUsagesReportOptions = new CategorizedObjectUsagesReport.Options(
                        outputFile.FullName,
                        symbols,
                        new Progress<ProgressInfo>());
                    saveComputation = CategorizedObjectUsagesReport.SaveCsvFileAsync(categorizedObjectUsagesReportOptions);
                    continuation = UnitAsyncStepTwo.Instance;
                    reportComputation = AsyncPrimitives.MakeAsync<Unit>(new UnitBindStepTwo(saveComputation, continuation));
                    break;
                case ReportKind.Tags.UnreferencedObjects:
                    Console.WriteLine($"Generating {reportName} report...");
                    var unreferencedObjectsReportOptions = new UnreferencedObjectsReport.Options(
                        outputFile.FullName,
                        symbols,
                        new Progress<ProgressInfo>());
                    saveComputation = UnreferencedObjectsReport.SaveCsvFileAsync(unreferencedObjectsReportOptions);
                    continuation = UnitAsyncStepThree.Instance;
                    reportComputation = AsyncPrimitives.MakeAsync<Unit>(new UnitBindStepThree(saveComputation, continuation));
                    break;
                case ReportKind.Tags.Graph:
                    Console.WriteLine("Building graph...");
                    // The delayed LockedCleanupStep is not constructed into a computation until
                    // this branch's async starts running.
                    saveComputation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
                        new LockedCleanupStep(options, logger, outputFile, symbols, reportName));
                    // Only the graph branch is given fileLockedMessage; TryWithFileLockedAsync
                    // receives it together with the delayed graph step.
                    reportComputation = AsyncPrimitives.MakeAsync<Unit>(new TryWithFileLockedAsync(fileLockedMessage, saveComputation));
                    break;
                case ReportKind.Tags.Excel:
                    Console.WriteLine($"{reportName} report is not supported from commandline yet...");
                    reportComputation = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    break;
                case ReportKind.Tags.NameToType:
                    Console.WriteLine($"Generating {reportName} report...");
                    var nameResolutionCsvFileOptions = new NameResolutionReport.CsvFileOptions(
                        outputFile.FullName,
                        wsSrcRef,
                        symbols,
                        AlwaysTruePredicate.AlwaysTrueInstance,
                        ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(EmptyAsyncUnit.EmptyAsyncInstance),
                        new Progress<ProgressInfo>());
                    saveComputation = NameResolutionReport.SaveCsvFileAsync(nameResolutionCsvFileOptions);
                    continuation = SucceedUnitAsync.SucceedUnitAsyncInstance;
                    reportComputation = AsyncPrimitives.MakeAsync<Unit>(new BindAsync(saveComputation, continuation));
                    break;
                case ReportKind.Tags.TypeToName:
                    Console.WriteLine($"Generating {reportName} report...");
                    // Unlike NameToType, this passes IsUnresolvedReference instead of the
                    // always-true predicate and a delayed ZeroAsync instead of EmptyAsyncUnit; the
                    // other options match.
                    nameResolutionCsvFileOptions = new NameResolutionReport.CsvFileOptions(
                        outputFile.FullName,
                        wsSrcRef,
                        symbols,
                        IsUnresolvedReference.UnresolvedReferenceInstance,
                        ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(ZeroAsync.ZeroAsyncInstance),
                        new Progress<ProgressInfo>());
                    saveComputation = NameResolutionReport.SaveCsvFileAsync(nameResolutionCsvFileOptions);
                    continuation = SucceedAsync.SucceedAsyncInstance;
                    reportComputation = AsyncPrimitives.MakeAsync<Unit>(new BindWithBinderAsync(saveComputation, continuation));
                    break;
                case ReportKind.Tags.ParseErrors:
                    Console.WriteLine($"Generating {reportName} report...");
                    var parseErrorsReportOptions = new ParseErrorsReport.Options(
                        outputFile.FullName,
                        symbols,
                        new Progress<ProgressInfo>());
                    // Parse errors are saved through SaveTextFileAsync rather than a CSV writer.
                    saveComputation = ParseErrorsReport.SaveTextFileAsync(parseErrorsReportOptions);
                    continuation = SucceedUnitCallbackAsync.SucceedUnitCallbackAsyncInstance;
                    reportComputation = AsyncPrimitives.MakeAsync<Unit>(new BindStepAsync(saveComputation, continuation));
                    break;
            }
            // Delay keeps PrintSavedFileMessage from running until reportComputation has
            // completed; if the report faults, the sequence stops before this message.
            var savedFileMessage = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new PrintSavedFileMessage(outputFile));
            var next = new ReturnComputation2(savedFileMessage);
            return AsyncPrimitives.MakeAsync<Unit>(new SequenceAsync(reportComputation, next));
        }
    }

    /// <summary>
    /// Continuation that ignores its unit argument and returns the computation it was built with,
    /// letting a prebuilt computation follow another in a sequence.
    /// </summary>
    internal sealed class ConstantAsyncFunc : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public FSharpAsync<Unit> computation2;

        internal ConstantAsyncFunc(FSharpAsync<Unit> computation2)
        {
            this.computation2 = computation2;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar0)
        {
            return computation2;
        }
    }

    internal sealed class SequenceAsyncFunc : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation1;
        public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

        internal SequenceAsyncFunc(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        /// <summary>
        /// Runs computation1 on the current activation context, then calls part2 with its unit
        /// result and continues with the computation part2 returns; an exception in computation1
        /// means part2 is never called.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
        }
    }

    /// <summary>
    /// Body of the Using scope: receives the temporary index, reads its SymbolIndex and starts the
    /// report against it.
    /// </summary>
    internal sealed class IndexedReportStep : FSharpFunc<TempWorkspaceSymbolIndex, FSharpAsync<Unit>>
    {
        /// <summary>
        /// These fields are passed unchanged to ReportGenerationRunner.
        /// </summary>
        public GenerateReportOptions options;
        public ILogger logger;
        public string fileLockedMessage;
        public WorkspaceSourceRef wsSrcRef;
        public FileInfo outputFile;

        internal IndexedReportStep(
            GenerateReportOptions options,
            ILogger logger,
            string fileLockedMessage,
            WorkspaceSourceRef wsSrcRef,
            FileInfo outputFile)
        {
            this.options = options;
            this.logger = logger;
            this.fileLockedMessage = fileLockedMessage;
            this.wsSrcRef = wsSrcRef;
            this.outputFile = outputFile;
        }

        public override FSharpAsync<Unit> Invoke(TempWorkspaceSymbolIndex symbolsTemp)
        {
            var symbols = symbolsTemp.SymbolIndex;
            // In non-strict mode the parse errors are printed here, synchronously, before the
            // report starts; strict mode skips this listing.
            if (!options.strict)
            {
                PrintParseErrors(symbols);
            }
            // parseErrorsStep is an empty computation, so the sequence below moves straight on to
            // the delayed runner.
            var parseErrorsStep = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            // Delay defers the runner's Invoke, so the report kind's console message and any
            // synchronous save occur after the sequence starts, still inside the Using scope.
            var report = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
                new ReportGenerationRunner(options, logger, fileLockedMessage, wsSrcRef, outputFile, symbols));
            var next = new ConstantAsyncFunc(report);
            return AsyncPrimitives.MakeAsync<Unit>(new SequenceAsyncFunc(parseErrorsStep, next));
        }
    }

    /// <summary>
    /// Wraps each loaded temporary index in Using, so it is disposed when IndexedReportStep's
    /// computation ends, whether it succeeds or throws.
    /// </summary>
    internal sealed class TempIndexUsingFunc : FSharpFunc<TempWorkspaceSymbolIndex, FSharpAsync<Unit>>
    {
        public GenerateReportOptions options;
        public ILogger logger;
        public string fileLockedMessage;
        public WorkspaceSourceRef wsSrcRef;
        public FileInfo outputFile;

        internal TempIndexUsingFunc(
            GenerateReportOptions options,
            ILogger logger,
            string fileLockedMessage,
            WorkspaceSourceRef wsSrcRef,
            FileInfo outputFile)
        {
            this.options = options;
            this.logger = logger;
            this.fileLockedMessage = fileLockedMessage;
            this.wsSrcRef = wsSrcRef;
            this.outputFile = outputFile;
        }

        public override FSharpAsync<Unit> Invoke(TempWorkspaceSymbolIndex symbolsTemp)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<TempWorkspaceSymbolIndex, Unit>(
                symbolsTemp,
                new IndexedReportStep(options, logger, fileLockedMessage, wsSrcRef, outputFile));
        }
    }

    /// <summary>
    /// Binds the index-loading computation to binder on the activation context, so binder runs only
    /// once LoadSymbolsAsync has produced an index.
    /// </summary>
    internal sealed class BindIndexAsyncFunc : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public FSharpAsync<TempWorkspaceSymbolIndex> computation;
        public FSharpFunc<TempWorkspaceSymbolIndex, FSharpAsync<Unit>> binder;

        internal BindIndexAsyncFunc(
            FSharpAsync<TempWorkspaceSymbolIndex> computation,
            FSharpFunc<TempWorkspaceSymbolIndex, FSharpAsync<Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncPrimitives.Bind<Unit, TempWorkspaceSymbolIndex>(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Entry stage of the chain; invoking it prints the indexing message and returns the
    /// computation that loads the index and then runs the Using-scoped report.
    /// </summary>
    internal sealed class BuildSymbolIndexFunc : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public GenerateReportOptions options;
        public ILogger logger;
        public string fileLockedMessage;
        public WorkspaceSourceRef wsSrcRef;
        public FileInfo outputFile;

        internal BuildSymbolIndexFunc(
            GenerateReportOptions options,
            ILogger logger,
            string fileLockedMessage,
            WorkspaceSourceRef wsSrcRef,
            FileInfo outputFile)
        {
            this.options = options;
            this.logger = logger;
            this.fileLockedMessage = fileLockedMessage;
            this.wsSrcRef = wsSrcRef;
            this.outputFile = outputFile;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar)
        {
            Console.WriteLine("Building workspace symbol index...");
            // options.strict reaches the loader here and is checked again in IndexedReportStep to
            // decide whether to print parse errors.
            var loadSymbols = LoadSymbolsAsync(wsSrcRef, logger, options.strict);
            var binder = new TempIndexUsingFunc(options, logger, fileLockedMessage, wsSrcRef, outputFile);
            return AsyncPrimitives.MakeAsync<Unit>(new BindIndexAsyncFunc(loadSymbols, binder));
        }
    }

    /// <summary>
    /// Writes a strict-mode indexing failure to standard error, using the compilation-unit error
    /// count carried by the exception's symbols.
    /// </summary>
    internal sealed class StrictSymbolIndexingFailurePrinter : FSharpFunc<Unit, Unit>
    {
        public StrictSymbolIndexingException ex;

        internal StrictSymbolIndexingFailurePrinter(StrictSymbolIndexingException ex)
        {
            this.ex = ex;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            var count = ex.symbols.CompilationUnitErrorCount;
            // A count of 1 gives "error", while 0 or 3 give "errors".
            var plural = count == 1 ? "" : "s";
            Console.Error.WriteLine($"Strict mode failure: {count} compilartion unit parse error{plural}");
            // Returns null, which is the value F# uses for unit.
            return null;
        }
    }

    /// <summary>
    /// Writes a strict-mode graph translation failure to standard error, built from the graph index
    /// carried by the exception.
    /// </summary>
    internal sealed class StrictGraphTranslationFailurePrinter : FSharpFunc<Unit, Unit>
    {
        public StrictGraphTranslationException ex;

        internal StrictGraphTranslationFailurePrinter(StrictGraphTranslationException ex)
        {
            this.ex = ex;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Sums both translation error collections, so 2 syntax errors and 1 name-resolution
            // error print as "3 graph translation errors".
            var count = ex.graphIndex.SyntaxTranslationErrors.Count + ex.graphIndex.NameResolutionTranslationErrors.Count;
            var plural = count == 1 ? "" : "s";
            Console.Error.WriteLine($"Strict mode failure: {count} graph translation error{plural}");
            return null;
        }
    }
}
