/*
 * Constructors of two package-cache agents. Each sets its state to Initial, empty collections and
 * new completion sources, creates its mailbox with a loop body, and starts the mailbox as the
 * final step. The workspace-facing agent passes its loop a self reference that is filled only
 * after the mailbox exists, so the loop reaches the agent through it.
 */
using System;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using PackageCacheAsync;
using Vallavan.Basis;

namespace Vallavan.Workspace
{
    public sealed partial class WorkspacePackageCacheModuleAgent
    {
        /// <summary>
        /// Module agent of a package already in the package cache; the mailbox starts at once and
        /// waits for the Start message.
        /// </summary>
        public WorkspacePackageCacheModuleAgent(WorkspacePackageCacheModuleAgentOptions options)
        {
            // Holds null until it is filled just before the mailbox starts; the loop factory keeps
            // the reference, not its contents.
            FSharpRef<WorkspacePackageCacheModuleAgent> self = new FSharpRef<WorkspacePackageCacheModuleAgent>(null);
            this.options = options;
            // The module status must already carry a resolution, since Item is read without a
            // check; the module id and the descriptor, such as
            // "WorkspacePackageCacheModuleAgent[<name> <version>]", come from it.
            ResolvedModule resolution = options.ModuleStatus.resolution.Item;
            moduleId = resolution.module.Id;
            agentDescriptor = $"WorkspacePackageCacheModuleAgent[{resolution.module.Name} {resolution.version}]";
            disposed = new AtomicBool();
            completion = new SafeTaskCompletionSource<Unit>();
            state = WorkspacePackageCacheModuleAgentState.Initial;
            files = FSharpList<WorkspaceFile>.Empty;
            translations = ImmutableArray<TranslationFileMetadata>.Empty;
            // A completed task, so awaiting translations before any load finishes at once.
            translationsTask = Task.CompletedTask;
            fileTally = new SafeTaskCompletionSource<uint>();
            progress = new ProgressIndex(0u, FSharpValueOption<uint>.ValueNone);
            // Event names take the descriptor as prefix, which ties log lines to this agent.
            fileUpdated = new EventAgent<WorkspaceFile>(new EventAgentOptions(agentDescriptor + ".FileUpdated", options.ActiveLogger));
            agent = new FSharpMailboxProcessor<WorkspacePackageCacheModuleAgentMessage>(new PackageCacheAgentWorkflows.MailboxStartFactory(this, self, resolution), null);
            // Set before Start, so the loop never sees an empty reference once it runs.
            self.contents = this;
            initCount = 1;
            agent.Start();
        }
    }

    public sealed partial class PackageCacheModuleAgent
    {
        /// <summary>
        /// Agent of one package in the cache: from a package file to extract, or from a folder
        /// already extracted. The mailbox starts at once and waits for the Start message.
        /// </summary>
        public PackageCacheModuleAgent(InitialPackageCacheModuleState options)
        {
            this.options = options;
            agentDescriptor = $"PackageCacheModuleAgent[{options.LocalPath}]";
            disposed = new AtomicBool();
            completion = new SafeTaskCompletionSource<PackageCommit>();
            onWorkStateChanged = new EventAgent<PackageCacheModuleAgentState>(new EventAgentOptions(agentDescriptor + ".WorkStateChanged", options.Logger));
            state = PackageCacheModuleAgentState.Initial;
            packageExtractionProgress = new ProgressIndex(0u, FSharpValueOption<uint>.ValueNone);
            symbolPartitionProgress = FSharpValueOption<ProgressIndex>.ValueNone;
            commit = null;
            agent = new FSharpMailboxProcessor<PackageCacheModuleAgentMessage>(
                new PackageCacheAgentSteps.MailboxDelayStep(this, new CancellationTokenSource()), null);
            // Starting last means the loop sees every field already set.
            agent.Start();
        }
    }
}
