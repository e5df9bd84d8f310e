using System;
using System.ComponentModel;
using Microsoft.FSharp.Core;
using ModelContextProtocol.Server;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.ModelContextProtocol.Tools;
using static Vallavan.Services.ModelContextProtocol.Data.McpData;

namespace Vallavan.Services.ModelContextProtocol.Resources;

[Serializable]
[McpServerResourceType]
public sealed class WorkspaceSymbolsStatusResource
{
    internal IMcpWorkspaceProvider workspaceProvider = null!;

    public WorkspaceSymbolsStatusResource(IMcpWorkspaceProvider workspaceProvider) => this.workspaceProvider = workspaceProvider;
    [McpServerResource(
        UriTemplate = "mcp://workspace/symbols/status",
        Name = "workspace_symbols_status",
        Title = "Workspace Symbols Status",
        MimeType = "application/json"
    )]
    [Description(
        "Symbol index status: 'active' when the workspace is fully indexed and ready for queries; 'loading' while C/AL objects are being parsed and indexed; 'failed' if the initial load errored. reloadInProgress and lastReloadError report a reload_workspace reload, which leaves the status 'active'. Tools that need symbols wait for a loading index, so call them directly rather than reading this first."
    )]
    public string GetWorkspaceSymbolsStatus()
    {
        // Availability is read once into a local, so the message branch and the status branch
        // below always describe the same state.
        WorkspaceAvailability availability = this.workspaceProvider.Availability;
        FSharpOption<ReloadProgress> reload = this.workspaceProvider.RunningReload;
        // Availability says how query tools behave; reloadInProgress is reported beside it,
        // since a reload leaves the status active while the index just gets replaced.
        string baseMessage;
        FSharpOption<string> error;
        if (availability is WorkspaceAvailability.Loading)
        {
            // The provider's loading text is embedded in parentheses within the message, and no
            // error is reported.
            string loadingMessage = ((WorkspaceAvailability.Loading)availability)._message;
            baseMessage = (
                $"The workspace is being parsed and indexed ({loadingMessage}). A tool call that needs symbols waits for the index, then runs, or answers workspace_reloading if the index is still loading."
            );
            error = null;
        }
        else if (availability is WorkspaceAvailability.Failed)
        {
            // The failure reason goes only into the error field; the message just suggests calling
            // reload_workspace.
            string reason = ((WorkspaceAvailability.Failed)availability)._error;
            baseMessage = (
                "The initial workspace load failed. Call 'reload_workspace' to retry."
            );
            error = FSharpOption<string>.Some(reason);
        }
        else
        {
            // Any case that is neither Loading nor Failed is reported as ready.
            baseMessage = "The workspace symbol index is loaded and ready for queries.";
            error = null;
        }
        // A null option means no reload is running, and the base message stands alone. With a
        // percentage such as 42.7, the int cast truncates it and the message shows 42%.
        string message = reload == null
            ? baseMessage
            : reload.Value.percentValue != null
                ? $"{baseMessage} A reload is running ({reload.Value.phaseName}, {(int)reload.Value.percentValue.Value}%); tools answer from the previous index until it finishes."
                : $"{baseMessage} A reload is running ({reload.Value.phaseName}); tools answer from the previous index until it finishes.";
        // These branches test the cases in the same order as the message branches, so a running
        // reload never changes the status away from Active.
        ReadinessStatus status = availability is WorkspaceAvailability.Loading
            ? ReadinessStatus.Loading
            : availability is WorkspaceAvailability.Failed
            ? ReadinessStatus.Failed
            : ReadinessStatus.Active;
        // The reload-in-progress flag is true whenever RunningReload is Some. LastReloadError is
        // read at this point, separately from the availability read above.
        return ResourceSerializer.toJson(
            new WorkspaceSymbolsStatusInfo(
                status,
                message,
                error,
                reload != null,
                this.workspaceProvider.LastReloadError
            )
        );
    }
}
