/*
 * Constructs a symbol index agent. It gives the instance a numbered descriptor, a fresh disposal
 * flag and completion source, the Initial state and an empty progress, and then starts its F#
 * mailbox. Three small handler classes turn the agent's DisposeAsync, Start and Stop into F#
 * functions from unit to async, so F# code can call them as plain functions that ignore their unit
 * argument.
 */
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.Index
{
    public sealed partial class WorkspaceSymbolsAgent
    {
        /// <summary>
        /// The agent starts in the Initial state with its mailbox running; indexing begins with StartAsync.
        /// </summary>
        internal WorkspaceSymbolsAgent(WorkspaceSymbolsAgentOptions options)
        {
            Options = options;
            // Interlocked.Increment on the shared static counter gives every instance its own
            // number, even when agents are built on several threads at once.
            agentDescriptor = $"Index/WorkspaceSymbolsAgent[{Interlocked.Increment(ref lastId)}]";
            disposed = new AtomicBool();
            completion = new SafeTaskCompletionSource<DisposableReference<WorkspaceSymbolIndex>>();
            state = WorkspaceSymbolsAgentState.Initial;
            progress = new ProgressIndex(0u, FSharpValueOption<uint>.ValueNone);
            objectCount = 0;
            // This is started last, after every field is set, because the mailbox body may begin
            // reading those fields as soon as Start launches it.
            agent = FSharpMailboxProcessor<WorkspaceSymbolsAgentMessage>.Start(
                FuncConvert.FromFunc<FSharpMailboxProcessor<WorkspaceSymbolsAgentMessage>, FSharpAsync<Unit>>(inbox => Builder.Combine(Loop(inbox), AnswerLateStops(inbox))), null);
        }
    }
}

namespace GraphTraversal
{
    using Vallavan.Index;

    internal static partial class WorkspaceSymbolsAgentHandlers
    {
        internal sealed class DisposeOnceHandler(WorkspaceSymbolsAgent agent) : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public override FSharpAsync<Unit> Invoke(Unit _) => agent.DisposeAsync();
        }

        internal sealed class StartUsingHandler(WorkspaceSymbolsAgent agent) : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public override FSharpAsync<Unit> Invoke(Unit _) => agent.Start();
        }

        internal sealed class StopActivityHandler(WorkspaceSymbolsAgent agent) : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public override FSharpAsync<Unit> Invoke(Unit _) => agent.Stop();
        }
    }
}
