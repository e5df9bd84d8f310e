/*
 * Runs a mailbox agent that loads one source module. On Start it records the module definition
 * file, finds every compilation unit file under the scope path, submits each one for parsing and
 * loads translation metadata in the background. It then collects parse results until progress
 * reports completion. The mailbox body runs through a chain of delayed steps, from DelayInbox down
 * to MessageLoop, and all of them share the agent's fields: state, files, progress, translations,
 * translationsTask, fileTally and completion. Callers enter through StartActivityStep,
 * StopActivityStep and DisposeStep. Start failures become an error state and faulted tasks, and
 * stop failures are sent back to the Stop caller.
 */
using System.Collections.Immutable;
using System;
using System.Linq;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Control;
using Serilog.Events;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Syntax;
using Vallavan.Syntax.Xliff;
using Vallavan.Workspace;
namespace PackageCacheAsync
{
internal static partial class WorkspaceAgentWorkflows {

/// <summary>
/// Handles an exception on the start path. It records the exception on the start activity, then
/// binds StartErrorHandler after fileUpdated.Cycle, so the error state is set and the tasks are
/// faulted only once that cycle computation has finished. StartErrorOption wraps the result in
/// Some, so the exception stops here and does not propagate out of the message handler.
/// </summary>
internal static FSharpAsync<Unit> HandleStartFailure(WorkspaceSourceModuleAgent agent, Activity handleStartActivity, Exception ex) {
OpenTelemetryExtensions.RecordException(handleStartActivity, ex);
FSharpAsync<Unit> cycle = agent.fileUpdated.Cycle;
return AsyncPrimitives.MakeAsync<Unit>(new BindStep2(cycle, new StartErrorHandler(ex, agent)));
}

/// <summary>
/// Handles an exception on the stop path. Unlike the start path it changes no agent state and
/// faults no task. It records the exception on the stop activity and replies Error on the Stop
/// caller's channel, so whoever posted Stop receives the exception as a result value.
/// </summary>
internal static FSharpAsync<Unit> HandleStopFailure(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel, Activity handleStopActivity, Exception ex) {
OpenTelemetryExtensions.RecordException(handleStopActivity, ex);
replyChannel.Reply(FSharpResult<Unit, Exception>.NewError(ex));
return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
}

/// <summary>
/// Adds a delegate to the mailbox's Error event. RuntimeHelpers.CreateEvent in ActivityStep pairs
/// it with ErrorHandlerRemover and HandlerFactory to expose that event as an IObservable.
/// </summary>
internal sealed class ErrorHandlerAdder : FSharpFunc<FSharpHandler<Exception>, Unit> {
public FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> inbox;
internal ErrorHandlerAdder(FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> inbox) {
this.inbox = inbox;
}
/// <summary>
/// Returns null because the F# unit value is represented by null in .NET.
/// </summary>
public override Unit Invoke(FSharpHandler<Exception> eventDelegate) {
inbox.Error += eventDelegate;
return null;
}
}

/// <summary>
/// Counterpart of ErrorHandlerAdder. It takes the same delegate back off the Error event when the
/// subscription made in ActivityStep is disposed at the end of the mailbox body.
/// </summary>
internal sealed class ErrorHandlerRemover : FSharpFunc<FSharpHandler<Exception>, Unit> {
public FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> inbox;
internal ErrorHandlerRemover(FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> inbox) {
this.inbox = inbox;
}
public override Unit Invoke(FSharpHandler<Exception> eventDelegate) {
inbox.Error -= eventDelegate;
return null;
}
}

/// <summary>
/// Keeps a curried F# callback that takes the sender and then the exception. Its Invoke has the
/// two-argument shape that an FSharpHandler delegate needs.
/// </summary>
internal sealed class HandlerCallback {
public FSharpFunc<object, FSharpFunc<Exception, Unit>> callback;
public HandlerCallback(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback) {
this.callback = callback;
}
internal void Invoke(object sender, Exception error) {
// InvokeFast applies both curried arguments in one call, so no intermediate partial function is
// built.
FSharpFunc<object, Exception>.InvokeFast<Unit>(callback, sender, error);
}
}

/// <summary>
/// Delegate factory for CreateEvent. Each subscriber's curried callback gets its own
/// HandlerCallback and its own FSharpHandler, and that same delegate instance is later passed to
/// ErrorHandlerRemover.
/// </summary>
internal sealed class HandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<Exception, Unit>>, FSharpHandler<Exception>> {
internal HandlerFactory() {
}
public override FSharpHandler<Exception> Invoke(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback) {
return new FSharpHandler<Exception>(new HandlerCallback(callback).Invoke);
}
/// <summary>
/// The factory holds no state, so a single shared instance serves.
/// </summary>
internal static readonly HandlerFactory Instance = new HandlerFactory();
}

internal sealed partial class CriticalErrorLogger : FSharpFunc<Exception, Unit> {
public WorkspaceSourceModuleAgent @this;
public ResolvedModule resolution;
public Activity mailboxProcessorActivity;
[global::System.Diagnostics.DebuggerNonUserCode]
internal CriticalErrorLogger(WorkspaceSourceModuleAgent @this, ResolvedModule resolution, Activity mailboxProcessorActivity)
{
    this.@this = @this;
    this.resolution = resolution;
    this.mailboxProcessorActivity = mailboxProcessorActivity;
}
/// <summary>
/// Subscribed to the mailbox Error event in ActivityStep. It records the exception on the activity
/// captured when the body started, then logs it with the agent descriptor, the resolved module and
/// its path, so an error that escapes a handler can be traced to one module.
/// </summary>
public override Unit Invoke(Exception ex) {
OpenTelemetryExtensions.RecordException(mailboxProcessorActivity, ex);
ILoggerExtensions.LogException(@this.options.logger, ex, "{agent:l} experienced possibly critical internal error.\nModule:\n{module}.\nFile:\n{path}", new object[]{@this.agentDescriptor, resolution.module, resolution.path});
return null;
}
}

internal sealed partial class CancelLogger : FSharpFunc<Unit, Unit> {
public WorkspaceSourceModuleAgent @this;
[global::System.Diagnostics.DebuggerNonUserCode]
internal CancelLogger(WorkspaceSourceModuleAgent @this)
{
    this.@this = @this;
}
/// <summary>
/// Registered through FSharpAsync.OnCancel in OnCancelStep. It only writes a debug line when the
/// loop's async is canceled and changes no agent state.
/// </summary>
public override Unit Invoke(Unit _) {
@this.options.logger.Debug<string>("{agent:l} canceled", @this.agentDescriptor);
return null;
}
}

internal sealed partial class ContinueLoopCondition : FSharpFunc<Unit, bool> {
public WorkspaceSourceModuleAgent @this;
[global::System.Diagnostics.DebuggerNonUserCode]
internal ContinueLoopCondition(WorkspaceSourceModuleAgent @this)
{
    this.@this = @this;
}
/// <summary>
/// Loop guard for MessageLoop, checked before each Receive. The loop keeps going until the state
/// tag is 2 or 3, the same pair that StopStepDispatcher treats as already finished. A state change
/// made while handling a message therefore ends the loop only after that handler returns.
/// </summary>
public override bool Invoke(Unit _) {
int tag = @this.state.Tag;
return tag != 2 && tag != 3;
}
}

internal sealed partial class TranslationsLoadedHandler : FSharpFunc<FSharpList<TranslationFileMetadata>, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
public Stopwatch clock;
[global::System.Diagnostics.DebuggerNonUserCode]
internal TranslationsLoadedHandler(WorkspaceSourceModuleAgent @this, Stopwatch clock)
{
    this.@this = @this;
    this.clock = clock;
}
/// <summary>
/// Continuation of LoadTranslationsStep. It stores the loaded metadata on the agent and stops the
/// stopwatch started there. An empty list still replaces translations and stops the clock, but
/// nothing is logged. A list of 3 files logs N=3 with the measured elapsed time.
/// </summary>
public override FSharpAsync<Unit> Invoke(FSharpList<TranslationFileMetadata> translationsList) {
// Copies the F# list into an ImmutableArray and replaces whatever translations held before.
@this.translations = ImmutableArray.CreateRange<TranslationFileMetadata>(translationsList);
clock.Stop();
if (@this.translations.Length > 0) {
@this.options.logger.Debug<string, int, TimeSpan>("{agent:l} loaded metadata from {N} translation files in {Elapsed}", @this.agentDescriptor, @this.translations.Length, clock.Elapsed);
return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
}
return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
}
}

/// <summary>
/// Bind typed for the translation list: it runs the loading computation and passes the list it
/// produces to TranslationsLoadedHandler.
/// </summary>
internal sealed class TranslationsBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
public FSharpAsync<FSharpList<TranslationFileMetadata>> computation;
public FSharpFunc<FSharpList<TranslationFileMetadata>, FSharpAsync<Unit>> binder;
internal TranslationsBindStep(FSharpAsync<FSharpList<TranslationFileMetadata>> computation, FSharpFunc<FSharpList<TranslationFileMetadata>, FSharpAsync<Unit>> binder) {
this.computation = computation;
this.binder = binder;
}
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncPrimitives.Bind<Unit, FSharpList<TranslationFileMetadata>>(ctxt, computation, binder);
}
}

