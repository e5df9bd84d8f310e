/*
 * Declares the JSON shapes used by the find_callees tool. A Request names the source procedure or
 * trigger by URI and carries optional switches. A FindCalleesResult returns paging metadata,
 * callee objects built from FindReferencesMcpData's node type, and two optional extras. Each
 * member's JSON name and order come from its attributes, so renaming a C# property leaves the wire
 * format unchanged. Optional values are FSharpOption, and None is null at runtime, so
 * WhenWritingNull omits unresolved and reachability entirely when they are absent. The
 * McpCalleesOutputFormat enum is written as the strings "tree" and "summary" through the named
 * converter factory.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Vallavan.Services.ModelContextProtocol.Data;
using static Vallavan.Services.ModelContextProtocol.Data.McpPagination;

namespace Vallavan.Services.ModelContextProtocol.Tools;

/// <summary>
/// Nesting the four records and the enum here makes callers write FindCalleesMcpData.Request and
/// similar names. Reusing FindReferencesMcpData.ObjectNode gives the objects tree the same node
/// type as find_references output. Each Description attribute holds the same text as its XML
/// summary, and reflection through System.ComponentModel reads only the attribute copy, so the two
/// texts are kept identical. Range(1,20) on MaxDepth is a DataAnnotations attribute and takes
/// effect only where validation runs on the record. Tree has the value 0, so an enum left at its
/// default selects the full tree format.
/// </summary>
[Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
public static class FindCalleesMcpData
{
    /// <summary>An identifier in the source body that could not be resolved against the workspace — typically a call site.</summary>
    [Description("An identifier in the source body that could not be resolved against the workspace — typically a call site.")]
    public sealed record class UnresolvedCallNode(
        [property:JsonPropertyName("name"),JsonPropertyOrder(0),Description("Identifier that could not be resolved.")] string Name,
        [property:JsonPropertyName("lineNo"),JsonPropertyOrder(1),Description("0-based line of the site within the object source, if available.")] FSharpOption<int> LineNo,
        [property:JsonPropertyName("lineText"),JsonPropertyOrder(2),Description("Trimmed source text of the line containing the identifier. Empty string when includeLineText is false.")] string LineText,
        [property:JsonPropertyName("reason"),JsonPropertyOrder(3),Description("Human-readable reason the identifier could not be resolved (e.g. the object is not in the workspace).")] string Reason
    );

    /// <summary>Summary of the transitively reachable call set. Present only when maxDepth is greater than 1.</summary>
    [Description("Summary of the transitively reachable call set. Present only when maxDepth is greater than 1.")]
    public sealed record class ReachabilitySummary(
        [property:JsonPropertyName("reachableCount"),JsonPropertyOrder(0),Description("Number of distinct callable declarations reached, direct and indirect, after includeSystemFunctions filtering.")] int ReachableCount,
        [property:JsonPropertyName("maxDepthReached"),JsonPropertyOrder(1),Description("Deepest call-site level at which sites were found, bounded by maxDepth (1 = direct callees only). A cycle whose members are re-entered at different depths may bound this below the true longest chain.")] int MaxDepthReached,
        [property:JsonPropertyName("cycleCount"),JsonPropertyOrder(2),Description("Number of recursion points encountered — call edges to a declaration already being expanded. 0 for acyclic call graphs.")] int CycleCount
    );

    /// <summary>Result of find_callees.</summary>
    [Description("Result of find_callees.")]
    public sealed record class FindCalleesResult(
        [property:JsonPropertyName("pagination"),JsonPropertyOrder(0),Description("Pagination metadata.")] PageResult Pagination,
        [property:JsonPropertyName("objects"),JsonPropertyOrder(1),Description("Callee tree grouped by target object.")] FSharpList<FindReferencesMcpData.ObjectNode> Objects,
		[property:JsonPropertyName("unresolved"),JsonPropertyOrder(2),JsonIgnore(Condition=JsonIgnoreCondition.WhenWritingNull),Description("Identifiers that could not be resolved against the workspace (typically call sites). Present only when includeUnresolved is true. Not included in pagination.totalCount; capped at 500 entries.")] FSharpOption<FSharpList<UnresolvedCallNode>> Unresolved,
		[property:JsonPropertyName("reachability"),JsonPropertyOrder(3),JsonIgnore(Condition=JsonIgnoreCondition.WhenWritingNull),Description("Transitive reachability summary. Present only when maxDepth is greater than 1.")] FSharpOption<ReachabilitySummary> Reachability
    );

    /// <summary>Output format for find_callees results.</summary>
    [Description("Output format for find_callees results.")]
    [JsonConverter(typeof(ValidatingJsonStringEnumConverterFactory))]
    public enum McpCalleesOutputFormat {
        /// <summary>Full tree structure with objects, declarations, and code lines. Default.</summary>
        [Description("Full tree structure with objects, declarations, and code lines. Default.")]
        [JsonStringEnumMemberName("tree")]
        Tree = 0,

        /// <summary>Lightweight summary: objects with per-object call counts, no declaration or code-line detail.</summary>
        [Description("Lightweight summary: objects with per-object call counts, no declaration or code-line detail.")]
        [JsonStringEnumMemberName("summary")]
        Summary = 1
    }

    /// <summary>Request to find all procedures, triggers, and system functions called from a C/AL procedure or trigger body.</summary>
    [Description("Request to find all procedures, triggers, and system functions called from a C/AL procedure or trigger body.")]
    public sealed record class Request(
        [property:JsonPropertyName("prismPathUri"),JsonPropertyOrder(0),Description("Prism Path URI for the source procedure or trigger. Obtain from find_symbols.")] string PrismPathUri,
        [property:JsonPropertyName("includeLineText"),JsonPropertyOrder(1),Description("Optional: when false, lineText in code lines is set to empty string instead of the source text, saving tokens. Default is true.")] FSharpOption<bool> IncludeLineText,
        [property:JsonPropertyName("includeSystemFunctions"),JsonPropertyOrder(2),Description("Optional: when true, include system function calls (MESSAGE, ERROR, INSERT, etc.). Default is false.")] FSharpOption<bool> IncludeSystemFunctions,
        [property:JsonPropertyName("paging"),JsonPropertyOrder(3),Description("Optional: paging options (limit and offset).")] FSharpOption<PageOptions> Paging,
        [property:JsonPropertyName("includeUnresolved"),JsonPropertyOrder(4),Description("Optional: when true, include identifiers that could not be resolved against the workspace — typically call sites (typo'd names, objects missing from the workspace, unsupported scopes such as DATABASE.COMMIT), but expression positions may also appear. Returned in the 'unresolved' array; not included in pagination totals. Default is false.")] FSharpOption<bool> IncludeUnresolved,
        [property:JsonPropertyName("maxDepth"),JsonPropertyOrder(5),Description("Optional: expand callees transitively up to this many call levels (1 = direct callees only). Accepts 1..20; other values are rejected. When greater than 1, the result includes a 'reachability' summary (reachableCount, maxDepthReached, cycleCount) and indirect call sites appear in the objects tree with their own line numbers. Default is 1."),Range(1,20)] FSharpOption<int> MaxDepth,
        [property:JsonPropertyName("outputFormat"),JsonPropertyOrder(6),Description("Optional: output format. Default is 'tree'. Use 'summary' for a lightweight per-object list with call counts, without declaration or code-line detail. Both formats page, and a summary's counts span the current page.")] FSharpOption<McpCalleesOutputFormat> OutputFormat
    );
}
