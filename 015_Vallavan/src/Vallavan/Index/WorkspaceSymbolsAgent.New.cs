/*
 * Exposes the workspace symbols agent through IWorkspaceSymbolsAgent and IProcessAgent around an
 * F# mailbox. The file-event methods only post messages to the mailbox and return at once. Start,
 * stop and dispose are delayed F# async computations built from handler objects. The stage, count,
 * progress and completion members read the agent's fields directly.
 */
using System;
using System.Threading.Tasks;

using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Index;

[System.Serializable, global::Microsoft.FSharp.Core.Sealed, global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
public sealed partial class WorkspaceSymbolsAgent : global::System.IDisposable, global::Vallavan.Index.IWorkspaceSymbolsAgent, global::Vallavan.Workspace.IProcessAgent<global::Vallavan.Basis.DisposableReference<global::Vallavan.Index.WorkspaceSymbolIndex>>
{
    internal global::Vallavan.Index.WorkspaceSymbolsAgentOptions Options;

    internal static int lastId;

    internal string agentDescriptor;

    internal global::Vallavan.Basis.AtomicBool disposed;

    /// <summary>
    /// Its Task is what Completion returns, so awaiting callers see whatever result or failure gets
    /// set on this source.
    /// </summary>
    internal global::Vallavan.Basis.SafeTaskCompletionSource<global::Vallavan.Basis.DisposableReference<WorkspaceSymbolIndex>> completion;

    internal global::Vallavan.Index.WorkspaceSymbolsAgentState state;

    internal global::Vallavan.Basis.ProgressIndex progress;

    internal int objectCount;

    /// <summary>
    /// Mailbox that receives every file-event message posted below. It handles them one at a time,
    /// in the order they were posted.
    /// </summary>
    internal global::Microsoft.FSharp.Control.FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceSymbolsAgentMessage>
        agent;

    internal static int InstanceCount;

    /// <summary>
    /// Returns the new agent typed as the interface, so callers reach it only through the interface
    /// members.
    /// </summary>
    public static global::Vallavan.Index.IWorkspaceSymbolsAgent New(WorkspaceSymbolsAgentOptions options)
    {
        return new WorkspaceSymbolsAgent(options);
    }

    /// <summary>
    /// Blocks the calling thread until the DisposeOnceHandler computation finishes. The null
    /// options mean no timeout and no explicit cancellation token.
    /// </summary>
    void global::System.IDisposable.Dispose()
    {
        var a =
            global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.Unit>(
                new GraphTraversal.WorkspaceSymbolsAgentHandlers.DisposeOnceHandler(this));
        global::Microsoft.FSharp.Control.FSharpAsync.RunSynchronously(a, null, null);
    }

    string global::Vallavan.Workspace.IProcessAgent<global::Vallavan.Basis.DisposableReference<WorkspaceSymbolIndex>>.Descriptor
    {
        get { return agentDescriptor; }
    }

    global::System.Threading.Tasks.Task<global::Vallavan.Basis.DisposableReference<WorkspaceSymbolIndex>>
        global::Vallavan.Workspace.IProcessAgent<global::Vallavan.Basis.DisposableReference<WorkspaceSymbolIndex>>.Completion
    {
        get { return completion.Task; }
    }

    global::Vallavan.Basis.ProgressIndex global::Vallavan.Workspace.IProcessAgent<
            global::Vallavan.Basis.DisposableReference<global::Vallavan.Index.WorkspaceSymbolIndex>>.Progress
    {
        get { return progress; }
    }

    /// <summary>
    /// Delay defers the handler until the returned async is run, so calling StartAsync by itself
    /// starts nothing. StopAsync behaves the same way.
    /// </summary>
    global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>
        global::Vallavan.Workspace.IProcessAgent<global::Vallavan.Basis.DisposableReference<WorkspaceSymbolIndex>>.
        StartAsync()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new GraphTraversal.WorkspaceSymbolsAgentHandlers.StartUsingHandler(this));
    }

    global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>
        global::Vallavan.Workspace.IProcessAgent<global::Vallavan.Basis.DisposableReference<WorkspaceSymbolIndex>>.
        StopAsync()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new GraphTraversal.WorkspaceSymbolsAgentHandlers.StopActivityHandler(this));
    }

    int global::Vallavan.Index.IWorkspaceSymbolsAgent.ObjectCount
    {
        get { return objectCount; }
    }

    global::Vallavan.Index.WorkspaceSymbolsAgentStage
        global::Vallavan.Index.IWorkspaceSymbolsAgent.Stage
    {
        get
        {
            // Reads state once into a local, so the tag check and the Resolve cast use the same
            // object.
            var a = state;

            // Maps the internal tag to the public stage: 1 gives Indexing, 2 gives Resolve
            // carrying the state's item, 3 gives Completed, and 0 or any other tag gives Initial.
            switch (a.Tag)
            {
                case 1:
                    return WorkspaceSymbolsAgentStage.Indexing;

                case 2:
                    var b = (WorkspaceSymbolsAgentState.Resolve)a;
                    return WorkspaceSymbolsAgentStage.NewResolve(b.item);

                case 3:
                    return WorkspaceSymbolsAgentStage.Completed;

                default:
                    return WorkspaceSymbolsAgentStage.Initial;
            }
        }
    }

    /// <summary>
    /// Post returns immediately. The total is handled later on the mailbox, after any messages
    /// posted before it.
    /// </summary>
    void global::Vallavan.Index.IWorkspaceSymbolsAgent.HandleFileTotal(uint total)
    {
        agent.Post(WorkspaceSymbolsAgentMessage.NewHandleFileTotal(total));
    }

    void global::Vallavan.Index.IWorkspaceSymbolsAgent.HandleFileUpdated(WorkspaceFile file)
    {
        agent.Post(WorkspaceSymbolsAgentMessage.NewHandleFileUpdated(file));
    }

    void global::Vallavan.Index.IWorkspaceSymbolsAgent.HandleFileUpdatesCompleted()
    {
        agent.Post(WorkspaceSymbolsAgentMessage.HandleFileUpdatesCompleted);
    }
}