internal sealed partial class LoadTranslationsStep : FSharpFunc<Unit, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
public FSharpRef<WorkspaceSourceModuleAgent> self;
[global::System.Diagnostics.DebuggerNonUserCode]
internal LoadTranslationsStep(WorkspaceSourceModuleAgent @this, FSharpRef<WorkspaceSourceModuleAgent> self)
{
    this.@this = @this;
    this.self = self;
}
/// <summary>
/// Builds the background job that ScanFilesStep starts as a task. It enumerates this agent's
/// translation files as an async sequence, asking for metadata only and accepting all languages in
/// both language slots, and collects them into a list before TranslationsLoadedHandler stores them.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit _) {
// The stopwatch starts when the delayed job actually begins running, so the logged time covers
// only enumeration and loading.
Stopwatch clock = Stopwatch.StartNew();
// self.contents goes through CheckThis, which guards against using the agent reference before its
// construction has finished.
FSharpAsync<FSharpList<TranslationFileMetadata>> loading = FSharp.Control.AsyncSeq.toListAsync<TranslationFileMetadata>(WorkspaceTranslationScanner.LoadTranslationFilesFromModuleAgentAsync(LanguagePrimitives.IntrinsicFunctions.CheckThis<WorkspaceSourceModuleAgent>(self.contents), WorkspaceTranslationScanner.LoadKind.Metadata, AcceptedLanguages.All, AcceptedLanguages.All, null, @this.options.logger));
return AsyncPrimitives.MakeAsync<Unit>(new TranslationsBindStep(loading, new TranslationsLoadedHandler(@this, clock)));
}
}

internal sealed partial class ZeroFilesCompletion : FSharpFunc<Unit, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
public FilePath searchPath;
public FSharpOption<FileName> physicalSearchPath;
[global::System.Diagnostics.DebuggerNonUserCode]
internal ZeroFilesCompletion(WorkspaceSourceModuleAgent @this, FilePath searchPath, FSharpOption<FileName> physicalSearchPath)
{
    this.@this = @this;
    this.searchPath = searchPath;
    this.physicalSearchPath = physicalSearchPath;
}
/// <summary>
/// Completion path when the scope has no compilation unit files. ScanFilesStep runs it only after
/// the translation task has been awaited, so translations are in place before the agent reports
/// completion. Within this one call the state moves through Started to Completed and completion is
/// resolved, because no parse result will ever arrive to do it.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit _) {
@this.state = WorkspaceSourceModuleAgentState.Started;
@this.options.logger.Information<string>("{agent:l} started.", @this.agentDescriptor);
// When the provider reports no physical path (None), the log shows "<not-applicable>" instead.
string physicalPath = physicalSearchPath != null ? physicalSearchPath.Value.Name : "<not-applicable>";
@this.options.logger.Information<string, FilePath, string>("{agent:l} zero compilation unit files at {path} which corresponds to the physical path {physPath}.", @this.agentDescriptor, searchPath, physicalPath);
// Writes the file provider's summary at Verbose level, tagged with the agent descriptor.
Vallavan.FileSystem.IFileProviderExtensions.LogSummary(@this.options.fileProvider, @this.options.logger, LogEventLevel.Verbose, FSharpOption<string>.Some(@this.agentDescriptor));
@this.state = WorkspaceSourceModuleAgentState.Completed;
@this.completion.SetResult(null);
return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
}
}

/// <summary>
/// Bind for unit computations: it runs computation, then passes its result to the binder. BindStep2
/// through BindStep9 have the same shape.
/// </summary>
internal sealed class BindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
public FSharpAsync<Unit> computation;
public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
internal BindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
this.computation = computation;
this.binder = binder;
}
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
}
}

internal sealed class CompilationUnitParseCallback : FSharpFunc<CompilationUnitFile, Unit> {
public IWorkspaceModuleAgent moduleAgent;
internal CompilationUnitParseCallback(IWorkspaceModuleAgent moduleAgent) {
this.moduleAgent = moduleAgent;
}
/// <summary>
/// Callback carried inside each CompilationUnitParseRequest. It hands the parsed file to the agent
/// through IWorkspaceModuleAgent.CompilationUnitParseResult and does not change agent fields
/// itself.
/// </summary>
public override Unit Invoke(CompilationUnitFile parsedFile) {
moduleAgent.CompilationUnitParseResult(parsedFile);
return null;
}
}

internal sealed partial class ParseCompilationUnitStep : FSharpFunc<FilePath, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
public FSharpRef<WorkspaceSourceModuleAgent> self;
public ResolvedModule resolution;
[global::System.Diagnostics.DebuggerNonUserCode]
internal ParseCompilationUnitStep(WorkspaceSourceModuleAgent @this, FSharpRef<WorkspaceSourceModuleAgent> self, ResolvedModule resolution)
{
    this.@this = @this;
    this.self = self;
    this.resolution = resolution;
}
/// <summary>
/// Body of the For loop in ScanFilesStep, run once per compilation unit path. It builds a parse
/// request from the file provider, the path, the module id, the module's preprocessor symbols and a
/// callback bound to this agent, then gives it to the configured parser. It does not wait for a
/// parse result; results are counted later by CompilationUnitParseResultHandler.
/// </summary>
public override FSharpAsync<Unit> Invoke(FilePath compilationUnitPath) {
var request = new CompilationUnitParseRequest(@this.options.fileProvider, compilationUnitPath, @this.moduleId, resolution.module.modulePreprocessorSymbols, new CompilationUnitParseCallback(LanguagePrimitives.IntrinsicFunctions.CheckThis<WorkspaceSourceModuleAgent>(self.contents)));
@this.options.compilationUnitParser.Parse(request);
return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
}
}

internal sealed partial class StartedLogger : FSharpFunc<Unit, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
[global::System.Diagnostics.DebuggerNonUserCode]
internal StartedLogger(WorkspaceSourceModuleAgent @this)
{
    this.@this = @this;
}
/// <summary>
/// Runs after every parse request has been submitted. Unlike the zero-file path, it leaves
/// completion unset, because parse results are still outstanding.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit _) {
@this.state = WorkspaceSourceModuleAgentState.Started;
@this.options.logger.Information<string>("{agent:l} started.", @this.agentDescriptor);
return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
}
}

