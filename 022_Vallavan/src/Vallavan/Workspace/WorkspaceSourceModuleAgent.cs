using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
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
        /// Wraps a task-returning body in a cold async, so the task is created only when the async
        /// runs, not when it is built.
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
            FSharpAsync.RunSynchronously(Delay(async () =>
            {
                // The dispose flag is claimed once, so repeated or concurrent calls run the
                // shutdown at most one time.
                if (ManagedCondition.OkToDispose(_disposed))
                {
                    // A module already in a terminal state has nothing left to cancel, so disposal
                    // returns without posting a fault.
                    if (_state.IsTerminal)
                        return;

                    var diag = AgentDiagnostic.NewCancellation();
                    // Details are reported only when work had begun, so an agent never started
                    // faults with a bare cancellation.
                    var details = _state.IsInProgress || _state.IsStarted;

                    // Complete agent
                    await Msg.PostFault(true, this, details, diag, _completion, _progress);
                    // The mailbox is disposed only after the fault has been posted and awaited, so
                    // the completion and progress are settled first.
                    _agent?.Dispose();
                }
            }), null, null);

        void IDisposable.Dispose() =>
            Dispose();


        //
        //  IWorkspaceFileScope
        //

        IFileProvider IWorkspaceFileScope.FileProvider =>
            options.fileProvider;

        FilePath IWorkspaceFileScope.Path =>
            options.scopePath;

        /// <summary>
        /// Files are stored newest-first by prepending, so the list is reversed here to give them
        /// in the order they arrived.
        /// </summary>
        FSharpList<WorkspaceFile> IWorkspaceFileScope.Files =>
            ListModule.Reverse(_files);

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

        FSharpAsync<Unit> IProcessAgent<Unit>.StartAsync() =>
            Delay(async () =>
            {
                await Msg.Enqueue(WorkspaceSourceModuleAgentMessage.NewStart(), _agent);
            });

        FSharpAsync<Unit> IProcessAgent<Unit>.StopAsync() =>
            Delay(async () =>
            {
                await Msg.Stop(this, _completion, _progress);
            });


        //
        //  IWorkspaceModuleAgent
        //

        Guid IWorkspaceModuleAgent.Id =>
            _moduleId;

        RequiredModuleStatus IWorkspaceModuleAgent.Module =>
            options.moduleStatus;

        /// <summary>
        /// A source module has no package cache, so this is always None.
        /// </summary>
        FSharpOption<IPackageCacheModuleAgent> IWorkspaceModuleAgent.Cache =>
            null;

        void IWorkspaceModuleAgent.CompilationUnitParseResult(CompilationUnitFile file)
        {
            // Parse results are accepted before start as well as while started; once the state
            // leaves those two they are dropped without being posted.
            var canProcess = _state.IsInitial || _state.IsStarted;
            if (canProcess)
            {
                var msg = WorkspaceSourceModuleAgentMessage.NewCompilationUnitParseResult(file);
                _agent.Post(msg);
            }
        }

        ImmutableArray<TranslationFileMetadata> IWorkspaceModuleAgent.TranslationFileMetadata =>
            _translations;
    }
}
