/*
 * Exposes the find_references operation as an MCP server tool: the library finds the class through
 * McpServerToolType and the method through McpServerTool, and the Description text is what a
 * client reads when it chooses the tool. A call brings a request and a cancellation token. It ends
 * at once as a canceled task if the token has already fired; otherwise it goes to
 * FindReferencesComputation, whose task is returned unchanged. The only state the instance keeps
 * is the workspace provider passed to the constructor.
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
public sealed partial class FindReferencesTool {

  /// <summary>
  /// Stored once by the constructor and not checked for null here.
  /// </summary>
  internal IMcpWorkspaceProvider workspaceProvider;

  public FindReferencesTool(IMcpWorkspaceProvider workspaceProvider) => this.workspaceProvider = workspaceProvider;
  /// <summary>
  /// ReadOnly, Idempotent, Destructive and OpenWorld are behaviour hints sent to clients.
  /// UseStructuredContent makes the library return the result record as structured content.
  /// </summary>
  [McpServerTool(Name = "find_references", ReadOnly = true, Idempotent = true, Destructive = false, OpenWorld = false, UseStructuredContent = true, IconSource = "data:image/svg+xml;base64,PHN2ZyB3aWR0aD0iMTYiIGhlaWdodD0iMTYiIHZpZXdCb3g9IjAgMCAxNiAxNiIgZmlsbD0ibm9uZSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIj48cGF0aCBkPSJNNCAyQzIuODk1NDMgMiAyIDIuODk1NDMgMiA0VjhDMiA5LjEwNDU3IDIuODk1NDMgMTAgNCAxMEg1VjlINEMzLjQ0NzcyIDkgMyA4LjU1MjI4IDMgOFY0QzMgMy40NDc3MiAzLjQ0NzcyIDMgNCAzSDhDOC41NTIyOCAzIDkgMy40NDc3MiA5IDRWOEM5IDguNTUyMjggOC41NTIyOCA5IDggOVYxMEM5LjEwNDU3IDEwIDEwIDkuMTA0NTcgMTAgOFY0QzEwIDIuODk1NDMgOS4xMDQ1NyAyIDggMkg0Wk0xMSA2VjdIMTJDMTIuNTUyMyA3IDEzIDcuNDQ3NzIgMTMgOFYxMkMxMyAxMi41NTIzIDEyLjU1MjMgMTMgMTIgMTNIOEM3LjQ0NzcyIDEzIDcgMTIuNTUyMyA3IDEyVjhDNyA3LjQ0NzcyIDcuNDQ3NzIgNyA4IDdWNkM2Ljg5NTQzIDYgNiA2Ljg5NTQzIDYgOFYxMkM2IDEzLjEwNDYgNi44OTU0MyAxNCA4IDE0SDEyQzEzLjEwNDYgMTQgMTQgMTMuMTA0NiAxNCAxMlY4QzE0IDYuODk1NDMgMTMuMTA0NiA2IDEyIDZIMTFaIiBmaWxsPSIjQzhDNkM0Ii8+PC9zdmc+")]
  [System.ComponentModel.DescriptionAttribute("GIVEN a declaration-level Prism Path URI (e.g. prism:Table/Customer/Procedure/CheckBlockedCustOnDocs), RETURNS all reference sites grouped by object → declaration → code line, with trimmed source text per line. TRANSFERFIELDS, CLEAR and ERROR, MESSAGE or CONFIRM argument references are left out of results and counts unless their include flag is set.\n\nEach reference is reported against the declaration that directly hosts it: a call inside a field's trigger reports that trigger, whose 'prismPathUri' (prism:table/Customer/field/City/trigger/OnValidate) identifies exactly one declaration. An [EventSubscriber] binding is a reference: a publisher's results list each subscriber procedure.\n\nAn object-level path (e.g. prism:table/Customer) returns only the referencing objects.\n\n'tree' pages reference links and 'summary' pages referencing objects. 'scopeFilter' and 'lineTextRegex' apply before counting and paging; 'unfilteredCount' is the total before filtering.")]
  public Task<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<FindReferencesMcpData.FindReferencesResult>> FindReferencesAsync(FindReferencesMcpData.Request request, System.Threading.CancellationToken ct) {
    // Task.FromCanceled throws if the token is not canceled, so the check above is what makes this
    // call valid. Callers that await it get a cancellation, not a faulted task.
    if (ct.IsCancellationRequested) { return Task.FromCanceled<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<FindReferencesMcpData.FindReferencesResult>>(ct); }
    // The returned task comes straight from FindReferencesComputation, not wrapped or awaited, so
    // its outcome, faults included, reaches the caller as is.
    return FindReferencesComputation(request, ct);
  }
}
