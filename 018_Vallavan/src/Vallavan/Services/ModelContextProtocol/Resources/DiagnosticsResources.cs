/*
 * Describes the loaded workspace and the symbol index's status as JSON records for MCP clients.
 * The WorkspaceInfoResource resource first checks readiness through ResourceReadiness and returns
 * that JSON if the workspace is not ready. Otherwise it takes one snapshot from the provider and
 * derives the disk path and object counts from it. It reads the timestamp and load settings from
 * the provider, fills a WorkspaceInfo and serializes it. Both records hold their values in
 * internal readonly fields. Their public getters carry JsonPropertyName and JsonPropertyOrder, so
 * the JSON keys and their order stay fixed whatever the field names are.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Core;
using ModelContextProtocol.Server;
using Vallavan.Index;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.ModelContextProtocol.Tools;

namespace Vallavan.Services.ModelContextProtocol.Resources
{
    [Description("Information about the currently loaded C/AL workspace.")]
    public sealed record WorkspaceInfo
    {
        /// <summary>
        /// F# options serialize as absent or present values, so a None path or load settings marks
        /// that data as unknown rather than empty.
        /// </summary>
        internal readonly FSharpOption<string> workspacePath;
        internal readonly int objectTotal;
        internal readonly int parsedTotal;
        internal readonly int builtInTotal;
        internal readonly DateTime snapshotTime;
        internal readonly FSharpOption<WorkspaceLoadSettings> loadSettingsValue;

        /// <summary>
        /// Each argument is stored as given and no count is checked. The caller must make sure
        /// parsedObjectCount and builtInObjectCount agree with objectCount.
        /// </summary>
        public WorkspaceInfo(
            FSharpOption<string> path,
            int objectCount,
            int parsedObjectCount,
            int builtInObjectCount,
            DateTime snapshotTimestamp,
            FSharpOption<WorkspaceLoadSettings> loadSettings)
        {
            workspacePath = path;
            objectTotal = objectCount;
            parsedTotal = parsedObjectCount;
            builtInTotal = builtInObjectCount;
            snapshotTime = snapshotTimestamp;
            loadSettingsValue = loadSettings;
        }

        [Description("Workspace path on disk. Absent when the workspace was indexed without a backing object store.")]
        [JsonPropertyOrder(0)]
        [JsonPropertyName("path")]
        public FSharpOption<string> Path => workspacePath;

        [Description("Number of indexed C/AL objects, including the ones that failed to parse and the built-in tables counted in builtInObjectCount.")]
        [JsonPropertyOrder(1)]
        [JsonPropertyName("objectCount")]
        public int ObjectCount => objectTotal;

        [Description("Number of C/AL objects that parsed successfully and are queryable, including the built-in tables.")]
        [JsonPropertyOrder(2)]
        [JsonPropertyName("parsedObjectCount")]
        public int ParsedObjectCount => parsedTotal;

        [Description("Number of objectCount's objects that are Prism's built-in system and virtual tables, such as 2000000026 Integer: no object file declares them, and they are indexed so references to them resolve. Every tool returns them like any table. objectCount minus this is the number of objects the workspace declares.")]
        [JsonPropertyOrder(3)]
        [JsonPropertyName("builtInObjectCount")]
        public int BuiltInObjectCount => builtInTotal;

        [Description("When the workspace snapshot the server is serving was installed (UTC).")]
        [JsonPropertyOrder(4)]
        [JsonPropertyName("snapshotTimestamp")]
        public DateTime SnapshotTimestamp => snapshotTime;

        [Description("The host, encoding and directory filters the workspace was loaded with. Absent when the host did not report them.")]
        [JsonPropertyOrder(5)]
        [JsonPropertyName("loadSettings")]
        public FSharpOption<WorkspaceLoadSettings> LoadSettings => loadSettingsValue;
    }

    [McpServerResourceType]
    public sealed class WorkspaceInfoResource
    {
        internal IMcpWorkspaceProvider workspaceProvider;

        public WorkspaceInfoResource(IMcpWorkspaceProvider workspaceProvider)
        {
            this.workspaceProvider = workspaceProvider;
        }

        [McpServerResource(Name = "workspace_info", UriTemplate = "mcp://workspace/info", Title = "Workspace Information", MimeType = "application/json")]
        [Description("Workspace metadata: disk path, indexed object count, successfully parsed object count, how many of those are Prism's built-in system tables rather than objects the workspace declares, the timestamp of the snapshot being served, and the host, encoding and directory filters it was loaded with. Compare loadSettings when two servers answer differently for the same objects.")]
        public string GetWorkspaceInfo()
        {
            FSharpOption<string> notReady = ResourceReadiness.tryNotReadyJson("Workspace information", workspaceProvider);
            if (notReady != null)
            {
                return notReady.Value;
            }
            // The snapshot is read once, so the path and all three counts describe the same
            // snapshot. SnapshotTimestamp and LoadSettings are read from the provider itself, not
            // from this local copy.
            WorkspaceSnapshot snapshot = workspaceProvider.Snapshot;
            WorkspaceSymbolIndex index = snapshot.symbols;
            // objectCount is LINQ Count() over Scan, and parsedObjectCount is Count() over
            // ParsedObjects. Each call walks its sequence unless that sequence already exposes a
            // count.
            var scan = index.Scan;
            // A null store is F#'s None, so the path is absent. Otherwise the path is the local
            // file-system path of the store's address.
            FSharpOption<string> path = snapshot.store == null
                ? null
                : FSharpOption<string>.Some(snapshot.store.Value.Address.LocalPath);
            var info = new WorkspaceInfo(
                path,
                scan.Count(),
                index.ParsedObjects.Count(),
                ReloadWorkspaceMcpData.builtInObjectCount(snapshot),
                workspaceProvider.SnapshotTimestamp,
                workspaceProvider.LoadSettings);
            // The record goes through the same serializer as the other resources, so F# options
            // and the property order are written consistently.
            return ResourceSerializer.toJson(info);
        }
    }

    [Description("Current workspace symbol-index status.")]
    public sealed record WorkspaceSymbolsStatusInfo
    {
        /// <summary>
        /// The fields back the getters below in the same way as WorkspaceInfo. error and
        /// lastReloadError are F# options, so None leaves them out of the status.
        /// </summary>
        internal readonly McpData.ReadinessStatus readinessState;
        internal readonly string statusMessage;
        internal readonly FSharpOption<string> errorDetail;
        internal readonly bool reloadActive;
        internal readonly FSharpOption<string> lastFailure;

        /// <summary>
        /// The constructor stores each value unchanged. Nothing here ties a Some error to a failed
        /// status or lastReloadError to reloadInProgress, so the caller keeps those pairs
        /// consistent.
        /// </summary>
        public WorkspaceSymbolsStatusInfo(
            McpData.ReadinessStatus status,
            string message,
            FSharpOption<string> error,
            bool reloadInProgress,
            FSharpOption<string> lastReloadError)
        {
            readinessState = status;
            statusMessage = message;
            errorDetail = error;
            reloadActive = reloadInProgress;
            lastFailure = lastReloadError;
        }

        [Description("Readiness of the symbol index: 'active', 'loading', or 'failed'.")]
        [JsonPropertyOrder(0)]
        [JsonPropertyName("status")]
        public McpData.ReadinessStatus Status => readinessState;

        [Description("Human-readable description of the current state.")]
        [JsonPropertyOrder(1)]
        [JsonPropertyName("message")]
        public string Message => statusMessage;

        [Description("Error detail. Present only when status is 'failed'.")]
        [JsonPropertyOrder(2)]
        [JsonPropertyName("error")]
        public FSharpOption<string> Error => errorDetail;

        [Description("True while a reload_workspace reload runs. Tools answer from the previous index until it finishes; 'message' names the reload's phase.")]
        [JsonPropertyOrder(3)]
        [JsonPropertyName("reloadInProgress")]
        public bool ReloadInProgress => reloadActive;

        [Description("Why the most recent reload_workspace reload failed; the index it left in place is still served. Present only when that reload failed.")]
        [JsonPropertyOrder(4)]
        [JsonPropertyName("lastReloadError")]
        public FSharpOption<string> LastReloadError => lastFailure;
    }
}