/// <summary>
/// Ignores the unit result of the first computation and returns the second. Together with
/// SequenceStep it runs two unit computations one after the other.
/// </summary>
internal sealed class ContinueWithComputation : FSharpFunc<Unit, FSharpAsync<Unit>> {
public FSharpAsync<Unit> computation2;
internal ContinueWithComputation(FSharpAsync<Unit> computation2) {
this.computation2 = computation2;
}
public override FSharpAsync<Unit> Invoke(Unit _) {
return computation2;
}
}

/// <summary>
/// Sequencing step: it binds computation1 and continues with part2, which here is the
/// ContinueWithComputation wrapper.
/// </summary>
internal sealed class SequenceStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
public FSharpAsync<Unit> computation1;
public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
internal SequenceStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
this.computation1 = computation1;
this.part2 = part2;
}
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
}
}

internal sealed partial class ScanFilesStep : FSharpFunc<Unit, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
public FSharpRef<WorkspaceSourceModuleAgent> self;
public ResolvedModule resolution;
public FilePath path;
[global::System.Diagnostics.DebuggerNonUserCode]
internal ScanFilesStep(WorkspaceSourceModuleAgent @this, FSharpRef<WorkspaceSourceModuleAgent> self, ResolvedModule resolution, FilePath path)
{
    this.@this = @this;
    this.self = self;
    this.resolution = resolution;
    this.path = path;
}
/// <summary>
/// Main start work, run after the module file check. It records the module definition file as the
/// first entry of files, counts it and announces it, then lists every compilation unit under the
/// scope path and publishes the expected file count. It starts translation loading in the
/// background and either completes at once, when there are no units, or submits each unit for
/// parsing.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit _) {
// The module file is stored with its current file stamp and the already resolved module wrapped as
// Ok, not with a new parse result.
WorkspaceFile moduleFile = WorkspaceFile.NewModuleFile(new ModuleDefinitionFile(Vallavan.Workspace.IFileProviderExtensions.GetFileStamp(@this.options.fileProvider, path), FSharpResult<ModuleDefinition, Exception>.NewOk(resolution.module), false));
// files grows by prepending, so the newest entry is at the head. Parse results added later come
// before this module file.
@this.files = FSharpList<WorkspaceFile>.Cons(moduleFile, @this.files);
@this.progress = @this.progress.Increment;
// Subscribers of fileUpdated learn about the module file before any compilation unit has been
// searched for.
@this.fileUpdated.Trigger(moduleFile, null);
// The search root comes from options.scopePath, not from the module file path held in path.
FilePath searchPath = @this.options.scopePath;
// Used only for the log line in ZeroFilesCompletion. It is None when the provider has no physical
// directory for the scope.
FSharpOption<FileName> physicalSearchPath = Vallavan.FileSystem.IFileProviderExtensions.TryGetPhysicalPath(@this.options.fileProvider, FileName.NewDirectory(searchPath));
@this.options.logger.Debug<string, string, FilePathPattern>("{agent:l} searching {searchPath} recursively using {searchPattern}.", @this.agentDescriptor, searchPath.Name, WorkspaceFilePatterns.CompilationUnitFilePathPattern);
// PathRecursionDepth.Bottom searches the whole tree below searchPath. The lazy enumeration is
// turned into a list so it can be counted and walked again.
FSharpList<FilePath> compilationUnitPaths = SeqModule.ToList<FilePath>(Vallavan.Workspace.IFileProviderExtensions.EnumerateMatchingFiles(@this.options.fileProvider, searchPath, PathRecursionDepth.Bottom, WorkspaceFilePatterns.CompilationUnitFilePathPattern));
// The tally is the module file plus every compilation unit. With 3 unit files it is 4; progress
// has already been incremented once for the module file, and each parse result adds one more.
uint tally = (uint)(compilationUnitPaths.Length + 1);
// Keeps the current index and records the tally as the known total.
@this.progress = new ProgressIndex(@this.progress.Index, FSharpValueOption<uint>.NewValueSome(tally));
// fileTally is resolved here with the count. Later failure and stop paths use the Try forms
// because this may already have happened.
@this.fileTally.SetResult(tally);
FSharpAsync<Unit> loadTranslations = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new LoadTranslationsStep(@this, self));
// StartAsTask runs translation loading alongside parsing. The task is awaited just below when
// there are no units, or in AwaitTranslationsStep once parsing is done. Either way a failure is
// caught as a start error.
@this.translationsTask = FSharpAsync.StartAsTask<Unit>(loadTranslations, null, null);
// With zero units no parse result can arrive, so completion has to be driven from here rather than
// from CompilationUnitParseResultHandler.
if (compilationUnitPaths.Length == 0) {
FSharpAsync<Unit> awaitTranslations = FSharpAsync.AwaitTask(@this.translationsTask);
return AsyncPrimitives.MakeAsync<Unit>(new BindStep(awaitTranslations, new ZeroFilesCompletion(@this, searchPath, physicalSearchPath)));
}
FSharpAsync<Unit> parseAll = ExtraTopLevelOperators.DefaultAsyncBuilder.For<FilePath>(compilationUnitPaths, new ParseCompilationUnitStep(@this, self, resolution));
FSharpAsync<Unit> logStarted = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new StartedLogger(@this));
// Started is logged only after every unit path has gone through ParseCompilationUnitStep.
return AsyncPrimitives.MakeAsync<Unit>(new SequenceStep(parseAll, new ContinueWithComputation(logStarted)));
}
}

/// <summary>
/// Same role as ContinueWithComputation, used by ModuleExistenceCheck.
/// </summary>
internal sealed class ContinueWithComputation2 : FSharpFunc<Unit, FSharpAsync<Unit>> {
public FSharpAsync<Unit> computation2;
internal ContinueWithComputation2(FSharpAsync<Unit> computation2) {
this.computation2 = computation2;
}
public override FSharpAsync<Unit> Invoke(Unit _) {
return computation2;
}
}

/// <summary>
/// Same role as SequenceStep; it runs the existence check and then the delayed scan.
/// </summary>
internal sealed class SequenceStep2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
public FSharpAsync<Unit> computation1;
public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
internal SequenceStep2(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
this.computation1 = computation1;
this.part2 = part2;
}
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
}
}

internal sealed partial class ModuleExistenceCheck : FSharpFunc<Unit, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
public FSharpRef<WorkspaceSourceModuleAgent> self;
public ResolvedModule resolution;
public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
[global::System.Diagnostics.DebuggerNonUserCode]
internal ModuleExistenceCheck(WorkspaceSourceModuleAgent @this, FSharpRef<WorkspaceSourceModuleAgent> self, ResolvedModule resolution, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
{
    this.@this = @this;
    this.self = self;
    this.resolution = resolution;
    this.replyChannel = replyChannel;
}
/// <summary>
/// Body of Start handling. It replies Ok to the Start caller first, so the caller resumes before
/// any scanning happens. Every later failure therefore reaches that caller only through the error
/// state and the faulted fileTally and completion tasks.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit _) {
replyChannel.Reply(FSharpResult<Unit, Exception>.NewOk(null));
// Reads the path from options.moduleStatus.resolution through Value, which requires that
// resolution to be present.
FilePath path = @this.options.moduleStatus.resolution.Value.path;
FSharpAsync<Unit> check;
// A missing module file is only logged as an error; the scan below still runs.
if (@this.options.fileProvider.Exists(FileName.NewFile(path))) {
check = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
} else {
@this.options.logger.Error<string>("Unexpected missing module; expected to find {path}", path.Name);
check = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
}
// Delay keeps ScanFilesStep from running until the check above has finished.
FSharpAsync<Unit> scan = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ScanFilesStep(@this, self, resolution, path));
return AsyncPrimitives.MakeAsync<Unit>(new SequenceStep2(check, new ContinueWithComputation2(scan)));
}
}

