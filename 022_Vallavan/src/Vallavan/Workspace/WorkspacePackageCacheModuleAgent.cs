using System;
using System.Collections;
using System.Collections.Immutable;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using PackageCacheAsync;
using Vallavan.Basis;


namespace Vallavan.Workspace
{
    /// <summary>
    /// A three-case state with one shared instance per case. Equality, ordering and hashing all
    /// look only at _tag, so any two instances with the same tag count as equal, even ones built
    /// directly through the internal constructor.
    /// </summary>
    [Serializable]
    [RequireQualifiedAccess]
    internal sealed class WorkspaceAgentState : IEquatable<WorkspaceAgentState>, IStructuralEquatable, IComparable<WorkspaceAgentState>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Tag values are 0 for Initial, 1 for Started and 2 for Stopped. Nothing here checks the
        /// range, and ToString reports any value other than 0 or 1 as "Stopped".
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// The static accessors hand out these shared instances. That way Initial, Started and
        /// Stopped return the same object each time they are read.
        /// </summary>
        internal static readonly WorkspaceAgentState uniqueInitial = new WorkspaceAgentState(0);

        internal static readonly WorkspaceAgentState uniqueStarted = new WorkspaceAgentState(1);

        internal static readonly WorkspaceAgentState uniqueStopped = new WorkspaceAgentState(2);

        internal WorkspaceAgentState(int tag)
        {
            _tag = tag;
        }

        internal static WorkspaceAgentState Initial => uniqueInitial;

        internal bool IsInitial => Tag == 0;

        internal static WorkspaceAgentState Started => uniqueStarted;

        internal bool IsStarted => Tag == 1;

        internal static WorkspaceAgentState Stopped => uniqueStopped;

        internal bool IsStopped => Tag == 2;

        internal int Tag => _tag;

        public override string ToString()
        {
            // The default branch covers tag 2 and also any out-of-range tag, so every such tag
            // prints as "Stopped".
            switch (_tag)
            {
                case 0:
                    return "Initial";
                case 1:
                    return "Started";
                default:
                    return "Stopped";
            }
        }

        /// <summary>
        /// A null argument sorts below this instance. Otherwise the result is the tag difference:
        /// Stopped (2) against Initial (0) gives 2, and Initial against Started gives -1.
        /// </summary>
        public int CompareTo(WorkspaceAgentState obj)
        {
            if (obj == null)
                return 1;
            return _tag == obj._tag ? 0 : _tag - obj._tag;
        }

