using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using ModelContextProtocol.Server;
using Vallavan.Services.ModelContextProtocol.Data;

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
  /// The routes (URI pattern, template, MIME type, declaring type, handler, parameter names) are
  /// built on first use from the registered resources.
  /// </summary>
  internal IServiceProvider serviceProvider;
  internal Lazy<FSharpList<Tuple<Regex, string, string, Type, MethodInfo, FSharpList<string>>>> resourceRoutes;

  public ReadResourceTool(IServiceProvider serviceProvider)
  {
    this.serviceProvider = serviceProvider;
    resourceRoutes = new Lazy<FSharpList<Tuple<Regex, string, string, Type, MethodInfo, FSharpList<string>>>>(() =>
      ListModule.OfSeq(McpMetadata.ResourceRoutes.Select(r =>
        Tuple.Create(ReadResourceRouting.templateToRegex(r.Item1), r.Item1, ReadResourceRouting.mimeTypeFor(r.Item1), r.Item2, r.Item3, r.Item4))));
  }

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
  public async Task<McpData.Result<ReadResourceMcpData.ReadResourceResult>> ReadResourceAsync(ReadResourceMcpData.Request request, CancellationToken ct)
  {
    ct.ThrowIfCancellationRequested();
    if (request is null || string.IsNullOrWhiteSpace(request.Uri))
      return McpErrorModule.failureWith<ReadResourceMcpData.ReadResourceResult>("uri is required. Call list_resources for the available URIs.", McpError.MissingRequiredProperty);
    foreach (var route in resourceRoutes.Value)
    {
      Match match = route.Item1.Match(request.Uri);
      if (!match.Success)
        continue;
      MethodInfo handler = route.Item5;
      // Template variables fill the handler's parameters by name; the cancellation token and the
      // service provider are supplied as the SDK would.
      object[] args = handler.GetParameters().Select(p =>
        p.ParameterType == typeof(CancellationToken) ? ct
        : p.ParameterType == typeof(IServiceProvider) ? serviceProvider
        : (object)Uri.UnescapeDataString(match.Groups[p.Name].Value)).ToArray();
      object target = handler.IsStatic ? null : ActivatorUtilities.CreateInstance(serviceProvider, route.Item4);
      string content;
      try
      {
        content = await ReadResourceRouting.resultTask(handler.Invoke(target, args));
      }
      catch (Exception ex) when (ReadResourceRouting.handlerException(ex) != null)
      {
        ExceptionDispatchInfo.Capture(ReadResourceRouting.handlerException(ex).Value).Throw();
        throw;
      }
      return McpData.Result<ReadResourceMcpData.ReadResourceResult>.NewSuccess(new ReadResourceMcpData.ReadResourceResult(request.Uri, route.Item3, content));
    }
    return McpErrorModule.failureWith<ReadResourceMcpData.ReadResourceResult>(
      $"No resource matches '{request.Uri}'. Call list_resources for the available URIs.", McpError.InvalidRequest);
  }
}