internal sealed partial class StartErrorHandler : FSharpFunc<Unit, FSharpAsync<Unit>> {
public Exception ex;
public WorkspaceSourceModuleAgent @this;
[global::System.Diagnostics.DebuggerNonUserCode]
internal StartErrorHandler(Exception ex, WorkspaceSourceModuleAgent @this)
{
    this.ex = ex;
    this.@this = @this;
}
/// <summary>
/// Outcome of a start failure. The state becomes the error case carrying ex, and the failure is
/// logged. fileTally uses TrySetException because ScanFilesStep may already have resolved it with
/// the count, so its waiters see the failure only if it was still pending. completion is faulted
/// with SetException.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit _) {
@this.state = WorkspaceSourceModuleAgentState.NewError(ex);
ILoggerExtensions.LogException(@this.options.logger, ex, "{agent:l} start error.", new object[]{@this.agentDescriptor});
@this.fileTally.TrySetException(ex);
@this.completion.SetException(ex);
return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
}
}

internal sealed class BindStep2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
public FSharpAsync<Unit> computation;
public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
internal BindStep2(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
this.computation = computation;
this.binder = binder;
}
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
}
}

internal sealed partial class StartErrorOption : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>> {
public WorkspaceSourceModuleAgent @this;
public Activity handleStartActivity;
[global::System.Diagnostics.DebuggerNonUserCode]
internal StartErrorOption(WorkspaceSourceModuleAgent @this, Activity handleStartActivity)
{
    this.@this = @this;
    this.handleStartActivity = handleStartActivity;
}
/// <summary>
/// Always returns Some, so TryWith treats every exception as handled and runs HandleStartFailure
/// with this activity instead of rethrowing.
/// </summary>
public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception error) {
return FSharpOption<FSharpAsync<Unit>>.Some(HandleStartFailure(@this, handleStartActivity, error));
}
}

internal sealed partial class TryWithStart : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
public WorkspaceSourceModuleAgent @this;
public Activity handleStartActivity;
public FSharpAsync<Unit> computation;
[global::System.Diagnostics.DebuggerNonUserCode]
internal TryWithStart(WorkspaceSourceModuleAgent @this, Activity handleStartActivity, FSharpAsync<Unit> computation)
{
    this.@this = @this;
    this.handleStartActivity = handleStartActivity;
    this.computation = computation;
}
/// <summary>
/// Wraps a start-related computation so that any exception it raises, before or after an await,
/// goes to StartErrorOption. AwaitTranslationsStep uses the same wrapper.
/// </summary>
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncPrimitives.TryWith<Unit>(ctxt, computation, new StartErrorOption(@this, handleStartActivity));
}
}

internal sealed partial class StartMessageHandler : FSharpFunc<Activity, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
public FSharpRef<WorkspaceSourceModuleAgent> self;
public ResolvedModule resolution;
public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
[global::System.Diagnostics.DebuggerNonUserCode]
internal StartMessageHandler(WorkspaceSourceModuleAgent @this, FSharpRef<WorkspaceSourceModuleAgent> self, ResolvedModule resolution, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
{
    this.@this = @this;
    this.self = self;
    this.resolution = resolution;
    this.replyChannel = replyChannel;
}
/// <summary>
/// Entry for a Start message. The activity is the one MessageDispatcher started, and the error path
/// reuses it to record exceptions. Delay makes ModuleExistenceCheck run inside the try-with, so its
/// first lines are covered as well.
/// </summary>
public override FSharpAsync<Unit> Invoke(Activity handleStartActivity) {
FSharpAsync<Unit> body = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ModuleExistenceCheck(@this, self, resolution, replyChannel));
return AsyncPrimitives.MakeAsync<Unit>(new TryWithStart(@this, handleStartActivity, body));
}
}

internal sealed partial class StoppedHandler : FSharpFunc<Unit, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
[global::System.Diagnostics.DebuggerNonUserCode]
internal StoppedHandler(WorkspaceSourceModuleAgent @this, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
{
    this.@this = @this;
    this.replyChannel = replyChannel;
}
/// <summary>
/// Normal Stop outcome. fileTally is canceled only if it is still pending, completion is canceled,
/// the state becomes Completed, and only then does the Stop caller receive Ok.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit _) {
@this.fileTally.TrySetCanceled();
// Uses SetCanceled, not TrySetCanceled, so completion must still be pending when Stop is handled.
@this.completion.SetCanceled();
@this.state = WorkspaceSourceModuleAgentState.Completed;
@this.options.logger.Information<string>("{agent:l} stopped.", @this.agentDescriptor);
replyChannel.Reply(FSharpResult<Unit, Exception>.NewOk(null));
return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
}
}

internal sealed class StopErrorHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>> {
public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
public Activity handleStopActivity;
internal StopErrorHandler(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel, Activity handleStopActivity) {
this.replyChannel = replyChannel;
this.handleStopActivity = handleStopActivity;
}
/// <summary>
/// Always returns Some, so a failing stop is handled by HandleStopFailure and reported to the
/// caller instead of propagating.
/// </summary>
public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception error) {
return FSharpOption<FSharpAsync<Unit>>.Some(HandleStopFailure(replyChannel, handleStopActivity, error));
}
}

internal sealed class TryWithStop : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
public Activity handleStopActivity;
public FSharpAsync<Unit> computation;
internal TryWithStop(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel, Activity handleStopActivity, FSharpAsync<Unit> computation) {
this.replyChannel = replyChannel;
this.handleStopActivity = handleStopActivity;
this.computation = computation;
}
/// <summary>
/// Try-with around StoppedHandler, tied to the Stop caller's channel and the stop activity.
/// </summary>
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncPrimitives.TryWith<Unit>(ctxt, computation, new StopErrorHandler(replyChannel, handleStopActivity));
}
}

internal sealed partial class StopMessageHandler : FSharpFunc<Activity, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
[global::System.Diagnostics.DebuggerNonUserCode]
internal StopMessageHandler(WorkspaceSourceModuleAgent @this, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
{
    this.@this = @this;
    this.replyChannel = replyChannel;
}
/// <summary>
/// Entry for a Stop message: StoppedHandler runs inside a try-with bound to the stop activity.
/// </summary>
public override FSharpAsync<Unit> Invoke(Activity handleStopActivity) {
FSharpAsync<Unit> body = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new StoppedHandler(@this, replyChannel));
return AsyncPrimitives.MakeAsync<Unit>(new TryWithStop(replyChannel, handleStopActivity, body));
}
}

internal sealed partial class CompletedStateSetter : FSharpFunc<Unit, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
[global::System.Diagnostics.DebuggerNonUserCode]
internal CompletedStateSetter(WorkspaceSourceModuleAgent @this)
{
    this.@this = @this;
}
/// <summary>
/// Last step of the normal path with compilation units. It runs after the final parse result and
/// the translation task, then marks the agent Completed and resolves completion.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit _) {
@this.state = WorkspaceSourceModuleAgentState.Completed;
@this.completion.SetResult(null);
return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
}
}

internal sealed class BindStep3 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
public FSharpAsync<Unit> computation;
public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
internal BindStep3(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
this.computation = computation;
this.binder = binder;
}
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
}
}

