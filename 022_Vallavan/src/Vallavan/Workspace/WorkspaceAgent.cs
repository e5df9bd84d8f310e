/*
 * Defines the settings record for a workspace agent, the agent itself, and the two-case action and
 * result types used when looking up objects. WorkspaceAgentOptions holds the collaborators the
 * agent reads through its options field: the logger, discovery agent and package cache are handed
 * straight back by the agent's IWorkspaceAgent members. WorkspaceAgent fulfils its scope, index
 * and process interfaces by returning its internal fields, so callers see whatever values other
 * code last stored there. Start, stop and dispose each wrap a step object in a delayed async
 * workflow, and disposal blocks the caller until that workflow ends.
 */
namespace Vallavan.Workspace
{
    using System;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Collections;
    using Vallavan.Syntax;
    using Vallavan.Basis;
    using Vallavan.FileSystem;
    using System.IO;
    using Microsoft.FSharp.Core.CompilerServices;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using Serilog;
    using PackageCacheAsync;

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class WorkspaceAgentOptions {

        public IFileProvider FileProvider => fileSource;
        /// <summary>
        /// Parser function from a source file, its active preprocessor symbols and its compiler
        /// directives to a parsed CompilationUnitFile.
        /// </summary>
        public FSharpFunc<Tuple<SourceFileInfo, FSharpSet<PreprocessorSymbol>, FSharpList<CompilerDirective>>, CompilationUnitFile> CompilationUnitParser => unitParser;
        public IPackageCacheAgent PackageCache => packageAgent;
        public IWorkspaceDiscoveryAgent Discovery => discoveryAgent;
        public bool KeepObjectsInMemory => keepInMemory;
        public Synchronicity Loading => loadMode;
        public ILogger Logger => logSink;
        /// <summary>
        /// Called with each Operation&lt;PrismEvent&gt;; the returned async yields only unit, so
        /// the event is handled through side effects.
        /// </summary>
        public FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> Reactor => reactorHandler;

        /// <summary>
        /// Each argument is stored unchanged with no null checks, and the fields stay internal, so
        /// code in this assembly can still reassign them after construction.
        /// </summary>
        public WorkspaceAgentOptions(
            IFileProvider fileProvider,
            FSharpFunc<Tuple<SourceFileInfo, FSharpSet<PreprocessorSymbol>, FSharpList<CompilerDirective>>, CompilationUnitFile> compilationUnitParser,
            IPackageCacheAgent packageCache,
            IWorkspaceDiscoveryAgent discovery,
            bool keepObjectsInMemory,
            Synchronicity loading,
            ILogger logger,
            FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> reactor) {
                this.fileSource = fileProvider;
                this.unitParser = compilationUnitParser;
                this.packageAgent = packageCache;
                this.discoveryAgent = discovery;
                this.keepInMemory = keepObjectsInMemory;
                this.loadMode = loading;
                this.logSink = logger;
                this.reactorHandler = reactor;
            }

        /// <summary>
        /// "%+A" is F# structured formatting, which prints the record with its field names.
        /// </summary>
        public override string ToString() => 
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspaceAgentOptions, string>, Unit, string, string, WorkspaceAgentOptions>("%+A")).Invoke(this);

        internal IFileProvider fileSource;
        internal FSharpFunc<Tuple<SourceFileInfo, FSharpSet<PreprocessorSymbol>, FSharpList<CompilerDirective>>, CompilationUnitFile> unitParser;
        internal IPackageCacheAgent packageAgent;
        internal IWorkspaceDiscoveryAgent discoveryAgent;
        internal bool keepInMemory;
        internal Synchronicity loadMode;
        internal ILogger logSink;
        internal FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> reactorHandler;
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    [Sealed]
    public sealed partial class WorkspaceAgent : IWorkspaceAgent, IProcessAgent<Unit>, IIndexedWorkspaceFileScope, IWorkspaceFileScope, IDisposable {

        /// <summary>
        /// Returns the agent typed as IWorkspaceAgent, so callers reach the other interfaces only
        /// by casting.
        /// </summary>
        public static IWorkspaceAgent New(WorkspaceAgentOptions options) =>
            new WorkspaceAgent(options);

        /// <summary>
        /// Delay defers building the DisposeGuard workflow until it runs; RunSynchronously with
        /// null timeout and cancellation token uses the defaults and blocks until disposal
        /// finishes.
        /// </summary>
        void IDisposable.Dispose() {
            FSharpAsync<Unit> disposal = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new WorkspaceAgentWorkflows2.DisposeGuard(this));
            FSharpAsync.RunSynchronously(disposal, null, null);
        }

