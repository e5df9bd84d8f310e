/*
 * Builds a source-folder module agent: its fields start empty, its mailbox gets a loop body
 * holding the agent, a self reference and the module's resolution, and the mailbox starts last so
 * the loop sees every field set.
 */
using System;
using System.Collections.Immutable;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using PackageCacheAsync;
using Vallavan.Basis;

namespace Vallavan.Workspace
{
    public sealed partial class WorkspaceSourceModuleAgent
    {
        /// <summary>
        /// Module agent of a source folder: its mailbox lists and parses the folder's compilation units once started.
        /// </summary>
        public WorkspaceSourceModuleAgent(WorkspaceSourceModuleAgentOptions options)
        {
            // Null until filled just before the mailbox starts.
            FSharpRef<WorkspaceSourceModuleAgent> self = new FSharpRef<WorkspaceSourceModuleAgent>(null);
            this.options = options;
            // The status must carry a resolution, since Item is read without a check; the module
            // id and descriptor come from it.
            ResolvedModule resolution = options.moduleStatus.resolution.Item;
            _moduleId = resolution.module.Id;
            _agentDescriptor = $"WorkspaceSourceModuleAgent[{resolution.module.Name} {resolution.version}]";
            _disposed = new AtomicBool();
            _completion = new SafeTaskCompletionSource<Unit>();
            _state = WorkspaceSourceModuleAgentState.Initial;
            _files = FSharpList<WorkspaceFile>.Empty;
            _translations = ImmutableArray<TranslationFileMetadata>.Empty;
            _translationsTask = Task.CompletedTask;
            _fileTally = new SafeTaskCompletionSource<uint>();
            _progress = new ProgressIndex(0u, FSharpValueOption<uint>.ValueNone);
            _fileUpdated = new EventAgent<WorkspaceFile>(new EventAgentOptions(_agentDescriptor + ".FileUpdated", options.logger));
            _agent = new FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage>(
                new WorkspaceAgentWorkflows.DelayInbox { @this = this, self = self, resolution = resolution }, null);
            // Filled before Start, so the loop never sees an empty reference.
            self.contents = this;
            _agent.Start();
        }
    }
}
