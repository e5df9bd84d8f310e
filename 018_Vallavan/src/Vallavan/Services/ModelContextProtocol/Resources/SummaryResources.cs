using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.Json;
using Microsoft.FSharp.Core;
using ModelContextProtocol.Server;
using Vallavan.Services.ModelContextProtocol.Tools;

namespace Vallavan.Services.ModelContextProtocol.Resources;

[Serializable]
[McpServerResourceType]
public sealed class DiagnosticsResource
{
    internal IMcpWorkspaceProvider workspaceProvider;

    public DiagnosticsResource(IMcpWorkspaceProvider workspaceProvider) => this.workspaceProvider = workspaceProvider;

    [McpServerResource(UriTemplate = McpResourceConstants.Uris.DiagnosticsSummary, Name = McpResourceConstants.DiagnosticsSummary, Title = "Workspace Diagnostics Summary", MimeType = "application/json")]
    [Description("Workspace health counts: objects, parsed objects, built-in objects, parse errors and unresolved references. Read mcp://workspace/diagnostics/detail/errors or .../unresolved-references for the entries.")]
    public string GetDiagnosticsSummary()
    {
        FSharpOption<string> notReady = ResourceReadiness.tryNotReadyJson("Workspace diagnostics", workspaceProvider);
        if (notReady != null)
            return notReady.Value;
        return ResourceSerializer.toJson<DiagnosticsSummaryInfo>(DiagnosticsHelpers.buildSummary(workspaceProvider.Snapshot));
    }
}

[Serializable]
[McpServerResourceType]
public sealed class ToolInputEnumerationsResource
{
    [McpServerResource(UriTemplate = McpResourceConstants.Uris.ToolInputEnumerations, Name = McpResourceConstants.ToolInputEnumerations, Title = "Tool Input Enumerations", MimeType = "application/json")]
    [Description("For each tool, the request properties that take a fixed set of values, with the accepted values as they are written in JSON.")]
    public string GetToolInputEnumerations()
    {
        var tools = new SortedDictionary<string, SortedDictionary<string, string[]>>(StringComparer.Ordinal);
        foreach (McpMetadata.ToolInfo tool in McpMetadata.Tools)
        {
            if (tool.RequestType == null)
                continue;
            var properties = new SortedDictionary<string, string[]>(StringComparer.Ordinal);
            foreach (var p in tool.RequestType.Value.GetProperties())
            {
                Type t = McpSchemaTransform.unwrapNullable(p.PropertyType);
                if (McpSchemaTransform.isOption(t) || McpSchemaTransform.isVOption(t))
                    t = McpSchemaTransform.unwrapNullable(t.GetGenericArguments()[0]);
                FSharpValueOption<Type> element = McpSchemaTransform.tryElementType(t);
                if (element.IsSome)
                    t = McpSchemaTransform.unwrapNullable(element.Value);
                if (!t.IsEnum)
                    continue;
                string name = p.GetCustomAttributes(typeof(System.Text.Json.Serialization.JsonPropertyNameAttribute), false)
                    .OfType<System.Text.Json.Serialization.JsonPropertyNameAttribute>().FirstOrDefault()?.Name ?? p.Name;
                properties[name] = Enum.GetNames(t).Select(n => McpSchemaTransform.enumMemberWireName(t, n)).ToArray();
            }
            if (properties.Count > 0)
                tools[tool.Name] = properties;
        }
        return JsonSerializer.Serialize(tools, new JsonSerializerOptions { WriteIndented = true });
    }
}