        IFileProvider IWorkspaceFileScope.FileProvider => fileProvider;
        /// <summary>
        /// This scope always reports FilePath.Empty as its path.
        /// </summary>
        FilePath IWorkspaceFileScope.Path => FilePath.Empty;
        FSharpList<WorkspaceFile> IWorkspaceFileScope.Files => files;
        IEventAgent<WorkspaceFile> IWorkspaceFileScope.FileUpdated => fileUpdated;
        /// <summary>
        /// Awaiting this task waits until fileTally receives a result.
        /// </summary>
        Task<uint> IWorkspaceFileScope.FileTally => fileTally.Task;
        IEqualityComparer<QualifiedObjectReference> IIndexedWorkspaceFileScope.ObjectReferenceEqualityComparer => qualifiedObjectRefEqComparer;
        /// <summary>
        /// The maps are immutable, so a caller keeps a fixed snapshot; if the field is later
        /// replaced, a reference taken earlier does not see the change.
        /// </summary>
        IImmutableDictionary<FilePath, WorkspaceFile> IIndexedWorkspaceFileScope.WorkspaceFileMap => fileMap;
        IImmutableDictionary<Guid, ModuleDefinitionFile> IIndexedWorkspaceFileScope.ModuleDefinitionMap => moduleDefinitionMap;
        IImmutableDictionary<QualifiedObjectReference, CompilationUnitFile> IIndexedWorkspaceFileScope.ObjectCompilationUnitMap => objectCompilationUnitMap;

        string IProcessAgent<Unit>.Descriptor => agentDescriptor;
        Task<Unit> IProcessAgent<Unit>.Completion => completion.Task;
        /// <summary>
        /// Progress reports aggregateProgress, not the separate progress field.
        /// </summary>
        ProgressIndex IProcessAgent<Unit>.Progress => aggregateProgress;

