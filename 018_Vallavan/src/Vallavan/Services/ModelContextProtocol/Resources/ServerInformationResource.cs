/*
 * Serves server identity as a JSON MCP resource. Each read builds a ServerInformation from
 * hard-coded names, the assembly version, the build stamp and the workspace provider's snapshot
 * time, then serializes it with ResourceSerializer.
 */
using System;
using Microsoft.FSharp.Core;
using ModelContextProtocol.Server;
using Vallavan.Basis;
using Vallavan.Basis.Build;
using Vallavan.Services.ModelContextProtocol.Tools;

namespace Vallavan.Services.ModelContextProtocol.Resources;

[Serializable]
[McpServerResourceType]
public sealed class ServerInformationResource
{
    internal IMcpWorkspaceProvider workspaceProvider;

    public ServerInformationResource(IMcpWorkspaceProvider workspaceProvider) => this.workspaceProvider = workspaceProvider;

    [McpServerResource(UriTemplate = "mcp://server/information", Name = "server_information", Title = "Server Information", MimeType = "application/json", IconSource = "data:image/svg+xml;base64,PHN2ZyB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHdpZHRoPSI2NCIgaGVpZ2h0PSI2NCIgdmlld0JveD0iMCAwIDY0IDY0Ij48Y2lyY2xlIGN4PSIzMiIgY3k9IjMyIiByPSIzMCIgZmlsbD0iIzAwNzhENCIvPjxyZWN0IHg9IjMwIiB5PSIyOCIgd2lkdGg9IjQiIGhlaWdodD0iMTgiIGZpbGw9IiNmZmZmZmYiLz48Y2lyY2xlIGN4PSIzMiIgY3k9IjIwIiByPSIzIiBmaWxsPSIjZmZmZmZmIi8+PC9zdmc+")]
    [System.ComponentModel.Description("Server identity and version: company, product, version, git SHA, wire schema version, publisher hash, build timestamp, and workspace snapshot timestamp. Use this to confirm which build is answering.")]
    public string GetServerInfo()
    {
        // Without a provider, the timestamp falls back to DateTime.MinValue, which is 0001-01-01,
        // the value the payload documents for no loaded snapshot.
        DateTime snapshotTimestamp =
            workspaceProvider == null
                ? DateTime.MinValue
                : workspaceProvider.SnapshotTimestamp;

        // Version and serverVersion share one expression, and string interpolation turns a null
        // assembly version into an empty string rather than throwing; schemaVersion is fixed at 1.
        return ResourceSerializer.toJson<ServerInformation>(new ServerInformation(
            "Vallavan",
            "Prism for C/AL" + " MCP Server",
            $"{typeof(PrismEnv).Assembly.GetName().Version}",
            $"{typeof(PrismEnv).Assembly.GetName().Version}",
            ServerInformationMetadata.getGitSha(),
            1,
            PrismEnv.PublisherHash,
            BuildInfo.BuildDateTimeUtc,
            snapshotTimestamp));
    }
}
