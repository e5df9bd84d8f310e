using Microsoft.FSharp.Control;
using PackageCacheAsync;
using Vallavan.Basis;

namespace Vallavan.Workspace;

public sealed partial class EventAgent<T>
{
    /// <summary>Starts the agent's mailbox at once, so events can be posted as soon as it exists.</summary>
    public EventAgent(EventAgentOptions options)
    {
        this.options = options;
        disposed = new AtomicBool();
        name = options.name;
        agent = new FSharpMailboxProcessor<EventAgentMessage<T>>(new EventAgentHelpers.AgentBodyFactory<T>(this), null);
        agent.Start();
    }
}
