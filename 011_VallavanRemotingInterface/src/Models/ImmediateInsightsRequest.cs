/*
 * Maps an immediate-insights request between the all-string RpcImmediateInsightsRequest and an
 * immutable record with Uri and Guid values. Its getters have no setters, so every value is fixed
 * by one of the two constructors, and ToRpc produces the wire form again.
 */
using System;
using Vallavan.Remoting.Interface.Models.Rpc;

namespace Vallavan.Remoting.Interface.Models;

public record ImmediateInsightsRequest
{
    public ImmediateInsightsRequest(RpcImmediateInsightsRequest request)
    {
        // Blank workspace or file text becomes "empty:", which gives the Uri constructors a
        // non-blank string.
        var workspace = string.IsNullOrWhiteSpace(request.Workspace) ? "empty:" : request.Workspace;
        var file = string.IsNullOrWhiteSpace(request.File) ? "empty:" : request.File;
        // Escapes are decoded first, so "%20" turns into a space before parsing. Malformed input
        // throws UriFormatException.
        WorkspaceUri = new Uri(Uri.UnescapeDataString(workspace));
        FileUri = new Uri(Uri.UnescapeDataString(file));
        // If parsing fails, ModuleId keeps its default of Guid.Empty.
        if (Guid.TryParse(request.ModuleId, out Guid moduleId))
        {
            ModuleId = moduleId;
        }
        ObjectTypeName = request.ObjectTypeName;
        ObjectName = request.ObjectName;
    }

    public ImmediateInsightsRequest(Uri workspace, Uri file, Guid moduleId, string? objectTypeName, string? objectName)
    {
        WorkspaceUri = workspace;
        FileUri = file;
        ModuleId = moduleId;
        ObjectTypeName = objectTypeName;
        ObjectName = objectName;
    }

    /// <summary>
    /// Guid.Empty goes out as "" and a null FileUri goes out as "". The two names pass through
    /// unchanged and may be null.
    /// </summary>
    public RpcImmediateInsightsRequest ToRpc()
    {
        return new RpcImmediateInsightsRequest
        {
            Workspace = WorkspaceUri.ToString() ?? "",
            File = FileUri?.ToString() ?? "",
            ModuleId = ModuleId == Guid.Empty ? "" : ModuleId.ToString(),
            ObjectTypeName = ObjectTypeName,
            ObjectName = ObjectName
        };
    }

    public Uri WorkspaceUri { get; }

    public Uri FileUri { get; }

    public Guid ModuleId { get; }

    public string? ObjectTypeName { get; }

    public string? ObjectName { get; }
}