internal sealed partial class AwaitTranslationsStep : FSharpFunc<Unit, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
[global::System.Diagnostics.DebuggerNonUserCode]
internal AwaitTranslationsStep(WorkspaceSourceModuleAgent @this)
{
    this.@this = @this;
}
/// <summary>
/// Finishes the path with compilation units: it awaits the background translation task started in
/// ScanFilesStep, then marks the agent complete.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit _) {
// TranslationsLoadedHandler writes translations inside that task, so they are filled in before
// CompletedStateSetter runs.
FSharpAsync<Unit> awaitTranslations = FSharpAsync.AwaitTask(@this.translationsTask);
FSharpAsync<Unit> awaited = AsyncPrimitives.MakeAsync<Unit>(new BindStep3(awaitTranslations, new CompletedStateSetter(@this)));
// A failed translation load fails the agent as a start error instead of ending its message loop.
return AsyncPrimitives.MakeAsync<Unit>(new TryWithStart(@this, Activity.Current, awaited));
}
}

internal sealed class BindStep4 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
public FSharpAsync<Unit> computation;
public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
internal BindStep4(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
this.computation = computation;
this.binder = binder;
}
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
}
}

internal sealed partial class CompilationUnitParseResultHandler : FSharpFunc<Activity, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
public CompilationUnitFile @file;
[global::System.Diagnostics.DebuggerNonUserCode]
internal CompilationUnitParseResultHandler(WorkspaceSourceModuleAgent @this, CompilationUnitFile @file)
{
    this.@this = @this;
    this.@file = @file;
}
/// <summary>
/// Handles one parse result. It stores the file, counts it and notifies subscribers. When progress
/// then reports completion, it waits for fileUpdated.Cycle and then for translations before the
/// agent completes.
/// </summary>
public override FSharpAsync<Unit> Invoke(Activity _) {
WorkspaceFile parsedFile = WorkspaceFile.NewCompilationUnitFile(@file);
WorkspaceFile storedFile;
// With keepObjectsInMemory off, the stored copy is normalised, while subscribers below still
// receive the original parsedFile.
if (@this.options.keepObjectsInMemory) {
storedFile = parsedFile;
} else {
storedFile = WorkspaceFileExtensions.NormalizeWorkspaceFile(parsedFile);
}
// Prepended, so files ends up in reverse arrival order with the module file last.
@this.files = FSharpList<WorkspaceFile>.Cons(storedFile, @this.files);
@this.progress = @this.progress.Increment;
@this.fileUpdated.Trigger(parsedFile, null);
// Only the result that makes HasCompleted true starts the completion sequence; every earlier
// result returns at once.
if (@this.progress.HasCompleted) {
FSharpAsync<Unit> cycle = @this.fileUpdated.Cycle;
return AsyncPrimitives.MakeAsync<Unit>(new BindStep4(cycle, new AwaitTranslationsStep(@this)));
}
return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
}
}

internal sealed partial class MessageDispatcher : FSharpFunc<Unit, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
public FSharpRef<WorkspaceSourceModuleAgent> self;
public ResolvedModule resolution;
public WorkspaceSourceModuleAgentMessage msg;
public bool canProcessMessage;
[global::System.Diagnostics.DebuggerNonUserCode]
internal MessageDispatcher(WorkspaceSourceModuleAgent @this, FSharpRef<WorkspaceSourceModuleAgent> self, ResolvedModule resolution, WorkspaceSourceModuleAgentMessage msg, bool canProcessMessage)
{
    this.@this = @this;
    this.self = self;
    this.resolution = resolution;
    this.msg = msg;
    this.canProcessMessage = canProcessMessage;
}
/// <summary>
/// Runs after the drop check in MessageLoopHandler. A message the state rejected does nothing here,
/// because it was already answered as dropped. Stop and Start each get their own telemetry
/// activity, while a parse result gets null, which is why AwaitTranslationsStep uses
/// Activity.Current.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit _) {
if (canProcessMessage) {
if (msg is WorkspaceSourceModuleAgentMessage.Stop stop) {
return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspaceSourceModuleAgent.HandleMessage.Stop", ActivityKind.Internal), new StopMessageHandler(@this, stop.item));
}
if (msg is WorkspaceSourceModuleAgentMessage.CompilationUnitParseResult parseResult) {
return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(null, new CompilationUnitParseResultHandler(@this, parseResult.item));
}
// Any message that is neither Stop nor CompilationUnitParseResult is cast to Start; a case outside
// these three would throw InvalidCastException here.
var start = (WorkspaceSourceModuleAgentMessage.Start)msg;
return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspaceSourceModuleAgent.HandleMessage.Start", ActivityKind.Internal), new StartMessageHandler(@this, self, resolution, start.item));
}
return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
}
}

internal sealed class ContinueWithComputation3 : FSharpFunc<Unit, FSharpAsync<Unit>> {
public FSharpAsync<Unit> computation2;
internal ContinueWithComputation3(FSharpAsync<Unit> computation2) {
this.computation2 = computation2;
}
public override FSharpAsync<Unit> Invoke(Unit _) {
return computation2;
}
}

internal sealed class SequenceStep3 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
public FSharpAsync<Unit> computation1;
public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
internal SequenceStep3(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
this.computation1 = computation1;
this.part2 = part2;
}
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
}
}

internal sealed partial class MessageLoopHandler : FSharpFunc<WorkspaceSourceModuleAgentMessage, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
public FSharpRef<WorkspaceSourceModuleAgent> self;
public ResolvedModule resolution;
[global::System.Diagnostics.DebuggerNonUserCode]
internal MessageLoopHandler(WorkspaceSourceModuleAgent @this, FSharpRef<WorkspaceSourceModuleAgent> self, ResolvedModule resolution)
{
    this.@this = @this;
    this.self = self;
    this.resolution = resolution;
}
/// <summary>
/// Per-message step of the loop. It renames the current activity to MessageLoop, asks the state
/// whether it accepts this message and logs the decision. It answers rejected messages as dropped,
/// then hands the message to MessageDispatcher.
/// </summary>
public override FSharpAsync<Unit> Invoke(WorkspaceSourceModuleAgentMessage msg) {
OpenTelemetryExtensions.SetActivityName(Activity.Current, "MessageLoop");
// The decision is computed once and passed into MessageDispatcher, so both steps act on the same
// answer even though the dispatcher runs later.
bool canProcessMessage = @this.state.CanProcess(msg);
msg.Descriptor.LogTo(@this.options.logger, @this.agentDescriptor, canProcessMessage);
FSharpAsync<Unit> dropCheck;
if (canProcessMessage) {
dropCheck = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
} else {
msg.ReplyDroppedMessage();
dropCheck = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
}
FSharpAsync<Unit> dispatch = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new MessageDispatcher(@this, self, resolution, msg, canProcessMessage));
return AsyncPrimitives.MakeAsync<Unit>(new SequenceStep3(dropCheck, new ContinueWithComputation3(dispatch)));
}
}

/// <summary>
/// Bind typed for a received message: it waits for Receive, then passes the message to
/// MessageLoopHandler.
/// </summary>
internal sealed class BindMessage : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
public FSharpAsync<WorkspaceSourceModuleAgentMessage> computation;
public FSharpFunc<WorkspaceSourceModuleAgentMessage, FSharpAsync<Unit>> binder;
internal BindMessage(FSharpAsync<WorkspaceSourceModuleAgentMessage> computation, FSharpFunc<WorkspaceSourceModuleAgentMessage, FSharpAsync<Unit>> binder) {
this.computation = computation;
this.binder = binder;
}
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncPrimitives.Bind<Unit, WorkspaceSourceModuleAgentMessage>(ctxt, computation, binder);
}
}

