/*
 * Module agent for a package file found in the workspace. The constructor sets empty state and
 * starts a mailbox whose loop reaches the agent through a self reference filled after creation.
 * Most interface members only read fields; CompilationUnitParseResult posts a message to the
 * mailbox instead of acting at once. Once package is set, the file scope switches from the
 * provider and path in the options to those of the cached package.
 */
using System;
using System.Collections.Immutable;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using PackageCacheAsync;
using Vallavan.Basis;
using Vallavan.FileSystem;

namespace Vallavan.Workspace
{
    /// <summary>
    /// Module agent of a package file found in the workspace: it adds the package to the package
    /// cache, waits for the commit, then lists the package's files from the cache.
    /// </summary>
    [Serializable]
    public sealed partial class WorkspacePackageModuleAgent : IWorkspaceModuleAgent, IProcessAgent<Unit>, IWorkspaceFileScope, IDisposable
    {
        internal WorkspacePackageModuleAgentOptions options;

        internal Guid moduleId;

        internal string agentDescriptor;

        internal AtomicBool disposed;

        internal SafeTaskCompletionSource<Unit> completion;

        /// <summary>
        /// Only the mailbox loop is meant to change this; the constructor sets it to Initial.
        /// </summary>
        internal WorkspacePackageModuleAgentState state;

        /// <summary>The workspace files collected, newest first.</summary>
        internal FSharpList<WorkspaceFile> files;

        /// <summary>
        /// Empty until translations are loaded; exposed as is through TranslationFileMetadata.
        /// </summary>
        internal ImmutableArray<TranslationFileMetadata> translations;

        internal Task translationsTask;

        /// <summary>
        /// Its Task is what FileTally returns, so callers wait until the count is set.
        /// </summary>
        internal SafeTaskCompletionSource<uint> fileTally;

        internal ProgressIndex progress;

        internal EventAgent<WorkspaceFile> fileUpdated;

        /// <summary>The package cache module agent, once the package was added to the cache.</summary>
        internal FSharpOption<IPackageCacheModuleAgent> package;

        internal FSharpMailboxProcessor<WorkspacePackageModuleAgentMessage> agent;

        public WorkspacePackageModuleAgent(WorkspacePackageModuleAgentOptions options)
        {
            // Null until filled just before the mailbox starts.
            FSharpRef<WorkspacePackageModuleAgent> self = new FSharpRef<WorkspacePackageModuleAgent>(null);
            this.options = options;
            // The status must carry a resolution, since Item is read without a check.
            ResolvedModule resolution = options.status.resolution.Item;
            moduleId = resolution.module.Id;
            agentDescriptor = $"WorkspacePackageModuleAgent[{resolution.module.Name} {resolution.version}]";
            disposed = new AtomicBool();
            completion = new SafeTaskCompletionSource<Unit>();
            state = WorkspacePackageModuleAgentState.Initial;
            files = FSharpList<WorkspaceFile>.Empty;
            translations = ImmutableArray<TranslationFileMetadata>.Empty;
            translationsTask = Task.CompletedTask;
            fileTally = new SafeTaskCompletionSource<uint>();
            progress = new ProgressIndex(0u, FSharpValueOption<uint>.ValueNone);
            fileUpdated = new EventAgent<WorkspaceFile>(new EventAgentOptions(agentDescriptor + ".FileUpdated", options.logger));
            package = null;
            // The loop body gets the agent, the self reference and the resolution.
            agent = new FSharpMailboxProcessor<WorkspacePackageModuleAgentMessage>(new AgentAsyncHelpers.MailboxBody(this, self, resolution), null);
            self.contents = this;
            agent.Start();
        }

        /// <summary>
        /// Returns the agent typed as the interface, for callers that expect a factory of module
        /// agents.
        /// </summary>
        public static IWorkspaceModuleAgent New(WorkspacePackageModuleAgentOptions options) =>
            new WorkspacePackageModuleAgent(options);

        /// <summary>The file provider of the package's folder in the package cache.</summary>
        internal IFileProvider getPackageCacheModuleFileProvider() =>
            package.Value.FileProvider;

        /// <summary>
        /// Blocks the calling thread until the DisposeOnce workflow ends.
        /// </summary>
        void IDisposable.Dispose() =>
            FSharpAsync.RunSynchronously(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new AgentAsyncHelpers.DisposeOnce { @this = this }), null, null);

        /// <summary>
        /// Before the package is in the cache, the options' provider and scope path are used;
        /// afterwards the cached package's provider and local path.
        /// </summary>
        IFileProvider IWorkspaceFileScope.FileProvider =>
            package != null ? package.Value.FileProvider : options.fileProvider;

        FilePath IWorkspaceFileScope.Path =>
            package != null ? package.Value.LocalPath : options.scopePath;

        /// <summary>
        /// files is kept newest first so each addition is a cons; reversing gives oldest first, so
        /// a, b, c added in turn are stored as c, b, a and returned as a, b, c.
        /// </summary>
        FSharpList<WorkspaceFile> IWorkspaceFileScope.Files =>
            ListModule.Reverse(files);

        IEventAgent<WorkspaceFile> IWorkspaceFileScope.FileUpdated => fileUpdated;

        Task<uint> IWorkspaceFileScope.FileTally => fileTally.Task;

        string IProcessAgent<Unit>.Descriptor => agentDescriptor;

        Task<Unit> IProcessAgent<Unit>.Completion => completion.Task;

        ProgressIndex IProcessAgent<Unit>.Progress => progress;

        /// <summary>
        /// Delayed: nothing starts until the returned async runs; StopAsync works the same way.
        /// </summary>
        FSharpAsync<Unit> IProcessAgent<Unit>.StartAsync() =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new AgentAsyncHelpers.StartAgentScope(this));

        FSharpAsync<Unit> IProcessAgent<Unit>.StopAsync() =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new AgentAsyncHelpers.StopScope(this));

        Guid IWorkspaceModuleAgent.Id => moduleId;

        RequiredModuleStatus IWorkspaceModuleAgent.Module => options.status;

        FSharpOption<IPackageCacheModuleAgent> IWorkspaceModuleAgent.Cache => package;

        ImmutableArray<TranslationFileMetadata> IWorkspaceModuleAgent.TranslationFileMetadata => translations;

        /// <summary>
        /// Post queues the file and returns at once; the loop handles it in order with the other
        /// messages, not on the caller's thread.
        /// </summary>
        void IWorkspaceModuleAgent.CompilationUnitParseResult(CompilationUnitFile file) =>
            agent.Post(WorkspacePackageModuleAgentMessage.NewCompilationUnitParseResult(file));
    }
}
