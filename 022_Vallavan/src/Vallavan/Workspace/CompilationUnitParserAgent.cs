using System;

namespace Vallavan.Workspace;

public sealed partial class CompilationUnitParserAgent
{
    /// <summary>Queues the request on the agent's mailbox; it returns without waiting.</summary>
    void ICompilationUnitParserAgent.Parse(CompilationUnitParseRequest request)
    {
        agent.Post(CompilationUnitParserAgentMessage.NewParse(request));
    }

    /// <summary>
    /// Cancels the dataflow pipeline and the mailbox loop; only the first call does anything.
    /// </summary>
    void IDisposable.Dispose()
    {
        if (!disposed.TrySet())
            return;
        cancellation.Cancel();
        bufferBlock.Complete();
        agent.Dispose();
        cancellation.Dispose();
    }
}