internal sealed partial class ReceiveLoopStep : FSharpFunc<Unit, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
public FSharpRef<WorkspaceSourceModuleAgent> self;
public ResolvedModule resolution;
public FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> inbox;
[global::System.Diagnostics.DebuggerNonUserCode]
internal ReceiveLoopStep(WorkspaceSourceModuleAgent @this, FSharpRef<WorkspaceSourceModuleAgent> self, ResolvedModule resolution, FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> inbox)
{
    this.@this = @this;
    this.self = self;
    this.resolution = resolution;
    this.inbox = inbox;
}
/// <summary>
/// Receive gets a null (None) timeout, so each iteration waits until a message arrives.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit _) {
FSharpAsync<WorkspaceSourceModuleAgentMessage> receive = inbox.Receive(null);
return AsyncPrimitives.MakeAsync<Unit>(new BindMessage(receive, new MessageLoopHandler(@this, self, resolution)));
}
}

internal sealed partial class ExitedLogger : FSharpFunc<Unit, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
[global::System.Diagnostics.DebuggerNonUserCode]
internal ExitedLogger(WorkspaceSourceModuleAgent @this)
{
    this.@this = @this;
}
/// <summary>
/// Logged once the While loop has ended because ContinueLoopCondition returned false.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit _) {
@this.options.logger.Debug<string>("{agent:l} exited", @this.agentDescriptor);
return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
}
}

internal sealed class ContinueWithComputation4 : FSharpFunc<Unit, FSharpAsync<Unit>> {
public FSharpAsync<Unit> computation2;
internal ContinueWithComputation4(FSharpAsync<Unit> computation2) {
this.computation2 = computation2;
}
public override FSharpAsync<Unit> Invoke(Unit _) {
return computation2;
}
}

internal sealed class SequenceStep4 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
public FSharpAsync<Unit> computation1;
public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
internal SequenceStep4(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
this.computation1 = computation1;
this.part2 = part2;
}
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
}
}

internal sealed partial class MessageLoop : FSharpFunc<IDisposable, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
public FSharpRef<WorkspaceSourceModuleAgent> self;
public ResolvedModule resolution;
public FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> inbox;
[global::System.Diagnostics.DebuggerNonUserCode]
internal MessageLoop(WorkspaceSourceModuleAgent @this, FSharpRef<WorkspaceSourceModuleAgent> self, ResolvedModule resolution, FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> inbox)
{
    this.@this = @this;
    this.self = self;
    this.resolution = resolution;
    this.inbox = inbox;
}
/// <summary>
/// Core loop. While ContinueLoopCondition holds, it receives and handles one message at a time, so
/// message handlers never overlap. After the loop it logs the exit.
/// </summary>
public override FSharpAsync<Unit> Invoke(IDisposable _) {
FSharpAsync<Unit> loop = ExtraTopLevelOperators.DefaultAsyncBuilder.While(new ContinueLoopCondition(@this), ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ReceiveLoopStep(@this, self, resolution, inbox)));
FSharpAsync<Unit> exited = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ExitedLogger(@this));
return AsyncPrimitives.MakeAsync<Unit>(new SequenceStep4(loop, new ContinueWithComputation4(exited)));
}
}

internal sealed partial class UsingMessageLoop : FSharpFunc<IDisposable, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
public FSharpRef<WorkspaceSourceModuleAgent> self;
public ResolvedModule resolution;
public FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> inbox;
[global::System.Diagnostics.DebuggerNonUserCode]
internal UsingMessageLoop(WorkspaceSourceModuleAgent @this, FSharpRef<WorkspaceSourceModuleAgent> self, ResolvedModule resolution, FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> inbox)
{
    this.@this = @this;
    this.self = self;
    this.resolution = resolution;
    this.inbox = inbox;
}
/// <summary>
/// Keeps the OnCancel registration alive for the whole loop and disposes it when the loop ends, so
/// CancelLogger covers only cancellation that happens during the loop.
/// </summary>
public override FSharpAsync<Unit> Invoke(IDisposable cancellation) {
return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>(cancellation, new MessageLoop(@this, self, resolution, inbox));
}
}

internal sealed class BindDisposable : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
public FSharpAsync<IDisposable> computation;
public FSharpFunc<IDisposable, FSharpAsync<Unit>> binder;
internal BindDisposable(FSharpAsync<IDisposable> computation, FSharpFunc<IDisposable, FSharpAsync<Unit>> binder) {
this.computation = computation;
this.binder = binder;
}
/// <summary>
/// Bind typed for the IDisposable that FSharpAsync.OnCancel yields.
/// </summary>
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncPrimitives.Bind<Unit, IDisposable>(ctxt, computation, binder);
}
}

internal sealed partial class OnCancelStep : FSharpFunc<IDisposable, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
public FSharpRef<WorkspaceSourceModuleAgent> self;
public ResolvedModule resolution;
public FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> inbox;
[global::System.Diagnostics.DebuggerNonUserCode]
internal OnCancelStep(WorkspaceSourceModuleAgent @this, FSharpRef<WorkspaceSourceModuleAgent> self, ResolvedModule resolution, FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> inbox)
{
    this.@this = @this;
    this.self = self;
    this.resolution = resolution;
    this.inbox = inbox;
}
/// <summary>
/// FSharpAsync.OnCancel registers CancelLogger for the current cancellation and yields the
/// registration that UsingMessageLoop disposes.
/// </summary>
public override FSharpAsync<Unit> Invoke(IDisposable _) {
FSharpAsync<IDisposable> onCancel = FSharpAsync.OnCancel(new CancelLogger(@this));
return AsyncPrimitives.MakeAsync<Unit>(new BindDisposable(onCancel, new UsingMessageLoop(@this, self, resolution, inbox)));
}
}

internal sealed partial class ActivityStep : FSharpFunc<Unit, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
public FSharpRef<WorkspaceSourceModuleAgent> self;
public ResolvedModule resolution;
public FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> inbox;
public Activity mailboxProcessorActivity;
[global::System.Diagnostics.DebuggerNonUserCode]
internal ActivityStep(WorkspaceSourceModuleAgent @this, FSharpRef<WorkspaceSourceModuleAgent> self, ResolvedModule resolution, FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> inbox, Activity mailboxProcessorActivity)
{
    this.@this = @this;
    this.self = self;
    this.resolution = resolution;
    this.inbox = inbox;
    this.mailboxProcessorActivity = mailboxProcessorActivity;
}
/// <summary>
/// Turns the mailbox's Error event into an observable and subscribes CriticalErrorLogger to it. The
/// subscription lasts as long as the rest of the body runs; Using disposes it afterwards, which
/// removes the handler through ErrorHandlerRemover.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit _) {
IObservable<Exception> inboxErrors = RuntimeHelpers.CreateEvent<FSharpHandler<Exception>, Exception>(new ErrorHandlerAdder(inbox), new ErrorHandlerRemover(inbox), HandlerFactory.Instance);
IDisposable subscription = CommonExtensions.SubscribeToObservable<Exception>(inboxErrors, new CriticalErrorLogger(@this, resolution, mailboxProcessorActivity));
return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>(subscription, new OnCancelStep(@this, self, resolution, inbox));
}
}

internal sealed class ContinueWithComputation5 : FSharpFunc<Unit, FSharpAsync<Unit>> {
public FSharpAsync<Unit> computation2;
internal ContinueWithComputation5(FSharpAsync<Unit> computation2) {
this.computation2 = computation2;
}
public override FSharpAsync<Unit> Invoke(Unit _) {
return computation2;
}
}

