/*
 * Defines the MCP tool-name constants and exposes views of them that ToolConstantsCache builds
 * once by reflection. The cache filters McpToolConstants' public static fields down to string
 * literals and reads their values into an array. It turns that array into the All list and builds
 * the Categories map from a fixed table of name-category pairs. McpToolConstants' static
 * constructor touches the cache so that the cache's static constructor runs, and every property
 * reads the cached fields.
 */
using System;
using System.Reflection;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using ReloadWorkspaceTasks;
using Vallavan.Services.ModelContextProtocol;

namespace Vallavan.Services.ModelContextProtocol.Tools
{
    public static class McpToolConstants
    {
        /// <summary>
        /// Each public string const here is picked up by reflection into All, so adding one lists a
        /// new tool. It also needs an entry in CategoryMap to appear in Categories.
        /// </summary>
        public const string FindSymbols = "find_symbols";
        public const string FindReferences = "find_references";
        public const string FindCallees = "find_callees";
        public const string FindObjectDependencies = "find_object_dependencies";
        public const string FindDependencyPaths = "find_dependency_paths";
        public const string CheckObjectSource = "check_object_source";
        public const string GetSourceCode = "get_source_code";
        public const string ReloadWorkspace = "reload_workspace";
        public const string SubmitMcpFeedback = "submit_mcp_feedback";
        public const string ListResources = "list_resources";
        public const string ReadResource = "read_resource";

        static McpToolConstants()
        {
            // Writing this field forces ToolConstantsCache's static constructor to run, so the
            // cached values exist by the time this class is first used.
            ToolConstantsCache.InitializationMarker = 0;
        }

        internal static System.Type ToolConstantType => ToolConstantsCache.ConstantsType;

        internal static System.Reflection.FieldInfo[] ToolFields => ToolConstantsCache.ConstantFields;

        internal static string[] ToolNames => ToolConstantsCache.ConstantValues;

        /// <summary>
        /// Get all MCP tool name constants as a list.
        /// </summary>
        /// <returns>List of all tool names.</returns>
        public static Microsoft.FSharp.Collections.FSharpList<string> All => ToolConstantsCache.ToolNameList;

        /// <summary>
        /// Category mapping for all MCP tools.
        /// </summary>
        public static Microsoft.FSharp.Collections.FSharpMap<string, McpToolCategory> Categories => ToolConstantsCache.CategoryMap;

        [System.Serializable]
        internal sealed class StringLiteralFilter
          : Microsoft.FSharp.Core.FSharpFunc<
            System.Reflection.FieldInfo,
            bool
          >
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StringLiteralFilter()
            { }
            /// <summary>
            /// A field qualifies only if it is a const (IsLiteral) and its type equals string, so a
            /// non-string const or a static readonly string is skipped.
            /// </summary>
            public override bool Invoke(System.Reflection.FieldInfo f) =>
              f.IsLiteral
              && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(
                f.FieldType,
                typeof(string)
              );
            /// <summary>
            /// Single shared instance passed to ArrayModule.Filter.
            /// </summary>
            internal static readonly StringLiteralFilter Instance = new StringLiteralFilter();
        }
    }
}

namespace ReloadWorkspaceTasks
{
    using Vallavan.Services.ModelContextProtocol.Tools;

    internal static class ToolConstantsCache
    {
        internal static readonly FSharpList<string> ToolNameList;
        internal static readonly Type ConstantsType;
        internal static readonly FieldInfo[] ConstantFields;
        internal static readonly string[] ConstantValues;
        internal static readonly FSharpMap<string, McpToolCategory> CategoryMap;
        internal static int InitializationMarker;

        static ToolConstantsCache()
        {
            ConstantsType = typeof(McpToolConstants);
            // GetFields does not promise declaration order, so the order of ConstantValues and All
            // follows whatever reflection returns.
            ConstantFields = ArrayModule.Filter<FieldInfo>(
                McpToolConstants.StringLiteralFilter.Instance,
                ConstantsType.GetFields(BindingFlags.Public | BindingFlags.Static));
            ConstantValues = new string[ConstantFields.Length];
            for (int i = 0; i < ConstantValues.Length; i++)
            {
                // GetValue(null) works because the fields are static, and the cast holds since the
                // filter admitted only string fields.
                ConstantValues[i] = (string)ConstantFields[i].GetValue(null);
            }
            ToolNameList = ArrayModule.ToList<string>(ConstantValues);
            // MapModule.OfList keeps the last pair for a repeated key. The map is keyed by the
            // constants' values, so a lookup for a tool name missing from this table finds
            // nothing.
            CategoryMap = MapModule.OfList<string, McpToolCategory>(
                ListModule.OfArray(new[]
                {
                    Tuple.Create(McpToolConstants.FindSymbols, McpToolCategory.SymbolSearch),
                    Tuple.Create(McpToolConstants.FindReferences, McpToolCategory.SymbolSearch),
                    Tuple.Create(McpToolConstants.FindCallees, McpToolCategory.SymbolSearch),
                    Tuple.Create(McpToolConstants.FindObjectDependencies, McpToolCategory.SymbolSearch),
                    Tuple.Create(McpToolConstants.FindDependencyPaths, McpToolCategory.SymbolSearch),
                    Tuple.Create(McpToolConstants.CheckObjectSource, McpToolCategory.Diagnostics),
                    Tuple.Create(McpToolConstants.GetSourceCode, McpToolCategory.SourceCode),
                    Tuple.Create(McpToolConstants.ReloadWorkspace, McpToolCategory.Workspace),
                    Tuple.Create(McpToolConstants.SubmitMcpFeedback, McpToolCategory.Feedback),
                    Tuple.Create(McpToolConstants.ListResources, McpToolCategory.Workspace),
                    Tuple.Create(McpToolConstants.ReadResource, McpToolCategory.Workspace),
                }));
        }
    }
}
