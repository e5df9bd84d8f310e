/*
 * Sets up a workspace agent. Every collection starts empty, the event agents and completion
 * sources are created, and the mailbox is built and started last, so its loop runs only after
 * every field is set. MailboxBody is the loop the mailbox runs: each Invoke creates a new map of
 * module agents keyed by path. It hands that map, together with a delayed workflow that stops
 * dependent modules, to the event subscription step, so both share one map.
 */
namespace Vallavan.Workspace
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Threading.Tasks;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using PackageCacheAsync;
    using Vallavan.Basis;
    using Vallavan.FileSystem;
    using Vallavan.Syntax;

    public sealed partial class WorkspaceAgent
    {
        /// <summary>
        /// The mailbox runs at once; module agents are created when the agent is started.
        /// </summary>
        public WorkspaceAgent(WorkspaceAgentOptions options)
        {
            this.options = options;
            // Prefix for the event agent names, giving for example
            // "WorkspaceAgent[<address>].FileUpdated".
            agentDescriptor = $"WorkspaceAgent[{options.fileSource.Address}]";
            disposed = new AtomicBool();
            fileProvider = new CompositeFileProvider(FileNameFilter.Accept, options.fileSource.Address);
            parser = new CompilationUnitParserAgent(options.unitParser, options.logSink);
            fileUpdated = new EventAgent<WorkspaceFile>(new EventAgentOptions(agentDescriptor + ".FileUpdated", options.logSink));
            scanningCompletion = new SafeTaskCompletionSource<Unit>();
            // RunContinuationsAsynchronously keeps code that awaits this task from running inline
            // on the thread that completes it.
            completion = new TaskCompletionSource<Unit>(TaskCreationOptions.RunContinuationsAsynchronously);
            newModule = new EventAgent<IWorkspaceModuleAgent>(new EventAgentOptions(agentDescriptor + ".NewModule", options.logSink));
            // Built once and shared: objectCompilationUnitMap keys use this comparer.
            qualifiedObjectRefEqComparer = new QualifiedObjectReferenceEqualityComparer(ObjectReferenceEqualityComparer.Instance);
            state = WorkspaceAgentState.Initial;
            modules = FSharpList<IWorkspaceModuleAgent>.Empty;
            files = FSharpList<WorkspaceFile>.Empty;
            moduleMap = ImmutableDictionary<Guid, IWorkspaceModuleAgent>.Empty;
            moduleDefinitionMap = ImmutableDictionary<Guid, ModuleDefinitionFile>.Empty;
            // Paths are matched with the file source's comparison, the same one MailboxBody uses
            // for its module map, so a path matches the same way in both.
            fileMap = ImmutableDictionary.Create<FilePath, WorkspaceFile>(new FilePathEqualityComparer(options.fileSource.Comparison));
            objectCompilationUnitMap = ImmutableDictionary.Create<QualifiedObjectReference, CompilationUnitFile>(qualifiedObjectRefEqComparer);
            fileTalliesCompleted = 0;
            fileTallyAggregate = 0u;
            fileTally = new SafeTaskCompletionSource<uint>();
            // Zero progress and no known total yet; aggregateProgress starts as this same value.
            progress = new ProgressIndex(0u, FSharpValueOption<uint>.ValueNone);
            aggregateProgress = progress;
            agent = new FSharpMailboxProcessor<WorkspaceAgentMessage>(new MailboxBody(this), null);
            // Start runs at once, so the mailbox must be the last field assigned.
            agent.Start();
        }

        /// <summary>The mailbox loop: module agents are keyed by scope path, with the workspace's path comparison.</summary>
        [Serializable]
        internal sealed class MailboxBody : FSharpFunc<FSharpMailboxProcessor<WorkspaceAgentMessage>, FSharpAsync<Unit>>
        {
            internal readonly WorkspaceAgent owner;

            internal MailboxBody(WorkspaceAgent owner) => this.owner = owner;

            public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<WorkspaceAgentMessage> inbox)
            {
                var moduleAgents = new Dictionary<FilePath, IWorkspaceModuleAgent>(new FilePathEqualityComparer(owner.options.fileSource.Comparison));
                // Delay keeps stopDependentModules from running until it is awaited; it reads the
                // same moduleAgents dictionary that the subscription step fills.
                FSharpAsync<Unit> stopDependentModules = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
                    new WorkspaceAgentWorkflows2.StopDependentModulesStart { @this = owner, moduleAgents = moduleAgents });
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
                    new WorkspaceAgentWorkflows2.EventSubscriptionStep { @this = owner, inbox = inbox, moduleAgents = moduleAgents, stopDependentModules = stopDependentModules });
            }
        }
    }
}
