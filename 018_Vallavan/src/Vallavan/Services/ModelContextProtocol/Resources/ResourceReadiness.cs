/*
 * Decides whether an MCP resource can be served and, when it cannot, produces the JSON reply
 * explaining why. tryNotReadyJson returns None while a workspace snapshot exists. Otherwise it
 * picks a message from the provider's availability: loading, failed, or any other state, which is
 * reported as still finalising. Each reply names the status resource URI to poll.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.ModelContextProtocol.Tools;
using Vallavan.Syntax;

namespace Vallavan.Services.ModelContextProtocol.Resources;

[RequireQualifiedAccess]
public static class ResourceReadiness
{
    public static FSharpOption<string> tryNotReadyJson(string resourceLabel, IMcpWorkspaceProvider workspaceProvider)
    {
        const string workspaceSymbolsStatusUri = "mcp://workspace/symbols/status";

        // The Active status is rendered by the same JSON serializer and stripped of its quotes.
        // The message therefore shows exactly the text the serializer writes for that value.
        string activeWireTag =
            System.Text.Json.JsonSerializer.Serialize(
                McpData.ReadinessStatus.Active
            ).Trim('"');

        // A present snapshot wins over availability. null here is the F# None value, so no
        // not-ready reply is produced.
        if (workspaceProvider.TrySnapshot is not null)
        {
            return null;
        }

        switch (workspaceProvider.Availability)
        {
            case WorkspaceAvailability.Loading loading:
            {
                return FSharpOption<string>.Some(ResourceSerializer.toJson<ResourceNotReadyInfo>(
                    new ResourceNotReadyInfo(
                        McpData.ReadinessStatus.Loading,
                        resourceLabel +
                        " is not yet available — the workspace is being parsed and indexed (" +
                        loading._message +
                        "). Poll '" + workspaceSymbolsStatusUri +
                        "' and retry once status is '" + activeWireTag + "'.",
                        workspaceSymbolsStatusUri,
                        FSharpOption<string>.None)));
            }
            // Only this branch carries a detail, the load error from the Failed case. Its message
            // points to the reload tool instead of polling.
            case WorkspaceAvailability.Failed failed:
            {
                return FSharpOption<string>.Some(ResourceSerializer.toJson<ResourceNotReadyInfo>(
                    new ResourceNotReadyInfo(
                        McpData.ReadinessStatus.Failed,
                        resourceLabel +
                        " cannot be served: the initial workspace load failed. Call '" +
                        "reload_workspace" +
                        "' to retry.",
                        workspaceSymbolsStatusUri,
                        FSharpOption<string>.Some(failed._error))));
            }
            // Any other availability without a snapshot is still reported with Loading status,
            // described as the index finalising.
            default:
            {
                return FSharpOption<string>.Some(ResourceSerializer.toJson<ResourceNotReadyInfo>(
                    new ResourceNotReadyInfo(
                        McpData.ReadinessStatus.Loading,
                        resourceLabel +
                        " is not yet available — the workspace symbol index is finalising. Poll '" +
                        workspaceSymbolsStatusUri +
                        "' and retry.",
                        workspaceSymbolsStatusUri,
                        FSharpOption<string>.None)));
            }
        }
    }
}
