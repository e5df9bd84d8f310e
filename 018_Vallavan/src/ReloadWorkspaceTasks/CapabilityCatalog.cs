using System;
using System.Reflection;
using Microsoft.FSharp.Collections;
using Vallavan.Services.ModelContextProtocol;
using Vallavan.Services.ModelContextProtocol.Tools;

namespace ReloadWorkspaceTasks;

/// <summary>
/// Static readonly fields, so each McpMetadata discovery call runs once at type initialization and
/// every caller shares the results.
/// </summary>
internal static class CapabilityCatalog
{
  internal static readonly McpMetadata.ToolInfo[] AllTools = McpMetadata.discoverTools();

  internal static readonly McpMetadata.ResourceInfo[] AllResources = McpMetadata.discoverResources();

  /// <summary>
  /// Each route is a tuple of a string, a Type, a MethodInfo and a string list.
  /// </summary>
  internal static readonly FSharpList<Tuple<string, Type, MethodInfo, FSharpList<string>>> ResourceRoutes =
    McpMetadata.discoverResourceRoutes();

  /// <summary>
  /// Groups McpMetadata.Tools by tool category, then orders the (category, tools) pairs with
  /// CategorySelector.
  /// </summary>
  internal static readonly Tuple<McpToolCategory, McpMetadata.ToolInfo[]>[] ToolsByCategory =
    ArrayModule.SortBy(
      McpMetadata.CategorySelector.Instance,
      ArrayModule.GroupBy(McpMetadata.ToolCategorySelector.Instance, McpMetadata.Tools));
}