        public int CompareTo(object obj)
        {
            // The explicit cast throws InvalidCastException when obj is some other type. A null
            // obj passes through the cast and compares as 1.
            return CompareTo((WorkspaceAgentState)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The comparer argument is ignored. The ordering is the same tag difference as the
            // typed CompareTo.
            var other = (WorkspaceAgentState)obj;
            if (other == null)
                return 1;
            return _tag == other._tag ? 0 : _tag - other._tag;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The hash is the raw tag. States that are equal by tag therefore always share a hash
            // code, whatever comparer is passed in.
            return _tag;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        internal bool Equals(WorkspaceAgentState obj, IEqualityComparer comp)
        {
            if (obj == null)
                return false;
            return _tag == obj._tag;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            var other = obj as WorkspaceAgentState;
            if (other != null)
                return Equals(other, comp);
            return false;
        }

        /// <summary>
        /// True only when the tag is 2. Equality goes by tag, not by reference to the Stopped
        /// singleton.
        /// </summary>
        internal bool IsTerminal => Equals(Stopped, LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Decides whether a message may be handled in this state. Message tag 0 is allowed only in
        /// Initial, and tags 2 to 4 only in Started. Every other message tag, such as 1 or anything
        /// above 4, is allowed in any state except Stopped. For example, in Started a tag-0 message
        /// gives false and a tag-1 message gives true.
        /// </summary>
        internal bool CanProcess(WorkspaceAgentMessage message)
        {
            switch (message.Tag)
            {
                case 0:
                    return IsInitial;
                case 2:
                case 3:
                case 4:
                    return IsStarted;
                default:
                    return !IsTerminal;
            }
        }

        public bool Equals(WorkspaceAgentState obj)
        {
            if (obj == null)
                return false;
            return _tag == obj._tag;
        }

        public sealed override bool Equals(object obj)
        {
            var other = obj as WorkspaceAgentState;
            if (other != null)
                return Equals(other);
            return false;
        }
    }


    [Serializable]
    public sealed partial class WorkspacePackageCacheModuleAgent : IWorkspaceModuleAgent, IProcessAgent<Unit>, IWorkspaceFileScope, IDisposable
    {
        /// <summary>
        /// Source of the file provider, local path, module status and package cache agent that the
        /// interface members return.
        /// </summary>
        internal WorkspacePackageCacheModuleAgentOptions options;

        internal Guid moduleId;

        internal string agentDescriptor;

        internal AtomicBool disposed;

        /// <summary>
        /// Its Task is what IProcessAgent.Completion exposes to callers who wait for the agent to
        /// finish.
        /// </summary>
        internal SafeTaskCompletionSource<Unit> completion;

        /// <summary>
        /// State of a message loop.
        /// </summary>
        internal WorkspacePackageCacheModuleAgentState state;

        /// <summary>
        /// The workspace files collected.
        /// </summary>
        internal FSharpList<WorkspaceFile> files;

        /// <summary>
        /// Handed out unchanged by IWorkspaceModuleAgent.TranslationFileMetadata.
        /// </summary>
        internal ImmutableArray<TranslationFileMetadata> translations;

        internal Task translationsTask;

        /// <summary>
        /// The number of files collected.
        /// </summary>
        internal SafeTaskCompletionSource<uint> fileTally;

        /// <summary>
        /// A progress indicator of the cache reindex operation.
        /// Increments on file path index assignment.
        /// </summary>
        internal ProgressIndex progress;

        /// <summary>
        /// Fires when a file update it being dispatched from this agent.
        /// </summary>
        internal EventAgent<WorkspaceFile> fileUpdated;

        /// <summary>
        /// The public agent interface.
        /// </summary>
        internal FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage> agent;

        /// <summary>
        /// Initialization guard. Every interface member below calls FailInit, which raises an
        /// error, while this count is below 1. That happens before any field is read, so the
        /// members cannot be used before initialization.
        /// </summary>
        internal int initCount;

        /// <summary>
        /// Returns the new agent typed only as IWorkspaceModuleAgent. Callers reach the other
        /// interfaces by casting.
        /// </summary>
        public static IWorkspaceModuleAgent New(WorkspacePackageCacheModuleAgentOptions options)
        {
            return new WorkspacePackageCacheModuleAgent(options);
        }

        /// <summary>
        /// Runs the dispose workflow with RunSynchronously, blocking the calling thread until it
        /// completes. Passing null for the timeout and the cancellation token means the library
        /// defaults are used.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (initCount < 1)
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            FSharpAsync<Unit> stop = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new PackageCacheAgentWorkflows.DisposeAgentStep(this));
            FSharpAsync.RunSynchronously(stop, null, null);
        }

        Vallavan.FileSystem.IFileProvider IWorkspaceFileScope.FileProvider
        {
            get
            {
                if (initCount < 1)
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                return options.PackageCacheModuleAgent.FileProvider;
            }
        }

        Vallavan.FileSystem.FilePath IWorkspaceFileScope.Path
        {
            get
            {
                if (initCount < 1)
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                return options.PackageCacheModuleAgent.LocalPath;
            }
        }

        FSharpList<WorkspaceFile> IWorkspaceFileScope.Files
        {
            get
            {
                if (initCount < 1)
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                // FSharpList is immutable, so callers get a new reversed list and the stored files
                // list stays as it is.
                return ListModule.Reverse(files);
            }
        }

        IEventAgent<WorkspaceFile> IWorkspaceFileScope.FileUpdated
        {
            get
            {
                if (initCount < 1)
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                return fileUpdated;
            }
        }

        Task<uint> IWorkspaceFileScope.FileTally
        {
            get
            {
                if (initCount < 1)
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                // Callers await this task to learn how many files were collected. It only
                // completes once the fileTally source is given a result.
                return fileTally.Task;
            }
        }

        string IProcessAgent<Unit>.Descriptor
        {
            get
            {
                if (initCount < 1)
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                return agentDescriptor;
            }
        }

        Task<Unit> IProcessAgent<Unit>.Completion
        {
            get
            {
                if (initCount < 1)
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                return completion.Task;
            }
        }

        ProgressIndex IProcessAgent<Unit>.Progress
        {
            get
            {
                if (initCount < 1)
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                return progress;
            }
        }

        /// <summary>
        /// Delay wraps the start step without running it. Calling this method only checks the
        /// guard, and the agent starts when the returned async is run.
        /// </summary>
        FSharpAsync<Unit> IProcessAgent<Unit>.StartAsync()
        {
            if (initCount < 1)
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new PackageCacheAgentWorkflows.StartAgentStep(this));
        }

        FSharpAsync<Unit> IProcessAgent<Unit>.StopAsync()
        {
            if (initCount < 1)
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            // Also deferred until the returned async is run. It uses the stop-activity step, which
            // is a separate workflow from the dispose step used by Dispose.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new PackageCacheAgentWorkflows.StopAgentActivityStep(this));
        }

        Guid IWorkspaceModuleAgent.Id
        {
            get
            {
                if (initCount < 1)
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                return moduleId;
            }
        }

        RequiredModuleStatus IWorkspaceModuleAgent.Module
        {
            get
            {
                if (initCount < 1)
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                return options.ModuleStatus;
            }
        }

        FSharpOption<IPackageCacheModuleAgent> IWorkspaceModuleAgent.Cache
        {
            get
            {
                if (initCount < 1)
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                // Always Some, wrapping the cache agent taken from the options. This module never
                // reports the absence of a cache.
                return FSharpOption<IPackageCacheModuleAgent>.Some(options.PackageCacheModuleAgent);
            }
        }

        ImmutableArray<TranslationFileMetadata> IWorkspaceModuleAgent.TranslationFileMetadata
        {
            get
            {
                if (initCount < 1)
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                return translations;
            }
        }

        void IWorkspaceModuleAgent.CompilationUnitParseResult(CompilationUnitFile file)
        {
            if (initCount < 1)
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            // Post queues the parse result on the mailbox and returns at once. Handling happens
            // later on the agent's message loop, and this method does not wait for it.
            agent.Post(WorkspacePackageCacheModuleAgentMessage.NewCompilationUnitParseResult(file));
        }
    }
}
