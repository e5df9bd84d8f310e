/*
 * Models one package module being cached and a parser agent that moves compilation-unit parse
 * requests through a buffer, a loader and a parser. PackageCacheModuleAgent keeps its options,
 * work state, progress and commit in mutable fields, and its interface members read those fields.
 * Each of its asynchronous operations wraps a step object in a delayed F# async, so nothing runs
 * until the caller starts that async. canProcess checks each message against the current state's
 * tag. CompilationUnitParseMessage pairs a request with a state value whose type shifts from unit
 * to a load result to a parsed file as it passes the dataflow blocks, and the agent reports the
 * depth of each queue.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Vallavan;
using Vallavan.Basis;
using Vallavan.Workspace;
using Vallavan.FileSystem;
using Vallavan.Syntax;


namespace Vallavan.Workspace
{
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [Serializable]
  [Sealed]
  public sealed partial class PackageCacheModuleAgent : 
    IPackageCacheModuleAgent, 
    IProcessAgent<PackageCommit>, 
    IDisposable
  {
    /// <summary>
    /// Source of the file name, local path, file provider and module that the interface getters
    /// return unchanged.
    /// </summary>
    internal InitialPackageCacheModuleState options;
    internal string agentDescriptor;
    internal AtomicBool disposed;
    /// <summary>
    /// Its Task is what Completion hands out, so callers awaiting Completion wait for whatever
    /// later sets this source.
    /// </summary>
    internal SafeTaskCompletionSource<PackageCommit> completion;
    internal EventAgent<PackageCacheModuleAgentState> onWorkStateChanged;
    /// <summary>
    /// Its Tag drives canProcess: tags 0 and 1 admit extra messages, and tags 3 and 4 refuse every
    /// message except Start and _ProcessDirectory, whose own rules never admit them there.
    /// </summary>
    internal PackageCacheModuleAgentState state;
    internal ProgressIndex packageExtractionProgress;
    /// <summary>
    /// ValueNone means no symbol-partition progress exists yet, and Progress then reports
    /// extraction progress alone.
    /// </summary>
    internal FSharpValueOption<ProgressIndex> symbolPartitionProgress;
    /// <summary>
    /// Null (None) until a commit is stored, and exposed as is through Commit.
    /// </summary>
    internal FSharpOption<PackageCommit> commit;
    internal FSharpMailboxProcessor<PackageCacheModuleAgentMessage> agent;
    /// <summary>
    /// Returns the interface type, so callers reach the agent only through IPackageCacheModuleAgent
    /// members.
    /// </summary>
    public static IPackageCacheModuleAgent New(
      InitialPackageCacheModuleState options)
    {
      return (IPackageCacheModuleAgent) new PackageCacheModuleAgent(options);
    }

    /// <summary>
    /// Blocks the calling thread until the dispose step completes; the two null options mean no
    /// timeout and the default cancellation token.
    /// </summary>
    void IDisposable.Dispose() => FSharpAsync.RunSynchronously<Microsoft.FSharp.Core.Unit>(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>((FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>>) new PackageCacheAsync.PackageCacheAgentSteps.DisposeHandler { @this = this }), (FSharpOption<int>) null, (FSharpOption<System.Threading.CancellationToken>) null);

    string IProcessAgent<PackageCommit>.Descriptor => this.agentDescriptor;

    System.Threading.Tasks.Task<PackageCommit> IProcessAgent<PackageCommit>.Completion => this.completion.Task;

    ProgressIndex IProcessAgent<PackageCommit>.Progress
    {
      get
      {
        // Overall progress is extraction progress alone when no partition progress is present,
        // otherwise extraction progress combined with partition progress through Add.
        FSharpValueOption<ProgressIndex> valueOption = this.symbolPartitionProgress;
        if (valueOption.IsNone)
          return this.packageExtractionProgress;
        ProgressIndex progressIndex = valueOption.Value;
        return this.packageExtractionProgress.Add(progressIndex);
      }
    }

    /// <summary>
    /// Delay builds the async without running the step; the start step runs only when the returned
    /// async is executed.
    /// </summary>
    FSharpAsync<Microsoft.FSharp.Core.Unit> IProcessAgent<PackageCommit>.StartAsync() => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>((FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>>) new PackageCacheAsync.PackageCacheAgentSteps.StartActivityStarter(this));

    /// <summary>
    /// Like StartAsync, the stop step is deferred until the returned async runs.
    /// </summary>
    FSharpAsync<Microsoft.FSharp.Core.Unit> IProcessAgent<PackageCommit>.StopAsync() => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>((FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>>) new PackageCacheAsync.PackageCacheAgentSteps.StopActivityStarter(this));

    FSharpOption<PackageCommit> IPackageCacheModuleAgent.Commit => this.commit;

    FileName IPackageCacheModuleAgent.FileName => this.options.FileName;

    FilePath IPackageCacheModuleAgent.LocalPath => this.options.LocalPath;

    IFileProvider IPackageCacheModuleAgent.FileProvider => this.options.FileProvider;

    ModuleDefinition IPackageCacheModuleAgent.Module => this.options.Module;

    IEventAgent<PackageCacheModuleAgentState> IPackageCacheModuleAgent.WorkStateChanged => (IEventAgent<PackageCacheModuleAgentState>) this.onWorkStateChanged;

    PackageCacheModuleAgentState IPackageCacheModuleAgent.WorkState => this.state;

    ProgressIndex IPackageCacheModuleAgent.PackageExtractionProgress => this.packageExtractionProgress;

    FSharpValueOption<ProgressIndex> IPackageCacheModuleAgent.SymbolPartitionProgress => this.symbolPartitionProgress;

    /// <summary>
    /// Message gate by state tag: Start only in tag 0, _ProcessDirectory in tag 0 or 1, and any
    /// other message in every tag but 3 and 4. In tag 2, for example, Start and _ProcessDirectory
    /// are refused while other messages pass.
    /// </summary>
    internal bool canProcess(PackageCacheModuleAgentMessage msg)
    {
      PackageCacheModuleAgentState cacheModuleAgentState = this.state;
      PackageCacheModuleAgentMessage moduleAgentMessage = msg;
      switch (moduleAgentMessage)
      {
        case PackageCacheModuleAgentMessage.Start _:
          return cacheModuleAgentState.Tag == 0;
        case PackageCacheModuleAgentMessage._ProcessDirectory _:
          return cacheModuleAgentState.Tag == 0 || cacheModuleAgentState.Tag == 1;
        default:
          return this.state.Tag != 3 && this.state.Tag != 4;
      }
    }

    /// <summary>
    /// Deferred async that hands the agent and the proposed new state to a step object; nothing
    /// changes until it runs.
    /// </summary>
    internal FSharpAsync<Microsoft.FSharp.Core.Unit> updateWorkStateAsync(
      PackageCacheModuleAgentState newState)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>((FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>>) new PackageCacheAsync.PackageCacheAgentSteps.StateEqualityGuard(this, newState));
    }

    /// <summary>
    /// Deferred async that passes the caching status to a progress step bound to this agent.
    /// </summary>
    internal FSharpAsync<Microsoft.FSharp.Core.Unit> handlePackageProgressAsync(
      PackageCachingStatus status)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>((FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>>) new PackageCacheAsync.PackageCacheAgentSteps.PackageProgressHandler(this, status));
    }

    /// <summary>
    /// Deferred async that gives the package accessor and the mailbox to the worker step, so that
    /// step has both the package and the inbox.
    /// </summary>
    internal FSharpAsync<Microsoft.FSharp.Core.Unit> processPackageAsync(
      IFileAccessor packageAccessor,
      FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>((FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>>) new PackageCacheAsync.PackageCacheAgentSteps.ProcessPackageWorker(this, packageAccessor, inbox));
    }
  }
  /// <summary>
  /// Single-case union whose only case wraps one parse request; Tag is therefore always 0.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
  [RequireQualifiedAccess]
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  internal sealed class CompilationUnitParserAgentMessage
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly CompilationUnitParseRequest item;

    /// <summary>
    /// Factory for the Parse case; it does nothing beyond calling the constructor.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    internal static CompilationUnitParserAgentMessage NewParse(
      CompilationUnitParseRequest item)
    {
      return new CompilationUnitParserAgentMessage(item);
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof (CompilationUnitParserAgentMessage))]
    [DebuggerNonUserCode]
    internal CompilationUnitParserAgentMessage(CompilationUnitParseRequest item)
    {
      this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    internal CompilationUnitParseRequest Item => this.item;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    internal int Tag => 0;

    /// <summary>
    /// Used by the DebuggerDisplay attribute to show the message in debugger windows through F#
    /// structured formatting.
    /// </summary>
    [DebuggerNonUserCode]
    [SpecialName]
    internal object __DebugDisplay() => (object) ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CompilationUnitParserAgentMessage, string>>((PrintfFormat<FSharpFunc<CompilationUnitParserAgentMessage, string>, Microsoft.FSharp.Core.Unit, string, string>) new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<CompilationUnitParserAgentMessage, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Formats with %+A, the same F# structured printing the debugger display uses.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CompilationUnitParserAgentMessage, string>>((PrintfFormat<FSharpFunc<CompilationUnitParserAgentMessage, string>, Microsoft.FSharp.Core.Unit, string, string>) new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<CompilationUnitParserAgentMessage, string>, Microsoft.FSharp.Core.Unit, string, string, CompilationUnitParserAgentMessage>("%+A")).Invoke(this);

    /// <summary>
    /// Labels every message of this type as the external command "Parse", whatever request it
    /// carries.
    /// </summary>
    internal AgentMessageDescriptor Descriptor => AgentMessageDescriptor.ExternalCommand("Parse");
  }
  /// <summary>
  /// Record pairing a request with a per-stage value; TState is unit in the buffer, a
  /// success-or-exception load result after loading, and a parsed file after parsing.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
  [Serializable]
  internal sealed class CompilationUnitParseMessage<TState>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal TState stateValue;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal CompilationUnitParseRequest requestValue;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    internal TState State => stateValue;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    internal CompilationUnitParseRequest Request => requestValue;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof (CompilationUnitParseMessage<>))]
    internal CompilationUnitParseMessage(
      TState state,
      CompilationUnitParseRequest request)
    {
      stateValue = state;
      requestValue = request;
    }

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CompilationUnitParseMessage<TState>, string>>((PrintfFormat<FSharpFunc<CompilationUnitParseMessage<TState>, string>, Microsoft.FSharp.Core.Unit, string, string>) new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<CompilationUnitParseMessage<TState>, string>, Microsoft.FSharp.Core.Unit, string, string, CompilationUnitParseMessage<TState>>("%+A")).Invoke(this);
  }
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [Serializable]
  [Sealed]
  public sealed partial class CompilationUnitParserAgent : 
    ICompilationUnitParserAgent,
    IDisposable
  {
    /// <summary>
    /// Turns a loaded source file, the active preprocessor symbols and the compiler directives into
    /// a parsed compilation unit.
    /// </summary>
    internal FSharpFunc<Tuple<SourceFileInfo, FSharpSet<PreprocessorSymbol>, FSharpList<CompilerDirective>>, CompilationUnitFile> parser;
    internal Serilog.ILogger logger;
    /// <summary>
    /// Static, so one value is shared by every parser agent instance.
    /// </summary>
    internal static int agentId;
    internal AtomicBool disposed;
    internal CancellationTokenSource cancellation;
    internal int updateCount;
    /// <summary>
    /// inCount and outCount are read together by Throughput; nothing shown here changes them.
    /// </summary>
    internal int inCount;
    internal int outCount;
    /// <summary>
    /// First stage: parse messages wait here, carrying a unit state, before loading.
    /// </summary>
    internal System.Threading.Tasks.Dataflow.BufferBlock<CompilationUnitParseMessage<Microsoft.FSharp.Core.Unit>> bufferBlock;
    /// <summary>
    /// Loading either yields source file info or captures the exception in an F# Result, so a
    /// failed load still reaches the parser stage as a value.
    /// </summary>
    internal System.Threading.Tasks.Dataflow.TransformBlock<CompilationUnitParseMessage<Microsoft.FSharp.Core.Unit>, CompilationUnitParseMessage<FSharpResult<SourceFileInfo, System.Exception>>> loaderBlock;
    /// <summary>
    /// Final stage: turns load results into parsed compilation units paired with their requests.
    /// </summary>
    internal System.Threading.Tasks.Dataflow.TransformBlock<CompilationUnitParseMessage<FSharpResult<SourceFileInfo, System.Exception>>, CompilationUnitParseMessage<CompilationUnitFile>> parserBlock;
    internal FSharpMailboxProcessor<CompilationUnitParserAgentMessage> agent;
    internal static int instanceCount;

    /// <summary>
    /// Runs once when the type is first used and sets the helper's shared instance count to zero.
    /// </summary>
    static CompilationUnitParserAgent()
    {
      PackageCacheAsync.ParserAgentHelpers.InstanceCount = 0;
    }

    FSharpFunc<Tuple<SourceFileInfo, FSharpSet<PreprocessorSymbol>, FSharpList<CompilerDirective>>, CompilationUnitFile> ICompilationUnitParserAgent.Parser => this.parser;

    /// <summary>
    /// Builds a new snapshot of the in and out counts on every read, so the two values are read in
    /// sequence.
    /// </summary>
    QueueInfo ICompilationUnitParserAgent.Throughput => new QueueInfo(this.inCount, this.outCount);

    /// <summary>
    /// Number of messages still in the buffer, waiting for the loader to take them.
    /// </summary>
    int ICompilationUnitParserAgent.BufferCount => this.bufferBlock.Count;

    /// <summary>
    /// Input count is messages waiting to load; output count is loaded results not yet taken by the
    /// parser block.
    /// </summary>
    QueueInfo ICompilationUnitParserAgent.LoadQueue => new QueueInfo(this.loaderBlock.InputCount, this.loaderBlock.OutputCount);

    /// <summary>
    /// Input count is load results waiting to parse; output count is parsed messages not yet
    /// consumed downstream.
    /// </summary>
    QueueInfo ICompilationUnitParserAgent.ParseQueue => new QueueInfo(this.parserBlock.InputCount, this.parserBlock.OutputCount);

    int ICompilationUnitParserAgent.UpdateCount => this.updateCount;

    /// <summary>
    /// Checks whether the logger would write Debug-level events, so costly debug output can be
    /// skipped when it would be dropped.
    /// </summary>
    internal bool isDebug() => this.logger.IsEnabled(Serilog.Events.LogEventLevel.Debug);
  }
}