        /// <summary>
        /// Nothing starts until the caller runs the returned async; each run creates a fresh
        /// StartUsingStep bound to this agent.
        /// </summary>
        FSharpAsync<Unit> IProcessAgent<Unit>.StartAsync() =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new WorkspaceAgentWorkflows2.StartUsingStep(this));

        FSharpAsync<Unit> IProcessAgent<Unit>.StopAsync() =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new WorkspaceAgentWorkflows2.StopUsingStep(this));

        /// <summary>
        /// These read the options fields on each call, so a reassigned options value shows up at
        /// once.
        /// </summary>
        Serilog.ILogger IWorkspaceAgent.Logger => this.options.logSink;
        IWorkspaceDiscoveryAgent IWorkspaceAgent.Discovery => this.options.discoveryAgent;
        IPackageCacheAgent IWorkspaceAgent.PackageCache => this.options.packageAgent;
        ICompilationUnitParserAgent IWorkspaceAgent.Parser => this.parser;
        /// <summary>
        /// Exposes the unit-typed completion source as a plain Task, so callers can await scanning
        /// but get no result value.
        /// </summary>
        Task IWorkspaceAgent.ScanningCompletion => scanningCompletion.Task;
        FSharpList<IWorkspaceModuleAgent> IWorkspaceAgent.Modules => this.modules;
        IImmutableDictionary<Guid, IWorkspaceModuleAgent> IWorkspaceAgent.ModuleMap => this.moduleMap;
        IEventAgent<IWorkspaceModuleAgent> IWorkspaceAgent.OnNewModule => newModule;

        internal string agentDescriptor;
        /// <summary>
        /// Disposal flag kept as an AtomicBool.
        /// </summary>
        internal AtomicBool disposed;
        internal WorkspaceAgentOptions options;
        internal CompositeFileProvider fileProvider;
        internal CompilationUnitParserAgent parser;
        internal EventAgent<WorkspaceFile> fileUpdated;
        internal SafeTaskCompletionSource<Unit> scanningCompletion;
        internal TaskCompletionSource<Unit> completion;
        internal EventAgent<IWorkspaceModuleAgent> newModule;
        internal IEqualityComparer<QualifiedObjectReference> qualifiedObjectRefEqComparer;
        internal WorkspaceAgentState state;
        /// <summary>
        /// The module list and moduleMap hold the same agents in two shapes, one ordered and one
        /// keyed by Guid; any change to the modules must update both.
        /// </summary>
        internal FSharpList<IWorkspaceModuleAgent> modules;
        internal FSharpList<WorkspaceFile> files;
        internal ImmutableDictionary<Guid, IWorkspaceModuleAgent> moduleMap;
        internal ImmutableDictionary<Guid, ModuleDefinitionFile> moduleDefinitionMap;
        internal ImmutableDictionary<FilePath, WorkspaceFile> fileMap;
        internal ImmutableDictionary<QualifiedObjectReference, CompilationUnitFile> objectCompilationUnitMap;
        /// <summary>
        /// A count of finished tallies and a running total kept beside the fileTally source that
        /// FileTally exposes.
        /// </summary>
        internal int fileTalliesCompleted;
        internal uint fileTallyAggregate;
        internal SafeTaskCompletionSource<uint> fileTally;
        internal ProgressIndex progress;
        internal ProgressIndex aggregateProgress;
        /// <summary>
        /// F# mailbox processors take one queued message at a time, so work posted as
        /// WorkspaceAgentMessage values is handled in order.
        /// </summary>
        internal FSharpMailboxProcessor<WorkspaceAgentMessage> agent;
    }

    /// <summary>
    /// Two-case union: Metadata has Tag 0 and Load, which carries a compilation unit and its
    /// preprocessor symbols, has Tag 1.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [RequireQualifiedAccess]
    public abstract class ObjectLookupAction {

        /// <summary>
        /// The internal constructor keeps subclasses inside this assembly, so Metadata and Load are
        /// the only cases.
        /// </summary>
        internal ObjectLookupAction() { }

        /// <summary>
        /// Metadata returns the one shared instance, so every Metadata value is the same object.
        /// </summary>
        public static ObjectLookupAction Metadata => _unique_Metadata;

        public bool IsMetadata =>
            this is ObjectLookupAction._Metadata;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static ObjectLookupAction NewLoad(CompilationUnitInfo item1, FSharpSet<PreprocessorSymbol> item2) =>
            new Load(item1, item2);
        public bool IsLoad =>
            this is ObjectLookupAction.Load;

        /// <summary>
        /// The tag comes from a type test: Load gives 1 and anything else, meaning Metadata, gives
        /// 0.
        /// </summary>
        public int Tag =>
            (this is ObjectLookupAction.Load ? 1 : 0);

        [SpecialName]
        internal object __DebugDisplay() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectLookupAction, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectLookupAction, string>, Unit, string, string, ObjectLookupAction>("%+A")).Invoke(this);

        [Serializable]
        [SpecialName]
        internal sealed class _Metadata : ObjectLookupAction
        {

            internal _Metadata() { }
        }

        [Serializable]
        [SpecialName]
        public class Load : ObjectLookupAction
        {

            internal readonly CompilationUnitInfo item1;
            internal readonly FSharpSet<PreprocessorSymbol> item2;

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public CompilationUnitInfo Item1 => item1;

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            public FSharpSet<PreprocessorSymbol> Item2 => item2;

            internal Load(CompilationUnitInfo item1, FSharpSet<PreprocessorSymbol> item2) : base() {
                this.item1 = item1;
                this.item2 = item2;
            }
        }

        /// <summary>
        /// Created once when the type initializes, and reused by the Metadata property.
        /// </summary>
        internal static readonly ObjectLookupAction _unique_Metadata = new ObjectLookupAction._Metadata();
    }

    /// <summary>
    /// Immutable lookup result that pairs the owning module's Guid with the object's info and, when
    /// available, its source file.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ObjectLookupResult {

        public Guid ModuleId => moduleKey;
        public AlObjectInfo ObjectInfo => objectDetails;
        /// <summary>
        /// ValueNone when no source file is attached to the object; a value option is a struct, so
        /// checking it needs no null test.
        /// </summary>
        public FSharpValueOption<SourceFileInfo> SourceCode => sourceOption;

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectLookupResult, string>, Unit, string, string, ObjectLookupResult>("%+A")).Invoke(this);

        /// <summary>
        /// The three values are stored as given with no validation.
        /// </summary>
        public ObjectLookupResult(Guid moduleId, AlObjectInfo objectInfo, FSharpValueOption<SourceFileInfo> sourceCode) {
            moduleKey = moduleId;
            objectDetails = objectInfo;
            sourceOption = sourceCode;
        }

        internal Guid moduleKey;
        internal AlObjectInfo objectDetails;
        internal FSharpValueOption<SourceFileInfo> sourceOption;
    }
}
