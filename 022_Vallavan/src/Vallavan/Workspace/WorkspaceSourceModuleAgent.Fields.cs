/*
 * Exposes each underscore-prefixed field of the agent as an internal property, named as the field
 * without the underscore, with a getter and a setter.
 */
using System;
using System.Collections.Immutable;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.Workspace
{
    /// <summary>The agent's state under the names its message-loop closures use.</summary>
    public sealed partial class WorkspaceSourceModuleAgent
    {
        /// <summary>
        /// Each property reads and writes its field directly with no check, so a change through a
        /// property is the same as assigning the field.
        /// </summary>
        internal Guid moduleId { get => _moduleId; set => _moduleId = value; }
        internal string agentDescriptor { get => _agentDescriptor; set => _agentDescriptor = value; }
        internal AtomicBool disposed { get => _disposed; set => _disposed = value; }
        internal SafeTaskCompletionSource<Unit> completion { get => _completion; set => _completion = value; }
        internal WorkspaceSourceModuleAgentState state { get => _state; set => _state = value; }
        internal FSharpList<WorkspaceFile> files { get => _files; set => _files = value; }
        internal ImmutableArray<TranslationFileMetadata> translations { get => _translations; set => _translations = value; }
        internal Task translationsTask { get => _translationsTask; set => _translationsTask = value; }
        internal SafeTaskCompletionSource<uint> fileTally { get => _fileTally; set => _fileTally = value; }
        internal ProgressIndex progress { get => _progress; set => _progress = value; }
        internal EventAgent<WorkspaceFile> fileUpdated { get => _fileUpdated; set => _fileUpdated = value; }
        internal FSharpMailboxProcessor<WorkspaceSourceModuleAgentMessage> agent { get => _agent; set => _agent = value; }
    }
}
