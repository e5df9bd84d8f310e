/*
 * Runs the mailbox agent that loads one cached package module, as a chain of closures where each
 * async step builds the next. MailboxStartFactory supplies the mailbox body: it subscribes a
 * logger to the mailbox Error event, registers a cancellation logger, then receives and dispatches
 * messages while the agent state is neither Error nor Completed. A Start message replies at once,
 * records the module file, counts the compilation unit files, submits each one for parsing and
 * starts loading translation metadata in the background. Parse results come back as messages, and
 * the last one waits for the translations and marks the agent completed. The steps share the
 * agent's mutable fields: state, files, progress, translationsTask, fileTally and completion. The
 * outer start, stop and dispose steps read the state and post Start or Stop messages to the
 * mailbox.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;

namespace PackageCacheAsync
{
  internal static partial class PackageCacheAgentWorkflows
  {
    /// <summary>
    /// Builds the recovery workflow used for any exception raised while starting. It first awaits
    /// fileUpdated.Cycle and only then runs StartFailureHandler, so that cycle computation finishes
    /// before the error state and the faulted tasks are published. StartErrorRecovery returns it in
    /// place of the failed start workflow. Setting the Error state inside it is what makes
    /// RunningStateCondition end the message loop.
    /// </summary>
    internal static FSharpAsync<Unit> ReportStartErrorAsync(WorkspacePackageCacheModuleAgent @this, Exception ex) {
      var computation1 = @this.fileUpdated.Cycle;
      // The exception and the agent are captured here, so the handler can record the same
      // exception that reached TryWith.
      var computation2 = new StartFailureHandler(ex, @this);
      return AsyncPrimitives.MakeAsync<Unit>(new SequenceUnitContinuation(computation1, computation2));
    }

    /// <summary>
    /// Add-handler half of the event built in SubscribeErrorsStep. Attaching the delegate to the
    /// mailbox Error event routes exceptions that escape the mailbox body to CriticalErrorLogger.
    /// </summary>
    [Serializable]
    internal sealed class ErrorHandlerSubscriber : FSharpFunc<FSharpHandler<Exception>, Unit>
    {
      public FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage> inbox;

      [DebuggerNonUserCode]
      internal ErrorHandlerSubscriber(FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage> inbox) {
        this.inbox = inbox;
      }

      public override Unit Invoke(FSharpHandler<Exception> eventDelegate) {
        inbox.Error += eventDelegate;
        return null;
      }
    }

    /// <summary>
    /// Remove-handler counterpart. It runs when the subscription created in SubscribeErrorsStep is
    /// disposed at the end of its Using scope, so the handler is detached once the message loop
    /// finishes.
    /// </summary>
    [Serializable]
    internal sealed class ErrorHandlerUnsubscriber : FSharpFunc<FSharpHandler<Exception>, Unit>
    {
      public FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage> inbox;

      [DebuggerNonUserCode]
      internal ErrorHandlerUnsubscriber(FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage> inbox) {
        this.inbox = inbox;
      }

      public override Unit Invoke(FSharpHandler<Exception> eventDelegate) {
        inbox.Error -= eventDelegate;
        return null;
      }
    }

    /// <summary>
    /// Closure that adapts a curried sender-then-error function into the two-argument method that
    /// an FSharpHandler delegate needs.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [System.Runtime.CompilerServices.SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ErrorCallbackInvoker
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<object, FSharpFunc<Exception, Unit>> callback;

      public ErrorCallbackInvoker(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback) {
        this.callback = callback;
      }

      /// <summary>
      /// InvokeFast applies both arguments in one call instead of producing and invoking an
      /// intermediate function for the sender.
      /// </summary>
      internal void Invoke(object sender, Exception error) {
        FSharpFunc<object, Exception>.InvokeFast<Unit>(callback, sender, error);
      }
    }

    /// <summary>
    /// Third argument to CreateEvent. It converts the subscriber's curried callback into the
    /// delegate type that ErrorHandlerSubscriber and ErrorHandlerUnsubscriber attach to and detach
    /// from the mailbox Error event.
    /// </summary>
    [Serializable]
    internal sealed class ErrorHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<Exception, Unit>>, FSharpHandler<Exception>>
    {
      [DebuggerNonUserCode]
      internal ErrorHandlerFactory() { }

      public override FSharpHandler<Exception> Invoke(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback) {
        return new FSharpHandler<Exception>(new ErrorCallbackInvoker(callback).Invoke);
      }

      /// <summary>
      /// Holds no state, so one shared instance serves every agent.
      /// </summary>
      internal static readonly ErrorHandlerFactory Default = new ErrorHandlerFactory();
    }

    [Serializable]
    internal sealed partial class CriticalErrorLogger : FSharpFunc<Exception, Unit>
    {
      /// <summary>
      /// Observer for the mailbox Error event, subscribed in SubscribeErrorsStep. It records the
      /// exception on the mailbox activity and logs it with the agent descriptor, the resolved
      /// module and the module's path. It changes no agent state and completes no task.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      public ResolvedModule resolution;
      public Activity mailboxProcessorActivity;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CriticalErrorLogger(WorkspacePackageCacheModuleAgent @this, ResolvedModule resolution, Activity mailboxProcessorActivity)
      {
          this.@this = @this;
          this.resolution = resolution;
          this.mailboxProcessorActivity = mailboxProcessorActivity;
      }

      public override Unit Invoke(Exception ex) {
        OpenTelemetryExtensions.RecordException(mailboxProcessorActivity, ex);
        // The module and its path come from the resolution captured when the mailbox body was
        // built, so every error logged for this agent names the same module.
        ILoggerExtensions.LogError(@this.options.logger, ex, "{agent:l} experienced possibly critical internal error.\nModule:\n{module}.\nFile:\n{path}",
          new object[] { @this.agentDescriptor, resolution.module, resolution.path });
        return null;
      }
    }

    [Serializable]
    internal sealed partial class CancelLogger : FSharpFunc<Unit, Unit>
    {
      /// <summary>
      /// Callback registered through FSharpAsync.OnCancel in RunWithCancellationStep. It runs only
      /// if the mailbox computation is cancelled while that registration is still undisposed, and
      /// it only logs at debug level.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CancelLogger(WorkspacePackageCacheModuleAgent @this)
      {
          this.@this = @this;
      }

      public override Unit Invoke(Unit unit) {
        @this.options.logger.Debug<string>("{agent:l} canceled", @this.agentDescriptor);
        return null;
      }
    }

    [Serializable]
    internal sealed partial class RunningStateCondition : FSharpFunc<Unit, bool>
    {
      /// <summary>
      /// Guard that the While in RunMessageLoopStep checks before each receive; the loop runs in
      /// every state except Error and Completed. StartFailureHandler sets Error, while
      /// FinishStartupStep, MarkCompletedStep and CancelStep set Completed. After any of them the
      /// loop stops once the current message's handling returns, and then LogExitedStep runs.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal RunningStateCondition(WorkspacePackageCacheModuleAgent @this)
      {
          this.@this = @this;
      }

      public override bool Invoke(Unit unit) {
        switch (@this.state.Tag)
        {
          case WorkspacePackageCacheModuleAgentState.Tags.Error:
          case WorkspacePackageCacheModuleAgentState.Tags.Completed:
            return false;
          default:
            return true;
        }
      }
    }

    [Serializable]
    internal sealed partial class TranslationMetadataStore : FSharpFunc<FSharpList<TranslationFileMetadata>, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Continuation of LoadTranslationMetadataStep that receives the finished metadata list. The
      /// stopwatch is the one that step started before scanning.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      public Stopwatch clock;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TranslationMetadataStore(WorkspacePackageCacheModuleAgent @this, Stopwatch clock)
      {
          this.@this = @this;
          this.clock = clock;
      }

      public override FSharpAsync<Unit> Invoke(FSharpList<TranslationFileMetadata> translationsList) {
        // The list is copied into an immutable array on the agent, so later readers of
        // translations see a fixed snapshot; an empty list becomes an empty array.
        @this.translations = System.Collections.Immutable.ImmutableArray.CreateRange<TranslationFileMetadata>(translationsList);
        // Stopping here makes Elapsed cover the whole scan, from StartNew in
        // LoadTranslationMetadataStep until the list is complete.
        clock.Stop();
        // Only a non-empty result is logged, with the count and the elapsed time; for example, 12
        // files loaded in 0.8 s log N=12. An empty result produces no log line.
        if (@this.translations.Length > 0) {
          @this.options.logger.Debug<string, int, TimeSpan>("{agent:l} loaded metadata from {N} translation files in {Elapsed}", @this.agentDescriptor, @this.translations.Length, clock.Elapsed);
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        else {
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
      }
    }

    /// <summary>
    /// Runs the list-producing scan and passes its result to TranslationMetadataStore. Passing the
    /// activation on means an exception from the scan skips the store step and faults
    /// translationsTask instead.
    /// </summary>
    [Serializable]
    internal sealed class TranslationMetadataBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<FSharpList<TranslationFileMetadata>> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<FSharpList<TranslationFileMetadata>, FSharpAsync<Unit>> binder;

      [DebuggerNonUserCode]
      internal TranslationMetadataBinder(FSharpAsync<FSharpList<TranslationFileMetadata>> computation, FSharpFunc<FSharpList<TranslationFileMetadata>, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, FSharpList<TranslationFileMetadata>>(ctxt, computation, binder);
      }
    }

    [Serializable]
    internal sealed partial class LoadTranslationMetadataStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Body of translationsTask, which AddModuleFileStep starts. It collects the metadata of the
      /// module's translation files into a list, accepting all languages in both language arguments
      /// and passing null for the remaining option, then hands the list to
      /// TranslationMetadataStore.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      /// <summary>
      /// Reference cell holding the agent. CheckThis reads its contents and throws if the agent has
      /// not finished initialising, instead of passing null on.
      /// </summary>
      public FSharpRef<WorkspacePackageCacheModuleAgent> self;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal LoadTranslationMetadataStep(WorkspacePackageCacheModuleAgent @this, FSharpRef<WorkspacePackageCacheModuleAgent> self)
      {
          this.@this = @this;
          this.self = self;
      }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        // The stopwatch starts when the task body begins, not when AddModuleFileStep creates the
        // task.
        var clock = Stopwatch.StartNew();
        var computation1 =
          global::FSharp.Control.AsyncSeq.toListAsync<TranslationFileMetadata>(
            WorkspaceTranslationScanner.LoadTranslationFilesFromModuleAgentAsync(
              LanguagePrimitives.IntrinsicFunctions.CheckThis<WorkspacePackageCacheModuleAgent>(self.contents),
              WorkspaceTranslationScanner.LoadKind.Metadata,
              Vallavan.Syntax.Xliff.AcceptedLanguages.All,
              Vallavan.Syntax.Xliff.AcceptedLanguages.All,
              null,
              @this.options.logger
            )
          );

        var computation2 = new TranslationMetadataStore(@this, clock);
        return AsyncPrimitives.MakeAsync<Unit>(new TranslationMetadataBinder(computation1, computation2));
      }
    }

    [Serializable]
    internal sealed partial class FinishStartupStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Completion path for a package with no compilation unit files, run after the translations
      /// have loaded. No parse result will ever arrive to finish the run, so this step does that
      /// work directly.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      public FilePath searchPath;
      public FSharpOption<FileName> physicalSearchPath;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal FinishStartupStep(WorkspacePackageCacheModuleAgent @this, FilePath searchPath, FSharpOption<FileName> physicalSearchPath)
      {
          this.@this = @this;
          this.searchPath = searchPath;
          this.physicalSearchPath = physicalSearchPath;
      }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        // Started is set and logged first, so the log shows the same start message as the parsing
        // path before completion.
        @this.state = WorkspacePackageCacheModuleAgentState.Started;
        @this.options.logger.Information<string>("{agent:l} started.", @this.agentDescriptor);
        // Some directory becomes Some of its name, and None becomes null, so the <not-applicable>
        // text is used only when the provider returned no physical path.
        FSharpOption<string> physicalPathName = (physicalSearchPath != null) ? FSharpOption<string>.Some(physicalSearchPath.Value.Name) : null;
        string physicalPath = (physicalPathName != null) ? physicalPathName.Value : "<not-applicable>";
        @this.options.logger.Information<string, FilePath, string>("{agent:l} zero compilation unit files at {path} which corresponds to the physical path {physPath}.", @this.agentDescriptor, searchPath, physicalPath);
        // Logs the file provider's tree at verbose level, tagged with the agent descriptor, which
        // helps show why the search found nothing.
        Vallavan.FileSystem.IFileProviderExtensions.LogTree(@this.options.package.FileProvider, @this.options.logger, Serilog.Events.LogEventLevel.Verbose, FSharpOption<string>.Some(@this.agentDescriptor));
        // Completed makes RunningStateCondition end the receive loop after this message, and
        // SetResult releases the waiters on completion. SetResult throws if completion was already
        // finished, so no other path may complete it during the same run.
        @this.state = WorkspacePackageCacheModuleAgentState.Completed;
        @this.completion.SetResult(null);
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Awaits translationsTask and then runs FinishStartupStep. If the task faulted, the awaited
    /// exception skips FinishStartupStep and reaches the TryWith in TryStartStep, which turns it
    /// into a start error.
    /// </summary>
    [Serializable]
    internal sealed class AwaitUnitThenContinue : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      [DebuggerNonUserCode]
      internal AwaitUnitThenContinue(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Callback carried by each parse request. The parser calls it with the finished file, and it
    /// passes that file to the agent's CompilationUnitParseResult; HandleParseResultStep handles
    /// the resulting CompilationUnitParseResult messages.
    /// </summary>
    [Serializable]
    internal sealed class ParseResultCallback : FSharpFunc<CompilationUnitFile, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IWorkspaceModuleAgent moduleAgent;

      [DebuggerNonUserCode]
      internal ParseResultCallback(IWorkspaceModuleAgent moduleAgent) {
        this.moduleAgent = moduleAgent;
      }

      public override Unit Invoke(CompilationUnitFile file) {
        moduleAgent.CompilationUnitParseResult(file);
        return null;
      }
    }

    [Serializable]
    internal sealed partial class ParseFileStep : FSharpFunc<FilePath, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Loop body run by the For over compilationUnitPaths, once for each path.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      public FSharpRef<WorkspacePackageCacheModuleAgent> self;
      public ResolvedModule resolution;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ParseFileStep(WorkspacePackageCacheModuleAgent @this, FSharpRef<WorkspacePackageCacheModuleAgent> self, ResolvedModule resolution)
      {
          this.@this = @this;
          this.self = self;
          this.resolution = resolution;
      }

      /// <summary>
      /// Builds one parse request from the package's file provider, the path, the module id, the
      /// module's preprocessor symbols and a callback to the agent, read through self so it is
      /// checked for initialisation.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(FilePath compilationUnitPath) {
        CompilationUnitParseRequest request =
          new CompilationUnitParseRequest(@this.options.package.FileProvider, compilationUnitPath, @this.moduleId, resolution.module.modulePreprocessorSymbols,
            new ParseResultCallback(LanguagePrimitives.IntrinsicFunctions.CheckThis<WorkspacePackageCacheModuleAgent>(self.contents)));

        // The request is only submitted and not awaited, so the loop sends every file before
        // LogStartedStep runs. The mailbox is then free to receive the results as messages.
        @this.options.parser.Parse(request);
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    [Serializable]
    internal sealed partial class LogStartedStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Runs after every parse request has been submitted.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal LogStartedStep(WorkspacePackageCacheModuleAgent @this)
      {
          this.@this = @this;
      }

      /// <summary>
      /// Sets Started and logs it. The move to Completed is left to HandleParseResultStep, which
      /// makes it when the last counted result arrives.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unit) {
        @this.state = WorkspacePackageCacheModuleAgentState.Started;
        @this.options.logger.Information<string>("{agent:l} started.", @this.agentDescriptor);
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Ignores the unit result of the previous computation and returns the stored one, which turns
    /// a Bind into a plain "run this, then that".
    /// </summary>
    [Serializable]
    internal sealed class ReturnComputationStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation2;

      [DebuggerNonUserCode]
      internal ReturnComputationStep(FSharpAsync<Unit> computation2) {
        this.computation2 = computation2;
      }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        return computation2;
      }
    }

    /// <summary>
    /// Runs the For loop of parse submissions, then the delayed LogStartedStep. The activation is
    /// passed through, so exceptions reach the TryWith around the Start handling.
    /// </summary>
    [Serializable]
    internal sealed class SequenceUnitStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

      [DebuggerNonUserCode]
      internal SequenceUnitStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
      }
    }

    [Serializable]
    internal sealed partial class AddModuleFileStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Agent reference used for the direct field writes below; self is kept separately for code
      /// that must go through the initialisation check.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      public FSharpRef<WorkspacePackageCacheModuleAgent> self;
      public ResolvedModule resolution;
      public FilePath path;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal AddModuleFileStep(WorkspacePackageCacheModuleAgent @this, FSharpRef<WorkspacePackageCacheModuleAgent> self, ResolvedModule resolution, FilePath path)
      {
          this.@this = @this;
          this.self = self;
          this.resolution = resolution;
          this.path = path;
      }

      /// <summary>
      /// Main body of starting: it records the module definition file, counts and submits the
      /// compilation unit files, and starts the translation load. The order matters. The module
      /// file is counted before the total is set, the total is published through fileTally before
      /// any parse request goes out, and translationsTask is assigned before either branch awaits
      /// it.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unit) {
        // The module file's timestamp is the last write time of the manifest path, its result is
        // always Ok with the module that was already resolved, and its last constructor argument
        // is false.
        var moduleFile = WorkspaceFile.NewModuleFile(
          new ModuleDefinitionFile(
            Vallavan.Workspace.IFileProviderExtensions.GetLastWriteTimeUtcSafe(@this.options.package.FileProvider, path),
            FSharpResult<ModuleDefinition, Exception>.NewOk(resolution.module),
            false
            )
          );

        // Files are prepended, so the list holds the newest first and the module file ends up last
        // once parse results are added.
        @this.files = FSharpList<WorkspaceFile>.Cons(moduleFile, @this.files);
        @this.progress = @this.progress.Increment;
        // Subscribers are told about the module file before scanning starts, so it is the first
        // file they see.
        @this.fileUpdated.Trigger(moduleFile, null);
        // Modules for which ShouldPropagateDependencies is true are searched with
        // ALFilePathPattern; all others use MountableSymbolReferenceFilePathPattern.
        var searchPattern = ModuleExtensions.ShouldPropagateDependencies(resolution.module)
          ? WorkspaceFilePatterns.ALFilePathPattern
          : WorkspaceFilePatterns.MountableSymbolReferenceFilePathPattern;

        var searchPath = @this.options.package.LocalPath;
        var physicalSearchPath = Vallavan.FileSystem.IFileProviderExtensions.TryGetPhysicalPath(@this.options.package.FileProvider, FileName.NewDirectory(searchPath));
        @this.options.logger.Debug<string, string, FilePathPattern>("{agent:l} searching {searchPath} recursively using {searchPattern}.", @this.agentDescriptor, searchPath.Name, searchPattern);
        // PathRecursionDepth.Bottom searches every subdirectory level. ToList materialises the
        // matches so that the count, the empty check and the For loop all use the same snapshot.
        var compilationUnitPaths =
          SeqModule.ToList<FilePath>(Vallavan.Workspace.IFileProviderExtensions.EnumerateMatchingFiles(@this.options.package.FileProvider, searchPath, PathRecursionDepth.Bottom, searchPattern));

        // The extra one counts the module file recorded above. For example, 3 matching files give
        // a total of 4: the module file already counted plus three parse results, each of which
        // increments progress when it arrives. With no matches the total is 1.
        uint totalCompilationUnitFileCount = (uint)(compilationUnitPaths.Length + 1);
        @this.progress = new ProgressIndex(@this.progress.Index, FSharpValueOption<uint>.NewValueSome(totalCompilationUnitFileCount));
        // fileTally is completed here with the total. The failure and stop paths use
        // TrySetException and TrySetCanceled because this line may already have run when they
        // execute.
        @this.fileTally.SetResult(totalCompilationUnitFileCount);
        // StartAsTask with null task options and a null token uses the defaults and starts the
        // load immediately, so it runs alongside parsing and is awaited only when the run
        // finishes.
        @this.translationsTask =
          FSharpAsync.StartAsTask<Unit>(
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new LoadTranslationMetadataStep(@this, self)),
            null, null);

        // With nothing to parse, no CompilationUnitParseResult message will arrive. This branch
        // therefore awaits the translations and completes the agent itself through
        // FinishStartupStep.
        if (compilationUnitPaths.Length == 0) {
          var computation1 = FSharpAsync.AwaitTask(@this.translationsTask);
          var computation2 = new FinishStartupStep(@this, searchPath, physicalSearchPath);
          return AsyncPrimitives.MakeAsync<Unit>(new AwaitUnitThenContinue(computation1, computation2));
        }
        else {
          // Otherwise every path is submitted for parsing, and then LogStartedStep marks the agent
          // Started; completion waits for the parse results.
          var computation11 = ExtraTopLevelOperators.DefaultAsyncBuilder.For<FilePath>(compilationUnitPaths, new ParseFileStep(@this, self, resolution));
          var computation21 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new LogStartedStep(@this));
          var computation22 = new ReturnComputationStep(computation21);
          return AsyncPrimitives.MakeAsync<Unit>(new SequenceUnitStep(computation11, computation22));
        }
      }
    }

    /// <summary>
    /// Discards the unit result and returns the stored AddModuleFileStep computation, so it runs
    /// after the manifest check.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnitComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation2;

      [DebuggerNonUserCode]
      internal ReturnUnitComputation(FSharpAsync<Unit> computation2) {
        this.computation2 = computation2;
      }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        return computation2;
      }
    }

    /// <summary>
    /// Runs the manifest check's result computation, then the delayed AddModuleFileStep.
    /// </summary>
    [Serializable]
    internal sealed class SequenceUnitBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

      [DebuggerNonUserCode]
      internal SequenceUnitBinder(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
      }
    }

    [Serializable]
    internal sealed partial class CheckManifestStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Fields captured from the Start message: the agent, its checked reference, the resolved
      /// module and the caller's reply channel.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      public FSharpRef<WorkspacePackageCacheModuleAgent> self;
      public ResolvedModule resolution;
      public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CheckManifestStep(WorkspacePackageCacheModuleAgent @this, FSharpRef<WorkspacePackageCacheModuleAgent> self, ResolvedModule resolution, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
      {
          this.@this = @this;
          this.self = self;
          this.resolution = resolution;
          this.replyChannel = replyChannel;
      }

      /// <summary>
      /// First step of the Start handling, run inside the TryWith of TryStartStep.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unit) {
        // The Start caller receives Ok before any scanning. A successful reply therefore means
        // only that the start was accepted; later failures surface through fileTally and
        // completion rather than through this reply.
        replyChannel.Reply(FSharpResult<Unit, Exception>.NewOk(null));
        // The manifest is expected directly under the package's local path. The same path later
        // serves as the module file's path and timestamp source in AddModuleFileStep.
        FilePath manifestPath = @this.options.package.LocalPath.Combine(new[] { "NavxManifest.xml" });
        FSharpAsync<Unit> computation;
        if (@this.options.package.FileProvider.Exists(FileName.NewFile(manifestPath))) {
          computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        else {
          // A missing manifest is logged as an error, but the start carries on with the same
          // manifest path.
          @this.options.logger.Error<string>("Unexpected missing package manifest in package cache module agent; expected to find {path}", manifestPath.Name);
          computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        // Delay defers AddModuleFileStep until the manifest check has run, so its file writes and
        // scanning happen after the reply and the log.
        var computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new AddModuleFileStep(@this, self, resolution, manifestPath));
        var computation2 = new ReturnUnitComputation(computation1);
        return AsyncPrimitives.MakeAsync<Unit>(new SequenceUnitBinder(computation, computation2));
      }
    }

    [Serializable]
    internal sealed partial class StartFailureHandler : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      /// <summary>
      /// The exception that ended the start, reported as the Error state and used to fault both
      /// tasks.
      /// </summary>
      public Exception Error;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal StartFailureHandler(Exception Error, WorkspacePackageCacheModuleAgent @this)
      {
          this.Error = Error;
          this.@this = @this;
      }

      /// <summary>
      /// Publishes a start failure. The Error state stops the receive loop after this message.
      /// fileTally uses TrySetException because AddModuleFileStep may already have set the count.
      /// completion is faulted with the same exception, and SetException throws if completion was
      /// already finished.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unit) {
        @this.state = WorkspacePackageCacheModuleAgentState.NewError(Error);
        ILoggerExtensions.LogError(@this.options.logger, Error, "{agent:l} start error.", new object[] { @this.agentDescriptor });
        @this.fileTally.TrySetException(Error);
        @this.completion.SetException(Error);
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Used only by ReportStartErrorAsync: it awaits fileUpdated.Cycle and then runs
    /// StartFailureHandler.
    /// </summary>
    [Serializable]
    internal sealed class SequenceUnitContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      [DebuggerNonUserCode]
      internal SequenceUnitContinuation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
      }
    }

    [Serializable]
    internal sealed partial class StartErrorRecovery : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
    {
      /// <summary>
      /// Agent captured so the recovery workflow can update its state and tasks.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal StartErrorRecovery(WorkspacePackageCacheModuleAgent @this)
      {
          this.@this = @this;
      }

      /// <summary>
      /// Returning Some for every exception makes TryWith handle all of them, so the exception is
      /// not rethrown to the mailbox. Start failures are therefore reported through
      /// StartFailureHandler rather than the mailbox Error event.
      /// </summary>
      public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x) {
        return FSharpOption<FSharpAsync<Unit>>.Some(PackageCacheAgentWorkflows.ReportStartErrorAsync(@this, x));
      }
    }

    [Serializable]
    internal sealed partial class TryStartStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      /// <summary>
      /// Wraps a start-phase computation in try/with. It is used for the Start message and again
      /// for awaiting translations after the last parse result, so a failure in either place
      /// becomes a recorded start error.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TryStartStep(WorkspacePackageCacheModuleAgent @this, FSharpAsync<Unit> computation)
      {
          this.@this = @this;
          this.computation = computation;
      }

      /// <summary>
      /// StartErrorRecovery is created per call and captures the agent, so the recovery writes to
      /// the same agent as the failed computation.
      /// </summary>
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.TryWith<Unit>(ctxt, computation, new StartErrorRecovery(@this));
      }
    }

    [Serializable]
    internal sealed partial class StartMessageHandler : FSharpFunc<Activity, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Captures what CheckManifestStep needs, including the Start caller's reply channel.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      public FSharpRef<WorkspacePackageCacheModuleAgent> self;
      public ResolvedModule resolution;
      public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal StartMessageHandler(WorkspacePackageCacheModuleAgent @this, FSharpRef<WorkspacePackageCacheModuleAgent> self, ResolvedModule resolution, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
      {
          this.@this = @this;
          this.self = self;
          this.resolution = resolution;
          this.replyChannel = replyChannel;
      }

      /// <summary>
      /// The Activity argument is the span that ProcessMessageStep opened for this Start, and Using
      /// disposes it afterwards. Delay keeps CheckManifestStep, including its reply, from running
      /// until the TryWith is in place, so even an exception thrown while replying is caught.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Activity activity) {
        var computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new CheckManifestStep(@this, self, resolution, replyChannel));
        return AsyncPrimitives.MakeAsync<Unit>(new TryStartStep(@this, computation1));
      }
    }

    [Serializable]
    internal sealed partial class CancelStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Agent whose tasks and state the Stop handling updates.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CancelStep(WorkspacePackageCacheModuleAgent @this)
      {
          this.@this = @this;
      }

      /// <summary>
      /// Handles an accepted Stop. fileTally uses TrySetCanceled since it may already hold a count,
      /// while completion uses SetCanceled, which throws if completion was already finished.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unit) {
        @this.fileTally.TrySetCanceled();
        @this.completion.SetCanceled();
        // Completed ends the receive loop after this message, so LogExitedStep runs next.
        @this.state = WorkspacePackageCacheModuleAgentState.Completed;
        @this.options.logger.Information<string>("{agent:l} stopped.", @this.agentDescriptor);
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Completes immediately with unit. ZeroStep wraps it as the no-op continuation after Stop
    /// handling.
    /// </summary>
    [Serializable]
    internal sealed class SuccessReturn : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerNonUserCode]
      internal SuccessReturn() { }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncActivation<Unit>.Success(ctxt, null);
      }

      /// <summary>
      /// Holds no state, so one shared instance is enough.
      /// </summary>
      internal static readonly SuccessReturn Default = new SuccessReturn();
    }

    /// <summary>
    /// No-op continuation that finishes the Stop handling without further work.
    /// </summary>
    [Serializable]
    internal sealed class ZeroStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerNonUserCode]
      internal ZeroStep() { }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        return AsyncPrimitives.MakeAsync<Unit>(SuccessReturn.Default);
      }

      internal static readonly ZeroStep Default = new ZeroStep();
    }

    /// <summary>
    /// Runs the Stop computation built by AsyncReply.DoAsync, then ZeroStep.
    /// </summary>
    [Serializable]
    internal sealed class SequenceUnitRunner : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      [DebuggerNonUserCode]
      internal SequenceUnitRunner(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
      }
    }

    [Serializable]
    internal sealed partial class StopMessageHandler : FSharpFunc<Activity, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Reply channel of the Stop message, passed on together with the cancel work.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal StopMessageHandler(WorkspacePackageCacheModuleAgent @this, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
      {
          this.@this = @this;
          this.replyChannel = replyChannel;
      }

      /// <summary>
      /// Passes the Stop caller's reply channel and the delayed CancelStep to AsyncReply.DoAsync.
      /// Unlike Start, this handler sends no reply itself.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Activity activity) {
        var computation =
          AsyncReply.DoAsync<Unit>(replyChannel,
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new CancelStep(@this)));
        return AsyncPrimitives.MakeAsync<Unit>(new SequenceUnitRunner(computation, ZeroStep.Default));
      }
    }

    [Serializable]
    internal sealed partial class MarkCompletedStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Agent whose run this step finishes.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal MarkCompletedStep(WorkspacePackageCacheModuleAgent @this)
      {
          this.@this = @this;
      }

      /// <summary>
      /// Reached only after the last counted parse result, the fileUpdated cycle and the
      /// translations task have finished. Completed ends the loop, and SetResult releases the
      /// waiters on completion.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unit) {
        @this.state = WorkspacePackageCacheModuleAgentState.Completed;
        @this.completion.SetResult(null);
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Awaits translationsTask, then runs MarkCompletedStep. AwaitTask rethrows a faulted task's
    /// exception, so MarkCompletedStep is skipped in that case.
    /// </summary>
    [Serializable]
    internal sealed class SequenceUnitWaiter : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      [DebuggerNonUserCode]
      internal SequenceUnitWaiter(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
      }
    }

    [Serializable]
    internal sealed partial class AwaitTranslationsStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Agent whose translationsTask is awaited.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal AwaitTranslationsStep(WorkspacePackageCacheModuleAgent @this)
      {
          this.@this = @this;
      }

      /// <summary>
      /// Runs when progress reports completion, after the fileUpdated cycle.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unit) {
        var computation1 = FSharpAsync.AwaitTask(@this.translationsTask);
        var computation2 = new MarkCompletedStep(@this);
        var awaited = AsyncPrimitives.MakeAsync<Unit>(new SequenceUnitWaiter(computation1, computation2));
        // A failed translation load fails the agent as a start error instead of ending its message loop.
        return AsyncPrimitives.MakeAsync<Unit>(new TryStartStep(@this, awaited));
      }
    }

    /// <summary>
    /// Awaits fileUpdated.Cycle before AwaitTranslationsStep, so completion comes only after that
    /// cycle computation has finished.
    /// </summary>
    [Serializable]
    internal sealed class SequenceUnitFinisher : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      [DebuggerNonUserCode]
      internal SequenceUnitFinisher(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
      }
    }

    [Serializable]
    internal sealed partial class HandleParseResultStep : FSharpFunc<Activity, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Agent that receives the parsed file.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      /// <summary>
      /// Parsed file carried by the CompilationUnitParseResult message.
      /// </summary>
      public CompilationUnitFile @file;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal HandleParseResultStep(WorkspacePackageCacheModuleAgent @this, CompilationUnitFile @file)
      {
          this.@this = @this;
          this.@file = @file;
      }

      /// <summary>
      /// Records one parse result and, when it is the last counted one, finishes the run.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Activity activity) {
        var compilationUnit = WorkspaceFile.NewCompilationUnitFile(@file);
        // Unless retainFullFiles is set, the stored copy is normalised. The fileUpdated event
        // below still receives the unnormalised compilationUnit.
        var storedFile = @this.options.retainFullFiles ? compilationUnit : WorkspaceFileExtensions.NormalizeWorkspaceFile(compilationUnit);
        @this.files = FSharpList<WorkspaceFile>.Cons(storedFile, @this.files);
        // Continuing the example in AddModuleFileStep: with a total of 4, the module file already
        // counted one and each of the three results adds one. The check below decides whether this
        // result was the last.
        @this.progress = @this.progress.Increment;
        @this.fileUpdated.Trigger(compilationUnit, null);
        // When progress reports completion, this step waits for fileUpdated.Cycle, then for the
        // translations, then marks the agent completed. Otherwise it returns to the loop for the
        // next message.
        if (@this.progress.HasCompleted) {
          var computation1 = @this.fileUpdated.Cycle;
          var computation2 = new AwaitTranslationsStep(@this);
          return AsyncPrimitives.MakeAsync<Unit>(new SequenceUnitFinisher(computation1, computation2));
        }
        else {
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
      }
    }

    [Serializable]
    internal sealed partial class ProcessMessageStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Agent, checked reference and resolution, passed on to the Start handler.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      public FSharpRef<WorkspacePackageCacheModuleAgent> self;
      public ResolvedModule resolution;
      public WorkspacePackageCacheModuleAgentMessage msg;
      /// <summary>
      /// Result of the state check already made in ProcessIncomingMessageStep. It is captured so
      /// the dispatch uses the same decision that was logged and replied to.
      /// </summary>
      public bool canProcessMessage;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ProcessMessageStep(WorkspacePackageCacheModuleAgent @this, FSharpRef<WorkspacePackageCacheModuleAgent> self, ResolvedModule resolution, WorkspacePackageCacheModuleAgentMessage msg, bool canProcessMessage)
      {
          this.@this = @this;
          this.self = self;
          this.resolution = resolution;
          this.msg = msg;
          this.canProcessMessage = canProcessMessage;
      }

      /// <summary>
      /// Dispatches an accepted message by its case.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unit) {
        if (canProcessMessage) {
          if (msg is WorkspacePackageCacheModuleAgentMessage.Stop stop) {
            // Stop and Start each run inside a new activity, which Using disposes when the
            // handling ends; StartActivity returns null when no listener samples the source.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspacePackageCacheAgent.HandleMessage.Stop", ActivityKind.Internal),
              new StopMessageHandler(@this, stop.Item));
          }
          else if (msg is WorkspacePackageCacheModuleAgentMessage.CompilationUnitParseResult parseResult) {
            // Parse results run with a null activity, so no span is opened for each file.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(null,
              new HandleParseResultStep(@this, parseResult.Item));
          }
          else {
            // Any message that is neither Stop nor CompilationUnitParseResult is cast to Start
            // here, so a new message case would throw InvalidCastException at this line.
            var start = (WorkspacePackageCacheModuleAgentMessage.Start)msg;
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspacePackageCacheAgent.HandleMessage.Start", ActivityKind.Internal),
              new StartMessageHandler(@this, self, resolution, start.Item));
          }
        }
        else {
          // Rejected messages were already answered in ProcessIncomingMessageStep, so nothing more
          // happens.
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
      }
    }

    /// <summary>
    /// Ignores the unit result and returns the delayed ProcessMessageStep.
    /// </summary>
    [Serializable]
    internal sealed class ProcessMessageContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation2;

      [DebuggerNonUserCode]
      internal ProcessMessageContinuation(FSharpAsync<Unit> computation2) {
        this.computation2 = computation2;
      }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        return computation2;
      }
    }

    /// <summary>
    /// Runs the reply step for rejected messages, then the dispatch.
    /// </summary>
    [Serializable]
    internal sealed class ProcessMessageBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

      [DebuggerNonUserCode]
      internal ProcessMessageBinder(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
      }
    }

    [Serializable]
    internal sealed partial class ProcessIncomingMessageStep : FSharpFunc<WorkspacePackageCacheModuleAgentMessage, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Agent, checked reference and resolution, passed on to the dispatch for each message.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      public FSharpRef<WorkspacePackageCacheModuleAgent> self;
      public ResolvedModule resolution;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ProcessIncomingMessageStep(WorkspacePackageCacheModuleAgent @this, FSharpRef<WorkspacePackageCacheModuleAgent> self, ResolvedModule resolution)
      {
          this.@this = @this;
          this.self = self;
          this.resolution = resolution;
      }

      /// <summary>
      /// Entry point for each received message.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(WorkspacePackageCacheModuleAgentMessage msg) {
        // Adds a MessageLoop event to the ambient activity, marking each message on the current
        // span.
        OpenTelemetryExtensions.AddEvent(Activity.Current, "MessageLoop");
        // The current state decides whether it accepts this message, and the decision is logged
        // with the message's descriptor.
        bool canProcessMessage = @this.state.CanProcess(msg);
        msg.Descriptor.LogTo(@this.options.logger, @this.agentDescriptor, canProcessMessage);
        FSharpAsync<Unit> computation1;

        if (canProcessMessage) {
          computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        else {
          // A rejected message is answered through ReplyToDroppedMessage before dispatch.
          // ProcessMessageStep then does nothing for it.
          msg.ReplyToDroppedMessage();
          computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        // Delay postpones the dispatch until after the reply step, so the reply for a rejected
        // message comes before anything else.
        var computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ProcessMessageStep(@this, self, resolution, msg, canProcessMessage));
        return AsyncPrimitives.MakeAsync<Unit>(new ProcessMessageBinder(computation1, new ProcessMessageContinuation(computation2)));
      }
    }

    /// <summary>
    /// Passes the received message to ProcessIncomingMessageStep.
    /// </summary>
    [Serializable]
    internal sealed class ReceiveMessageBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<WorkspacePackageCacheModuleAgentMessage> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<WorkspacePackageCacheModuleAgentMessage, FSharpAsync<Unit>> binder;

      [DebuggerNonUserCode]
      internal ReceiveMessageBinder(FSharpAsync<WorkspacePackageCacheModuleAgentMessage> computation, FSharpFunc<WorkspacePackageCacheModuleAgentMessage, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, WorkspacePackageCacheModuleAgentMessage>(ctxt, computation, binder);
      }
    }

    [Serializable]
    internal sealed partial class ReceiveLoopStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Inbox that the loop receives from.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      public FSharpRef<WorkspacePackageCacheModuleAgent> self;
      public ResolvedModule resolution;
      public FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage> inbox;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReceiveLoopStep(WorkspacePackageCacheModuleAgent @this, FSharpRef<WorkspacePackageCacheModuleAgent> self, ResolvedModule resolution, FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage> inbox)
      {
          this.@this = @this;
          this.self = self;
          this.resolution = resolution;
          this.inbox = inbox;
      }

      /// <summary>
      /// One loop iteration.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unit) {
        // Receive with a null timeout waits until a message arrives. The While in
        // RunMessageLoopStep re-checks the state only after the message has been handled.
        var computation1 = inbox.Receive(null);
        return AsyncPrimitives.MakeAsync<Unit>(new ReceiveMessageBinder(computation1, new ProcessIncomingMessageStep(@this, self, resolution)));
      }
    }

    [Serializable]
    internal sealed partial class LogExitedStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Agent whose exit is logged.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal LogExitedStep(WorkspacePackageCacheModuleAgent @this)
      {
          this.@this = @this;
      }

      /// <summary>
      /// Runs after the While loop ends because the state became Error or Completed. It is not
      /// reached if the loop is cancelled or throws.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unit) {
        @this.options.logger.Debug<string>("{agent:l} exited", @this.agentDescriptor);
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Ignores the loop's unit result and returns the delayed LogExitedStep.
    /// </summary>
    [Serializable]
    internal sealed class UnitContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation2;

      [DebuggerNonUserCode]
      internal UnitContinuation(FSharpAsync<Unit> computation2) {
        this.computation2 = computation2;
      }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        return computation2;
      }
    }

    /// <summary>
    /// Runs the receive loop, then LogExitedStep.
    /// </summary>
    [Serializable]
    internal sealed class SequenceUnitRunner2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

      [DebuggerNonUserCode]
      internal SequenceUnitRunner2(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
      }
    }

    [Serializable]
    internal sealed partial class RunMessageLoopStep : FSharpFunc<IDisposable, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Inbox and shared fields passed to each loop iteration.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      public FSharpRef<WorkspacePackageCacheModuleAgent> self;
      public ResolvedModule resolution;
      public FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage> inbox;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal RunMessageLoopStep(WorkspacePackageCacheModuleAgent @this, FSharpRef<WorkspacePackageCacheModuleAgent> self, ResolvedModule resolution, FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage> inbox)
      {
          this.@this = @this;
          this.self = self;
          this.resolution = resolution;
          this.inbox = inbox;
      }

      /// <summary>
      /// cancelHandler is the OnCancel registration. It belongs to the Using in
      /// DisposeMessageLoopStep, not to this step.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(IDisposable cancelHandler) {
        // The While checks RunningStateCondition before each iteration and builds a fresh
        // ReceiveLoopStep for each one through Delay.
        var computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.While(new RunningStateCondition(@this),
          ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ReceiveLoopStep(@this, self, resolution, inbox)));
        var computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new LogExitedStep(@this));
        return AsyncPrimitives.MakeAsync<Unit>(new SequenceUnitRunner2(computation1, new UnitContinuation(computation2)));
      }
    }

    [Serializable]
    internal sealed partial class DisposeMessageLoopStep : FSharpFunc<IDisposable, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Fields passed through to RunMessageLoopStep.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      public FSharpRef<WorkspacePackageCacheModuleAgent> self;
      public ResolvedModule resolution;
      public FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage> inbox;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DisposeMessageLoopStep(WorkspacePackageCacheModuleAgent @this, FSharpRef<WorkspacePackageCacheModuleAgent> self, ResolvedModule resolution, FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage> inbox)
      {
          this.@this = @this;
          this.self = self;
          this.resolution = resolution;
          this.inbox = inbox;
      }

      /// <summary>
      /// Keeps the OnCancel registration for the whole loop and disposes it when the loop ends,
      /// whether normally or by exception.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(IDisposable cancelHandler) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>(cancelHandler, new RunMessageLoopStep(@this, self, resolution, inbox));
      }
    }

    /// <summary>
    /// Obtains the OnCancel registration and passes it to DisposeMessageLoopStep.
    /// </summary>
    [Serializable]
    internal sealed class DisposableBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<IDisposable> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<IDisposable, FSharpAsync<Unit>> binder;

      [DebuggerNonUserCode]
      internal DisposableBinder(FSharpAsync<IDisposable> computation, FSharpFunc<IDisposable, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, IDisposable>(ctxt, computation, binder);
      }
    }

    [Serializable]
    internal sealed partial class RunWithCancellationStep : FSharpFunc<IDisposable, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Fields passed through to the message loop.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      public FSharpRef<WorkspacePackageCacheModuleAgent> self;
      public ResolvedModule resolution;
      public FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage> inbox;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal RunWithCancellationStep(WorkspacePackageCacheModuleAgent @this, FSharpRef<WorkspacePackageCacheModuleAgent> self, ResolvedModule resolution, FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage> inbox)
      {
          this.@this = @this;
          this.self = self;
          this.resolution = resolution;
          this.inbox = inbox;
      }

      /// <summary>
      /// errorSubscription is the Error event subscription that the Using in SubscribeErrorsStep
      /// already owns; this step only adds the cancellation logger.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(IDisposable errorSubscription) {
        // OnCancel registers CancelLogger for the running computation's cancellation token and
        // returns a registration whose disposal removes it.
        var computation1 = FSharpAsync.OnCancel(new CancelLogger(@this));
        var computation2 = new DisposeMessageLoopStep(@this, self, resolution, inbox);
        return AsyncPrimitives.MakeAsync<Unit>(new DisposableBinder(computation1, computation2));
      }
    }

    [Serializable]
    internal sealed partial class SubscribeErrorsStep : FSharpFunc<Activity, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Fields passed through to the cancellation and loop steps.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      public FSharpRef<WorkspacePackageCacheModuleAgent> self;
      public ResolvedModule resolution;
      public FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage> inbox;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SubscribeErrorsStep(WorkspacePackageCacheModuleAgent @this, FSharpRef<WorkspacePackageCacheModuleAgent> self, ResolvedModule resolution, FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage> inbox)
      {
          this.@this = @this;
          this.self = self;
          this.resolution = resolution;
          this.inbox = inbox;
      }

      /// <summary>
      /// Sets up the mailbox body's error reporting before the loop starts.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Activity mailboxProcessorActivity) {
        // Tags the mailbox activity with the module's id, publisher, name and version.
        OpenTelemetryExtensions.SetTagValue(mailboxProcessorActivity, "module.id", @this.options.package.Module.moduleId);
        OpenTelemetryExtensions.SetTagValue(mailboxProcessorActivity, "module.publisher", @this.options.package.Module.modulePublisher);
        OpenTelemetryExtensions.SetTagValue(mailboxProcessorActivity, "module.name", @this.options.package.Module.moduleName);
        OpenTelemetryExtensions.SetTagValue(mailboxProcessorActivity, "module.version", @this.options.package.Module.moduleVersion);
        // Builds an event over the mailbox Error event from the add, remove and delegate-factory
        // functions and subscribes CriticalErrorLogger to it. Using disposes the subscription,
        // which detaches the handler, when the rest of the mailbox body finishes.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>(
          CommonExtensions.SubscribeToObservable<Exception>(
            Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<FSharpHandler<Exception>, Exception>(
              new ErrorHandlerSubscriber(inbox),
              new ErrorHandlerUnsubscriber(inbox),
              ErrorHandlerFactory.Default),
            new CriticalErrorLogger(@this, resolution, mailboxProcessorActivity)),
          new RunWithCancellationStep(@this, self, resolution, inbox));
      }
    }

    [Serializable]
    internal sealed partial class StartMailboxStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Inbox and shared fields passed to SubscribeErrorsStep.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      public FSharpRef<WorkspacePackageCacheModuleAgent> self;
      public ResolvedModule resolution;
      public FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage> inbox;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal StartMailboxStep(WorkspacePackageCacheModuleAgent @this, FSharpRef<WorkspacePackageCacheModuleAgent> self, ResolvedModule resolution, FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage> inbox)
      {
          this.@this = @this;
          this.self = self;
          this.resolution = resolution;
          this.inbox = inbox;
      }

      /// <summary>
      /// Opens the outer scope of the mailbox body with a null Activity resource, then continues in
      /// SubscribeErrorsStep.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unit) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(null, new SubscribeErrorsStep(@this, self, resolution, inbox));
      }
    }

    [Serializable]
    internal sealed partial class MailboxStartFactory : FSharpFunc<FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage>, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Agent, checked reference and resolved module, shared by every step built below.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspacePackageCacheModuleAgent @this;
      public FSharpRef<WorkspacePackageCacheModuleAgent> self;
      public ResolvedModule resolution;

      [DebuggerNonUserCode]
      internal MailboxStartFactory(WorkspacePackageCacheModuleAgent @this, FSharpRef<WorkspacePackageCacheModuleAgent> self, ResolvedModule resolution) {
        this.@this = @this;
        this.self = self;
        this.resolution = resolution;
      }

      /// <summary>
      /// Mailbox body factory. Given the inbox, it returns the delayed workflow, so nothing runs
      /// until the mailbox starts it.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage> inbox) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new StartMailboxStep(@this, self, resolution, inbox));
      }
    }

    /// <summary>
    /// Wraps the reply channel created by PostAndAsyncReplyResult in a Stop message; used by
    /// StopMailboxIfRunningStep.
    /// </summary>
    [Serializable]
    internal sealed class StopMessageFactory : FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>, WorkspacePackageCacheModuleAgentMessage>
    {
      [DebuggerNonUserCode]
      internal StopMessageFactory() { }

      public override WorkspacePackageCacheModuleAgentMessage Invoke(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item) {
        return WorkspacePackageCacheModuleAgentMessage.NewStop(Item);
      }

      /// <summary>
      /// Holds no state, so one shared instance is enough.
      /// </summary>
      internal static readonly StopMessageFactory Default = new StopMessageFactory();
    }

    /// <summary>
    /// Completes immediately with unit. ZeroStep2 wraps it as the continuation after the disposal
    /// Stop.
    /// </summary>
    [Serializable]
    internal sealed class SuccessReturn2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerNonUserCode]
      internal SuccessReturn2() { }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncActivation<Unit>.Success(ctxt, null);
      }

      internal static readonly SuccessReturn2 Default = new SuccessReturn2();
    }

    /// <summary>
    /// No-op continuation after the ignored Stop reply during disposal.
    /// </summary>
    [Serializable]
    internal sealed class ZeroStep2 : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerNonUserCode]
      internal ZeroStep2() { }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        return AsyncPrimitives.MakeAsync<Unit>(SuccessReturn2.Default);
      }

      internal static readonly ZeroStep2 Default = new ZeroStep2();
    }

    /// <summary>
    /// Runs the ignored Stop request, then ZeroStep2.
    /// </summary>
    [Serializable]
    internal sealed class SequenceUnitBinder2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      [DebuggerNonUserCode]
      internal SequenceUnitBinder2(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Agent being disposed.
    /// </summary>
    [Serializable]
    internal sealed class StopMailboxIfRunningStep : FSharpFunc<FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage>, FSharpAsync<Unit>>
    {
      public WorkspacePackageCacheModuleAgent Owner;

      [DebuggerNonUserCode]
      internal StopMailboxIfRunningStep(WorkspacePackageCacheModuleAgent owner) {
        this.Owner = owner;
      }

      /// <summary>
      /// Sends a Stop only while the loop can still receive it; in Error or Completed the loop has
      /// already ended.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage> mailbox) {
        switch (Owner.state.Tag)
        {
          case WorkspacePackageCacheModuleAgentState.Tags.Error:
          case WorkspacePackageCacheModuleAgentState.Tags.Completed:
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();

          default:
            // Passes a 5-second timeout to PostAndAsyncReplyResult, and Ignore discards the
            // reply's value.
            var computation = FSharpAsync.Ignore<Unit>(MailboxProcessorExtensions.PostAndAsyncReplyResult<WorkspacePackageCacheModuleAgentMessage, Unit>(Owner.agent, StopMessageFactory.Default, FSharpOption<TimeSpan>.Some(TimeSpan.FromSeconds(5))));
            return AsyncPrimitives.MakeAsync<Unit>(new SequenceUnitBinder2(computation, ZeroStep2.Default));
        }
      }
    }

    /// <summary>
    /// Agent whose mailbox is stopped and disposed.
    /// </summary>
    [Serializable]
    internal sealed class UseMailboxStep : FSharpFunc<Activity, FSharpAsync<Unit>>
    {
      public WorkspacePackageCacheModuleAgent Owner;

      [DebuggerNonUserCode]
      internal UseMailboxStep(WorkspacePackageCacheModuleAgent owner) {
        this.Owner = owner;
      }

      /// <summary>
      /// Using takes the mailbox itself as the resource, so it is disposed after the conditional
      /// Stop completes.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Activity activity) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage>, Unit>(Owner.agent, new StopMailboxIfRunningStep(Owner));
      }
    }

    /// <summary>
    /// Agent to dispose.
    /// </summary>
    [Serializable]
    internal sealed class DisposeAgentStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public WorkspacePackageCacheModuleAgent Owner;

      [DebuggerNonUserCode]
      internal DisposeAgentStep(WorkspacePackageCacheModuleAgent owner) {
        this.Owner = owner;
      }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        // The dispose work runs only when disposed.TrySet returns true; otherwise the call returns
        // at once without opening a span or sending a Stop.
        if (Owner.disposed.TrySet()) {
          // The Dispose span covers both the Stop and the mailbox disposal.
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspacePackageCacheModuleAgent.Dispose", ActivityKind.Internal), new UseMailboxStep(Owner));
        }
        else {
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
      }
    }

    /// <summary>
    /// Wraps the reply channel created by PostAndAsyncReplyResult in a Start message; used by
    /// StartIfInitialStep.
    /// </summary>
    [Serializable]
    internal sealed class StartMessageFactory : FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>, WorkspacePackageCacheModuleAgentMessage>
    {
      [DebuggerNonUserCode]
      internal StartMessageFactory() { }

      public override WorkspacePackageCacheModuleAgentMessage Invoke(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item) {
        return WorkspacePackageCacheModuleAgentMessage.NewStart(Item);
      }

      internal static readonly StartMessageFactory Default = new StartMessageFactory();
    }

    /// <summary>
    /// Completes immediately with unit. ZeroStep3 wraps it as the continuation after the Start
    /// reply.
    /// </summary>
    [Serializable]
    internal sealed class SuccessReturn3 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerNonUserCode]
      internal SuccessReturn3() { }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncActivation<Unit>.Success(ctxt, null);
      }

      internal static readonly SuccessReturn3 Default = new SuccessReturn3();
    }

    /// <summary>
    /// No-op continuation after the Start reply.
    /// </summary>
    [Serializable]
    internal sealed class ZeroStep3 : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerNonUserCode]
      internal ZeroStep3() { }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        return AsyncPrimitives.MakeAsync<Unit>(SuccessReturn3.Default);
      }

      internal static readonly ZeroStep3 Default = new ZeroStep3();
    }

    /// <summary>
    /// Awaits the Start reply, then ZeroStep3.
    /// </summary>
    [Serializable]
    internal sealed class SequenceUnitBinder3 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      [DebuggerNonUserCode]
      internal SequenceUnitBinder3(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Agent to start.
    /// </summary>
    [Serializable]
    internal sealed class StartIfInitialStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public WorkspacePackageCacheModuleAgent Owner;

      [DebuggerNonUserCode]
      internal StartIfInitialStep(WorkspacePackageCacheModuleAgent owner) {
        this.Owner = owner;
      }

      /// <summary>
      /// A Start is posted only from the Initial state, so later calls do nothing.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unit) {
        if (Owner.state.Equals(WorkspacePackageCacheModuleAgentState.Initial, LanguagePrimitives.GenericEqualityComparer)) {
          // No timeout is given. Because CheckManifestStep replies Ok before scanning, this await
          // returns once the start is accepted, not once loading has finished.
          var computation = MailboxProcessorExtensions.PostAndAsyncReplyResult<WorkspacePackageCacheModuleAgentMessage, Unit>(Owner.agent, StartMessageFactory.Default, null);
          return AsyncPrimitives.MakeAsync<Unit>(new SequenceUnitBinder3(computation, ZeroStep3.Default));
        }
        else {
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
      }
    }

    /// <summary>
    /// Awaits the Started report, then StartIfInitialStep.
    /// </summary>
    [Serializable]
    internal sealed class SequenceUnitBinder4 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      [DebuggerNonUserCode]
      internal SequenceUnitBinder4(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Agent whose start is reported and requested.
    /// </summary>
    [Serializable]
    internal sealed class StartAgentEventsStep : FSharpFunc<Activity, FSharpAsync<Unit>>
    {
      public WorkspacePackageCacheModuleAgent Owner;

      [DebuggerNonUserCode]
      internal StartAgentEventsStep(WorkspacePackageCacheModuleAgent owner) {
        this.Owner = owner;
      }

      /// <summary>
      /// Reports the Started operation first and posts the Start only after that report completes.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Activity activity) {
        var computation = Owner.options.reportOperation.Invoke(Operation<PrismEvent>.NewStarted(PrismEvent.WorkspacePackageCacheModuleAgent));
        var binder = new StartIfInitialStep(Owner);
        return AsyncPrimitives.MakeAsync<Unit>(new SequenceUnitBinder4(computation, binder));
      }
    }

    /// <summary>
    /// Agent to start.
    /// </summary>
    [Serializable]
    internal sealed class StartAgentStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public WorkspacePackageCacheModuleAgent Owner;

      [DebuggerNonUserCode]
      internal StartAgentStep(WorkspacePackageCacheModuleAgent owner) {
        this.Owner = owner;
      }

      /// <summary>
      /// The Start span covers both the report and the posted Start.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unit) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspacePackageCacheAgent.Start", ActivityKind.Internal), new StartAgentEventsStep(Owner));
      }
    }

    /// <summary>
    /// Builds the Stop message for StopAgentStep from the reply channel.
    /// </summary>
    [Serializable]
    internal sealed class StopMessageFactory2 : FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>, WorkspacePackageCacheModuleAgentMessage>
    {
      [DebuggerNonUserCode]
      internal StopMessageFactory2() { }

      public override WorkspacePackageCacheModuleAgentMessage Invoke(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item) {
        return WorkspacePackageCacheModuleAgentMessage.NewStop(Item);
      }

      internal static readonly StopMessageFactory2 Default = new StopMessageFactory2();
    }

    /// <summary>
    /// Completes immediately with unit. ZeroStep4 wraps it as the continuation after the Stop
    /// reply.
    /// </summary>
    [Serializable]
    internal sealed class SuccessReturn4 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerNonUserCode]
      internal SuccessReturn4() { }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncActivation<Unit>.Success(ctxt, null);
      }

      internal static readonly SuccessReturn4 Default = new SuccessReturn4();
    }

    /// <summary>
    /// No-op continuation after the Stop reply.
    /// </summary>
    [Serializable]
    internal sealed class ZeroStep4 : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerNonUserCode]
      internal ZeroStep4() { }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        return AsyncPrimitives.MakeAsync<Unit>(SuccessReturn4.Default);
      }

      internal static readonly ZeroStep4 Default = new ZeroStep4();
    }

    /// <summary>
    /// Awaits the Stop reply, then ZeroStep4.
    /// </summary>
    [Serializable]
    internal sealed class SequenceUnitBinder5 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      [DebuggerNonUserCode]
      internal SequenceUnitBinder5(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Completes immediately with unit. ZeroStep5 wraps it as the continuation after the Stopped
    /// report.
    /// </summary>
    [Serializable]
    internal sealed class SuccessReturn5 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerNonUserCode]
      internal SuccessReturn5() { }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncActivation<Unit>.Success(ctxt, null);
      }

      internal static readonly SuccessReturn5 Default = new SuccessReturn5();
    }

    /// <summary>
    /// No-op continuation after the Stopped report.
    /// </summary>
    [Serializable]
    internal sealed class ZeroStep5 : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerNonUserCode]
      internal ZeroStep5() { }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        return AsyncPrimitives.MakeAsync<Unit>(SuccessReturn5.Default);
      }

      internal static readonly ZeroStep5 Default = new ZeroStep5();
    }

    /// <summary>
    /// Awaits the Stopped report, then ZeroStep5.
    /// </summary>
    [Serializable]
    internal sealed class SequenceUnitBinder6 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      [DebuggerNonUserCode]
      internal SequenceUnitBinder6(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Agent whose stop is reported.
    /// </summary>
    [Serializable]
    internal sealed class NotifyStoppedStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public WorkspacePackageCacheModuleAgent Owner;

      [DebuggerNonUserCode]
      internal NotifyStoppedStep(WorkspacePackageCacheModuleAgent owner) {
        this.Owner = owner;
      }

      /// <summary>
      /// Reports the Stopped operation through the same reportOperation callback used for Started.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unit) {
        var computation1 = Owner.options.reportOperation.Invoke(Operation<PrismEvent>.NewStopped(PrismEvent.WorkspacePackageCacheModuleAgent));
        return AsyncPrimitives.MakeAsync<Unit>(new SequenceUnitBinder6(computation1, ZeroStep5.Default));
      }
    }

    /// <summary>
    /// Ignores the unit result and returns the delayed NotifyStoppedStep.
    /// </summary>
    [Serializable]
    internal sealed class UnitContinuation2 : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation2;

      [DebuggerNonUserCode]
      internal UnitContinuation2(FSharpAsync<Unit> computation2) {
        this.computation2 = computation2;
      }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        return computation2;
      }
    }

    /// <summary>
    /// Runs the optional Stop, then NotifyStoppedStep.
    /// </summary>
    [Serializable]
    internal sealed class SequenceUnitRunner3 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

      [DebuggerNonUserCode]
      internal SequenceUnitRunner3(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
      }
    }

    /// <summary>
    /// Agent to stop.
    /// </summary>
    [Serializable]
    internal sealed class StopAgentStep : FSharpFunc<Activity, FSharpAsync<Unit>>
    {
      public WorkspacePackageCacheModuleAgent Owner;

      [DebuggerNonUserCode]
      internal StopAgentStep(WorkspacePackageCacheModuleAgent owner) {
        this.Owner = owner;
      }

      /// <summary>
      /// While the agent is running, this step posts Stop and awaits the reply with no timeout; in
      /// Error or Completed it skips straight to reporting. Stopped is reported in both cases,
      /// after any Stop has been handled.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Activity activity) {
        FSharpAsync<Unit> computation;

        switch (Owner.state.Tag)
        {
          case WorkspacePackageCacheModuleAgentState.Tags.Error:
          case WorkspacePackageCacheModuleAgentState.Tags.Completed:
            computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            break;

          default:
            var computation1 = MailboxProcessorExtensions.PostAndAsyncReplyResult<WorkspacePackageCacheModuleAgentMessage, Unit>(Owner.agent, StopMessageFactory2.Default, null);
            computation = AsyncPrimitives.MakeAsync<Unit>(new SequenceUnitBinder5(computation1, ZeroStep4.Default));
            break;
        }

        var computation11 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new NotifyStoppedStep(Owner));
        var computation21 = new UnitContinuation2(computation11);
        return AsyncPrimitives.MakeAsync<Unit>(new SequenceUnitRunner3(computation, computation21));
      }
    }

    /// <summary>
    /// Agent to stop.
    /// </summary>
    [Serializable]
    internal sealed class StopAgentActivityStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public WorkspacePackageCacheModuleAgent Owner;

      [DebuggerNonUserCode]
      internal StopAgentActivityStep(WorkspacePackageCacheModuleAgent owner) {
        this.Owner = owner;
      }

      /// <summary>
      /// The Stop span covers both the posted Stop and the Stopped report.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unit) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspacePackageCacheAgent.Stop", ActivityKind.Internal),
          new StopAgentStep(Owner));
      }
    }
  }
}
