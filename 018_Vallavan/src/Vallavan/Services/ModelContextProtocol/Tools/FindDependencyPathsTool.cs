/*
 * Exposes one read-only MCP tool that finds dependency routes between two objects in the
 * workspace. The workspace provider comes in through the constructor and is passed, together with
 * the request as received, to Query.FindDependencyPaths. That query's task result is returned
 * wrapped in McpData.Result. This class does not check the URIs, the direction or the maxDepth and
 * maxPaths ranges itself. Cancellation is checked before the query starts and again while its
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
    /// Registered for MCP tool discovery like the check tool. Unlike that class, it has only a
    /// constructor that takes a parameter, so whatever creates it must be able to supply an
    /// IMcpWorkspaceProvider.
    /// </summary>
    [McpServerToolType, Sealed]
    public sealed class FindDependencyPathsTool
    {
        /// <summary>
        /// The constructor assigns this field, and default! only silences the nullable warning
        /// until then. Being internal and not readonly, other code in the assembly can read it and
        /// also replace it after construction.
        /// </summary>
        internal IMcpWorkspaceProvider workspaceProvider = default!;

        /// <summary>
        /// The provider is stored as given, with no null check.
        /// </summary>
        public FindDependencyPathsTool(IMcpWorkspaceProvider workspaceProvider) => this.workspaceProvider = workspaceProvider;

        /// <summary>
        /// The flags match the check tool: idempotent, read-only, non-destructive and closed-world.
        /// The Description states the direction default ('out') and the bounds (maxDepth 1..20,
        /// maxPaths 1..50) that clients will rely on. If the query's limits or defaults change,
        /// this text has to change with them.
        /// </summary>
        [McpServerTool(
            Name = "find_dependency_paths",
            Idempotent = true,
            Destructive = false,
            ReadOnly = true,
            OpenWorld = false,
            IconSource = "data:image/svg+xml;base64,PHN2ZyB3aWR0aD0iMjAiIGhlaWdodD0iMjAiIHZpZXdCb3g9IjAgMCAyMCAyMCIgZmlsbD0ibm9uZSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIj48cGF0aCBkPSJNMTQuMzEzNyAzLjE0NjQ0QzE0LjExODQgMi45NTExOCAxMy44MDE5IDIuOTUxMTkgMTMuNjA2NiAzLjE0NjQ1QzEzLjQxMTMgMy4zNDE3MiAxMy40MTEzIDMuNjU4MyAxMy42MDY2IDMuODUzNTZMMTYuMjUzIDYuNDk5ODlIMTJDMTAuNjE5MyA2LjQ5OTg5IDkuNSA3LjYxOTE4IDkuNSA4Ljk5OTg5VjExQzkuNSAxMS44Mjg0IDguODI4NDMgMTIuNSA4IDEyLjVINy45NTg1MkM3LjcyMDQ4IDExLjA4MTEgNi40ODY1IDEwIDUgMTBDMy4zNDMxNSAxMCAyIDExLjM0MzEgMiAxM0MyIDE0LjY1NjkgMy4zNDMxNSAxNiA1IDE2QzYuNDg2NSAxNiA3LjcyMDQ4IDE0LjkxODkgNy45NTg1MiAxMy41SDhDOS4zODA3MSAxMy41IDEwLjUgMTIuMzgwNyAxMC41IDExVjguOTk5ODlDMTAuNSA4LjE3MTQ2IDExLjE3MTYgNy40OTk4OSAxMiA3LjQ5OTg5SDE2LjI1M0wxMy42MDY2IDEwLjE0NjNDMTMuNDExMyAxMC4zNDE2IDEzLjQxMTMgMTAuNjU4MiAxMy42MDY2IDEwLjg1MzRDMTMuODAxOSAxMS4wNDg3IDE0LjExODQgMTEuMDQ4NyAxNC4zMTM3IDEwLjg1MzRMMTcuODEzNyA3LjM1MzQ0QzE3LjkwNzUgNy4yNTk2NyAxNy45NjAyIDcuMTMyNDkgMTcuOTYwMiA2Ljk5OTg4QzE3Ljk2MDIgNi44NjcyOCAxNy45MDc1IDYuNzQwMSAxNy44MTM3IDYuNjQ2MzNMMTQuMzEzNyAzLjE0NjQ0Wk03IDEzQzcgMTQuMTA0NiA2LjEwNDU3IDE1IDUgMTVDMy44OTU0MyAxNSAzIDE0LjEwNDYgMyAxM0MzIDExLjg5NTQgMy44OTU0MyAxMSA1IDExQzYuMTA0NTcgMTEgNyAxMS44OTU0IDcgMTNaIiBmaWxsPSIjQzhDNkM0Ii8+PC9zdmc+",
            UseStructuredContent = true),
            System.ComponentModel.Description(
                "GIVEN two object-level Prism Path URIs ('from', 'to'), RETURNS the dependency " +
                "paths connecting them, shortest first, each hop annotated with the dependency " +
                "kinds between the two objects (variables, table relations, properties, …). " +
                "Direction 'out' (the default) follows dependency edges away from 'from' (from " +
                "depends on to); 'in' follows edges toward it ('from'/'to' swapped with the " +
                "direction flipped yields the same paths). Paths are simple — no object repeats " +
                "— so cycles are pruned, not looped. Bound the search with maxDepth (edges per " +
                "path, 1..20) and maxPaths (1..50); 'truncated' is true when a bound cut the " +
                "result. Filter hops with 'dependencyTypes'. Use find_object_dependencies for " +
                "the reachable set and this tool when you need the route.")]
        public async Task<McpData.Result<DependencyPathMcpData.FindDependencyPathsResult>> FindDependencyPathsAsync(
            DependencyPathMcpData.Request request,
            CancellationToken ct)
        {
            // With a token that is already cancelled, the call throws here, before the provider or
            // the request reaches the query.
            ct.ThrowIfCancellationRequested();
            // WaitAsync lets the caller stop waiting for the query result; the query is not
            // handed the token itself.
            return await Query.FindDependencyPaths(this.workspaceProvider, request).WaitAsync(ct);
        }
    }
}
