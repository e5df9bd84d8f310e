/*
 * Builds the report subcommands of the command line and the helpers they share: whether each
 * report kind is implemented, its command name, its default output format and file name, and
 * error-string cropping for one-line table cells. Registration adds one subcommand per implemented
 * and licensed report kind, and each subcommand's handler receives the shared argument and
 * options. Symbol loading, graph loading and report generation are returned as delayed asyncs, so
 * their work starts only when the async is run. When strict indexing or graph translation fails,
 * the handlers print a header line and a table of per-object error rows to standard error and to
 * the workspace logger, then return a distinct exit code.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core.CompilerServices;
using System.CommandLine;
using System.Runtime.ExceptionServices;
using System.CommandLine.Help;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Syntax;
using Vallavan.License;
using Vallavan.Workspace;
using Vallavan.Index;
using Vallavan.Semantics;
using Vallavan.Graph;
using IxdaRio.Reporting;
using Tababular;
using Serilog;

namespace Vallavan.PrismCmd;

using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

/// <summary>
/// Defines the commands for generating reports.
/// </summary>
[RequireQualifiedAccess]
public static partial class Report{
    /// <summary>
    /// Tags 0 to 4 and 6 to 8 are implemented. Tag 5 (DeclarationUsages) and any tag not listed
    /// return false, so RegisterReportCommand never adds a subcommand for them.
    /// </summary>
    public static bool isImplemented(ReportKind kind){
        switch (kind.Tag){
            case 0: //ReportKind.SolutionMetrics
            case 1: //ReportKind.ObjectDependencies
            case 2: //ReportKind.CategorizedObjectUsages
            case 3: //ReportKind.UnreferencedObjects
            case 4: //ReportKind.OnPremUsages
            case 6: //ReportKind.NameResolution
            case 7: //ReportKind.UnresolvedNames
            case 8: //ReportKind.ParseErrors
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Gives the kebab-case subcommand name, which also forms the default file name. The default
    /// branch covers tag 8 and also any tag not listed here.
    /// </summary>
    public static string commandName(ReportKind kind){
        switch (kind.Tag){
            case 0: //ReportKind.SolutionMetrics
                return "solution-metrics";
            case 1: //ReportKind.ObjectDependencies
                return "object-dependencies";
            case 2: //ReportKind.CategorizedObjectUsages
                return "categorized-object-usages";
            case 3: //ReportKind.UnreferencedObjects
                return "unreferenced-objects";
            case 4: //ReportKind.OnPremUsages
                return "onprem-usages";
            case 5: //ReportKind.DeclarationUsages
                return "declaration-usages";
            case 6: //ReportKind.NameResolution
                return "name-resolution";
            case 7: //ReportKind.UnresolvedNames
                return "unresolved-names";
            default: //ReportKind.ParseErrors
                return "parse-errors";
        }
    }

    /// <summary>
    /// ParseErrors defaults to text output, tags 1 to 7 default to CSV, and SolutionMetrics and any
    /// tag not listed default to XLSX.
    /// </summary>
    public static ReportOutputKind defaultOutputKind(ReportKind kind){
        switch (kind.Tag){
            case 8: //ReportKind.ParseErrors
                return ReportOutputKind.Txt;
            case 1: //ReportKind.ObjectDependencies
            case 2: //ReportKind.CategorizedObjectUsages
            case 3: //ReportKind.UnreferencedObjects
            case 4: //ReportKind.OnPremUsages
            case 5: //ReportKind.DeclarationUsages
            case 6: //ReportKind.NameResolution
            case 7: //ReportKind.UnresolvedNames
                return ReportOutputKind.Csv;
            case 0: //ReportKind.SolutionMetrics
            default:
                return ReportOutputKind.Xlsx;
        }
    }

    /// <summary>
    /// The command name and extension are joined with no separator, so the extension must carry any
    /// leading dot. For example, ObjectDependencies yields "object-dependencies" followed by the
    /// CSV extension.
    /// </summary>
    public static string defaultFileName(ReportKind kind){
        var commandName = Report.commandName(kind);
        var outputKind = Report.defaultOutputKind(kind);
        return commandName + outputKind.Extension;
    }

    /// <summary>
    /// Null input is returned as null. Otherwise newlines become a single marker character and the
    /// text is cut to maxLength characters with "..." appended. For example, an 80-character line
    /// with maxLength 50 gives 53 characters. A negative maxLength is clamped to 0, which leaves
    /// just "...".
    /// </summary>
    public static string CropErrorString(int maxLength, string str){
        if(str == null) return str;
        // Ideally, we would serialize the string, however (at least) csv data
        // needs it to be on one line.
        var s2 = str.Replace(Environment.NewLine, "⮒");
        return s2.Length > maxLength 
            ? s2[..Math.Max(0, maxLength)] + "..."
            : s2;
    }
    
    /// <summary>
    /// Yields exactly one row per compilation unit. When the module id is not in the symbol index,
    /// the module name, publisher and version are all null, while the file name and unit type are
    /// still filled in. The unitVar parameter is not read.
    /// </summary>
    internal static IEnumerable<CompilationUnitInfo<string, CompilationUnitType, Guid, string, string, string>> CompilationUnitRows(WorkspaceSymbolIndex symbols, CompilationUnitFile cuf, Unit unitVar){
            var moduleDef = symbols.TryGetModule(cuf.ModuleId);
            string filename;
            { var path = cuf.Filestamp.Path;
              // Only the last segment of the path is kept, so units with the same file name in
              // different folders produce the same filename value.
              filename = path.LastName.ToString(); }
            string publisher;
            if (moduleDef == null) {
                publisher = null;
            }
            else {
                var definition = moduleDef.Value;
                publisher = definition.Publisher;
            }
            return Microsoft.FSharp.Collections.SeqModule.Singleton(new CompilationUnitInfo<string, CompilationUnitType, Guid, string, string, string>(filename, cuf.Type, cuf.ModuleId,
            moduleDef == null 
                ? null 
                : ((Func<Vallavan.Workspace.ModuleDefinition, string>)((x) => x.Name))(moduleDef.Value),
            publisher,
            moduleDef == null 
                ? null 
                : ((Func<Vallavan.Workspace.ModuleDefinition, string>)((x) => x.Version))(moduleDef.Value)));
        }

    /// <summary>
    /// Does nothing when there are no syntax translation errors. Otherwise it prints a count
    /// header, then one table row per error, to standard error, and logs the same table.
    /// </summary>
    public static void PrintSyntaxGraphTranslationErrors(WorkspaceSymbolIndex symbols, WorkspaceCodeGraphIndex graphIndex){
        if(graphIndex.SyntaxTranslationErrors.Count == 0) return;
        var errors = graphIndex.SyntaxTranslationErrors;
        // Plural suffix for the header: 1 error gives "error", 2 gives "errors".
        var s = errors.Count == 1 ? "" : "s";
        Console.Failure(new SyntaxErrorPrinter(errors, s));
        // The rows are materialized once, so the table written to the console and the length
        // logged come from the same enumeration.
        var result = ImmutableArray.CreateRange<ErrorRow<string, Guid, string, string, string, string, ObjectType>>(
            new SyntaxErrorRowSequence(symbols, errors, null, 0, null));
        // The formatted table is trimmed so that no leading or trailing whitespace reaches the
        // console or the log message.
        var tableRepr = new Tababular.TableFormatter().FormatObjects(result).Trim();
        System.Console.Error.WriteLine(tableRepr);
        symbols.Workspace.Logger.Error("{Count} syntax graph translation error(s):\n{Errors}",
            result.Length, tableRepr);
    }

    /// <summary>
    /// Same flow as PrintSyntaxGraphTranslationErrors, but for the name resolution error map and
    /// with its own header text.
    /// </summary>
    public static void PrintNameResolutionGraphTranslationErrors(WorkspaceSymbolIndex symbols, WorkspaceCodeGraphIndex graphIndex){
        if(graphIndex.NameResolutionTranslationErrors.Count == 0) return;
        var errors = graphIndex.NameResolutionTranslationErrors;
        var s = errors.Count == 1 ? "" : "s";
        Console.Failure(new NameResolutionErrorPrinter(errors, s));
        var result = ImmutableArray.CreateRange<ErrorRow<string, Guid, string, string, string, string, ObjectType>>(
            new NameResolutionErrorRowSequence(symbols, errors, null, 0, null));
        var tableRepr = new Tababular.TableFormatter().FormatObjects(result).Trim();
        System.Console.Error.WriteLine(tableRepr);
        symbols.Workspace.Logger.Error("{Count} name resolution graph translation error(s):\n{Errors}",
            result.Length, tableRepr);
    }
    
    /// <summary>
    /// Calls the extension on the helper's AccessControl first. It then binds the helper with
    /// Using, so the helper is disposed when the async built around ex finishes or fails.
    /// </summary>
    internal static FSharpAsync<TempWorkspaceSymbolIndex> WithPackageCache(TempPackageCacheHelper packageCacheHelper, Exception ex) {
            AccessControlTokenSourceExtensions.__ne630c1ff37a81c089a522eac(packageCacheHelper.AccessControl);
            return DefaultAsyncBuilder.Using<TempPackageCacheHelper, TempWorkspaceSymbolIndex>(packageCacheHelper, new RethrowContinuation(ex));
        }

    /// <summary>
    /// Delay defers all work, so nothing is loaded until the returned async is run. The returned
    /// async can be run more than once, and each run starts the work again.
    /// </summary>
    public static FSharpAsync<TempWorkspaceSymbolIndex> LoadSymbolsAsync(WorkspaceSourceRef sourceRef, ILogger logger, bool isStrict) {
            return DefaultAsyncBuilder.Delay<TempWorkspaceSymbolIndex>(new TempPackageCacheStarter(sourceRef, logger, isStrict));
        }

    /// <summary>
    /// Subscribes a handler that receives each CodeGraphServiceChangeKind raised by the supervisor.
    /// The event is built from a subscribe and unsubscribe pair bound to that supervisor. The
    /// subscription token is not kept or disposed here.
    /// </summary>
    public static ICodeGraphServiceSupervisor CreateGraphServiceSupervisor(ILogger logger) {
            ICodeGraphServiceSupervisor graphServiceSupervisor = new Vallavan.Graph.Server.GraphServerSupervisor(logger);
            var onInit = System.ObservableExtensions.Subscribe(
                (IObservable<CodeGraphServiceChangeKind>)Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<FSharpHandler<CodeGraphServiceChangeKind>, CodeGraphServiceChangeKind>(
                    new ServicesChangedSubscriber(graphServiceSupervisor),
                    new ServicesChangedUnsubscriber(graphServiceSupervisor),
                    HandlerFactory.HandlerInstance),
                new Action<CodeGraphServiceChangeKind>(new GraphServiceStoppedHandler(logger).Invoke));
            return graphServiceSupervisor;
        }

    /// <summary>
    /// Deferred like LoadSymbolsAsync. Each run of the async starts graph loading anew with the
    /// given supervisor, symbols and strict flag.
    /// </summary>
    public static FSharpAsync<ISpecializedCodeGraphService> LoadGraphAsync(ICodeGraphServiceSupervisor graphServiceSupervisor,
            WorkspaceSymbolIndex symbols, ILogger logger, bool isStrict) {
            return DefaultAsyncBuilder.Delay<ISpecializedCodeGraphService>(
                new CancellationTokenStart(graphServiceSupervisor, symbols, logger, isStrict));
        }
    
    /// <summary>
    /// A FileLockedException is replaced by a plain Exception carrying fileLockedMessage, with no
    /// inner exception attached. Any other exception is rethrown with its original stack trace
    /// kept.
    /// </summary>
    internal static FSharpAsync<Unit> RethrowUnlessFileLocked(string fileLockedMessage, Exception ex) {
            if (ex is FileLockedException) {
                throw new Exception(fileLockedMessage);
            }
            else {
                ExceptionDispatchInfo.Capture(ex).Throw();
                return null;
            }
        }

    /// <summary>
    /// Returns a deferred async. The BuildSymbolIndexFunc it wraps receives all the inputs, so
    /// nothing is read or written before the async is started.
    /// </summary>
    internal static FSharpAsync<Unit> GenerateReportAsync(GenerateReportOptions options, ILogger logger, string fileLockedMessage, WorkspaceSourceRef wsSrcRef,
            System.IO.FileInfo outputFile) {
            return DefaultAsyncBuilder.Delay<Unit>(
                new BuildSymbolIndexFunc(options, logger, fileLockedMessage, wsSrcRef, outputFile));
        }

    /// <summary>
    /// Prints the parse errors held in the exception's symbol index before the failure summary,
    /// then maps the failure to its own exit code.
    /// </summary>
    internal static PrismCmdExit HandleParseError(StrictSymbolIndexingException ex) {
            PrintParseErrors(ex.symbols);
            Console.Failure(new StrictSymbolIndexingFailurePrinter(ex));
            return PrismCmdExit.CompilationUnitParseError;
        }

    /// <summary>
    /// Both printers return early when their error map is empty, so only the non-empty kinds show a
    /// header and a table.
    /// </summary>
    internal static PrismCmdExit HandleGraphTranslationError(StrictGraphTranslationException ex) {
            PrintSyntaxGraphTranslationErrors(ex.symbols, ex.graphIndex);
            PrintNameResolutionGraphTranslationErrors(ex.symbols, ex.graphIndex);
            Console.Failure(new StrictGraphTranslationFailurePrinter(ex));
            return PrismCmdExit.GraphTranslationError;
        }

    /// <summary>
    /// Adds nothing unless the kind is implemented and its feature is licensed. The same argument
    /// and option instances are attached to every subcommand. Their order in SetHandler must match
    /// the delegate's parameters, which are string, string, string, LogEventLevel and bool.
    /// </summary>
    internal static void RegisterReportCommand(System.CommandLine.Command reportCmd, Argument<String> workspace, Option<String> outputFile, Option<String> logFile, Option<Serilog.Events.LogEventLevel> logLevel, Option<bool> isStrict, ReportKind report) {
            if (isImplemented(report) && LicenseManager.Instance.IsEnabled(report.Feature)) {
                var optionCmd = new System.CommandLine.Command(commandName(report), report.Name); optionCmd.AddArgument(workspace); optionCmd.AddOption(outputFile); optionCmd.AddOption(logFile); optionCmd.AddOption(logLevel); optionCmd.AddOption(isStrict); System.CommandLine.Handler.SetHandler(optionCmd, (System.Func<String, String, String, Serilog.Events.LogEventLevel, bool, System.Threading.Tasks.Task>)new ReportInvoker(report).Invoke, workspace, outputFile, logFile, logLevel, isStrict); reportCmd.AddCommand(optionCmd);
            }
        }

    [Serializable]
    internal sealed class ParseErrorPrinter : FSharpFunc<Unit, Unit> {
        /// <summary>
        /// Count shown at the start of the header line.
        /// </summary>
        public int Index;
        /// <summary>
        /// Appended directly after "error". For example, Index 3 with Details "s" prints "3
        /// compilation unit parse errors:".
        /// </summary>
        public string Details;
        [System.Diagnostics.DebuggerNonUserCode]
        internal ParseErrorPrinter(int index, string details) {
            this.Index = index;
            this.Details = details;
        }

        public override Unit Invoke(Unit unitVar0) {
            System.Console.Error.WriteLine($"{Index} compilation unit parse error{Details}:");
            return null;
        }
    }

    [Serializable]
    internal sealed class SyntaxErrorPrinter : FSharpFunc<Unit, Unit> {
        public FrozenDictionary<int, Exception> errors;
        public string s;
        [System.Diagnostics.DebuggerNonUserCode]
        internal SyntaxErrorPrinter(FrozenDictionary<int, Exception> errors, string s) {
            this.errors = errors;
            this.s = s;
        }

        public override Unit Invoke(Unit unitVar0) {
            // The count is read from the dictionary when Invoke runs, not when the printer is
            // built. The suffix s is the one the caller chose.
            System.Console.Error.WriteLine($"{errors.Count} syntax graph translation error{s}:");
            return null;
        }
    }

    [Serializable]
    [System.Runtime.CompilerServices.CompilerGenerated]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class SyntaxErrorRowSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<ErrorRow<string, Guid, string, string, string, string, ObjectType>> {
        /// <summary>
        /// Used to look up each error's module and object by its integer key.
        /// </summary>
        public WorkspaceSymbolIndex symbols;
        /// <summary>
        /// The key is an object id in symbols and the value is the error for that object. Rows come
        /// out in the dictionary's own enumeration order.
        /// </summary>
        public System.Collections.Frozen.FrozenDictionary<int, Exception> errors;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<int, Exception>> @enum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int state;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ErrorRow<string, Guid, string, string, string, string, Vallavan.Syntax.ObjectType> current;

        public SyntaxErrorRowSequence(WorkspaceSymbolIndex symbols, System.Collections.Frozen.FrozenDictionary<int, Exception> errors, System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<int, Exception>> @enum, int state, ErrorRow<string, Guid, string, string, string, string, ObjectType> current) {
            this.symbols = symbols;
            this.errors = errors;
            this.@enum = @enum;
            this.state = state;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 when a new row has been placed in current and 0 at the end. The next parameter
        /// is never assigned, so this sequence never hands off to a nested one.
        /// </summary>
        public override int GenerateNext(ref System.Collections.Generic.IEnumerable<ErrorRow<string, Guid, string, string, string, string, ObjectType>> next) {
            bool advance;
            switch (this.state) {
                case 1:
                    advance = false;
                    break;
                case 2:
                    advance = true;
                    break;
                case 3:
                    this.current = null;
                    return 0;
                default:
                    // The first call opens the enumerator. Later calls enter with state 2 and move
                    // to the next entry.
                    this.@enum = ((IEnumerable<KeyValuePair<int, Exception>>)errors).GetEnumerator();
                    this.state = 1;
                    advance = true;
                    break;
            }

            if (advance && this.@enum.MoveNext()) {
                var match = @enum.Current;
                int id = match.Key;
                var guid = symbols.ModuleId(id);
                var repo = symbols.Module(id);
                this.state = 2;
                // The message is cropped to 50 characters so the table stays on one line per
                // error. Module name, publisher and version come from the same module lookup for
                // that id.
                this.current = new ErrorRow<string, Guid, string, string, string, string, Vallavan.Syntax.ObjectType>(CropErrorString(50, match.Value.Message), guid, repo.Name, repo.Publisher, repo.Version, symbols.Name(id), symbols.Object(id).ObjectType);
                return 1;
            }

            // Once the entries are exhausted, the sequence is marked finished before the
            // enumerator is disposed, so any later call returns 0 from the case 3 branch.
            this.state = 3;
            @enum?.Dispose();
            @enum = null;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Moves the sequence to the finished state and disposes the enumerator if enumeration had
        /// started. Any exception from disposal is caught and rethrown after the state has been
        /// set.
        /// </summary>
        public override void Close() {
            Exception error = null;
            while (this.state != 3) {
                try {
                    if (this.state != 0) {
                        this.state = 3;
                        @enum?.Dispose();
                    }
                    this.state = 3;
                    this.current = null;
                } catch (Exception ex) {
                    error = ex;
                }
            }

            if (error != null) {
                throw error;
            }
        }

        /// <summary>
        /// Reports whether Close has cleanup to do. That is false before enumeration starts and
        /// after it finishes, and true in every other state.
        /// </summary>
        public override bool CheckClose {
            get {
                switch (state) {
                    case 0:
                    case 3:
                        return false;
                    case 1:
                        return true;
                }

                return true;
            }
        }

        public override ErrorRow<string, Guid, string, string, string, string, ObjectType> LastGenerated => current;

        /// <summary>
        /// Each new enumerator starts from state 0 over the same symbols and errors, so enumerating
        /// the sequence twice opens the dictionary enumerator twice.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<ErrorRow<string, Guid, string, string, string, string, Vallavan.Syntax.ObjectType>> GetFreshEnumerator() {
            return new Report.SyntaxErrorRowSequence(symbols, errors, null, 0, null);
        }
    }

    [Serializable]
    internal sealed class NameResolutionErrorPrinter : FSharpFunc<Unit, Unit> {
        /// <summary>
        /// Only its Count is read, to fill the header line.
        /// </summary>
        public FrozenDictionary<int, Exception> errors;
        public string s;
        [System.Diagnostics.DebuggerNonUserCode]
        internal NameResolutionErrorPrinter(FrozenDictionary<int, Exception> errors, string s) {
            this.errors = errors;
            this.s = s;
        }

        public override Unit Invoke(Unit unitVar0) {
            // Example: 2 errors with s "s" prints "2 name resolution graph translation errors:".
            System.Console.Error.WriteLine($"{errors.Count} name resolution graph translation error{s}:");
            return null;
        }
    }

    [Serializable]
    [System.Runtime.CompilerServices.CompilerGenerated]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed partial class NameResolutionErrorRowSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<ErrorRow<string, Guid, string, string, string, string, ObjectType>> {
        /// <summary>
        /// Resolves each error key to its module and object, in the same way as
        /// SyntaxErrorRowSequence.
        /// </summary>
        public WorkspaceSymbolIndex symbols;
        /// <summary>
        /// Object id keys paired with the name resolution error for each object.
        /// </summary>
        public System.Collections.Frozen.FrozenDictionary<int, Exception> errors;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<int, Exception>> @enum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int programCounter;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ErrorRow<string, Guid, string, string, string, string, Vallavan.Syntax.ObjectType> current;

        public NameResolutionErrorRowSequence(WorkspaceSymbolIndex symbols, System.Collections.Frozen.FrozenDictionary<int, Exception> errors, System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<int, Exception>> @enum, int programCounter, ErrorRow<string, Guid, string, string, string, string, ObjectType> current) {
            this.symbols = symbols;
            this.errors = errors;
            this.@enum = @enum;
            this.programCounter = programCounter;
            this.current = current;
        }

        /// <summary>
        /// Produces one ErrorRow per dictionary entry, returning 1 while rows remain and 0 at the
        /// end, with the same 50-character message crop.
        /// </summary>
        public override int GenerateNext(ref System.Collections.Generic.IEnumerable<ErrorRow<string, Guid, string, string, string, string, ObjectType>> next) {
            bool advance;
            switch (this.programCounter) {
                case 1:
                    advance = false;
                    break;
                case 2:
                    advance = true;
                    break;
                case 3:
                    this.current = null;
                    return 0;
                default:
                    this.@enum = ((IEnumerable<KeyValuePair<int, Exception>>)errors).GetEnumerator();
                    this.programCounter = 1;
                    advance = true;
                    break;
            }

            if (advance && this.@enum.MoveNext()) {
                var match = @enum.Current;
                int id = match.Key;
                var guid = symbols.ModuleId(id);
                var repo = symbols.Module(id);
                this.programCounter = 2;
                this.current = new ErrorRow<string, Guid, string, string, string, string, Vallavan.Syntax.ObjectType>(CropErrorString(50, match.Value.Message), guid, repo.Name, repo.Publisher, repo.Version, symbols.Name(id), symbols.Object(id).ObjectType);
                return 1;
            }

            // The sequence is marked finished before the enumerator is released, so later calls
            // take the case 3 branch.
            this.programCounter = 3;
            @enum?.Dispose();
            @enum = null;
            this.current = null;
            return 0;
        }
    }
}
