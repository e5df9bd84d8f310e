using System.Collections.Generic;

namespace Vallavan.Services.ModelContextProtocol;

public static partial class McpTelemetryFilters
{
    /// <summary>
    /// Records one "started" point on the server-events counter, tagged with the event name, when a
    /// transport is up and about to serve.
    /// </summary>
    public static void emitServerStarted()
    {
        serverEvents.Add(1, new KeyValuePair<string, object?>("event", "started"));
    }
}
