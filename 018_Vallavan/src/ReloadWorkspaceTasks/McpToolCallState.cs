/*
 * Holds two values that are built once, when the class is first used: the serializer options taken
 * from ToolSerializerCache and a call-tool request filter.
 */
namespace ReloadWorkspaceTasks
{
    /// <summary>Startup holder of the tool-call exception filter: its serializer options and the filter itself.</summary>
    internal static class McpToolCallState
    {
        internal static readonly global::System.Text.Json.JsonSerializerOptions JsonOptions = ToolSerializerCache.SerializerOptions;

        /// <summary>
        /// The delegate is bound a single time to the factory's Invoke, so every tool call that
        /// uses this field goes through that one function.
        /// </summary>
        internal static readonly global::ModelContextProtocol.Server.McpRequestFilter<global::ModelContextProtocol.Protocol.CallToolRequestParams, global::ModelContextProtocol.Protocol.CallToolResult> CallToolFilter =
            new global::ModelContextProtocol.Server.McpRequestFilter<global::ModelContextProtocol.Protocol.CallToolRequestParams, global::ModelContextProtocol.Protocol.CallToolResult>(
                global::Vallavan.Services.ModelContextProtocol.McpExceptionFilter.CallToolFilterFactory.Invoke);
    }
}
