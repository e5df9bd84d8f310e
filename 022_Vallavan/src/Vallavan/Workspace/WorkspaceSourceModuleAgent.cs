/*
 * Exposes one module's files, progress, completion and translation metadata through several
 * interfaces, with the work done by an F# mailbox processor. Parse results enter through
 * CompilationUnitParseResult and are posted to the mailbox only while the state is Initial or
 * Started. Start, stop and dispose run as async workflow steps that receive this instance. Callers
 * wait on the task sources and the file-update event agent instead of reading fields.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using PackageCacheAsync;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Syntax;
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;

namespace Vallavan.Workspace
{
    /// <summary>
    /// Implementation of <see cref="IWorkspaceModuleAgent"/>.
    /// </summary>
    public sealed partial class WorkspaceSourceModuleAgent : IWorkspaceModuleAgent, IProcessAgent<Unit>, IWorkspaceFileScope, IDisposable
    {
        internal WorkspaceSourceModuleAgentOptions options;
        internal Guid _moduleId;
        internal string _agentDescriptor;

        internal AtomicBool _disposed;
        internal SafeTaskCompletionSource<Unit> _completion;
        internal WorkspaceSourceModuleAgentState _state;

        /// <summary>
        /// Held in the reverse of the order that IWorkspaceFileScope.Files reports, so every read
        /// of that property reverses it.
        /// </summary>
        internal FSharpList<WorkspaceFile> _files;
        internal ImmutableArray<TranslationFileMetadata> _translations;
        internal Task _translationsTask;

        internal SafeTaskCompletionSource<uint> _fileTally;
        internal ProgressIndex _progress;
        internal EventAgent<WorkspaceFile> _fileUpdated;

        internal FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> _agent;

        /// <summary>Create new <see cref="IWorkspaceModuleAgent"/> object.</summary>
        public static IWorkspaceModuleAgent New(WorkspaceSourceModuleAgentOptions options) =>
            new WorkspaceSourceModuleAgent(options);

        /// <summary>
        /// Wraps a Task-producing function in a cold F# async: body is not called until the async
        /// runs, and each run calls it again and awaits the new task.
        /// </summary>
        static FSharpAsync<Unit> Delay(Func<Task> body) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ => FSharpAsync.AwaitTask(body())));


        //
        //  Dispose
        //

        /// <summary>
        /// Releases the resources used by current agent.
        /// </summary>
        public void Dispose() =>
            // Only the first call stops the agent and disposes the mailbox (DisposeStep claims the flag).
            FSharpAsync.RunSynchronously(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new WorkspaceAgentWorkflows.DisposeStep { @this = this }), null, null);

        /// <summary>
        /// The explicit implementation forwards to the public Dispose, so both paths go through the
        /// same dispose step and its single-claim flag.
        /// </summary>
        void IDisposable.Dispose() =>
            Dispose();


        //
        //  IWorkspaceFileScope
        //

        IFileProvider IWorkspaceFileScope.FileProvider =>
            options.fileProvider;

        FilePath IWorkspaceFileScope.Path =>
            options.scopePath;

        FSharpList<WorkspaceFile> IWorkspaceFileScope.Files =>
            ListModule.Reverse(_files);

        /// <summary>
        /// Returns the source's task, so awaiters resume only once the count is set elsewhere in
        /// the agent.
        /// </summary>
        Task<uint> IWorkspaceFileScope.FileTally =>
            _fileTally.Task;

        IEventAgent<WorkspaceFile> IWorkspaceFileScope.FileUpdated =>
            _fileUpdated;


        //
        //  IProcessAgent<Unit>
        //

        string IProcessAgent<Unit>.Descriptor =>
            _agentDescriptor;

        Task<Unit> IProcessAgent<Unit>.Completion =>
            _completion.Task;

        ProgressIndex IProcessAgent<Unit>.Progress =>
            _progress;

        /// <summary>
        /// Only the step object is created here; its work starts when the returned async is run,
        /// not when StartAsync is called.
        /// </summary>
        FSharpAsync<Unit> IProcessAgent<Unit>.StartAsync() =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new WorkspaceAgentWorkflows.StartActivityStep(this));

        FSharpAsync<Unit> IProcessAgent<Unit>.StopAsync() =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new WorkspaceAgentWorkflows.StopActivityStep(this));


        //
        //  IWorkspaceModuleAgent
        //

        Guid IWorkspaceModuleAgent.Id =>
            _moduleId;

        RequiredModuleStatus IWorkspaceModuleAgent.Module =>
            options.moduleStatus;

        /// <summary>
        /// null is the runtime representation of FSharpOption None, so this agent reports that it
        /// has no package cache.
        /// </summary>
        FSharpOption<IPackageCacheModuleAgent> IWorkspaceModuleAgent.Cache =>
            null;

        void IWorkspaceModuleAgent.CompilationUnitParseResult(CompilationUnitFile file)
        {
            // Checked on the caller's thread before posting, so parse results that arrive in a
            // terminal state are dropped silently instead of queued; unlike the package-module
            // state's CanProcess, Initial is accepted too.
            var canProcess = _state.IsInitial || _state.IsStarted;
            if (canProcess)
            {
                var msg = WorkspaceSourceModuleAgentMessage.NewCompilationUnitParseResult(file);
                // Post enqueues and returns at once; the mailbox loop handles the message later.
                _agent.Post(msg);
            }
        }

        ImmutableArray<TranslationFileMetadata> IWorkspaceModuleAgent.TranslationFileMetadata =>
            _translations;
    }
}
