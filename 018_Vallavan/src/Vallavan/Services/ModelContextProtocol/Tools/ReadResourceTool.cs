/*
 * Serves the read_resource tool, letting a client read a resource by URI through a tool call. A
 * cancelled token ends the call at once; otherwise the inner async function logs the request,
 * takes the server owner and a request context from the request metadata, and evaluates the URI
 * against the resource routes while lease checks are suppressed. On success it returns two content
 * items, a plain-text confirmation and the structured result tagged with the URI, name and MIME
 * type. An error result or a thrown exception both become an error result, and a thrown exception
 * is also recorded through the lifecycle before that.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Routing.Patterns;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using ModelContextProtocol.Server;
using Vallavan.Services.ModelContextProtocol.Data;
using static Vallavan.Services.ModelContextProtocol.Data.McpData;
using static Vallavan.Services.McpServerPrimitives;

namespace Vallavan.Services.ModelContextProtocol.Tools;

/// <summary>
/// Reads a resource by URI - the tool equivalent of <c>resources/read</c> for
/// clients that don't surface resources natively.
/// </summary>
[McpServerToolType]
[Serializable]
public sealed class ReadResourceTool
{
  /// <summary>
  /// May be null; it is handed to evaluateResource unchanged, and this class never reads it itself.
  /// </summary>
  internal IServiceProvider? serviceProvider;
  /// <summary>
  /// Each route pairs a Regex with two strings, a Type, a MethodInfo and a list of strings. The
  /// Lazy wrapper itself goes to evaluateResource, so any work to build the list happens inside
  /// that call and not here.
  /// </summary>
  internal Lazy<FSharpList<Tuple<Regex, string, string, Type, MethodInfo, FSharpList<string>>>> resourceRoutes;
  internal Lazy<FSharpOption<McpTelemetrySession>> telemetrySession;

  [McpServerTool(
    Name = "read_resource",
    Destructive = false,
    Idempotent = true,
    OpenWorld = false,
    ReadOnly = true,
    IconSource = "data:image/svg+xml;base64,PHN2ZyB3aWR0aD0iMTYiIGhlaWdodD0iMTYiIHZpZXdCb3g9IjAgMCAxNiAxNiIgZmlsbD0ibm9uZSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIj48cGF0aCBkPSJNMi41IDJDMS42NzE1NyAyIDEgMi42NzE1NyAxIDMuNVYxMi41QzEgMTMuMzI4NCAxLjY3MTU3IDE0IDIuNSAxNEg2QzYuODE3OCAxNCA3LjU0Mzg5IDEzLjYwNzMgOCAxMy4wMDAyQzguNDU2MTIgMTMuNjA3MyA5LjE4MjIgMTQgMTAgMTRIMTMuNUMxNC4zMjg0IDE0IDE1IDEzLjMyODQgMTUgMTIuNVYzLjVDMTUgMi42NzE1NyAxNC4zMjg0IDIgMTMuNSAySDEwQzkuMTgyMiAyIDguNDU2MTIgMi4zOTI2NyA4IDIuOTk5NzZDNy41NDM4OSAyLjM5MjY3IDYuODE3OCAyIDYgMkgyLjVaTTcuNSA0LjVWMTEuNUM3LjUgMTIuMzI4NCA2LjgyODQzIDEzIDYgMTNIMi41QzIuMjIzODYgMTMgMiAxMi43NzYxIDIgMTIuNVYzLjVDMiAzLjIyMzg2IDIuMjIzODYgMyAyLjUgM0g2QzYuODI4NDMgMyA3LjUgMy42NzE1NyA3LjUgNC41Wk04LjUgMTEuNVY0LjVDOC41IDMuNjcxNTcgOS4xNzE1NyAzIDEwIDNIMTMuNUMxMy43NzYxIDMgMTQgMy4yMjM4NiAxNCAzLjVWMTIuNUMxNCAxMi43NzYxIDEzLjc3NjEgMTMgMTMuNSAxM0gxMEM5LjE3MTU3IDEzIDguNSAxMi4zMjg0IDguNSAxMS41WiIgZmlsbD0iI0M4QzZDNCIvPjwvc3ZnPg==",
    UseStructuredContent = true)]
  [Description(
    "Reads the full content of an MCP resource identified by its URI. Use list_resources first to " +
    "discover available resource URIs and their descriptions. Key resources: " +
    "mcp://server/information (server identity, version, git SHA), " +
    "mcp://workspace/info (workspace path, object count, snapshot timestamp), " +
    "mcp://workspace/symbols/status (symbol-index readiness — readable while the index loads, " +
    "so this is how a gated call learns when to retry), " +
    "mcp://workspace/diagnostics/summary (workspace health counts and flags), " +
    "mcp://workspace/diagnostics/detail/{section} ('errors' or 'unresolved-references'). " +
    "Some AI clients do not support MCP resources natively — use this tool as the equivalent of a resource read."
  )]
  public Task<McpData.Result<ReadResourceMcpData.ReadResourceResult>> ReadResourceAsync(ReadResourceMcpData.Request request, CancellationToken ct)
  {
    // Checked before the inner function starts, so a cancelled request returns a cancelled task
    // with no logging and no access to server state; the token is not read again after this point.
    if (ct.IsCancellationRequested)
      return Task.FromCanceled<McpData.Result<ReadResourceMcpData.ReadResourceResult>>(ct);

    return ReadResourceCore();

    // A local async function, so the cancellation check above can return synchronously while
    // everything after it runs as part of the returned task.
    async Task<McpData.Result<ReadResourceMcpData.ReadResourceResult>> ReadResourceCore()
    {
      log.warning($"Tool is calling with {request.Dump()}");

      // Read from the static server on each call, so the owner in effect at call time is the one
      // used.
      var owner = McpServer.server.owner;
      var context = mcpRequestContext(request.Meta);
      log.debug($"Reading resource {request.Uri}, context: {context}");

      try
      {
        // Read-only tool — suppress the client-driven lease check so it can't turn into a false
        // `mcp_serving_disconnected` report. See `McpLifecycle.withLeaseSuppressed`.
        var result = await McpLifecycle.withLeaseSuppressed(
          evaluateResource(serviceProvider, owner, resourceRoutes, telemetrySession, request.Uri)
        );

        // The evaluation yields a result with separate Ok and Error values; only the Ok branch
        // builds content.
        if (result.IsOk)
        {
          var v = result.ResultValue;
          // Order matters to clients that read only the first item: the text confirmation comes
          // first, then the structured payload carrying the URI plus the resource name and MIME
          // type taken from the evaluated value.
          return McpResults.Content(new[]
          {
            new ToolResult<ReadResourceMcpData.ReadResourceResult>(
              text: $"Successfully read resource {request.Uri}",
              mimeType: "text/plain"
            ),
            new ToolResult<ReadResourceMcpData.ReadResourceResult>(
              structured: v,
              resourceUri: request.Uri,
              resourceName: v.ResourceName,
              resourceMimeType: v.MimeType
            )
          });
        }

        // The error value is passed through as given, without extra wrapping.
        return McpResults.Error(result.ErrorValue);
      }
      catch (Exception x)
      {
        // Any exception, including a cancellation raised during evaluation, is recorded with a
        // null first argument and then turned into an error result, so the caller receives a
        // result instead of a thrown exception.
        McpLifecycle.installLifecycleErrorJson(null, x);
        log.error($"Error reading resource: {x.Format()}");
        return McpResults.Error(x.Format());
      }
      finally
      {
        // Runs on the success, error-result and exception paths alike, marking the end of every
        // call that got past the cancellation check.
        log.warning("================================== Read resource done");
      }
    }
  }
}
