/*
 * Exposes the find_callees tool to a Model Context Protocol server, with the attributes on the
 * class and method letting the SDK discover and describe it. Each call flows one way: the request
 * arrives with a cancellation token, a token that is already cancelled ends the call at once, and
 * otherwise the request and the injected workspace provider go to FindCalleesServices.run. That
 * method returns a delegate, which is invoked with the same token to produce the task. The class
 * keeps no state between calls other than the provider.
 */
using System.ComponentModel;
using Vallavan.Services.ModelContextProtocol.Data;
using ModelContextProtocol.Server;
    
namespace Vallavan.Services.ModelContextProtocol.Tools;

/// <summary>
/// The ModelContextProtocol SDK scans for this attribute to find classes whose methods marked with
/// McpServerTool become callable tools; without it the tool is not registered.
/// </summary>
[McpServerToolType]
public sealed class FindCalleesTool
{
    /// <summary>
    /// Set only by the constructor in the code shown here and passed unchanged to
    /// FindCalleesServices.run on every call, so each tool call reads whatever workspace the
    /// provider currently supplies.
    /// </summary>
    internal IMcpWorkspaceProvider workspaceProvider;

    /// <summary>
    /// The provider is taken as given with no null check, so a null provider only surfaces later,
    /// inside FindCalleesServices.run, on the first call.
    /// </summary>
    public FindCalleesTool(IMcpWorkspaceProvider workspaceProvider) => this.workspaceProvider = workspaceProvider;

