/*
 * Exposes the find_symbols operation as an MCP server tool, in the same shape as find_references:
 * attributes register the class and method, and the Description text tells the client which
 * filters and paging options the request takes. The entry method checks the cancellation token
 * before any work. If the token has fired, it returns a canceled task; otherwise it hands the
 * request and token to FindSymbolsBody. The injected workspace provider is the instance's only
 * state.
 */
using Vallavan.Services.ModelContextProtocol.Data;

namespace Vallavan.Services.ModelContextProtocol.Tools;

using System;
using System.Threading.Tasks;
using global::ModelContextProtocol.Server;
using IcedTasks;


[Microsoft.FSharp.Core.SealedAttribute()]
[Serializable()]
[McpServerToolType()]
public sealed partial class FindSymbolsTool {

  /// <summary>
  /// Set only by the constructor below and read by no code in this class.
  /// </summary>
  internal IMcpWorkspaceProvider workspaceProvider;

  public FindSymbolsTool(IMcpWorkspaceProvider workspaceProvider) => this.workspaceProvider = workspaceProvider;
  /// <summary>
  /// The hint flags mark the tool as read-only and without side effects for clients. With
  /// UseStructuredContent the typed result record is sent as structured data.
  /// </summary>
  [McpServerTool(Name = "find_symbols", ReadOnly = true, Idempotent = true, Destructive = false, OpenWorld = false, UseStructuredContent = true, IconSource = "data:image/svg+xml;base64,PHN2ZyB3aWR0aD0iMTYiIGhlaWdodD0iMTYiIHZpZXdCb3g9IjAgMCAxNiAxNiIgZmlsbD0ibm9uZSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIj48cGF0aCBkPSJNMTEuMDE5NSAxMS43MjY2QzEwLjA2NTggMTIuNTIxNyA4LjgzODc1IDEzIDcuNSAxM0M0LjQ2MjQzIDEzIDIgMTAuNTM3NiAyIDcuNUMyIDQuNDYyNDMgNC40NjI0MyAyIDcuNSAyQzEwLjUzNzYgMiAxMyA0LjQ2MjQzIDEzIDcuNUMxMyA4LjgzODc1IDEyLjUyMTcgMTAuMDY1OCAxMS43MjY2IDExLjAxOTVMMTQuODUzNSAxNC4xNDY0QzE1LjA0ODggMTQuMzQxNyAxNS4wNDg4IDE0LjY1ODMgMTQuODUzNSAxNC44NTM2QzE0LjY1ODMgMTUuMDQ4OCAxNC4zNDE3IDE1LjA0ODggMTQuMTQ2NCAxNC44NTM2TDExLjAxOTUgMTEuNzI2NlpNMTIgNy41QzEyIDUuMDE0NzIgOS45ODUyOCAzIDcuNSAzQzUuMDE0NzIgMyAzIDUuMDE0NzIgMyA3LjVDMyA5Ljk4NTI4IDUuMDE0NzIgMTIgNy41IDEyQzkuOTg1MjggMTIgMTIgOS45ODUyOCAxMiA3LjVaIiBmaWxsPSIjQzhDNkM0Ii8+PC9zdmc+")]
  [System.ComponentModel.DescriptionAttribute("Searches for symbols in C/AL objects (Tables, Codeunits, Pages, ...) and member symbols (procedures, triggers, fields, ...). Patterns are RE2 regular expressions, not auto-anchored. Narrow the catalog with 'kinds', 'objectsRegex' (object-name regex), 'objectIdRanges' (inclusive ID ranges, either bound optional) and 'versionList' (structured filter over the Version List property). Use 'eventRole' ('Publisher', 'Subscriber' or 'Either') to find event publishers ([Integration], [Business]) and subscribers ([EventSubscriber]) — they are ordinary procedures, so kinds cannot select them, and the 'event' kind is the unrelated C/AL EVENT handler declaration. All filters AND. Results are sorted by object ID (NAV catalog order) and paged with 'paging' (default limit 75, up to 500, offset; hasMore signals more); level 'metrics' returns the count alone. queryRegex '.*' matches every name. includeSignatures adds procedure and event signatures.")]
  public Task<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<SymbolMcpData.FindSymbolsResult>> FindSymbolsAsync(SymbolMcpData.Request request, System.Threading.CancellationToken ct) {
    // The token is known to be canceled here, which Task.FromCanceled requires. Otherwise it would
    // throw instead of returning a canceled task.
    if (ct.IsCancellationRequested) { return Task.FromCanceled<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<SymbolMcpData.FindSymbolsResult>>(ct); }
    // FindSymbolsBody's task is returned directly, so any cancellation or exception it raises
    // later is seen by the caller unchanged.
    return FindSymbolsBody(request, ct);
  }
}
