/*
 * Converts a find-usages request between the all-string RpcFindObjectUsagesRequest and a typed
 * form holding Uri and Guid values. The Rpc constructor decodes and parses incoming text, the
 * second constructor builds the typed form directly, and ToRpc turns it back into strings.
 */
using System;
using Vallavan.Remoting.Interface.Models.Rpc;

namespace Vallavan.Remoting.Interface.Models;

public sealed class FindObjectUsagesRequest
{
    public FindObjectUsagesRequest(RpcFindObjectUsagesRequest request)
    {
        // Null or whitespace-only text is replaced with "empty:" so the Uri constructors below
        // never receive a blank string.
        var workspace = string.IsNullOrWhiteSpace(request.Workspace) ? "empty:" : request.Workspace;
        var file = string.IsNullOrWhiteSpace(request.File) ? "empty:" : request.File;
        WorkspaceUri = new Uri(Uri.UnescapeDataString(workspace));
        FileUri = new Uri(Uri.UnescapeDataString(file));
        // A missing or unparsable id leaves ModuleId at Guid.Empty, and ToRpc sends that back as
        // "".
        if (Guid.TryParse(request.ModuleId, out Guid moduleId))
        {
            ModuleId = moduleId;
        }
        ObjectTypeName = request.ObjectTypeName;
        ObjectName = request.ObjectName;
    }

    public FindObjectUsagesRequest(Uri workspace, Uri file, Guid moduleId, string objectTypeName, string objectName)
    {
        WorkspaceUri = workspace;
        FileUri = file;
        ModuleId = moduleId;
        ObjectTypeName = objectTypeName;
        ObjectName = objectName;
    }

    public RpcFindObjectUsagesRequest ToRpc()
    {
        return new RpcFindObjectUsagesRequest()
        {
            Workspace = WorkspaceUri.ToString() ?? "",
            File = FileUri?.ToString() ?? "",
            ModuleId = ModuleId == Guid.Empty ? "" : ModuleId.ToString(),
            ObjectTypeName = ObjectTypeName,
            ObjectName = ObjectName
        };
    }
    
    public Uri WorkspaceUri { get; set; }

    public Uri FileUri { get; set; }

    public Guid ModuleId { get; set; }

    public string ObjectTypeName { get; set; }

    public string ObjectName { get; set; }
}
