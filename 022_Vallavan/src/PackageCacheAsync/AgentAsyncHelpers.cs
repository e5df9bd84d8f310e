/*
 * Runs the mailbox agent that mounts one cached package module into a workspace: starting it,
 * scanning its files, collecting parse results, stopping it and disposing it. Most nested classes
 * are single steps of an F# async workflow. The Bind* classes chain a computation to its next step
 * through AsyncPrimitives.Bind, and the Return* classes hand back a second computation prepared in
 * advance. Start, stop and dispose each run under their own telemetry activity, while MailboxBody
 * runs the message loop that sends Start, Stop and CompilationUnitParseResult messages to their
 * handlers. The steps read and change the shared agent's state, files, progress, fileTally,
 * completion and translationsTask. The loop handles one message at a time, so a Start handler
 * finishes, including its wait on the package agent, before the next message is taken.
 */
namespace PackageCacheAsync
{
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog.Events;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Syntax.Xliff;
using Vallavan.Workspace;
internal static partial class AgentAsyncHelpers
  {
    /// <summary>
    /// Builds the recovery path for a failed start. The exception is recorded on the handling
    /// activity at once, but HandleStartError runs only after the agent's fileUpdated Cycle
    /// computation has finished, so state, fileTally and completion change after that wait.
    /// StartErrorRecovery calls this for exceptions thrown anywhere in the start chain, and
    /// AwaitTranslations reaches it through TryStartHandler for failures while awaiting
    /// translations.
    /// </summary>
    internal static FSharpAsync<Unit> ReportErrorAsync(WorkspacePackageModuleAgent @this,
    Activity handleActivity, Exception ex)
      {
       WorkspacePackageModuleAgent agent = @this;
       OpenTelemetryExtensions.SetException(handleActivity, ex);
       var computation = agent.fileUpdated.Cycle;
       var binder = new HandleStartError(ex, agent);
       // MakeAsync defers the whole bind, so no waiting or logging happens until the returned
       // computation is actually run.
       var unit = AsyncPrimitives.MakeAsync<Unit>(new BindStartError(computation, binder));
       return unit;
      }
    /// <summary>
    /// Error recovery for Stop. The caller waiting on the Stop reply gets the exception as an Error
    /// result instead of the loop faulting, and the activity is marked with the same exception. It
    /// returns an empty computation, so the message loop goes on to its next iteration.
    /// </summary>
    internal static FSharpAsync<Unit> ReplyWithError(FSharpAsyncReplyChannel<FSharpResult<Unit,
    Exception>> replyChannel, Activity handleActivity, Exception ex)
      {
       OpenTelemetryExtensions.SetException(handleActivity, ex);
       replyChannel.Reply(FSharpResult<Unit, Exception>.NewError(ex));
       var unit = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
       return unit;
      }
    /// <summary>
    /// Add-handler half of the event built in MessageLoopSubscription. It attaches a delegate to
    /// the mailbox's Error event, which the F# MailboxProcessor raises when its body throws an
    /// unhandled exception.
    /// </summary>
    [Serializable]
    internal sealed class SubscribeErrorHandler : FSharpFunc<FSharpHandler<Exception>, Unit>
      {
       public FSharpMailboxProcessor<WorkspacePackageModuleAgentMessage> inbox;
       [DebuggerNonUserCode]
       internal SubscribeErrorHandler(FSharpMailboxProcessor<WorkspacePackageModuleAgentMessage> inbox)
         {
          this.inbox = inbox;
         }
       public override Unit Invoke(FSharpHandler<Exception> eventDelegate)
         {
          inbox.Error += eventDelegate;
          // Unit is represented by null, so each unit-returning Invoke in this file returns null.
          return null;
         }
      }
    /// <summary>
    /// Remove-handler counterpart. It runs when the subscription made in MessageLoopSubscription is
    /// disposed, which detaches ModuleErrorLogger from the mailbox's Error event.
    /// </summary>
    [Serializable]
    internal sealed class UnsubscribeErrorHandler : FSharpFunc<FSharpHandler<Exception>, Unit>
      {
       public FSharpMailboxProcessor<WorkspacePackageModuleAgentMessage> inbox;
       [DebuggerNonUserCode]
       internal UnsubscribeErrorHandler(FSharpMailboxProcessor<WorkspacePackageModuleAgentMessage> inbox)
         {
          this.inbox = inbox;
         }
       public override Unit Invoke(FSharpHandler<Exception> eventDelegate)
         {
          inbox.Error -= eventDelegate;
          return null;
         }
      }
    /// <summary>
    /// Adapts a curried F# callback, sender first and then exception, to the two-argument shape a
    /// .NET delegate expects. InvokeFast applies both arguments in one call.
    /// </summary>
    [Serializable]
    internal sealed class ErrorCallbackInvoker
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<object, FSharpFunc<Exception, Unit>> callback;
       public ErrorCallbackInvoker(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback)
         {
          this.callback = callback;
         }
       internal void Invoke(object delegateArg0, Exception delegateArg1) =>
       FSharpFunc<object, Exception>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
      }
    /// <summary>
    /// Turns the curried callback that CreateEvent supplies into an FSharpHandler&lt;Exception&gt;
    /// delegate. It holds no state, so one shared instance serves every subscription.
    /// </summary>
    [Serializable]
    internal sealed class ErrorHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<Exception, Unit>>,
    FSharpHandler<Exception>>
      {
       [DebuggerNonUserCode]
       internal ErrorHandlerFactory()
         {
         }
       public override FSharpHandler<Exception> Invoke(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback) =>
       new FSharpHandler<Exception>(new ErrorCallbackInvoker(callback).Invoke);
       internal static readonly ErrorHandlerFactory Shared = new ErrorHandlerFactory();
      }
    [Serializable]
    internal sealed partial class ModuleErrorLogger : FSharpFunc<Exception, Unit>
      {
       /// <summary>
       /// Observer for mailbox Error events. Each exception is marked on the mailbox processor's
       /// activity and logged at error level with the agent descriptor, the resolved module and the
       /// module's path.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public ResolvedModule resolution;
       public Activity mailboxProcessorActivity;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal ModuleErrorLogger(WorkspacePackageModuleAgent @this, ResolvedModule resolution, Activity mailboxProcessorActivity)
       {
           this.@this = @this;
           this.resolution = resolution;
           this.mailboxProcessorActivity = mailboxProcessorActivity;
       }
       public override Unit Invoke(Exception ex)
         {
          OpenTelemetryExtensions.SetException(mailboxProcessorActivity, ex);
          // The :l format renders the agent descriptor as a literal, without quotes, in the
          // Serilog message template.
          Vallavan.Basis.ILoggerExtensions.LogError(@this.options.logger, ex, "{agent:l} experienced possibly critical internal error.\nModule:\n{module}.\nFile:\n{path}",
          new object[] {@this.agentDescriptor, resolution.module, resolution.path});
          return null;
         }
      }
    [Serializable]
    internal sealed partial class CanceledLogger : FSharpFunc<Unit, Unit>
      {
       /// <summary>
       /// Registered through FSharpAsync.OnCancel in MessageLoopCancel, so it runs only when the
       /// loop's computation is canceled and writes one debug line. A loop that ends normally is
       /// logged by LogExited instead.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal CanceledLogger(WorkspacePackageModuleAgent @this)
       {
           this.@this = @this;
       }
       public override Unit Invoke(Unit unitVar0)
         {
          @this.options.logger.Debug("{agent:l} canceled", @this.agentDescriptor);
          return null;
         }
      }
    [Serializable]
    internal sealed partial class ContinueLoopCondition : FSharpFunc<Unit, bool>
      {
       /// <summary>
       /// Guard of the message loop's While. It is checked before each receive, so a handler that
       /// moves the state to tag 2 or 3 ends the loop once that handler returns, and this loop
       /// takes no message still queued.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal ContinueLoopCondition(WorkspacePackageModuleAgent @this)
       {
           this.@this = @this;
       }
       public override bool Invoke(Unit unitVar)
         {
          // Tags 2 and 3 stop the loop, and every other tag keeps it receiving. StopIfRunning
          // tests the same two tags, so the two switches must change together if the state union
          // changes.
          switch (@this.state.Tag)
            {
             case 2 :
             case 3 :
             {
              var unit = false;
              return unit;
             }
             default :
             {
              var unit = true;
              return unit;
             }
            }
         }
      }
    [Serializable]
    internal sealed partial class TranslationsLoadedHandler : FSharpFunc<FSharpList<TranslationFileMetadata>, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Continuation that runs once the translation scan has produced its full list. The list is
       /// frozen into an ImmutableArray on the agent, replacing any earlier value, and the
       /// stopwatch started by LoadTranslationMetadata is stopped, so Elapsed covers the whole
       /// scan.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public WorkspacePackageModuleAgentOptions options;
       public Stopwatch clock;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal TranslationsLoadedHandler(WorkspacePackageModuleAgent @this, WorkspacePackageModuleAgentOptions options, Stopwatch clock)
       {
           this.@this = @this;
           this.options = options;
           this.clock = clock;
       }
       public override FSharpAsync<Unit> Invoke(FSharpList<TranslationFileMetadata> translationsList)
         {
          @this.translations = ImmutableArray.CreateRange<TranslationFileMetadata>(
          translationsList);
          clock.Stop();
          // Only a non-empty result is logged. For example, 0 files logs nothing, while 12 files
          // logs N=12 with the scan time. Both branches end with an empty computation, so the
          // translation task completes either way.
          if (@this.translations.Length > 0)
            {
             options.logger.Debug("{agent:l} loaded metadata from {N} translation files in {Elapsed}",
             @this.agentDescriptor, @this.translations.Length, clock.Elapsed);
             var unit =
                       ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
             return unit;
            }
          else
            {
             var unit =
                       ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
             return unit;
            }
         }
      }
    /// <summary>
    /// Feeds the collected translation list into TranslationsLoadedHandler. If the scan throws,
    /// Bind passes the exception on, the handler never runs, and translations keeps whatever it
    /// held before.
    /// </summary>
    [Serializable]
    internal sealed class BindTranslationsLoad : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<FSharpList<TranslationFileMetadata>> computation;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<FSharpList<TranslationFileMetadata>, FSharpAsync<Unit>> binder;
       [DebuggerNonUserCode]
       internal BindTranslationsLoad(FSharpAsync<FSharpList<TranslationFileMetadata>> computation, FSharpFunc<FSharpList<TranslationFileMetadata>, FSharpAsync<Unit>> binder)
         {
          this.computation = computation;
          this.binder = binder;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    [Serializable]
    internal sealed partial class LoadTranslationMetadata : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Body of the background translation task that ScanModuleFiles starts. It scans the agent's
       /// files for translation metadata only, accepts every language for both language filters,
       /// and collects the async sequence into a list before handing it on.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       /// <summary>
       /// Reference cell holding the agent. It is read through CheckThis at run time, which throws
       /// if the agent is used before its construction has completed.
       /// </summary>
       public FSharpRef<WorkspacePackageModuleAgent> self;
       public WorkspacePackageModuleAgentOptions options;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal LoadTranslationMetadata(WorkspacePackageModuleAgent @this, FSharpRef<WorkspacePackageModuleAgent> self, WorkspacePackageModuleAgentOptions options)
       {
           this.@this = @this;
           this.self = self;
           this.options = options;
       }
       public override FSharpAsync<Unit> Invoke(Unit unitVar)
         {
          // Started when the task body runs, and stopped in TranslationsLoadedHandler once the
          // list is stored.
          var clock = Stopwatch.StartNew();
          // toListAsync reads the whole sequence before the handler runs. If reading the sequence
          // throws, the entire scan fails and no partial list is stored.
          var computation =
          global::FSharp.Control.AsyncSeq.toListAsync<TranslationFileMetadata>(WorkspaceTranslationScanner.
          LoadTranslationFilesFromModuleAgentAsync(
          LanguagePrimitives.IntrinsicFunctions.CheckThis<WorkspacePackageModuleAgent>(self.contents),
          WorkspaceTranslationScanner.LoadKind.Metadata, AcceptedLanguages.All, AcceptedLanguages.All, null, options.logger));
          var binder = new TranslationsLoadedHandler(@this, options, clock);
          var unit = AsyncPrimitives.MakeAsync<Unit>(new BindTranslationsLoad(computation, binder));
          return unit;
         }
      }
    [Serializable]
    internal sealed partial class FinishEmptyStart : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Completes a start that found no compilation units. It runs after the translation task has
       /// finished. Since no parse result will arrive to reach the progress cap, this step itself
       /// moves the agent through Started to Completed and sets completion.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public IFileProvider packageCacheModuleFileProvider;
       public FilePathPattern searchPattern;
       public WorkspacePackageModuleAgentOptions options;
       public FilePath searchPath;
       public FSharpOption<FileName> physicalSearchPath;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal FinishEmptyStart(WorkspacePackageModuleAgent @this, IFileProvider packageCacheModuleFileProvider, FilePathPattern searchPattern, WorkspacePackageModuleAgentOptions options, FilePath searchPath, FSharpOption<FileName> physicalSearchPath)
       {
           this.@this = @this;
           this.packageCacheModuleFileProvider = packageCacheModuleFileProvider;
           this.searchPattern = searchPattern;
           this.options = options;
           this.searchPath = searchPath;
           this.physicalSearchPath = physicalSearchPath;
       }
       public override FSharpAsync<Unit> Invoke(Unit unitVar)
         {
          // Started lasts only for the logging below, because the same step ends by setting
          // Completed.
          @this.state = WorkspacePackageModuleAgentState.Started;
          options.logger.Information("{agent:l} started.", @this.agentDescriptor, searchPath);
          options.logger.Information("{agent:l} zero compilation unit files at {path} which corresponds to physical path {physPath}.",
          @this.agentDescriptor, options.scopePath.Name,
          physicalSearchPath is FSharpOption<FileName> physical ? physical.Value.Name : "<not-applicable>",
          searchPattern);
          packageCacheModuleFileProvider.LogFileHierarchy(options.logger, LogEventLevel.Verbose,
          FSharpOption<string>.Some(@this.agentDescriptor));
          // Completed is set before completion is signaled, so code that resumes on completion
          // already sees the final state.
          @this.state = WorkspacePackageModuleAgentState.Completed;
          @this.completion.SetResult(null);
          var unit = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
          return unit;
         }
      }
    /// <summary>
    /// Puts the await on translationsTask before FinishEmptyStart. A faulted translation task
    /// raises here, the finishing step is skipped, and the error goes to the start handler's
    /// TryWith.
    /// </summary>
    [Serializable]
    internal sealed class BindUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
       [DebuggerNonUserCode]
       internal BindUnitAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
         {
          this.computation = computation;
          this.binder = binder;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    /// <summary>
    /// Callback stored in each CompilationUnitParseRequest. When invoked with a parsed file, it
    /// passes that file to the agent's CompilationUnitParseResult member.
    /// </summary>
    [Serializable]
    internal sealed class ParseResultForwarder : FSharpFunc<CompilationUnitFile, Unit>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public IWorkspaceModuleAgent objectArg;
       [DebuggerNonUserCode]
       internal ParseResultForwarder(IWorkspaceModuleAgent objectArg)
         {
          this.objectArg = objectArg;
         }
       public override Unit Invoke(CompilationUnitFile arg00)
         {
          objectArg.CompilationUnitParseResult(arg00);
          return null;
         }
      }
    [Serializable]
    internal sealed partial class CompilationUnitParser : FSharpFunc<FilePath, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Loop body run once for each matched path. It builds a parse request from the provider,
       /// the path, the module id and the module's preprocessor symbols, and hands it to the parser
       /// agent. This step does not await any parse result; results come back later through the
       /// forwarder.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public FSharpRef<WorkspacePackageModuleAgent> self;
       public ResolvedModule resolution;
       public IFileProvider packageCacheModuleFileProvider;
       public WorkspacePackageModuleAgentOptions options;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal CompilationUnitParser(WorkspacePackageModuleAgent @this, FSharpRef<WorkspacePackageModuleAgent> self, ResolvedModule resolution, IFileProvider packageCacheModuleFileProvider, WorkspacePackageModuleAgentOptions options)
       {
           this.@this = @this;
           this.self = self;
           this.resolution = resolution;
           this.packageCacheModuleFileProvider = packageCacheModuleFileProvider;
           this.options = options;
       }
       public override FSharpAsync<Unit> Invoke(FilePath compilationUnitPath)
         {
          // The forwarder reads the agent through the self cell when the request is built, so each
          // request returns its result to this same agent.
          var request =
          new CompilationUnitParseRequest(packageCacheModuleFileProvider, compilationUnitPath,
          @this.moduleId, resolution.module.modulePreprocessorSymbols,
          new ParseResultForwarder(LanguagePrimitives.IntrinsicFunctions.CheckThis<WorkspacePackageModuleAgent>(self.contents)));
          options.parserAgent.Parse(request);
          var unit = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
          return unit;
         }
      }
    [Serializable]
    internal sealed partial class StartedLogger : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Runs after every parse request has been handed out. From here the agent is Started and
       /// waits in its message loop for parse results, and HandleParseResult completes it once the
       /// progress cap is reached.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public WorkspacePackageModuleAgentOptions options;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal StartedLogger(WorkspacePackageModuleAgent @this, WorkspacePackageModuleAgentOptions options)
       {
           this.@this = @this;
           this.options = options;
       }
       public override FSharpAsync<Unit> Invoke(Unit unitVar)
         {
          @this.state = WorkspacePackageModuleAgentState.Started;
          options.logger.Information("{agent:l} started.", @this.agentDescriptor);
          var unit = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
          return unit;
         }
      }
    /// <summary>
    /// Ignores the unit produced by the parse loop and returns the delayed StartedLogger step.
    /// </summary>
    [Serializable]
    internal sealed class ReturnSecondComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation2;
       [DebuggerNonUserCode]
       internal ReturnSecondComputation(FSharpAsync<Unit> computation2)
         {
          this.computation2 = computation2;
         }
       public override FSharpAsync<Unit> Invoke(Unit unitVar0) =>
       computation2;
      }
    /// <summary>
    /// Runs the For over compilation unit paths to the end before StartedLogger. If a request
    /// throws, the remaining paths are not requested and the exception goes to the start recovery.
    /// </summary>
    [Serializable]
    internal sealed class BindSequentialUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation1;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
       [DebuggerNonUserCode]
       internal BindSequentialUnit(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
         {
          this.computation1 = computation1;
          this.part2 = part2;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation1, part2);
      }
    [Serializable]
    internal sealed partial class ScanModuleFiles : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Main scan, run once the package is in the cache. It records the module definition file as
       /// the first workspace file, chooses which files count as compilation units, and enumerates
       /// them. It then fixes the progress cap and file tally and starts the translation scan
       /// alongside. Finally it either finishes at once or issues the parse requests.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public FSharpRef<WorkspacePackageModuleAgent> self;
       public ResolvedModule resolution;
       public IFileProvider packageCacheModuleFileProvider;
       public FilePath path;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal ScanModuleFiles(WorkspacePackageModuleAgent @this, FSharpRef<WorkspacePackageModuleAgent> self, ResolvedModule resolution, IFileProvider packageCacheModuleFileProvider, FilePath path)
       {
           this.@this = @this;
           this.self = self;
           this.resolution = resolution;
           this.packageCacheModuleFileProvider = packageCacheModuleFileProvider;
           this.path = path;
       }
       public override FSharpAsync<Unit> Invoke(Unit unitVar)
         {
          // The module file is built from the already resolved module, as an Ok result, with the
          // stamp of the file at path; CheckManifestPresence passes the manifest location as that
          // path.
          var mainModuleFile = WorkspaceFile.NewModuleFile(new ModuleDefinitionFile(
          Vallavan.Workspace.IFileProviderExtensions.GetFileStamp(packageCacheModuleFileProvider, path),
          FSharpResult<ModuleDefinition, Exception>.NewOk(resolution.module), false));
          // Prepends, so files holds the newest entry first. The module file counts as one step of
          // progress, and listeners get an update before any compilation unit exists.
          @this.files = FSharpList<WorkspaceFile>.Cons(mainModuleFile, @this.files);
          @this.progress = @this.progress.Increment;
          @this.fileUpdated.Trigger(mainModuleFile, null);
          // Modules that propagate dependencies are searched for AL source files; all others are
          // searched only for mountable symbol reference files.
          var searchPattern = ModuleExtensions.ShouldPropagateDependencies(resolution.module) ?
            WorkspaceFilePatterns.ALFilePathPattern :
            WorkspaceFilePatterns.MountableSymbolReferenceFilePathPattern;
          var options = @this.options;
          // The package's folder in the cache (the scope path names its mount in the workspace).
          var searchPath = ((IWorkspaceFileScope)@this).Path;
          // The physical path may be absent; FinishEmptyStart then logs <not-applicable> in its
          // place.
          var physicalSearchPath = Vallavan.FileSystem.IFileProviderExtensions.PhysicalSearchPath(
          packageCacheModuleFileProvider, FileName.NewDirectory(searchPath));
          options.logger.Debug("{agent:l} searching {searchPath} recursively using {searchPattern}.",
          @this.agentDescriptor, searchPath.Name, searchPattern);
          // Turned into a list so its Length can size the progress cap and the For loop walks the
          // same snapshot. The search is recursive, as the debug line above states.
          var compilationUnitPaths = SeqModule.ToList<FilePath>(
          Vallavan.Workspace.IFileProviderExtensions.EnumerateMatchingFiles(packageCacheModuleFileProvider, searchPath,
          PathRecursionDepth.Bottom, searchPattern));
          // The cap is one slot for the module file already counted plus one for each compilation
          // unit. For example, with 3 matched paths the cap is 4, reached from an index of zero
          // after the module file and all 3 parse results arrive. With 0 paths the cap is 1, and
          // the empty branch below finishes the start instead.
          var progressIndexCap = (uint)(compilationUnitPaths.Length + 1);
          // Keeps the current index, which already includes the module file, and only adds the
          // cap.
          @this.progress = new ProgressIndex(@this.progress.Index,
          FSharpValueOption<uint>.NewValueSome(progressIndexCap));
          // Publishes the expected total before any parsing begins. The later error and stop paths
          // use only the Try forms on fileTally, because it may already hold this result.
          @this.fileTally.SetResult(progressIndexCap);
          // Starts the translation scan as a separate task right away, so it runs alongside
          // parsing. The task is awaited later, either by the bind before FinishEmptyStart or by
          // AwaitTranslations.
          @this.translationsTask = FSharpAsync.StartAsTask<Unit>(
          ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
          new LoadTranslationMetadata(@this, self, options)), null, null);
          // With no compilation units, no parse result will ever arrive, so the start must
          // complete itself after the translation task.
          if (compilationUnitPaths.Length == 0)
            {
             var computation = FSharpAsync.AwaitTask(@this.translationsTask);
             var binder = new FinishEmptyStart(@this, packageCacheModuleFileProvider, searchPattern, options,
               searchPath, physicalSearchPath);
             var unit = AsyncPrimitives.MakeAsync<Unit>(new BindUnitAsync(computation, binder));
             return unit;
            }
          else
            {
             // For runs CompilationUnitParser over each path in order, and then StartedLogger
             // runs. The Start handler ends without waiting for any parse result.
             var computation =
             ExtraTopLevelOperators.DefaultAsyncBuilder.For<FilePath>(compilationUnitPaths,
             new CompilationUnitParser(@this, self, resolution,
             packageCacheModuleFileProvider, options));
             var part2 = new ReturnSecondComputation(
               ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
               new StartedLogger(@this, options)));
             var unit = AsyncPrimitives.MakeAsync<Unit>(new BindSequentialUnit(computation, part2));
             return unit;
            }
         }
      }
    /// <summary>
    /// Discards the unit from the manifest check and returns the delayed ScanModuleFiles step.
    /// </summary>
    [Serializable]
    internal sealed class ReturnSecondUnit : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation2;
       [DebuggerNonUserCode]
       internal ReturnSecondUnit(FSharpAsync<Unit> computation2)
         {
          this.computation2 = computation2;
         }
       public override FSharpAsync<Unit> Invoke(Unit unitVar0) =>
       computation2;
      }
    /// <summary>
    /// Chains the manifest check, which always gives an empty computation, to ScanModuleFiles.
    /// Because ScanModuleFiles is delayed, its file enumeration starts only when this bind reaches
    /// it.
    /// </summary>
    [Serializable]
    internal sealed class BindDeferredUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation1;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
       [DebuggerNonUserCode]
       internal BindDeferredUnit(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
         {
          this.computation1 = computation1;
          this.part2 = part2;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation1, part2);
      }
    [Serializable]
    internal sealed partial class CheckManifestPresence : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Runs after the package agent has completed. It fetches the module file provider, checks
       /// for the manifest file under the package's local path, and logs an error if the file is
       /// absent. The scan goes ahead in both cases, so a missing manifest does not stop the start.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public FSharpRef<WorkspacePackageModuleAgent> self;
       public ResolvedModule resolution;
       public IPackageCacheModuleAgent packageAgentResult;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal CheckManifestPresence(WorkspacePackageModuleAgent @this, FSharpRef<WorkspacePackageModuleAgent> self, ResolvedModule resolution, IPackageCacheModuleAgent packageAgentResult)
       {
           this.@this = @this;
           this.self = self;
           this.resolution = resolution;
           this.packageAgentResult = packageAgentResult;
       }
       public override FSharpAsync<Unit> Invoke(Unit unitVar)
         {
          // Fetched only after the package agent's completion has been awaited.
          var packageCacheModuleFileProvider = @this.getPackageCacheModuleFileProvider();
          // ScanModuleFiles also uses this manifest path as the stamp source for the module
          // definition file.
          var modulePath = packageAgentResult.LocalPath.Combine("NavxManifest.xml");
          FSharpAsync<Unit> computation1;
          // Both branches give an empty computation and differ only in the log line, so the scan
          // below always runs.
          if (packageCacheModuleFileProvider.Exists(FileName.NewFile(modulePath)))
            {
             computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
          else
            {
             @this.options.logger.Error("Unexpected missing package manifest in package cache module agent; expected to find {path}",
               modulePath.Name);
             computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
          var computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
            new ScanModuleFiles(@this, self, resolution,
              packageCacheModuleFileProvider, modulePath));
          var part2 = new ReturnSecondUnit(computation2);
          var unit = AsyncPrimitives.MakeAsync<Unit>(new BindDeferredUnit(computation1, part2));
          return unit;
         }
      }
    /// <summary>
    /// Waits for the package agent's Completion, ignoring its PackageCommit value, before
    /// CheckManifestPresence runs. A faulted or canceled completion skips the rest of the start and
    /// goes to the start recovery.
    /// </summary>
    [Serializable]
    internal sealed class BindManifestCheck : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
       [DebuggerNonUserCode]
       internal BindManifestCheck(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
         {
          this.computation = computation;
          this.binder = binder;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    [Serializable]
    internal sealed partial class PackageAgentResolved : FSharpFunc<IPackageCacheModuleAgent, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Receives the package cache agent for this module and stores it on the agent. It then
       /// waits for that agent to complete before the manifest is checked.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public FSharpRef<WorkspacePackageModuleAgent> self;
       public ResolvedModule resolution;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal PackageAgentResolved(WorkspacePackageModuleAgent @this, FSharpRef<WorkspacePackageModuleAgent> self, ResolvedModule resolution)
       {
           this.@this = @this;
           this.self = self;
           this.resolution = resolution;
       }
       public override FSharpAsync<Unit> Invoke(IPackageCacheModuleAgent packageAgentResult)
         {
          // Stored before the wait because StopIfRunning reads package directly, outside the
          // message loop, and can stop the package agent while this handler is still waiting on
          // its completion.
          @this.package = FSharpOption<IPackageCacheModuleAgent>.Some(packageAgentResult);
          var computation = FSharpAsync.Ignore<PackageCommit>(FSharpAsync.AwaitTask<PackageCommit>(
          ((IProcessAgent<PackageCommit>)packageAgentResult).Completion));
          var binder = new CheckManifestPresence(@this, self, resolution, packageAgentResult);
          var unit = AsyncPrimitives.MakeAsync<Unit>(new BindManifestCheck(computation, binder));
          return unit;
         }
      }
    /// <summary>
    /// Awaits the result of the package cache's GetOrAddAsync and passes the agent it returns to
    /// PackageAgentResolved.
    /// </summary>
    [Serializable]
    internal sealed class BindPackageAgent : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<IPackageCacheModuleAgent> computation;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<IPackageCacheModuleAgent, FSharpAsync<Unit>> binder;
       [DebuggerNonUserCode]
       internal BindPackageAgent(FSharpAsync<IPackageCacheModuleAgent> computation, FSharpFunc<IPackageCacheModuleAgent, FSharpAsync<Unit>> binder)
         {
          this.computation = computation;
          this.binder = binder;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    [Serializable]
    internal sealed partial class GetOrAddPackage : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       /// <summary>
       /// First step in handling Start. It replies Ok before any package work begins, so the Start
       /// caller resumes as soon as the message is accepted. Any later failure is reported through
       /// state, fileTally and completion, not through this reply.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public FSharpRef<WorkspacePackageModuleAgent> self;
       public ResolvedModule resolution;
       public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal GetOrAddPackage(WorkspacePackageModuleAgent @this, FSharpRef<WorkspacePackageModuleAgent> self, ResolvedModule resolution, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
       {
           this.@this = @this;
           this.self = self;
           this.resolution = resolution;
           this.replyChannel = replyChannel;
       }
       public override FSharpAsync<Unit> Invoke(Unit unitVar)
         {
          replyChannel.Reply(FSharpResult<Unit, Exception>.NewOk(null));
          var accessor = (IFileAccessor)new FileProviderFileAccessor(@this.options.fileProvider,
                   resolution.path);
          // The accessor reads the resolved module's path through the workspace file provider, and
          // the known module definition goes with it as Some. The last optional argument is None.
          var computation = @this.options.packageCache.GetOrAddAsync(accessor, FSharpOption<ModuleDefinition>.
          Some(resolution.module), null);
          var binder = new PackageAgentResolved(@this, self, resolution);
          var unit = AsyncPrimitives.MakeAsync<Unit>(new BindPackageAgent(computation, binder));
          return unit;
         }
      }
    [Serializable]
    internal sealed partial class HandleStartError : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Final step of the start recovery. The state becomes an error holding the exception, and
       /// both fileTally and completion fault with it, so code awaiting either one sees the
       /// failure. fileTally uses TrySetException because ScanModuleFiles may already have set its
       /// result, for example when the failure happens while awaiting translations.
       /// </summary>
       public Exception ex;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal HandleStartError(Exception ex, WorkspacePackageModuleAgent @this)
       {
           this.ex = ex;
           this.@this = @this;
       }
       public override FSharpAsync<Unit> Invoke(Unit unitVar)
         {
          @this.state = WorkspacePackageModuleAgentState.NewError(ex);
          Vallavan.Basis.ILoggerExtensions.LogError(@this.options.logger, ex, "{agent:l} start error.",
          new object[] {@this.agentDescriptor});
          @this.fileTally.TrySetException(ex);
          @this.completion.SetException(ex);
          var unit = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
          return unit;
         }
      }
    /// <summary>
    /// Waits for fileUpdated's Cycle computation to finish and then runs HandleStartError.
    /// </summary>
    [Serializable]
    internal sealed class BindStartError : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
       [DebuggerNonUserCode]
       internal BindStartError(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
         {
          this.computation = computation;
          this.binder = binder;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    [Serializable]
    internal sealed partial class StartErrorRecovery : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
      {
       /// <summary>
       /// Exception filter for the start TryWith. It returns Some for every exception, so the
       /// TryWith always switches to ReportErrorAsync instead of rethrowing.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public Activity handleActivity;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal StartErrorRecovery(WorkspacePackageModuleAgent @this, Activity handleActivity)
       {
           this.@this = @this;
           this.handleActivity = handleActivity;
       }
       public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x) =>
       FSharpOption<FSharpAsync<Unit>>.Some(AgentAsyncHelpers.ReportErrorAsync(@this, handleActivity, x));
      }
    [Serializable]
    internal sealed partial class TryStartHandler : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       /// <summary>
       /// Wraps a start step in TryWith so that any exception it throws leads to ReportErrorAsync
       /// with the given activity. It is used for the Start message and, with Activity.Current, for
       /// the final wait on translations.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public Activity handleActivity;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal TryStartHandler(WorkspacePackageModuleAgent @this, Activity handleActivity, FSharpAsync<Unit> computation)
       {
           this.@this = @this;
           this.handleActivity = handleActivity;
           this.computation = computation;
       }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.TryWith(ctxt, computation, new StartErrorRecovery(@this, handleActivity));
      }
    [Serializable]
    internal sealed partial class StartMessageHandler : FSharpFunc<Activity, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Handler for a Start message, run inside its telemetry activity. The GetOrAddPackage chain
       /// is delayed, so even an exception thrown while building that chain lands in the TryWith.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public FSharpRef<WorkspacePackageModuleAgent> self;
       public ResolvedModule resolution;
       public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal StartMessageHandler(WorkspacePackageModuleAgent @this, FSharpRef<WorkspacePackageModuleAgent> self, ResolvedModule resolution, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
       {
           this.@this = @this;
           this.self = self;
           this.resolution = resolution;
           this.replyChannel = replyChannel;
       }
       public override FSharpAsync<Unit> Invoke(Activity handleActivity)
         {
          var computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
          new GetOrAddPackage(@this, self, resolution, replyChannel));
          var unit = AsyncPrimitives.MakeAsync<Unit>(new TryStartHandler(@this, handleActivity, computation));
          return unit;
         }
      }
    [Serializable]
    internal sealed partial class StopCompletion : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Body of the Stop message. It cancels the tally with a Try form, since the tally may
       /// already hold a result, cancels completion, and sets the state to Completed.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal StopCompletion(WorkspacePackageModuleAgent @this, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
       {
           this.@this = @this;
           this.replyChannel = replyChannel;
       }
       public override FSharpAsync<Unit> Invoke(Unit unitVar)
         {
          @this.fileTally.TrySetCanceled();
          @this.completion.SetCanceled();
          @this.state = WorkspacePackageModuleAgentState.Completed;
          @this.options.logger.Information("{agent:l} stopped.", @this.agentDescriptor);
          // The Ok reply comes last, so the stopper resumes only after state, fileTally and
          // completion have all been set.
          replyChannel.Reply(FSharpResult<Unit, Exception>.NewOk(null));
          var unit = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
          return unit;
         }
      }
    /// <summary>
    /// Catches every exception from the stop body and turns it into an Error reply through
    /// ReplyWithError, so a failing stop still answers its caller.
    /// </summary>
    [Serializable]
    internal sealed class StopErrorRecovery : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
      {
       public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
       public Activity handleActivity;
       [DebuggerNonUserCode]
       internal StopErrorRecovery(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel, Activity handleActivity)
         {
          this.replyChannel = replyChannel;
          this.handleActivity = handleActivity;
         }
       public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x) =>
       FSharpOption<FSharpAsync<Unit>>.Some(AgentAsyncHelpers.ReplyWithError(replyChannel, handleActivity, x));
      }
    /// <summary>
    /// TryWith around the Stop body using StopErrorRecovery. The error path only marks the activity
    /// and replies; state, fileTally and completion stay as they were when the exception was
    /// thrown.
    /// </summary>
    [Serializable]
    internal sealed class TryStopHandler : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
       public Activity handleActivity;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation;
       [DebuggerNonUserCode]
       internal TryStopHandler(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel,
       Activity handleActivity, FSharpAsync<Unit> computation)
         {
          this.replyChannel = replyChannel;
          this.handleActivity = handleActivity;
          this.computation = computation;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.TryWith(ctxt, computation, new StopErrorRecovery(replyChannel, handleActivity));
      }
    [Serializable]
    internal sealed partial class StopMessageHandler : FSharpFunc<Activity, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Handler for a Stop message, run inside the HandleMessage.Stop activity. The body is
       /// delayed, so exceptions thrown while running it reach the TryWith.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal StopMessageHandler(WorkspacePackageModuleAgent @this, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
       {
           this.@this = @this;
           this.replyChannel = replyChannel;
       }
       public override FSharpAsync<Unit> Invoke(Activity handleActivity)
         {
          var computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
          new StopCompletion(@this, replyChannel));
          var unit = AsyncPrimitives.MakeAsync<Unit>(new TryStopHandler(replyChannel, handleActivity,
                computation));
          return unit;
         }
      }
    [Serializable]
    internal sealed partial class MarkCompleted : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Last step after all parse results and the translation task. The state is set to Completed
       /// first and completion resolves afterwards, so waiters see the final state.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal MarkCompleted(WorkspacePackageModuleAgent @this)
       {
           this.@this = @this;
       }
       public override FSharpAsync<Unit> Invoke(Unit unitVar)
         {
          @this.state = WorkspacePackageModuleAgentState.Completed;
          @this.completion.SetResult(null);
          var unit = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
          return unit;
         }
      }
    /// <summary>
    /// Awaits translationsTask and then runs MarkCompleted. A faulted translation task skips
    /// MarkCompleted.
    /// </summary>
    [Serializable]
    internal sealed class BindAwaitTranslations : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
       [DebuggerNonUserCode]
       internal BindAwaitTranslations(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
         {
          this.computation = computation;
          this.binder = binder;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    [Serializable]
    internal sealed partial class AwaitTranslations : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Runs once fileUpdated's Cycle has finished after the last parse result. The wait on
       /// translations and the completion step are wrapped in TryStartHandler with the current
       /// activity, so a failed translation scan faults completion through ReportErrorAsync instead
       /// of escaping the loop.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal AwaitTranslations(WorkspacePackageModuleAgent @this)
       {
           this.@this = @this;
       }
       public override FSharpAsync<Unit> Invoke(Unit unitVar)
         {
          // translationsTask was started in ScanModuleFiles. If it has already finished, this
          // await returns at once with its outcome.
          var computation = FSharpAsync.AwaitTask(@this.translationsTask);
          var binder = new MarkCompleted(@this);
          var awaited = AsyncPrimitives.MakeAsync<Unit>(new BindAwaitTranslations(computation, binder));
          var unit = AsyncPrimitives.MakeAsync<Unit>(new TryStartHandler(@this, Activity.Current, awaited));
          return unit;
         }
      }
    /// <summary>
    /// Runs fileUpdated's Cycle computation to its end before AwaitTranslations.
    /// </summary>
    [Serializable]
    internal sealed class BindTranslationCompletion : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
       [DebuggerNonUserCode]
       internal BindTranslationCompletion(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
         {
          this.computation = computation;
          this.binder = binder;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    [Serializable]
    internal sealed partial class HandleParseResult : FSharpFunc<Activity, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Handles one CompilationUnitParseResult message. The file is added to files and counted
       /// toward progress. When the count reaches the cap set in ScanModuleFiles, the agent goes on
       /// to wait for the update cycle and the translations before completing.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public CompilationUnitFile file;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal HandleParseResult(WorkspacePackageModuleAgent @this, CompilationUnitFile file)
       {
           this.@this = @this;
           this.file = file;
       }
       public override FSharpAsync<Unit> Invoke(Activity activity)
         {
          var compilationUnitFile = WorkspaceFile.NewCompilationUnitFile(file);
          // When keepInMemory is off, the stored copy is normalized, but listeners are still
          // triggered with the original, unnormalized file.
          var compilationUnitFile2 = @this.options.keepInMemory ? compilationUnitFile : WorkspaceFileExtensions.
          NormalizeWorkspaceFile(compilationUnitFile);
          @this.files = FSharpList<WorkspaceFile>.Cons(compilationUnitFile2, @this.files);
          @this.progress = @this.progress.Increment;
          @this.fileUpdated.Trigger(compilationUnitFile, null);
          // For example, with 3 compilation units the cap is 4. Counting from an index of zero,
          // the module file and the first two results leave HasCompleted false, and the third
          // result completes it, so only that message starts the completion path.
          if (@this.progress.HasCompleted)
            {
             var computation = @this.fileUpdated.Cycle;
             var binder = new AwaitTranslations(@this);
             var unit = AsyncPrimitives.MakeAsync<Unit>(new BindTranslationCompletion(computation, binder));
             return unit;
            }
          else
            {
             var unit = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
             return unit;
            }
         }
      }
    [Serializable]
    internal sealed partial class DispatchMessage : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Routes an accepted message to its handler. For a refused message, ProcessMessage has
       /// already replied and this step does nothing.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public FSharpRef<WorkspacePackageModuleAgent> self;
       public ResolvedModule resolution;
       public WorkspacePackageModuleAgentMessage msg;
       public bool canProcessMessage;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal DispatchMessage(WorkspacePackageModuleAgent @this, FSharpRef<WorkspacePackageModuleAgent> self, ResolvedModule resolution, WorkspacePackageModuleAgentMessage msg, bool canProcessMessage)
       {
           this.@this = @this;
           this.self = self;
           this.resolution = resolution;
           this.msg = msg;
           this.canProcessMessage = canProcessMessage;
       }
       public override FSharpAsync<Unit> Invoke(Unit unitVar)
         {
          if (canProcessMessage)
            {
             var message = msg;
             // Stop and Start run inside their own telemetry activity, disposed when the handler
             // finishes. Parse results are handled with a null resource, which Using skips at
             // disposal.
             if (message is WorkspacePackageModuleAgentMessage.Stop stopMessage)
               return
                 ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(Vallavan.
                 Basis.PrismTelemetry.activitySource.StartActivity("WorkspacePackageModuleAgent.HandleMessage.Stop"),
                 new StopMessageHandler(@this, stopMessage.item));
             else if (message is WorkspacePackageModuleAgentMessage.CompilationUnitParseResult parseResultMessage)
               return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(null,
                 new HandleParseResult(@this, parseResultMessage.item));
             else
               {
                // Any message that is neither Stop nor a parse result is handled as Start.
                var startMessage = (WorkspacePackageModuleAgentMessage.Start)message;
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(Vallavan.
                  Basis.PrismTelemetry.activitySource.StartActivity("WorkspacePackageModuleAgent.HandleMessage.Start"),
                  new StartMessageHandler(@this, self, resolution, startMessage.item));
               }
            }
          else
            {
             var unit = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
             return unit;
            }
         }
      }
    /// <summary>
    /// Returns the delayed DispatchMessage once the acceptance step has run.
    /// </summary>
    [Serializable]
    internal sealed class ReturnMessageComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation2;
       [DebuggerNonUserCode]
       internal ReturnMessageComputation(FSharpAsync<Unit> computation2)
         {
          this.computation2 = computation2;
         }
       public override FSharpAsync<Unit> Invoke(Unit unitVar0) =>
       computation2;
      }
    /// <summary>
    /// Puts the acceptance step, including the reply to a refused message, before DispatchMessage
    /// for each received message.
    /// </summary>
    [Serializable]
    internal sealed class BindMessageDispatch : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation1;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
       [DebuggerNonUserCode]
       internal BindMessageDispatch(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
         {
          this.computation1 = computation1;
          this.part2 = part2;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation1, part2);
      }
    [Serializable]
    internal sealed partial class ProcessMessage : FSharpFunc<WorkspacePackageModuleAgentMessage, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Per-message step of the loop. It marks the current activity, asks the state whether this
       /// message is allowed now, and logs the message descriptor with that answer. Refused
       /// messages are answered before DispatchMessage runs.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public FSharpRef<WorkspacePackageModuleAgent> self;
       public ResolvedModule resolution;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal ProcessMessage(WorkspacePackageModuleAgent @this, FSharpRef<WorkspacePackageModuleAgent> self, ResolvedModule resolution)
       {
           this.@this = @this;
           this.self = self;
           this.resolution = resolution;
       }
       public override FSharpAsync<Unit> Invoke(WorkspacePackageModuleAgentMessage msg)
         {
          // Adds a MessageLoop event to whatever activity is current, marking each pass of the
          // loop.
          OpenTelemetryExtensions.AddEvent(Activity.Current, "MessageLoop");
          var canProcessMessage = @this.state.CanProcess(msg);
          msg.Descriptor.LogTo(@this.options.logger, @this.agentDescriptor, canProcessMessage);
          FSharpAsync<Unit> computation1;
          if (canProcessMessage)
            {
             computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
          else
            {
             // Refused messages get their reply from ReplyDroppedMessage here; DispatchMessage
             // then does nothing for them.
             msg.ReplyDroppedMessage();
             computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
          var part2 = new DispatchMessage(@this, self, resolution, msg, canProcessMessage);
          var computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(part2);
          var part21 = new ReturnMessageComputation(computation2);
          var unit = AsyncPrimitives.MakeAsync<Unit>(new BindMessageDispatch(computation1, part21));
          return unit;
         }
      }
    /// <summary>
    /// Waits for the next inbox message with no timeout, because the timeout passed to Receive is
    /// None, and then passes the message to ProcessMessage.
    /// </summary>
    [Serializable]
    internal sealed class BindReceiveMessage : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<WorkspacePackageModuleAgentMessage> computation;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<WorkspacePackageModuleAgentMessage, FSharpAsync<Unit>> binder;
       [DebuggerNonUserCode]
       internal BindReceiveMessage(FSharpAsync<WorkspacePackageModuleAgentMessage> computation, FSharpFunc<WorkspacePackageModuleAgentMessage, FSharpAsync<Unit>> binder)
         {
          this.computation = computation;
          this.binder = binder;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    [Serializable]
    internal sealed partial class ReceiveMessage : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       /// <summary>
       /// One loop iteration receives exactly one message and processes it fully before the While
       /// checks its condition again, so handlers never overlap.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public FSharpRef<WorkspacePackageModuleAgent> self;
       public ResolvedModule resolution;
       public FSharpMailboxProcessor<WorkspacePackageModuleAgentMessage> inbox;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal ReceiveMessage(WorkspacePackageModuleAgent @this, FSharpRef<WorkspacePackageModuleAgent> self, ResolvedModule resolution, FSharpMailboxProcessor<WorkspacePackageModuleAgentMessage> inbox)
       {
           this.@this = @this;
           this.self = self;
           this.resolution = resolution;
           this.inbox = inbox;
       }
       public override FSharpAsync<Unit> Invoke(Unit unitVar)
         {
          var received = inbox.Receive(null);
          var binder = new ProcessMessage(@this, self, resolution);
          var computation = AsyncPrimitives.MakeAsync<Unit>(new BindReceiveMessage(received, binder));
          return computation;
         }
      }
    [Serializable]
    internal sealed partial class LogExited : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Runs when the While ends normally. A canceled loop never reaches this step and is logged
       /// by CanceledLogger instead.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal LogExited(WorkspacePackageModuleAgent @this)
       {
           this.@this = @this;
       }
       public override FSharpAsync<Unit> Invoke(Unit unitVar)
         {
          @this.options.logger.Debug("{agent:l} exited", @this.agentDescriptor);
          var unit = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
          return unit;
         }
      }
    /// <summary>
    /// Returns the delayed LogExited step after the loop.
    /// </summary>
    [Serializable]
    internal sealed class ReturnExitComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation2;
       [DebuggerNonUserCode]
       internal ReturnExitComputation(FSharpAsync<Unit> computation2)
         {
          this.computation2 = computation2;
         }
       public override FSharpAsync<Unit> Invoke(Unit unitVar0) =>
       computation2;
      }
    /// <summary>
    /// Runs the whole While loop before LogExited.
    /// </summary>
    [Serializable]
    internal sealed class BindMessageLoop : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation1;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
       [DebuggerNonUserCode]
       internal BindMessageLoop(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
         {
          this.computation1 = computation1;
          this.part2 = part2;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation1, part2);
      }
    [Serializable]
    internal sealed partial class MessageLoopBody : FSharpFunc<IDisposable, FSharpAsync<Unit>>
      {
       /// <summary>
       /// The message loop itself. While ContinueLoopCondition holds, it receives and processes one
       /// message at a time, and afterwards it logs the exit. The cancel registration passed in is
       /// held by the enclosing Using and disposed after this body ends.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public FSharpRef<WorkspacePackageModuleAgent> self;
       public ResolvedModule resolution;
       public FSharpMailboxProcessor<WorkspacePackageModuleAgentMessage> inbox;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal MessageLoopBody(WorkspacePackageModuleAgent @this, FSharpRef<WorkspacePackageModuleAgent> self, ResolvedModule resolution, FSharpMailboxProcessor<WorkspacePackageModuleAgentMessage> inbox)
       {
           this.@this = @this;
           this.self = self;
           this.resolution = resolution;
           this.inbox = inbox;
       }
       public override FSharpAsync<Unit> Invoke(IDisposable cancelRegistration)
         {
          // While checks its condition before every iteration, including the first, so an agent
          // already in tag 2 or 3 never receives a message.
          var computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.While(
          new ContinueLoopCondition(@this), ExtraTopLevelOperators.
            DefaultAsyncBuilder.Delay<Unit>(new ReceiveMessage(
              @this, self, resolution, inbox)));
          var computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
          new LogExited(@this));
          var part2 = new ReturnExitComputation(computation2);
          var unit = AsyncPrimitives.MakeAsync<Unit>(new BindMessageLoop(computation1, part2));
          return unit;
         }
      }
    [Serializable]
    internal sealed partial class MessageLoopScope : FSharpFunc<IDisposable, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Keeps the OnCancel registration alive for the whole loop and disposes it when the loop
       /// finishes or fails, which removes the cancel log handler.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public FSharpRef<WorkspacePackageModuleAgent> self;
       public ResolvedModule resolution;
       public FSharpMailboxProcessor<WorkspacePackageModuleAgentMessage> inbox;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal MessageLoopScope(WorkspacePackageModuleAgent @this, FSharpRef<WorkspacePackageModuleAgent> self, ResolvedModule resolution, FSharpMailboxProcessor<WorkspacePackageModuleAgentMessage> inbox)
       {
           this.@this = @this;
           this.self = self;
           this.resolution = resolution;
           this.inbox = inbox;
       }
       public override FSharpAsync<Unit> Invoke(IDisposable cancelRegistration) =>
       ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>(cancelRegistration,
       new MessageLoopBody(@this, self, resolution, inbox));
      }
    /// <summary>
    /// Obtains the OnCancel registration and passes it to MessageLoopScope.
    /// </summary>
    [Serializable]
    internal sealed class BindDisposable : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<IDisposable> computation;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<IDisposable, FSharpAsync<Unit>> binder;
       [DebuggerNonUserCode]
       internal BindDisposable(FSharpAsync<IDisposable> computation, FSharpFunc<IDisposable, FSharpAsync<Unit>> binder)
         {
          this.computation = computation;
          this.binder = binder;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    [Serializable]
    internal sealed partial class MessageLoopCancel : FSharpFunc<IDisposable, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Registers CanceledLogger for cancellation of the current async and then enters the loop
       /// scope. Its argument is the error subscription held by the outer Using, which is not used
       /// here.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public FSharpRef<WorkspacePackageModuleAgent> self;
       public ResolvedModule resolution;
       public FSharpMailboxProcessor<WorkspacePackageModuleAgentMessage> inbox;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal MessageLoopCancel(WorkspacePackageModuleAgent @this, FSharpRef<WorkspacePackageModuleAgent> self, ResolvedModule resolution, FSharpMailboxProcessor<WorkspacePackageModuleAgentMessage> inbox)
       {
           this.@this = @this;
           this.self = self;
           this.resolution = resolution;
           this.inbox = inbox;
       }
       public override FSharpAsync<Unit> Invoke(IDisposable errorSubscription)
         {
          var computation = FSharpAsync.OnCancel(new CanceledLogger(@this));
          var binder = new MessageLoopScope(@this, self, resolution, inbox);
          var unit = AsyncPrimitives.MakeAsync<Unit>(new BindDisposable(computation, binder));
          return unit;
         }
      }
    [Serializable]
    internal sealed partial class MessageLoopSubscription : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Subscribes ModuleErrorLogger to the inbox's Error event for the life of the loop. The
       /// event is rebuilt from add and remove handlers so it can be used as an IObservable. The
       /// Using disposes the subscription, which detaches the handler, when the loop computation
       /// ends.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public FSharpRef<WorkspacePackageModuleAgent> self;
       public ResolvedModule resolution;
       public FSharpMailboxProcessor<WorkspacePackageModuleAgentMessage> inbox;
       public Activity mailboxProcessorActivity;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal MessageLoopSubscription(WorkspacePackageModuleAgent @this, FSharpRef<WorkspacePackageModuleAgent> self, ResolvedModule resolution, FSharpMailboxProcessor<WorkspacePackageModuleAgentMessage> inbox, Activity mailboxProcessorActivity)
       {
           this.@this = @this;
           this.self = self;
           this.resolution = resolution;
           this.inbox = inbox;
           this.mailboxProcessorActivity = mailboxProcessorActivity;
       }
       public override FSharpAsync<Unit> Invoke(Unit unitVar) =>
       ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>(
       CommonExtensions.SubscribeToObservable<Exception>(
         (IObservable<Exception>)Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<FSharpHandler<Exception>, Exception>(
           new SubscribeErrorHandler(inbox), new UnsubscribeErrorHandler(inbox), ErrorHandlerFactory.Shared),
         new ModuleErrorLogger(@this, resolution, mailboxProcessorActivity)),
       new MessageLoopCancel(@this, self, resolution, inbox));
      }
    /// <summary>
    /// Returns the delayed MessageLoopSubscription once the resolution tags are recorded.
    /// </summary>
    [Serializable]
    internal sealed class ReturnSubscriptionComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation2;
       [DebuggerNonUserCode]
       internal ReturnSubscriptionComputation(FSharpAsync<Unit> computation2)
         {
          this.computation2 = computation2;
         }
       public override FSharpAsync<Unit> Invoke(Unit unitVar0) =>
       computation2;
      }
    /// <summary>
    /// Records the resolution tags first, then starts the subscribed loop.
    /// </summary>
    [Serializable]
    internal sealed class BindSubscription : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation1;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
       [DebuggerNonUserCode]
       internal BindSubscription(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
         {
          this.computation1 = computation1;
          this.part2 = part2;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation1, part2);
      }
    [Serializable]
    internal sealed partial class RecordResolutionTelemetry : FSharpFunc<Activity, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Tags the mailbox processor activity with the scope path. When the options carry a
       /// resolved module, it also adds the module's source, path, id, publisher, name and version.
       /// It then starts the error subscription and the loop with that activity.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public FSharpRef<WorkspacePackageModuleAgent> self;
       public ResolvedModule resolution;
       public FSharpMailboxProcessor<WorkspacePackageModuleAgentMessage> inbox;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal RecordResolutionTelemetry(WorkspacePackageModuleAgent @this, FSharpRef<WorkspacePackageModuleAgent> self, ResolvedModule resolution, FSharpMailboxProcessor<WorkspacePackageModuleAgentMessage> inbox)
       {
           this.@this = @this;
           this.self = self;
           this.resolution = resolution;
           this.inbox = inbox;
       }
       public override FSharpAsync<Unit> Invoke(Activity mailboxProcessorActivity)
         {
          OpenTelemetryExtensions.SetTag(mailboxProcessorActivity, "scope.path",
          @this.options.scopePath.Name);
          FSharpAsync<Unit> computation1;
          // The tags come from options.status.resolution, which is separate from the resolution
          // captured by these steps. Without one, only the scope path tag is set.
          var resolved = @this.options.status.resolution;
          if (resolved.IsSome)
            {
             var resolvedModule = resolved.Item;
             OpenTelemetryExtensions.SetTag(mailboxProcessorActivity, "resolution.source", resolvedModule.source);
             OpenTelemetryExtensions.SetTag(mailboxProcessorActivity, "resolution.path", resolvedModule.path.Name);
             OpenTelemetryExtensions.SetTag(mailboxProcessorActivity, "resolution.module.id", resolvedModule.module.moduleId);
             OpenTelemetryExtensions.SetTag(mailboxProcessorActivity, "resolution.module.publisher", resolvedModule.module.modulePublisher);
             OpenTelemetryExtensions.SetTag(mailboxProcessorActivity, "resolution.module.name", resolvedModule.module.moduleName);
             OpenTelemetryExtensions.SetTag(mailboxProcessorActivity, "resolution.module.version", resolvedModule.module.moduleVersion);
             computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
          else
            {
             computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
          var computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
            new MessageLoopSubscription(@this, self, resolution, inbox,
              mailboxProcessorActivity));
          var part2 = new ReturnSubscriptionComputation(computation2);
          var unit = AsyncPrimitives.MakeAsync<Unit>(new BindSubscription(computation1, part2));
          return unit;
         }
      }
    [Serializable]
    internal sealed partial class RunActivityScope : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Runs RecordResolutionTelemetry inside a Using, giving it the activity value bound here
       /// for tagging and error reporting.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public FSharpRef<WorkspacePackageModuleAgent> self;
       public ResolvedModule resolution;
       public FSharpMailboxProcessor<WorkspacePackageModuleAgentMessage> inbox;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal RunActivityScope(WorkspacePackageModuleAgent @this, FSharpRef<WorkspacePackageModuleAgent> self, ResolvedModule resolution, FSharpMailboxProcessor<WorkspacePackageModuleAgentMessage> inbox)
       {
           this.@this = @this;
           this.self = self;
           this.resolution = resolution;
           this.inbox = inbox;
       }
       public override FSharpAsync<Unit> Invoke(Unit unitVar) =>
       ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(null,
       new RecordResolutionTelemetry(@this, self,
         resolution, inbox));
      }
    [Serializable]
    internal sealed partial class MailboxBody : FSharpFunc<FSharpMailboxProcessor<
    WorkspacePackageModuleAgentMessage>, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Body given to the mailbox processor. It is delayed, so the activity scope, the error
       /// subscription and the loop are built only when the processor starts running it.
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public WorkspacePackageModuleAgent @this;
       public FSharpRef<WorkspacePackageModuleAgent> self;
       public ResolvedModule resolution;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal MailboxBody(WorkspacePackageModuleAgent @this, FSharpRef<WorkspacePackageModuleAgent> self, ResolvedModule resolution)
       {
           this.@this = @this;
           this.self = self;
           this.resolution = resolution;
       }
       public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<
       WorkspacePackageModuleAgentMessage> inbox) =>
       ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
       new RunActivityScope(@this, self, resolution,
         inbox));
      }
    /// <summary>
    /// Completes with unit at once. MakeAsyncUnit wraps it as the step after the agent's StopAsync
    /// during dispose.
    /// </summary>
    [Serializable]
    internal sealed class SuccessActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerNonUserCode]
       internal SuccessActivation()
         {
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncActivation<Unit>.Success(ctxt, null);
       internal static readonly SuccessActivation Shared = new SuccessActivation();
      }
    /// <summary>
    /// Shared continuation that ignores its input and finishes; StopAgent uses it.
    /// </summary>
    [Serializable]
    internal sealed class MakeAsyncUnit : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       [DebuggerNonUserCode]
       internal MakeAsyncUnit()
         {
         }
       public override FSharpAsync<Unit> Invoke(Unit unitVar) =>
       AsyncPrimitives.MakeAsync<Unit>(SuccessActivation.Shared);
       internal static readonly MakeAsyncUnit Shared = new MakeAsyncUnit();
      }
    /// <summary>
    /// Waits for the agent's own StopAsync during dispose before finishing.
    /// </summary>
    [Serializable]
    internal sealed class BindStopAgent : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
       [DebuggerNonUserCode]
       internal BindStopAgent(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
         {
          this.computation = computation;
          this.binder = binder;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    [Serializable]
    internal sealed partial class StopAgent : FSharpFunc<FSharpMailboxProcessor<
    WorkspacePackageModuleAgentMessage>, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Dispose step run inside the Using on the mailbox. It stops the agent through its
       /// IProcessAgent StopAsync and ignores the result. Only after that does the Using dispose
       /// the mailbox, so the stop sequence can still post Stop to a live inbox.
       /// </summary>
       public WorkspacePackageModuleAgent @this;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal StopAgent(WorkspacePackageModuleAgent @this)
       {
           this.@this = @this;
       }
       public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<
       WorkspacePackageModuleAgentMessage> mailbox)
         {
          var computation = FSharpAsync.Ignore<Unit>(((IProcessAgent<Unit>)@this).StopAsync());
          var binder = MakeAsyncUnit.Shared;
          var unit = AsyncPrimitives.MakeAsync<Unit>(new BindStopAgent(computation, binder));
          return unit;
         }
      }
    [Serializable]
    internal sealed partial class DisposeMailbox : FSharpFunc<Activity, FSharpAsync<Unit>>
      {
       /// <summary>
       /// Holds the mailbox as the Using resource, so it is disposed after StopAgent finishes, even
       /// if stopping throws.
       /// </summary>
       public WorkspacePackageModuleAgent @this;
       [global::System.Diagnostics.DebuggerNonUserCode]
       internal DisposeMailbox(WorkspacePackageModuleAgent @this)
       {
           this.@this = @this;
       }
       public override FSharpAsync<Unit> Invoke(Activity activity) =>
       ExtraTopLevelOperators.DefaultAsyncBuilder.Using<FSharpMailboxProcessor<
       WorkspacePackageModuleAgentMessage>, Unit>(@this.agent,
       new StopAgent(@this));
      }
    [Serializable]
    internal sealed partial class DisposeOnce : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       /// <summary>
       /// When disposed.TrySet returns true, the agent is stopped and its mailbox disposed under a
       /// Dispose activity. Otherwise this returns an empty computation and does nothing.
       /// </summary>
       public WorkspacePackageModuleAgent @this;
       public override FSharpAsync<Unit> Invoke(Unit unitVar)
         {
          if (@this.disposed.TrySet())
            return
              ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(
              Vallavan.Basis.PrismTelemetry.activitySource.StartActivity("WorkspacePackageModuleAgent.Dispose"),
              new DisposeMailbox(@this));
          {
           var unit = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
           return unit;
          }
         }
      }
    /// <summary>
    /// Builds a Start message around the reply channel that PostAndAsyncReply creates. It holds no
    /// state, so one shared instance is used.
    /// </summary>
    [Serializable]
    internal sealed class StartMessageFactory : FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit,
    Exception>>, WorkspacePackageModuleAgentMessage>
      {
       [DebuggerNonUserCode]
       internal StartMessageFactory()
         {
         }
       public override WorkspacePackageModuleAgentMessage Invoke(FSharpAsyncReplyChannel<
       FSharpResult<Unit, Exception>> Item) =>
       WorkspacePackageModuleAgentMessage.NewStart(Item);
       internal static readonly StartMessageFactory Shared = new StartMessageFactory();
      }
    /// <summary>
    /// Immediate success, used after the Start reply arrives.
    /// </summary>
    [Serializable]
    internal sealed class SuccessUnitActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerNonUserCode]
       internal SuccessUnitActivation()
         {
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncActivation<Unit>.Success(ctxt, null);
       internal static readonly SuccessUnitActivation Shared = new SuccessUnitActivation();
      }
    /// <summary>
    /// Continuation after the Start reply that discards the reply value and finishes. Start
    /// failures after the reply are seen only through completion and fileTally.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnitActivation : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       [DebuggerNonUserCode]
       internal ReturnUnitActivation()
         {
         }
       public override FSharpAsync<Unit> Invoke(Unit unitVar) =>
       AsyncPrimitives.MakeAsync<Unit>(SuccessUnitActivation.Shared);
       internal static readonly ReturnUnitActivation Shared = new ReturnUnitActivation();
      }
    /// <summary>
    /// Awaits the reply to the posted Start message, then continues with ReturnUnitActivation.
    /// </summary>
    [Serializable]
    internal sealed class BindStopIfInitial : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
       [DebuggerNonUserCode]
       internal BindStopIfInitial(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
         {
          this.computation = computation;
          this.binder = binder;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    /// <summary>
    /// Posts Start only while the agent's state equals Initial under F# structural equality; any
    /// other state skips the post. The state is read here, outside the message loop.
    /// </summary>
    [Serializable]
    internal sealed class StartIfInitial : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       public WorkspacePackageModuleAgent Agent;
       [DebuggerNonUserCode]
       internal StartIfInitial(WorkspacePackageModuleAgent agent)
         {
          this.Agent = agent;
         }
       public override FSharpAsync<Unit> Invoke(Unit unitVar)
         {
          if (Agent.state.Equals(
          WorkspacePackageModuleAgentState.Initial, LanguagePrimitives.GenericEqualityComparer))
            {
             var computation = MailboxProcessorExtensions.PostAndAsyncReply<WorkspacePackageModuleAgentMessage, Unit>(
               Agent.agent, StartMessageFactory.Shared, null);
             var binder = ReturnUnitActivation.Shared;
             return
             AsyncPrimitives.MakeAsync<Unit>(new BindStopIfInitial(computation, binder));
            }
          else
            {
             var unit = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
             return unit;
            }
         }
      }
    /// <summary>
    /// Reports Started to the reactor before the Initial check and the Start post.
    /// </summary>
    [Serializable]
    internal sealed class BindStartedEvent : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
       [DebuggerNonUserCode]
       internal BindStartedEvent(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
         {
          this.computation = computation;
          this.binder = binder;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    /// <summary>
    /// Runs inside the Start activity. The reactor is told the agent has started even when
    /// StartIfInitial then skips the post because the state is not Initial.
    /// </summary>
    [Serializable]
    internal sealed class StartedEvent : FSharpFunc<Activity, FSharpAsync<Unit>>
      {
       public WorkspacePackageModuleAgent Agent;
       [DebuggerNonUserCode]
       internal StartedEvent(WorkspacePackageModuleAgent agent)
         {
          this.Agent = agent;
         }
       public override FSharpAsync<Unit> Invoke(Activity activity)
         {
          var computation = Agent.options.reactor.Invoke(Operation<PrismEvent>.
              NewStarted(PrismEvent.WorkspacePackageModuleAgent));
          var binder = new StartIfInitial(Agent);
          return
          AsyncPrimitives.MakeAsync<Unit>(new BindStartedEvent(computation, binder));
         }
      }
    /// <summary>
    /// Entry of the start sequence. It opens the WorkspacePackageModuleAgent.Start activity, which
    /// stays open until the reactor call and the Start reply have both finished.
    /// </summary>
    [Serializable]
    internal sealed class StartAgentScope : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       public WorkspacePackageModuleAgent Agent;
       [DebuggerNonUserCode]
       internal StartAgentScope(WorkspacePackageModuleAgent agent)
         {
          this.Agent = agent;
         }
       public override FSharpAsync<Unit> Invoke(Unit unitVar) =>
       ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(Vallavan.
         Basis.PrismTelemetry.activitySource.StartActivity("WorkspacePackageModuleAgent.Start"),
         new StartedEvent(Agent));
      }
    /// <summary>
    /// Immediate success, used once the package agent's StopAsync has finished.
    /// </summary>
    [Serializable]
    internal sealed class SuccessEmptyActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerNonUserCode]
       internal SuccessEmptyActivation()
         {
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncActivation<Unit>.Success(ctxt, null);
       internal static readonly SuccessEmptyActivation Shared = new SuccessEmptyActivation();
      }
    /// <summary>
    /// Continuation that discards the package agent's stop result.
    /// </summary>
    [Serializable]
    internal sealed class EmptyActivationFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       [DebuggerNonUserCode]
       internal EmptyActivationFactory()
         {
         }
       public override FSharpAsync<Unit> Invoke(Unit unitVar) =>
       AsyncPrimitives.MakeAsync<Unit>(SuccessEmptyActivation.Shared);
       internal static readonly EmptyActivationFactory Shared = new EmptyActivationFactory();
      }
    /// <summary>
    /// Awaits the package cache agent's StopAsync before Stop is posted to this agent.
    /// </summary>
    [Serializable]
    internal sealed class BindStopPending : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
       [DebuggerNonUserCode]
       internal BindStopPending(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
         {
          this.computation = computation;
          this.binder = binder;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    /// <summary>
    /// Wraps the reply channel created by PostAndAsyncReply in a Stop message.
    /// </summary>
    [Serializable]
    internal sealed class StopMessageFactory : FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit,
    Exception>>, WorkspacePackageModuleAgentMessage>
      {
       [DebuggerNonUserCode]
       internal StopMessageFactory()
         {
         }
       public override WorkspacePackageModuleAgentMessage Invoke(FSharpAsyncReplyChannel<
       FSharpResult<Unit, Exception>> Item) =>
       WorkspacePackageModuleAgentMessage.NewStop(Item);
       internal static readonly StopMessageFactory Shared = new StopMessageFactory();
      }
    /// <summary>
    /// Immediate success after the Stop reply.
    /// </summary>
    [Serializable]
    internal sealed class SuccessStopActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerNonUserCode]
       internal SuccessStopActivation()
         {
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncActivation<Unit>.Success(ctxt, null);
       internal static readonly SuccessStopActivation Shared = new SuccessStopActivation();
      }
    /// <summary>
    /// Discards the Stop reply, whether Ok or Error, and finishes, so a stop failure reported by
    /// ReplyWithError is not raised to StopScope's caller.
    /// </summary>
    [Serializable]
    internal sealed class StopActivationFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       [DebuggerNonUserCode]
       internal StopActivationFactory()
         {
         }
       public override FSharpAsync<Unit> Invoke(Unit unitVar) =>
       AsyncPrimitives.MakeAsync<Unit>(SuccessStopActivation.Shared);
       internal static readonly StopActivationFactory Shared = new StopActivationFactory();
      }
    /// <summary>
    /// Awaits the reply to the posted Stop message.
    /// </summary>
    [Serializable]
    internal sealed class BindStopMessage : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
       [DebuggerNonUserCode]
       internal BindStopMessage(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
         {
          this.computation = computation;
          this.binder = binder;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    /// <summary>
    /// Sends Stop through the mailbox and waits for its reply, so the message loop applies the stop
    /// after any messages queued before it.
    /// </summary>
    [Serializable]
    internal sealed class StopMessagePost : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       public WorkspacePackageModuleAgent Agent;
       [DebuggerNonUserCode]
       internal StopMessagePost(WorkspacePackageModuleAgent agent)
         {
          this.Agent = agent;
         }
       public override FSharpAsync<Unit> Invoke(Unit unitVar)
         {
          var computation = MailboxProcessorExtensions.PostAndAsyncReply<WorkspacePackageModuleAgentMessage, Unit>(
            Agent.agent, StopMessageFactory.Shared, null);
          var binder = StopActivationFactory.Shared;
          return
          AsyncPrimitives.MakeAsync<Unit>(new BindStopMessage(computation, binder));
         }
      }
    /// <summary>
    /// Returns the delayed StopMessagePost after the package agent has stopped.
    /// </summary>
    [Serializable]
    internal sealed class ReturnStopComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation2;
       [DebuggerNonUserCode]
       internal ReturnStopComputation(FSharpAsync<Unit> computation2)
         {
          this.computation2 = computation2;
         }
       public override FSharpAsync<Unit> Invoke(Unit unitVar0) =>
       computation2;
      }
    /// <summary>
    /// Puts the package stop before the Stop post to this agent.
    /// </summary>
    [Serializable]
    internal sealed class BindStopSequence : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation1;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
       [DebuggerNonUserCode]
       internal BindStopSequence(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
         {
          this.computation1 = computation1;
          this.part2 = part2;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation1, part2);
      }
    /// <summary>
    /// Immediate success after the reactor's Stopped call.
    /// </summary>
    [Serializable]
    internal sealed class SuccessStopSequence : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerNonUserCode]
       internal SuccessStopSequence()
         {
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncActivation<Unit>.Success(ctxt, null);
       internal static readonly SuccessStopSequence Shared = new SuccessStopSequence();
      }
    /// <summary>
    /// Discards the reactor result and ends the stop sequence.
    /// </summary>
    [Serializable]
    internal sealed class StopSequenceFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       [DebuggerNonUserCode]
       internal StopSequenceFactory()
         {
         }
       public override FSharpAsync<Unit> Invoke(Unit unitVar) =>
       AsyncPrimitives.MakeAsync<Unit>(SuccessStopSequence.Shared);
       internal static readonly StopSequenceFactory Shared = new StopSequenceFactory();
      }
    /// <summary>
    /// Awaits the reactor's Stopped call.
    /// </summary>
    [Serializable]
    internal sealed class BindStopEvent : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
       [DebuggerNonUserCode]
       internal BindStopEvent(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
         {
          this.computation = computation;
          this.binder = binder;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    /// <summary>
    /// Reports Stopped to the reactor as the final step of the stop sequence.
    /// </summary>
    [Serializable]
    internal sealed class StoppedEvent : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       public WorkspacePackageModuleAgent Agent;
       [DebuggerNonUserCode]
       internal StoppedEvent(WorkspacePackageModuleAgent agent)
         {
          this.Agent = agent;
         }
       public override FSharpAsync<Unit> Invoke(Unit unitVar)
         {
          var computation = Agent.options.reactor.Invoke(Operation<PrismEvent>.
              NewStopped(PrismEvent.WorkspacePackageModuleAgent));
          var binder = StopSequenceFactory.Shared;
          return
          AsyncPrimitives.MakeAsync<Unit>(new BindStopEvent(computation, binder));
         }
      }
    /// <summary>
    /// Returns the delayed StoppedEvent after the stop work, or after the empty step when there is
    /// nothing to stop.
    /// </summary>
    [Serializable]
    internal sealed class ReturnStoppedComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation2;
       [DebuggerNonUserCode]
       internal ReturnStoppedComputation(FSharpAsync<Unit> computation2)
         {
          this.computation2 = computation2;
         }
       public override FSharpAsync<Unit> Invoke(Unit unitVar0) =>
       computation2;
      }
    /// <summary>
    /// Runs the stop work, or nothing, before the Stopped event, so the reactor hears Stopped
    /// whichever branch was taken.
    /// </summary>
    [Serializable]
    internal sealed class BindStopStopping : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpAsync<Unit> computation1;
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
       public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
       [DebuggerNonUserCode]
       internal BindStopStopping(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
         {
          this.computation1 = computation1;
          this.part2 = part2;
         }
       public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
       AsyncPrimitives.Bind(ctxt, computation1, part2);
      }
    /// <summary>
    /// Core of the stop sequence inside the Stop activity. When the state tag is 2 or 3, nothing is
    /// stopped. Otherwise the package cache agent, if PackageAgentResolved stored one, is stopped
    /// first, and then Stop is posted to this agent's mailbox and its reply awaited. The reactor is
    /// told Stopped in every case.
    /// </summary>
    [Serializable]
    internal sealed class StopIfRunning : FSharpFunc<Activity, FSharpAsync<Unit>>
      {
       public WorkspacePackageModuleAgent Agent;
       [DebuggerNonUserCode]
       internal StopIfRunning(WorkspacePackageModuleAgent agent)
         {
          this.Agent = agent;
         }
       public override FSharpAsync<Unit> Invoke(Activity activity)
         {
          bool alreadyStopped;
          switch (Agent.state.Tag)
            {
             case 2 :
             case 3 :
              alreadyStopped = true;
              break;
             default :
              alreadyStopped = false;
              break;
            }
          FSharpAsync<Unit> computation1;
          if (alreadyStopped)
            {
             computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
          else
            {
             FSharpAsync<Unit> stopPackage;
             // package is an F# option whose None is represented as null, so this test means a
             // package agent was stored.
             if (Agent.package != null)
               {
                // The package agent is stopped directly, outside the mailbox, before Stop is
                // posted; a Start handler may still be waiting on that agent's completion at this
                // point.
                var packageStop = ((IProcessAgent<PackageCommit>)Agent.package.Value).StopAsync();
                stopPackage = AsyncPrimitives.MakeAsync<Unit>(
                  new BindStopPending(packageStop, EmptyActivationFactory.Shared));
               }
             else
               {
                stopPackage = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
               }
             // Delayed, so the Stop post is created only after the package agent's stop has
             // completed.
             var stopMessage = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
               new StopMessagePost(Agent));
             computation1 = AsyncPrimitives.MakeAsync<Unit>(
               new BindStopSequence(stopPackage, new ReturnStopComputation(stopMessage)));
            }
          var part2 = new ReturnStoppedComputation(
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
            new StoppedEvent(Agent)));
          var unit = AsyncPrimitives.MakeAsync<Unit>(new BindStopStopping(computation1, part2));
          return unit;
         }
      }
    /// <summary>
    /// Entry of the stop sequence. It opens the WorkspacePackageModuleAgent.Stop activity around
    /// StopIfRunning and disposes it when the sequence finishes.
    /// </summary>
    [Serializable]
    internal sealed class StopScope : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
       public WorkspacePackageModuleAgent Agent;
       [DebuggerNonUserCode]
       internal StopScope(WorkspacePackageModuleAgent agent)
         {
          this.Agent = agent;
         }
       public override FSharpAsync<Unit> Invoke(Unit unitVar) =>
       ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(
       Vallavan.Basis.PrismTelemetry.activitySource.StartActivity("WorkspacePackageModuleAgent.Stop"),
       new StopIfRunning(Agent));
      }
  }
}
