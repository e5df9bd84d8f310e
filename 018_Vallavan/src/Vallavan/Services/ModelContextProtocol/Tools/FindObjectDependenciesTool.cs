using System.ComponentModel;
using Vallavan.Services.ModelContextProtocol.Data;
using ModelContextProtocol.Server;
    
namespace Vallavan.Services.ModelContextProtocol.Tools;

/// <summary>
/// Marks the class for tool discovery in the same way as the callees tool. The class holds no state
/// apart from the provider field.
/// </summary>
[McpServerToolType]
public sealed class FindObjectDependenciesTool
{
    /// <summary>
    /// Passed unchanged to FindObjectDependenciesServices.run on every call. Nothing in this file
    /// assigns it, so it has to be set before the tool is used.
    /// </summary>
    internal IMcpWorkspaceProvider workspaceProvider;

    public FindObjectDependenciesTool(IMcpWorkspaceProvider workspaceProvider) => this.workspaceProvider = workspaceProvider;

    /// <summary>
    /// GIVEN an object-level Prism Path URI (e.g. prism:codeunit/Sales-Post),
    /// RETURNS the objects this object depends on (direction 'out', the default — via variables,
    /// parameters, object-reference properties, code references, event subscriptions) or the
    /// objects that depend on it (direction 'in'). Each entry lists the dependency kinds observed;
    /// an object that references itself (e.g. a codeunit that runs itself) lists itself; targets
    /// missing from the workspace appear with their ID and an empty name.
    /// Set maxDepth (1..20) to expand transitively: the result then adds a 'reachability' summary
    /// (reachableCount, maxDepthReached, cycleCount) and dependencyTypes accumulate along all paths.
    /// Filter the edge set with 'dependencyTypes'. Use find_symbols to discover a valid object-level prismPathUri.
    /// </summary>
    [McpServerTool
    ( Name = "find_object_dependencies"
    , Destructive = false
    , Idempotent = true
    , OpenWorld = false
    , ReadOnly = true
    , IconSource = "data:image/svg+xml;base64,PHN2ZyB3aWR0aD0iMTYiIGhlaWdodD0iMTYiIHZpZXdCb3g9IjAgMCAxNiAxNiIgZmlsbD0ibm9uZSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIj48cGF0aCBkPSJNMS45OTk5MiAzLjVDMS45OTk5MiAyLjY3MTU3IDIuNjcxNSAyIDMuNDk5OTIgMkg1LjQ5OTkyQzYuMzI4MzUgMiA2Ljk5OTkyIDIuNjcxNTcgNi45OTk5MiAzLjVWNS41QzYuOTk5OTIgNi4zMjg0MyA2LjMyODM1IDcgNS40OTk5MiA3SDQuOTk5OTJWOC44ODMwMkM1LjA3NDQxIDguOTI1OTMgNS4xNDQ1NSA4Ljk3OTIzIDUuMjA4MjQgOS4wNDI5Mkw2Ljk1OTM3IDEwLjc5NDFDNy4wMjIzOCAxMC44NTcxIDcuMDc1MjMgMTAuOTI2NCA3LjExNzkxIDExSDguOTk5OTJWMTAuNUM4Ljk5OTkyIDkuNjcxNTcgOS42NzE1IDkgMTAuNDk5OSA5SDEyLjQ5OTlDMTMuMzI4NCA5IDEzLjk5OTkgOS42NzE1NyAxMy45OTk5IDEwLjVWMTIuNUMxMy45OTk5IDEzLjMyODQgMTMuMzI4NCAxNCAxMi40OTk5IDE0SDEwLjQ5OTlDOS42NzE1IDE0IDguOTk5OTIgMTMuMzI4NCA4Ljk5OTkyIDEyLjVWMTJINy4xMTkyNUM3LjA3NjM0IDEyLjA3NDUgNy4wMjMwNSAxMi4xNDQ2IDYuOTU5MzcgMTIuMjA4M0w1LjIwODI0IDEzLjk1OTRDNC44MTc3MSAxNC4zNDk5IDQuMTg0NTUgMTQuMzQ5OSAzLjc5NDAzIDEzLjk1OTRMMi4wNDI4OSAxMi4yMDgzQzEuNjUyMzcgMTEuODE3NyAxLjY1MjM3IDExLjE4NDYgMi4wNDI4OSAxMC43OTQxTDMuNzk0MDMgOS4wNDI5MkMzLjg1NzAyIDguOTc5OTIgMy45MjYzNCA4LjkyNzA5IDMuOTk5OTIgOC44ODQ0MVY3SDMuNDk5OTJDMi42NzE1IDcgMS45OTk5MiA2LjMyODQzIDEuOTk5OTIgNS41VjMuNVpNMy40OTk5MiAzQzMuMjIzNzggMyAyLjk5OTkyIDMuMjIzODYgMi45OTk5MiAzLjVWNS41QzIuOTk5OTIgNS43NzYxNCAzLjIyMzc4IDYgMy40OTk5MiA2SDUuNDk5OTJDNS43NzYwNyA2IDUuOTk5OTIgNS43NzYxNCA1Ljk5OTkyIDUuNVYzLjVDNS45OTk5MiAzLjIyMzg2IDUuNzc2MDcgMyA1LjQ5OTkyIDNIMy40OTk5MlpNMTAuNDk5OSAxMEMxMC4yMjM4IDEwIDkuOTk5OTIgMTAuMjIzOSA5Ljk5OTkyIDEwLjVWMTIuNUM5Ljk5OTkyIDEyLjc3NjEgMTAuMjIzOCAxMyAxMC40OTk5IDEzSDEyLjQ5OTlDMTIuNzc2MSAxMyAxMi45OTk5IDEyLjc3NjEgMTIuOTk5OSAxMi41VjEwLjVDMTIuOTk5OSAxMC4yMjM5IDEyLjc3NjEgMTAgMTIuNDk5OSAxMEgxMC40OTk5Wk0yLjc1IDExLjUwMTJMNC41MDExMyAxMy4yNTIzTDYuMjUyMjcgMTEuNTAxMkw0LjUwMTEzIDkuNzUwMDNMMi43NSAxMS41MDEyWiIgZmlsbD0iI0M4QzZDNCIvPjwvc3ZnPg=="
    , UseStructuredContent = true)
    ]
    [Description("GIVEN an object-level Prism Path URI (e.g. prism:codeunit/Sales-Post), RETURNS the objects this object depends on (direction 'out', the default — via variables, parameters, object-reference properties, code references, event subscriptions) or the objects that depend on it (direction 'in'). Each entry lists the dependency kinds observed; an object that references itself (e.g. a codeunit that runs itself) lists itself; targets missing from the workspace appear with their ID and an empty name. Set maxDepth (1..20) to expand transitively: the result then adds a 'reachability' summary (reachableCount, maxDepthReached, cycleCount) and dependencyTypes accumulate along all paths. Filter the edge set with 'dependencyTypes'. Use find_symbols to discover a valid object-level prismPathUri.")]
    public System.Threading.Tasks.Task<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ObjectDependencyMcpData.FindObjectDependenciesResult>> FindObjectDependenciesAsync(ObjectDependencyMcpData.Request request, System.Threading.CancellationToken ct) {
      // Checks the token first, so a request cancelled before it starts skips the workspace lookup
      // entirely and gives back a cancelled task.
      if (ct.IsCancellationRequested) {
        // Produces a task in the Canceled state instead of throwing, which matches how a
        // computation that was cancelled while running would end.
        return System.Threading.Tasks.Task.FromCanceled<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ObjectDependencyMcpData.FindObjectDependenciesResult>>(ct);
      }
      // Invoke starts the deferred computation with the caller's token. The task is passed
      // straight through, and all argument handling happens inside the service: direction,
      // maxDepth in the 1..20 range, and the dependencyTypes filter.
      return FindObjectDependenciesServices.run(this.workspaceProvider, request).Invoke(ct);
    }
}