internal sealed class SequenceStep5 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
public FSharpAsync<Unit> computation1;
public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
internal SequenceStep5(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
this.computation1 = computation1;
this.part2 = part2;
}
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
}
}

internal sealed partial class ScopeTagger : FSharpFunc<Activity, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
public FSharpRef<WorkspaceSourceModuleAgent> self;
public ResolvedModule resolution;
public FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> inbox;
[global::System.Diagnostics.DebuggerNonUserCode]
internal ScopeTagger(WorkspaceSourceModuleAgent @this, FSharpRef<WorkspaceSourceModuleAgent> self, ResolvedModule resolution, FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> inbox)
{
    this.@this = @this;
    this.self = self;
    this.resolution = resolution;
    this.inbox = inbox;
}
/// <summary>
/// Tags the activity before the loop begins: scope.path always, and the resolution source, path and
/// module id, publisher, name and version only when the module is resolved. The activity here is
/// the null passed in by UsingActivity, and that same value reaches CriticalErrorLogger.
/// </summary>
public override FSharpAsync<Unit> Invoke(Activity mailboxProcessorActivity) {
OpenTelemetryExtensions.TrySetTag(mailboxProcessorActivity, "scope.path", @this.options.scopePath.Name);
// Reads the resolution from options; the captured resolution field is only passed on to later
// steps.
FSharpValueOption<ResolvedModule> resolved = @this.options.moduleStatus.resolution;
FSharpAsync<Unit> tagging;
if (resolved.IsSome) {
ResolvedModule resolvedModule = resolved.Item;
OpenTelemetryExtensions.TrySetTag(mailboxProcessorActivity, "resolution.source", resolvedModule.source);
OpenTelemetryExtensions.TrySetTag(mailboxProcessorActivity, "resolution.path", resolvedModule.path.Name);
OpenTelemetryExtensions.TrySetTag(mailboxProcessorActivity, "resolution.module.id", resolvedModule.module.moduleId);
OpenTelemetryExtensions.TrySetTag(mailboxProcessorActivity, "resolution.module.publisher", resolvedModule.module.modulePublisher);
OpenTelemetryExtensions.TrySetTag(mailboxProcessorActivity, "resolution.module.name", resolvedModule.module.moduleName);
OpenTelemetryExtensions.TrySetTag(mailboxProcessorActivity, "resolution.module.version", resolvedModule.module.moduleVersion);
tagging = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
} else {
tagging = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
}
// The tags are set before ActivityStep subscribes to errors and enters the loop.
FSharpAsync<Unit> run = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ActivityStep(@this, self, resolution, inbox, mailboxProcessorActivity));
return AsyncPrimitives.MakeAsync<Unit>(new SequenceStep5(tagging, new ContinueWithComputation5(run)));
}
}

internal sealed partial class UsingActivity : FSharpFunc<Unit, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
public FSharpRef<WorkspaceSourceModuleAgent> self;
public ResolvedModule resolution;
public FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> inbox;
[global::System.Diagnostics.DebuggerNonUserCode]
internal UsingActivity(WorkspaceSourceModuleAgent @this, FSharpRef<WorkspaceSourceModuleAgent> self, ResolvedModule resolution, FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> inbox)
{
    this.@this = @this;
    this.self = self;
    this.resolution = resolution;
    this.inbox = inbox;
}
public override FSharpAsync<Unit> Invoke(Unit _) {
// Using is given null as its resource, so ScopeTagger receives null as the mailbox processor
// activity.
return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(null, new ScopeTagger(@this, self, resolution, inbox));
}
}

internal sealed partial class DelayInbox : FSharpFunc<FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage>, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
public FSharpRef<WorkspaceSourceModuleAgent> self;
public ResolvedModule resolution;
public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> inbox) {
return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new UsingActivity(@this, self, resolution, inbox));
}
}

internal sealed class ReturnUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
internal ReturnUnit() {
}
/// <summary>
/// Completes at once with unit. ReturnUnitAsync wraps it as a trailing binder that discards a
/// computation's result.
/// </summary>
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncActivation<Unit>.Success(ctxt, null);
}
internal static readonly ReturnUnit Instance = new ReturnUnit();
}

internal sealed class ReturnUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>> {
internal ReturnUnitAsync() {
}
/// <summary>
/// Used after StopAsync in StopAgentStep so that the combined computation ends in plain unit.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit _) {
return AsyncPrimitives.MakeAsync<Unit>(ReturnUnit.Instance);
}
internal static readonly ReturnUnitAsync Instance = new ReturnUnitAsync();
}

/// <summary>
/// Bind that runs the stopping computation and then ReturnUnitAsync.
/// </summary>
internal sealed class BindStep5 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
public FSharpAsync<Unit> computation;
public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
internal BindStep5(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
this.computation = computation;
this.binder = binder;
}
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
}
}

internal sealed partial class StopAgentStep : FSharpFunc<FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage>, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
/// <summary>
/// Stops the agent through its IProcessAgent&lt;Unit&gt; interface and ignores whatever StopAsync
/// yields.
/// </summary>
public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> _) {
FSharpAsync<Unit> stopping = FSharpAsync.Ignore<Unit>(((IProcessAgent<Unit>)@this).StopAsync());
return AsyncPrimitives.MakeAsync<Unit>(new BindStep5(stopping, ReturnUnitAsync.Instance));
}
}

internal sealed partial class DisposeAgentStep : FSharpFunc<Activity, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
/// <summary>
/// Using on the mailbox disposes it after StopAgentStep finishes, so the agent is stopped before
/// its mailbox is disposed.
/// </summary>
public override FSharpAsync<Unit> Invoke(Activity _) {
return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage>, Unit>(@this.agent, new StopAgentStep { @this = @this });
}
}

internal sealed partial class DisposeStep : FSharpFunc<Unit, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent @this;
public override FSharpAsync<Unit> Invoke(Unit _) {
// When disposed.TrySet returns false, nothing is stopped or disposed. Otherwise a Dispose activity
// wraps the stop-and-dispose steps.
if (@this.disposed.TrySet()) {
return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspaceSourceModuleAgent.Dispose", ActivityKind.Internal), new DisposeAgentStep { @this = @this });
}
return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
}
}

internal sealed class StartMessageFactory : FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>, WorkspaceSourceModuleAgentMessage> {
internal StartMessageFactory() {
}
/// <summary>
/// Builds a Start message around the reply channel that PostAndAwaitResult supplies.
/// </summary>
public override WorkspaceSourceModuleAgentMessage Invoke(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel) {
return WorkspaceSourceModuleAgentMessage.NewStart(replyChannel);
}
internal static readonly StartMessageFactory Instance = new StartMessageFactory();
}

/// <summary>
/// Same as ReturnUnit; used on the start path after the Start message is awaited.
/// </summary>
internal sealed class ReturnUnit2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
internal ReturnUnit2() {
}
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncActivation<Unit>.Success(ctxt, null);
}
internal static readonly ReturnUnit2 Instance = new ReturnUnit2();
}

internal sealed class ReturnUnitAsync2 : FSharpFunc<Unit, FSharpAsync<Unit>> {
internal ReturnUnitAsync2() {
}
public override FSharpAsync<Unit> Invoke(Unit _) {
return AsyncPrimitives.MakeAsync<Unit>(ReturnUnit2.Instance);
}
internal static readonly ReturnUnitAsync2 Instance = new ReturnUnitAsync2();
}

internal sealed class BindStep6 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
public FSharpAsync<Unit> computation;
public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
internal BindStep6(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
this.computation = computation;
this.binder = binder;
}
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
}
}

