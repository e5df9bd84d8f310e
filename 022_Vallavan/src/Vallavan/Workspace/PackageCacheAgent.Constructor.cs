/*
 * Builds a PackageCacheAgent in its Initial state, with no package agents and a mailbox that is
 * created here but not started.
 */
using System.Collections.Immutable;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using PackageCacheAsync;
using Vallavan.Basis;
using Vallavan.FileSystem;

namespace Vallavan.Workspace;

public sealed partial class PackageCacheAgent
{
    /// <summary>
    /// The mailbox is built here and started by StartAsync, after the cache has subscribed to
    /// workspace events.
    /// </summary>
    internal PackageCacheAgent(PackageCacheAgentOptions options)
    {
        // The mailbox body needs the agent before the constructor ends, so it gets this ref cell,
        // which starts empty and is filled once the other fields are set.
        FSharpRef<PackageCacheAgent> self = new FSharpRef<PackageCacheAgent>(null);
        Options = options;
        agentDescriptor = "PackageCacheAgent";
        disposed = new AtomicBool();
        onEvent = new EventAgent<PackageCacheAgentEvent>(new EventAgentOptions(agentDescriptor + ".OnEvent", options.Logger));
        state = PackageCacheAgentState.Initial;
        packageAgentsByFilePath = ImmutableDictionary.Create<FilePath, IPackageCacheModuleAgent>();
        // Creating an FSharpMailboxProcessor does not start it, so no message can reach the body
        // while self is still empty.
        agent = new FSharpMailboxProcessor<PackageCacheAgentMessage>(new PackageCacheWorkflows.AgentInboxBody(this, self), null);
        self.contents = this;
        InitStage = 1;
    }
}
