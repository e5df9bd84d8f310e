/*
 * Serves one MCP resource that returns workspace diagnostics as JSON for the section named in the
 * URI. Each call first asks ResourceReadiness whether the workspace can be queried, and if not it
 * returns that JSON unchanged. Otherwise it reads the symbol index from the provider's current
 * snapshot and builds either the error list or the unresolved-reference list through
 * DiagnosticsHelpers, leaving the other list as None. Any other section name yields a not-found
 * JSON that carries DiagnosticsHelpers.sections.
 */
using System;
using System.ComponentModel;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using ModelContextProtocol.Server;
using Vallavan.Index;
using Vallavan.Services.ModelContextProtocol.Tools;

namespace Vallavan.Services.ModelContextProtocol.Resources
{
    [McpServerResourceType]
    public sealed class DiagnosticsDetailResource
    {
        internal IMcpWorkspaceProvider workspaceProvider;

        public DiagnosticsDetailResource(IMcpWorkspaceProvider workspaceProvider)
        {
            this.workspaceProvider = workspaceProvider;
        }

        [McpServerResource(UriTemplate = "mcp://workspace/diagnostics/detail/{section}", Name = "workspace_diagnostics_detail", Title = "Workspace Diagnostics Detail", MimeType = "application/json")]
        [Description("Detailed workspace diagnostics for a section: 'errors' (per-object parse failures with type/id/name and the parser exception), or 'unresolved-references' (by-name references that did not resolve to a workspace object). An unknown section returns the list of valid sections.")]
        public string GetDiagnosticsDetail(string section)
        {
            FSharpOption<string> notReady = ResourceReadiness.tryNotReadyJson("Workspace diagnostics detail", workspaceProvider);
            // A null option is F#'s None and means the workspace is ready; Some holds the
            // not-ready JSON, which is returned as is.
            if (notReady != null)
            {
                return notReady.Value;
            }
            // The index is read once, so the chosen list is built from a single snapshot even if
            // the provider installs a new one meanwhile.
            WorkspaceSymbolIndex index = workspaceProvider.Snapshot.symbols;
            switch (section)
            {
                case "errors":
                    return ResourceSerializer.toJson(
                        new DiagnosticsDetailInfo(
                            "errors",
                            FSharpOption<FSharpList<DiagnosticEntry>>.Some(DiagnosticsHelpers.buildErrors(index)),
                            null));
                case "unresolved-references":
                    return ResourceSerializer.toJson(
                        new DiagnosticsDetailInfo(
                            "unresolved-references",
                            null,
                            FSharpOption<FSharpList<UnresolvedReferenceEntry>>.Some(DiagnosticsHelpers.buildUnresolvedReferences(index))));
                default:
                    // For a section such as "warnings", the message lists every name in
                    // DiagnosticsHelpers.sections, and the same list goes into the response as its
                    // payload.
                    string valid = String.Join(", ", DiagnosticsHelpers.sections);
                    return ResourceNotFound.json(
                        $"Unknown diagnostics section '{section}'. Valid sections: {valid}.",
                        FSharpOption<FSharpList<string>>.Some(DiagnosticsHelpers.sections));
            }
        }
    }
}
