/*
 * Declares the MCP resource names and URIs as string constants and builds lists of the names by
 * reflection. ResourceCache finds McpResourceConstants in the running assembly and keeps its
 * public string constants and their values. The accessors on McpResourceConstants only read those
 * cached arrays, so the reflection runs once, on first use of ResourceCache.
 */
using System;
using System.Reflection;
using Microsoft.FSharp.Collections;
using ReloadWorkspaceTasks;

namespace Vallavan.Services.ModelContextProtocol.Resources
{
    public static class McpResourceConstants
    {
        public const string ServerInformation = "server_information";
        public const string WorkspaceInfo = "workspace_info";
        public const string WorkspaceSymbolsStatus = "workspace_symbols_status";
        public const string License = "license";
        public const string ToolInputEnumerations = "tools_input_enumerations";
        public const string DiagnosticsSummary = "workspace_diagnostics_summary";
        public const string DiagnosticsDetail = "workspace_diagnostics_detail";

        public static FSharpList<string> All => ResourceCache.AllValues;

        internal static Type ResourceType => ResourceCache.ConstantsType;

        internal static FieldInfo[] ResourceFields => ResourceCache.ConstantFields;

        internal static string[] ResourceValues => ResourceCache.ConstantValues;

        /// <summary>
        /// These constants belong to the nested type, and GetFields on McpResourceConstants does
        /// not return them, so All holds only the resource names above.
        /// </summary>
        public static class Uris
        {
            public const string WorkspaceInfo = "mcp://workspace/info";
            
            public const string WorkspaceSymbolsStatus = "mcp://workspace/symbols/status";

            public const string LicenseStatus = "mcp://license/status";

            public const string ToolInputEnumerations = "mcp://tools/input-enumerations";

            public const string DiagnosticsSummary = "mcp://workspace/diagnostics/summary";

            /// <summary>
            /// Holds a {section} placeholder, so this value is a template and not a fixed URI.
            /// </summary>
            public const string DiagnosticsDetail = "mcp://workspace/diagnostics/detail/{section}";

            public const string ServerInformation = "mcp://server/information";
        }
    }
}

namespace ReloadWorkspaceTasks
{
    internal static class ResourceCache
    {
        internal static readonly FSharpList<string> AllValues;
        internal static readonly Type ConstantsType;
        internal static readonly FieldInfo[] ConstantFields;
        internal static readonly string[] ConstantValues;

        static ResourceCache()
        {
            // The type is looked up by its full name, so this string must change if
            // McpResourceConstants is renamed or moved, since GetType returns null for an unknown
            // name.
            ConstantsType = Assembly.GetExecutingAssembly().GetType("Vallavan.Services.ModelContextProtocol.Resources.McpResourceConstants");
            // IsLiteral keeps only const fields, which leaves out static readonly fields.
            ConstantFields = Array.FindAll(
                ConstantsType.GetFields(BindingFlags.Static | BindingFlags.Public),
                f => f.IsLiteral && f.FieldType == typeof(string));
            ConstantValues = Array.ConvertAll(ConstantFields, f => (string)f.GetValue(null));
            AllValues = ArrayModule.ToList(ConstantValues);
        }
    }
}