internal sealed class InitialStateCheck : FSharpFunc<Unit, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent owner;
internal InitialStateCheck(WorkspaceSourceModuleAgent owner) {
this.owner = owner;
}
/// <summary>
/// Posts Start only while the state equals Initial; in any other state this step posts nothing.
/// ModuleExistenceCheck sends the reply to this Start before scanning and parsing begin.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit _) {
if (owner.state.Equals(WorkspaceSourceModuleAgentState.Initial, LanguagePrimitives.GenericEqualityComparer)) {
FSharpAsync<Unit> starting = MailboxProcessorExtensions.PostAndAwaitResult<WorkspaceSourceModuleAgentMessage, Unit>(owner.agent, StartMessageFactory.Instance, null);
return AsyncPrimitives.MakeAsync<Unit>(new BindStep6(starting, ReturnUnitAsync2.Instance));
}
return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
}
}

internal sealed class BindStep7 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
public FSharpAsync<Unit> computation;
public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
internal BindStep7(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
this.computation = computation;
this.binder = binder;
}
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
}
}

internal sealed class StartStep : FSharpFunc<Activity, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent owner;
internal StartStep(WorkspaceSourceModuleAgent owner) {
this.owner = owner;
}
/// <summary>
/// Reports the Started operation through options.reportOperation before the state check, so it is
/// reported even when no Start message ends up posted.
/// </summary>
public override FSharpAsync<Unit> Invoke(Activity _) {
FSharpAsync<Unit> reporting = owner.options.reportOperation.Invoke(Operation<PrismEvent>.NewStarted(PrismEvent.WorkspaceSourceModuleAgent));
return AsyncPrimitives.MakeAsync<Unit>(new BindStep7(reporting, new InitialStateCheck(owner)));
}
}

internal sealed class StartActivityStep : FSharpFunc<Unit, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent owner;
internal StartActivityStep(WorkspaceSourceModuleAgent owner) {
this.owner = owner;
}
/// <summary>
/// Public start path, wrapped in a WorkspaceSourceModuleAgent.Start activity for the whole
/// sequence.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit _) {
return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspaceSourceModuleAgent.Start", ActivityKind.Internal), new StartStep(owner));
}
}

internal sealed class StopMessageFactory : FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>, WorkspaceSourceModuleAgentMessage> {
internal StopMessageFactory() {
}
/// <summary>
/// Builds a Stop message around the reply channel that PostAndAwaitResult supplies.
/// </summary>
public override WorkspaceSourceModuleAgentMessage Invoke(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel) {
return WorkspaceSourceModuleAgentMessage.NewStop(replyChannel);
}
internal static readonly StopMessageFactory Instance = new StopMessageFactory();
}

/// <summary>
/// Same as ReturnUnit; ReturnUnit3 and ReturnUnit4 close the two stop-path binds.
/// </summary>
internal sealed class ReturnUnit3 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
internal ReturnUnit3() {
}
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncActivation<Unit>.Success(ctxt, null);
}
internal static readonly ReturnUnit3 Instance = new ReturnUnit3();
}

internal sealed class ReturnUnitAsync3 : FSharpFunc<Unit, FSharpAsync<Unit>> {
internal ReturnUnitAsync3() {
}
public override FSharpAsync<Unit> Invoke(Unit _) {
return AsyncPrimitives.MakeAsync<Unit>(ReturnUnit3.Instance);
}
internal static readonly ReturnUnitAsync3 Instance = new ReturnUnitAsync3();
}

internal sealed class BindStep8 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
public FSharpAsync<Unit> computation;
public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
internal BindStep8(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
this.computation = computation;
this.binder = binder;
}
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
}
}

internal sealed class ReturnUnit4 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
internal ReturnUnit4() {
}
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncActivation<Unit>.Success(ctxt, null);
}
internal static readonly ReturnUnit4 Instance = new ReturnUnit4();
}

internal sealed class ReturnUnitAsync4 : FSharpFunc<Unit, FSharpAsync<Unit>> {
internal ReturnUnitAsync4() {
}
public override FSharpAsync<Unit> Invoke(Unit _) {
return AsyncPrimitives.MakeAsync<Unit>(ReturnUnit4.Instance);
}
internal static readonly ReturnUnitAsync4 Instance = new ReturnUnitAsync4();
}

internal sealed class BindStep9 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
public FSharpAsync<Unit> computation;
public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
internal BindStep9(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
this.computation = computation;
this.binder = binder;
}
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
}
}

internal sealed class StoppedEventStep : FSharpFunc<Unit, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent owner;
internal StoppedEventStep(WorkspaceSourceModuleAgent owner) {
this.owner = owner;
}
/// <summary>
/// Reports the Stopped operation. StopStepDispatcher runs this whether or not a Stop message was
/// posted.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit _) {
FSharpAsync<Unit> reporting = owner.options.reportOperation.Invoke(Operation<PrismEvent>.NewStopped(PrismEvent.WorkspaceSourceModuleAgent));
return AsyncPrimitives.MakeAsync<Unit>(new BindStep9(reporting, ReturnUnitAsync4.Instance));
}
}

internal sealed class ContinueWithComputation6 : FSharpFunc<Unit, FSharpAsync<Unit>> {
public FSharpAsync<Unit> computation2;
internal ContinueWithComputation6(FSharpAsync<Unit> computation2) {
this.computation2 = computation2;
}
public override FSharpAsync<Unit> Invoke(Unit _) {
return computation2;
}
}

internal sealed class SequenceStep6 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
public FSharpAsync<Unit> computation1;
public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
internal SequenceStep6(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
this.computation1 = computation1;
this.part2 = part2;
}
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
}
}

internal sealed class StopStepDispatcher : FSharpFunc<Activity, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent owner;
internal StopStepDispatcher(WorkspaceSourceModuleAgent owner) {
this.owner = owner;
}
/// <summary>
/// Stop path. When the state tag is 2 or 3, the same pair that ends the message loop, no Stop
/// message is posted. Otherwise it posts Stop and waits for the reply from StoppedHandler or
/// HandleStopFailure. Either way the Stopped operation is reported afterwards.
/// </summary>
public override FSharpAsync<Unit> Invoke(Activity _) {
// The state is read here, on the caller's side, before any message is sent to the mailbox.
int tag = owner.state.Tag;
bool alreadyFinished = tag == 2 || tag == 3;
FSharpAsync<Unit> stopping;
if (alreadyFinished) {
stopping = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
} else {
FSharpAsync<Unit> posting = MailboxProcessorExtensions.PostAndAwaitResult<WorkspaceSourceModuleAgentMessage, Unit>(owner.agent, StopMessageFactory.Instance, null);
stopping = AsyncPrimitives.MakeAsync<Unit>(new BindStep8(posting, ReturnUnitAsync3.Instance));
}
// Delay means the Stopped report is built only after the stopping step has finished.
FSharpAsync<Unit> stopped = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new StoppedEventStep(owner));
return AsyncPrimitives.MakeAsync<Unit>(new SequenceStep6(stopping, new ContinueWithComputation6(stopped)));
}
}

internal sealed class StopActivityStep : FSharpFunc<Unit, FSharpAsync<Unit>> {
public WorkspaceSourceModuleAgent owner;
internal StopActivityStep(WorkspaceSourceModuleAgent owner) {
this.owner = owner;
}
/// <summary>
/// Public stop path, wrapped in a WorkspaceSourceModuleAgent.Stop activity.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit _) {
return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspaceSourceModuleAgent.Stop", ActivityKind.Internal), new StopStepDispatcher(owner));
}
}
}
}