    /// <summary>
    /// GIVEN a declaration-level Prism Path URI (e.g. prism:Codeunit/Sales-Post/Procedure/PostCustomerEntry),
    /// RETURNS all procedures, triggers, and (optionally) system functions called from that procedure or
    /// trigger body. Results are grouped by target object → declaration → code line. Set
    /// includeUnresolved=true to also list identifiers that could not be resolved (typically call
    /// sites — typo'd names, missing objects; expression positions may also appear) in the 'unresolved' array,
    /// maxDepth (1..20) to expand callees transitively with a 'reachability' summary
    /// (reachableCount, maxDepthReached, cycleCount), and outputFormat 'summary' for a lightweight
    /// object list without declaration or code-line detail.
    /// Use find_symbols to discover a valid declaration-level prismPathUri.
    /// </summary>
    [McpServerTool
    ( Name = "find_callees"
    , Destructive = false
    , Idempotent = true
    , OpenWorld = false
    , ReadOnly = true
    , IconSource = "data:image/svg+xml;base64,PHN2ZyB3aWR0aD0iMTYiIGhlaWdodD0iMTYiIHZpZXdCb3g9IjAgMCAxNiAxNiIgZmlsbD0ibm9uZSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIj48cGF0aCBkPSJNMTAuMDAwMyAyLjVDMTAuMDAwMyAyLjIyMzg2IDEwLjIyNDIgMiAxMC41MDAzIDJIMTMuNTAwM0MxMy43NzY1IDIgMTQuMDAwMyAyLjIyMzg2IDE0LjAwMDMgMi41VjUuNUMxNC4wMDAzIDUuNzc2MTQgMTMuNzc2NSA2IDEzLjUwMDMgNkMxMy4yMjQyIDYgMTMuMDAwMyA1Ljc3NjE0IDEzLjAwMDMgNS41VjMuNzA3MTNMOS44NTM4NyA2Ljg1MzY1QzkuNjU4NjEgNy4wNDg5MSA5LjM0MjAzIDcuMDQ4OTIgOS4xNDY3NiA2Ljg1MzY2QzguOTUxNSA2LjY1ODQgOC45NTE0OSA2LjM0MTgxIDkuMTQ2NzUgNi4xNDY1NUwxMi4yOTMyIDNIMTAuNTAwM0MxMC4yMjQyIDMgMTAuMDAwMyAyLjc3NjE0IDEwLjAwMDMgMi41Wk00LjM3NDMyIDIuMTE5NzJDNS4yMjUzNSAxLjc5OTc3IDYuMTc5NjMgMi4xODQ4MSA2LjU3MDMzIDMuMDA1NzdMNy4xNTQ3MyA0LjIzMzc2QzcuNDAzNjUgNC43NTY4IDcuMzI5MTYgNS4zNzY0MSA2Ljk2MzM4IDUuODI1NTZMNi4wMTg0MSA2Ljk4NTlDNi4wMzIxNyA3LjA1NjMxIDYuMDUxMTkgNy4xNDI5NiA2LjA3NyA3LjI0MTU0QzYuMTUxNTIgNy41MjYwOSA2LjI3OTgzIDcuODk5MDIgNi40OTM2NyA4LjI2NTE1QzYuNzA3NiA4LjYzMTQzIDYuOTY4OTkgOC45MjYxOCA3LjE3OTcxIDkuMTMwNThDNy4yNTEzMyA5LjIwMDA1IDcuMzE2MTYgOS4yNTgxOSA3LjM2OTk3IDkuMzA0MjVMOC44NzYxOSA5LjAyNzZDOS4zNzIzOCA4LjkzNjQ2IDkuODgxMTUgOS4xMDA4NiAxMC4yMzAyIDkuNDY1MTFMMTEuMDM4OSAxMC4zMDlDMTEuNzExMSAxMS4wMTA2IDExLjY4MzIgMTIuMTI1NCAxMC45NzY2IDEyLjc5MjRMMTAuNjgwNiAxMy4wNzE4QzkuNTU0NjMgMTQuMTM0NyA3LjgwMDkxIDE0LjM2MTcgNi41NDU5OCAxMy4zMTg2QzUuNjA2MTcgMTIuNTM3NCA0LjQ3NzcxIDExLjQzOSAzLjYyODI3IDEwLjEwNThDMi42ODc0MiA4LjYyOTEgMi4yNDgxNyA2Ljg3NTIzIDIuMDQwMDcgNS41NTUxNUMxLjgwMjc1IDQuMDQ5NjIgMi43NjA4MSAyLjcyNjMxIDQuMTExMTcgMi4yMTg2NUw0LjM3NDMyIDIuMTE5NzJaTTcuMjM2NDkgOS44MzcxM0M2Ljk0NzYyIDEwLjI0NTIgNi45NDc0MyAxMC4yNDUxIDYuOTQ3NDMgMTAuMjQ1MUw2Ljk0NTYgMTAuMjQzOEw2Ljk0MjU4IDEwLjI0MTZMNi45MzM1OSAxMC4yMzUxQzYuOTI2MzIgMTAuMjI5OCA2LjkxNjUyIDEwLjIyMjYgNi45MDQ0MiAxMC4yMTM0QzYuODgwMjIgMTAuMTk1MSA2Ljg0Njc1IDEwLjE2OTIgNi44MDU3OSAxMC4xMzU4QzYuNzIzOTkgMTAuMDY5MyA2LjYxMTY4IDkuOTcyNzYgNi40ODM0NSA5Ljg0ODM3QzYuMjI4NDYgOS42MDEwMyA1LjkwMjU3IDkuMjM1ODggNS42MzAxNyA4Ljc2OTQ5QzUuMzU3NjggOC4zMDI5NiA1LjE5OTc2IDcuODM5MDQgNS4xMDk2MyA3LjQ5NDg5QzUuMDY0MyA3LjMyMTgxIDUuMDM1NDEgNy4xNzYyOCA1LjAxNzY0IDcuMDcyMTNDNS4wMDg3NCA3LjAxOTk5IDUuMDAyNiA2Ljk3ODAxIDQuOTk4NTUgNi45NDc4OUM0Ljk5NjUzIDYuOTMyODIgNC45OTUwMyA2LjkyMDcxIDQuOTkzOTggNi45MTE3NUw0Ljk5MjcyIDYuOTAwNzFMNC45OTIzMiA2Ljg5NzAxTDQuOTkyMTcgNi44OTU2MkM0Ljk5MjE3IDYuODk1NjIgNC45OTIwNiA2Ljg5NDU1IDUuNDg5NDYgNi44NDM2MUw0Ljk5MjA2IDYuODk0NTVDNC45Nzg1NSA2Ljc2MjYxIDUuMDE4MDEgNi42MzA3MSA1LjEwMTc2IDYuNTI3ODdMNi4xODc5OSA1LjE5NDA4QzYuMzA5OTEgNS4wNDQzNyA2LjMzNDc0IDQuODM3ODMgNi4yNTE3NyA0LjY2MzQ4TDUuNjY3MzYgMy40MzU0OUM1LjQ5OTkyIDMuMDgzNjUgNS4wOTA5NSAyLjkxODY0IDQuNzI2MjIgMy4wNTU3NUw0LjQ2MzA3IDMuMTU0NjlDMy40NzgzNSAzLjUyNDg4IDIuODc2NzUgNC40NDA3NSAzLjAyNzg3IDUuMzk5NDNDMy4yMjY2MiA2LjY2MDIyIDMuNjM3MjMgOC4yNTg4MiA0LjQ3MTY0IDkuNTY4NDZDNS4yNDQ5NCAxMC43ODIyIDYuMjg5MTQgMTEuODA0NyA3LjE4NTIgMTIuNTQ5NUM3Ljk4ODcgMTMuMjE3NCA5LjE3MzU5IDEzLjExOTIgOS45OTQxMyAxMi4zNDQ3TDEwLjI5MDIgMTIuMDY1MkMxMC41OTMgMTEuNzc5NCAxMC42MDUgMTEuMzAxNiAxMC4zMTY5IDExLjAwMDlMOS41MDgxOCAxMC4xNTdDOS4zOTE4MyAxMC4wMzU2IDkuMjIyMjQgOS45ODA3NyA5LjA1Njg0IDEwLjAxMTFMNy4zMjY4MSAxMC4zMjg5QzcuMTk0MzEgMTAuMzUzMiA3LjA1NzM5IDEwLjMyMjkgNi45NDc0MyAxMC4yNDUxTDcuMjM2NDkgOS44MzcxM1oiIGZpbGw9IiNDOEM2QzQiLz48L3N2Zz4="
    , UseStructuredContent = true)
    ]
    [Description("GIVEN a declaration-level Prism Path URI (e.g. prism:Codeunit/Sales-Post/Procedure/PostCustomerEntry), RETURNS all procedures, triggers, and (optionally) system functions called from that procedure or trigger body. Results are grouped by target object → declaration → code line. Set includeUnresolved=true to also list identifiers that could not be resolved (typically call sites — typo'd names, missing objects; expression positions may also appear) in the 'unresolved' array, maxDepth (1..20) to expand callees transitively with a 'reachability' summary (reachableCount, maxDepthReached, cycleCount), and outputFormat 'summary' for a lightweight object list without declaration or code-line detail. Use find_symbols to discover a valid declaration-level prismPathUri.")]
    public System.Threading.Tasks.Task<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<FindCalleesMcpData.FindCalleesResult>> FindCalleesAsync(FindCalleesMcpData.Request request, System.Threading.CancellationToken ct) {
      // Checks for cancellation before any workspace work starts, so a request cancelled in flight
      // costs nothing beyond this test.
      if (ct.IsCancellationRequested) {
        // Returns a cancelled task rather than throwing, so the awaiting caller sees the
        // cancellation as a faulted await. Task.FromCanceled accepts only a token that is already
        // cancelled and throws ArgumentOutOfRangeException otherwise; the check above guarantees
        // the token is cancelled here.
        return System.Threading.Tasks.Task.FromCanceled<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<FindCalleesMcpData.FindCalleesResult>>(ct);
      }
      // run binds the provider and request and returns a delegate that takes the token; Invoke
      // starts it with the same token. Any cancellation after this point is left to that delegate,
      // since this method does not check the token again.
      return FindCalleesServices.run(this.workspaceProvider, request).Invoke(ct);
    }
}
