/*
 * Exposes one read-only MCP tool that checks the syntax of the C/AL source for a single object.
 * The request goes unchanged to CheckObjectSource.Check, and that task's result comes back wrapped
 * in McpData.Result as structured content. The class has no fields, so each call depends only on
 * its request and token. Cancellation is checked once before the check starts and again while its
 * result is awaited.
 */
using Microsoft.FSharp.Core;
using System.Threading;
using System.Threading.Tasks;
using ModelContextProtocol.Server;
using Vallavan.Services.ModelContextProtocol.Data;

namespace Vallavan.Services.ModelContextProtocol.Tools
{
    /// <summary>
    /// McpServerToolType marks the class so the MCP server scans it and registers its McpServerTool
    /// methods as tools.
    /// </summary>
    [McpServerToolType, Sealed]
    public sealed class CheckObjectSourceTool
    {
        /// <summary>
        /// The flags describe the tool as idempotent, read-only, non-destructive and closed-world,
        /// which fits a parse that reads only the text in the request. UseStructuredContent asks
        /// the SDK to send the result as structured content. The Description is the text clients
        /// see, including the promise of at most one diagnostic, so it has to stay in step with
        /// what Check returns.
        /// </summary>
        [McpServerTool(
            Name = "check_object_source",
            Idempotent = true,
            Destructive = false,
            ReadOnly = true,
            OpenWorld = false,
            IconSource = "data:image/svg+xml;base64,PHN2ZyB3aWR0aD0iMTYiIGhlaWdodD0iMTYiIHZpZXdCb3g9IjAgMCAxNiAxNiIgZmlsbD0ibm9uZSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIj48cGF0aCBkPSJNNiAxQzQuODk1NDMgMSA0IDEuODk1NDMgNCAzVjUuMjA3MDNDNC4zMjIyOCA1LjExNTg4IDQuNjU2NTkgNS4wNTMzNyA1IDUuMDIyNDJWM0M1IDIuNDQ3NzIgNS40NDc3MiAyIDYgMkg5VjQuNUM5IDUuMzI4NDMgOS42NzE1NyA2IDEwLjUgNkgxM1YxM0MxMyAxMy41NTIzIDEyLjU1MjMgMTQgMTIgMTRIOS43NDI4NEM5LjQyOTQ4IDE0LjM3OTQgOS4wNjYyMSAxNC43MTYxIDguNjYzMDggMTVIMTJDMTMuMTA0NiAxNSAxNCAxNC4xMDQ2IDE0IDEzVjUuNDE0MjFDMTQgNS4wMTYzOSAxMy44NDIgNC42MzQ4NiAxMy41NjA3IDQuMzUzNTVMMTAuNjQ2NCAxLjQzOTM0QzEwLjM2NTEgMS4xNTgwNCA5Ljk4MzYxIDEgOS41ODU3OSAxSDZaTTEyLjc5MjkgNUgxMC41QzEwLjIyMzkgNSAxMCA0Ljc3NjE0IDEwIDQuNVYyLjIwNzExTDEyLjc5MjkgNVpNMTAgMTAuNUMxMCAxMi45ODUzIDcuOTg1MjggMTUgNS41IDE1QzMuMDE0NzIgMTUgMSAxMi45ODUzIDEgMTAuNUMxIDguMDE0NzIgMy4wMTQ3MiA2IDUuNSA2QzcuOTg1MjggNiAxMCA4LjAxNDcyIDEwIDEwLjVaTTcuODUzNTUgOC42NDY0NUM3LjY1ODI5IDguNDUxMTggNy4zNDE3MSA4LjQ1MTE4IDcuMTQ2NDUgOC42NDY0NUw0LjUgMTEuMjkyOUwzLjg1MzU1IDEwLjY0NjRDMy42NTgyOSAxMC40NTEyIDMuMzQxNzEgMTAuNDUxMiAzLjE0NjQ1IDEwLjY0NjRDMi45NTExOCAxMC44NDE3IDIuOTUxMTggMTEuMTU4MyAzLjE0NjQ1IDExLjM1MzZMNC4xNDY0NSAxMi4zNTM2QzQuMzQxNzEgMTIuNTQ4OCA0LjY1ODI5IDEyLjU0ODggNC44NTM1NSAxMi4zNTM2TDcuODUzNTUgOS4zNTM1NUM4LjA0ODgyIDkuMTU4MjkgOC4wNDg4MiA4Ljg0MTcxIDcuODUzNTUgOC42NDY0NVoiIGZpbGw9IiNDOEM2QzQiLz48L3N2Zz4=",
            UseStructuredContent = true),
            System.ComponentModel.Description(
                "Validates C/AL source text for a single object by full-parsing it, and returns " +
                "parse diagnostics. Syntactic (parser) check only — no reference resolution or " +
                "type checking. Lines may end in CRLF or LF. The parser aborts on the first " +
                "error, so at most one diagnostic is returned. For workspace-wide parse failures, " +
                "read the mcp://workspace/diagnostics/summary resource.")]
        public async Task<McpData.Result<CheckObjectSourceMcpData.CheckObjectSourceResult>> CheckObjectSourceAsync(
            CheckObjectSourceMcpData.Request request,
            CancellationToken ct)
        {
            // With a token that is already cancelled, the call throws OperationCanceledException
            // here, before Check is called at all.
            ct.ThrowIfCancellationRequested();
            // WaitAsync ends the wait when the token fires; the parse itself does not
            // receive the token.
            return await CheckObjectSource.Check(request).WaitAsync(ct);
        }
    }
}
