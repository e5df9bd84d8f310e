/*
 * Exposes an MCP tool, list_resources, that returns this server's resource directory to clients
 * that cannot read MCP resources themselves. ListResourcesAsync checks the cancellation token,
 * then awaits AxlMcpTools.listResourcesAsync with the same token and returns its Result unchanged.
 * The class holds no fields, so each call depends only on what listResourcesAsync returns.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using ModelContextProtocol.Server;
using Vallavan.Services.ModelContextProtocol.Data;
using static Vallavan.Services.ModelContextProtocol.Data.McpData;

namespace Vallavan.Services.ModelContextProtocol.Tools;

/// <summary>Tool exposing the MCP resource directory: every resource this server offers, with URIs and descriptions, without calling the resources themselves.</summary>
[Serializable]
[McpServerToolType]
public sealed class ListResourcesTool
{
    /// <summary>
    /// ReadOnly, Idempotent and Destructive = false tell clients that a call changes nothing and
    /// that repeated calls give the same listing. OpenWorld = false marks it as working only within
    /// this server. UseStructuredContent sends the Result as structured content. The icon is an
    /// inline data URI, so it needs no separate fetch. The Description is the text a client's model
    /// sees when it chooses tools, which is why it names the resource URIs and points on to
    /// read_resource.
    /// </summary>
    [McpServerTool(
        Name = "list_resources",
        Destructive = false,
        Idempotent = true,
        OpenWorld = false,
        ReadOnly = true,
        UseStructuredContent = true,
        IconSource = "data:image/svg+xml;base64,PHN2ZyB3aWR0aD0iMTYiIGhlaWdodD0iMTYiIHZpZXdCb3g9IjAgMCAxNiAxNiIgZmlsbD0ibm9uZSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIj48cGF0aCBkPSJNMSAzLjI0OTQxQzEgMi41NTkzOCAxLjU1OTE3IDIgMi4yNDg5NSAySDIuNzQ4NTJDMy40MzgzIDIgMy45OTc0NyAyLjU1OTM4IDMuOTk3NDcgMy4yNDk0MVYxMi43NDVDMy45OTc0NyAxMy40MzUgMy40MzgzIDEzLjk5NDQgMi43NDg1MiAxMy45OTQ0SDIuMjQ4OTVDMS41NTkxNyAxMy45OTQ0IDEgMTMuNDM1IDEgMTIuNzQ1VjMuMjQ5NDFaTTIuMjQ4OTUgMi45OTk1M0MyLjExMDk5IDIuOTk5NTMgMS45OTkxNiAzLjExMTQxIDEuOTk5MTYgMy4yNDk0MVYxMi43NDVDMS45OTkxNiAxMi44ODMgMi4xMTA5OSAxMi45OTQ4IDIuMjQ4OTUgMTIuOTk0OEgyLjc0ODUyQzIuODg2NDggMTIuOTk0OCAyLjk5ODMxIDEyLjg4MyAyLjk5ODMxIDEyLjc0NVYzLjI0OTQxQzIuOTk4MzEgMy4xMTE0MSAyLjg4NjQ4IDIuOTk5NTMgMi43NDg1MiAyLjk5OTUzSDIuMjQ4OTVaTTQuOTk2NjMgMy4yNDk0MUM0Ljk5NjYzIDIuNTU5MzggNS41NTU4IDIgNi4yNDU1NyAySDYuNzQ1MTVDNy40MzQ5MiAyIDcuOTk0MSAyLjU1OTM4IDcuOTk0MSAzLjI0OTQxVjEyLjc0NUM3Ljk5NDEgMTMuNDM1IDcuNDM0OTIgMTMuOTk0NCA2Ljc0NTE1IDEzLjk5NDRINi4yNDU1N0M1LjU1NTggMTMuOTk0NCA0Ljk5NjYzIDEzLjQzNSA0Ljk5NjYzIDEyLjc0NVYzLjI0OTQxWk02LjI0NTU3IDIuOTk5NTNDNi4xMDc2MiAyLjk5OTUzIDUuOTk1NzggMy4xMTE0MSA1Ljk5NTc4IDMuMjQ5NDFWMTIuNzQ1QzUuOTk1NzggMTIuODgzIDYuMTA3NjIgMTIuOTk0OCA2LjI0NTU3IDEyLjk5NDhINi43NDUxNUM2Ljg4MzExIDEyLjk5NDggNi45OTQ5NCAxMi44ODMgNi45OTQ5NCAxMi43NDVWMy4yNDk0MUM2Ljk5NDk0IDMuMTExNDEgNi44ODMxMSAyLjk5OTUzIDYuNzQ1MTUgMi45OTk1M0g2LjI0NTU3Wk0xMS45NzIzIDQuNzc2ODJDMTEuNzIzMSA0LjE1NzMzIDExLjAzMTEgMy44NDMzMSAxMC40MDExIDQuMDYzODVMOS44MTg4OCA0LjI2NzY0QzkuMTQ2NTggNC41MDI5NyA4LjgwNjg0IDUuMjUyMjIgOS4wNzI2OCA1LjkxMzI2TDEyLjAwOTggMTMuMjE2NkMxMi4yNTg5IDEzLjgzNjEgMTIuOTUwOSAxNC4xNTAyIDEzLjU4MSAxMy45Mjk2TDE0LjE2MzIgMTMuNzI1OEMxNC44MzU1IDEzLjQ5MDQgMTUuMTc1MiAxMi43NDEyIDE0LjkwOTMgMTIuMDgwMkwxMS45NzIzIDQuNzc2ODJaTTEwLjczMTEgNS4wMDcyOUMxMC44NTcxIDQuOTYzMTggMTAuOTk1NSA1LjAyNTk4IDExLjA0NTMgNS4xNDk4OEwxMy45ODI0IDEyLjQ1MzJDMTQuMDM1NiAxMi41ODU0IDEzLjk2NzYgMTIuNzM1MyAxMy44MzMyIDEyLjc4MjNMMTMuMjUxIDEyLjk4NjJDMTMuMTI0OSAxMy4wMzAzIDEyLjk4NjUgMTIuOTY3NSAxMi45MzY3IDEyLjg0MzZMOS45OTk2NCA1LjU0MDJDOS45NDY0NyA1LjQwNzk5IDEwLjAxNDQgNS4yNTgxNSAxMC4xNDg5IDUuMjExMDhMMTAuNzMxMSA1LjAwNzI5WiIgZmlsbD0iI0M4QzZDNCIvPjwvc3ZnPg=="
    ), Description(
        "Lists all available MCP resources (status, workspace metadata, diagnostics) with their URIs, titles, descriptions, and MIME types. Resources carry reference material such as server identity (mcp://server/information), workspace metadata (mcp://workspace/info), symbol-index readiness (mcp://workspace/symbols/status), and workspace health (mcp://workspace/diagnostics/summary). Some AI clients (including GitHub Copilot in Visual Studio Code) do not read MCP resources natively — use this tool to discover what is available, then call read_resource to fetch the content you need."
    )]
    public async Task<Result<ListResourcesMcpData.ListResourcesResult>> ListResourcesAsync(
        CancellationToken ct
    )
    {
        // A token cancelled before the listing starts throws here; otherwise it goes to the
        // listing's state machine.
        ct.ThrowIfCancellationRequested();
        // The listing comes back as a success result; an exception while building it becomes a
        // failure result.
        return await AxlMcpTools.listResourcesAsync(ct);
    }
}
