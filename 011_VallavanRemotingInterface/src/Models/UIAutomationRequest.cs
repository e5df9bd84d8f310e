/*
 * Converts a UI automation request between the string-based RpcUIAutomationRequest and typed Uri
 * values plus an in-depth flag. The Rpc constructor decodes and parses the strings, and ToRpc
 * turns them back into text, writing a null FileUri as "".
 */
using System;
using Vallavan.Remoting.Interface.Models.Rpc;

namespace Vallavan.Remoting.Interface.Models;

public sealed class UIAutomationRequest
{

    public UIAutomationRequest(RpcUIAutomationRequest request)
    {
        // Null or whitespace input becomes "empty:" before parsing.
        var workspace = string.IsNullOrWhiteSpace(request.Workspace) ? "empty:" : request.Workspace;
        var file = string.IsNullOrWhiteSpace(request.File) ? "empty:" : request.File;
        // Escapes are decoded first, and a relative or malformed string throws UriFormatException.
        WorkspaceUri = new Uri(Uri.UnescapeDataString(workspace));
        FileUri = new Uri(Uri.UnescapeDataString(file));
        InDepth = request.InDepth;
    }

    public UIAutomationRequest(Uri workspace, Uri file, bool inDepth = false)
    {
        WorkspaceUri = workspace;
        FileUri = file;
        InDepth = inDepth;
    }
    
    public RpcUIAutomationRequest ToRpc()
    {
        return new RpcUIAutomationRequest()
        {
            Workspace = WorkspaceUri.ToString() ?? "",
            File = FileUri?.ToString() ?? "",
            InDepth = InDepth
        };
    }

    public Uri WorkspaceUri { get; set; }

    public Uri? FileUri { get; set; }

    public bool InDepth { get; set; } = false;
}
