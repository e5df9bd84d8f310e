/*
 * Turns an MCP feedback submission into a checked, Markdown-formatted report. validateSubject
 * checks the subject name against the tool and resource name sets exposed by the F#
 * FeedbackRequestOps module and returns an F# Result, so F# callers can match on it. formatPayload
 * then builds the Markdown text. It uses enumWireName so enum fields print as their JSON wire
 * names, and the two Append helpers so that absent or blank optional fields add no line.
 */
namespace Vallavan.Services.ModelContextProtocol.Tools;

using System;
using System.Reflection;
using System.Text;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

/// <summary>Cross-language helpers used by the MCP feedback tool.</summary>
public static class SubmitMcpFeedbackHelpers
{
    /// <summary>All registered tool names. Calls into the F# classifier module's static property.</summary>
    public static FSharpSet<string> knownToolNames => global::ReloadWorkspaceTasks.FeedbackRequestOps.KnownToolNames;

    /// <summary>All registered resource names. Calls into the F# classifier module's static property.</summary>
    public static FSharpSet<string> knownResourceNames => global::ReloadWorkspaceTasks.FeedbackRequestOps.KnownResourceNames;

    /// <summary>Wire-format string for an F#/C# enum value, honouring JsonStringEnumMemberName.</summary>
    public static string enumWireName<TEnum>(TEnum value) where TEnum : struct, Enum
    {
        // ToString gives the member name for a defined value; for a value with no single named
        // member GetField finds nothing and that text is returned unchanged.
        var text = value.ToString();
        var member = typeof(TEnum).GetField(text);
        if (member is null) return text;
        // Example: a member Positive marked JsonStringEnumMemberName("positive") yields
        // "positive", while an unmarked member Positive yields "Positive".
        var attr = member.GetCustomAttribute<JsonStringEnumMemberNameAttribute>();
        return attr is null ? text : attr.Name;
    }

    /// <summary>Reject unknown tool/resource subject names at the boundary. F# Result is exposed as FSharpResult.</summary>
    public static FSharpResult<Unit, string> validateSubject(
        Vallavan.Services.ModelContextProtocol.Tools.McpFeedbackSubjectKind kind, string name)
    {
        // Blank or whitespace names fail before the kind is checked, so even a Server subject
        // needs a name.
        if (string.IsNullOrWhiteSpace(name))
            return FSharpResult<Unit, string>.NewError("subjectName is required.");

        switch (kind)
        {
            case global::Vallavan.Services.ModelContextProtocol.Tools.McpFeedbackSubjectKind.Tool:
                // Membership is an exact, case-sensitive lookup in the F# set; Ok carries unit,
                // which is null from C#.
                return knownToolNames.Contains(name)
                    ? FSharpResult<Unit, string>.NewOk(null)
                    : FSharpResult<Unit, string>.NewError(
                        $"Unknown tool '{name}'. Use one of the registered tool names.");
            case global::Vallavan.Services.ModelContextProtocol.Tools.McpFeedbackSubjectKind.Resource:
                return knownResourceNames.Contains(name)
                    ? FSharpResult<Unit, string>.NewOk(null)
                    : FSharpResult<Unit, string>.NewError(
                        $"Unknown resource '{name}'. Use one of the registered resource names.");
            // Server subjects accept any non-blank name without a lookup.
            case global::Vallavan.Services.ModelContextProtocol.Tools.McpFeedbackSubjectKind.Server:
                return FSharpResult<Unit, string>.NewOk(null);
            default:
                // Any other kind value, such as an undefined number cast to the enum, throws
                // MatchFailureException, the exception F# raises for an incomplete match.
                throw new MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForCAL\\src\\Services\\ModelContextProtocol\\Tools\\SubmitMcpFeedbackTool.fs", 257, 18);
        }
    }

    internal static void AppendIfPresent(StringBuilder sb, string label, FSharpOption<string> value)
    {
        // F# represents None as null, so a null option means the field was not supplied.
        if (value == null) return;
        var v = value.Value;
        if (string.IsNullOrWhiteSpace(v)) return;
        sb.AppendLine($"- **{label}:** {v}");
    }

    internal static void AppendEnumIfPresent<TEnum>(StringBuilder sb, string label, FSharpOption<TEnum> value)
        where TEnum : struct, Enum
    {
        // Enum options are never blank, so only None is skipped here.
        if (value == null) return;
        sb.AppendLine($"- **{label}:** {enumWireName(value.Value)}");
    }

    /// <summary>Format the request as a Markdown payload.</summary>
    public static string formatPayload(global::Vallavan.Services.ModelContextProtocol.Tools.SubmitMcpFeedbackRequest request)
    {
        var sb = new StringBuilder();
        sb.AppendLine("# Prism MCP — Qualitative Feedback");
        sb.AppendLine();
        sb.AppendLine($"- **Subject kind:** {enumWireName(request.subjectKind)}");
        sb.AppendLine($"- **Subject:** {request.subjectName}");
        sb.AppendLine($"- **Outcome:** {enumWireName(request.outcome)}");
        sb.AppendLine($"- **Intent:** {request.intent}");
        // Rating is printed out of 5 only when present; its range is not checked here.
        if (request.rating is not null) sb.AppendLine($"- **Rating:** {request.rating.Value} / 5");
        AppendEnumIfPresent(sb, "Tool description clarity", request.toolDescriptionClarity);
        AppendIfPresent(sb, "Host", request.host);
        AppendIfPresent(sb, "Model", request.model);
        AppendIfPresent(sb, "C/AL platform version", request.calPlatformVersion);
        AppendEnumIfPresent(sb, "Project type", request.extensionTarget);
        sb.AppendLine();
        sb.AppendLine("## Comment");
        sb.AppendLine();
        // The comment is written as given with no blank check, so an empty comment leaves an empty
        // line under the heading.
        sb.AppendLine(request.comment);

        // The context section is added only for Some with non-blank text, and is fenced as a code
        // block.
        if (request.context is { } ctx && !string.IsNullOrWhiteSpace(ctx.Value))
        {
            sb.AppendLine();
            sb.AppendLine("## Invocation context");
            sb.AppendLine();
            sb.AppendLine("```");
            sb.AppendLine(ctx.Value);
            sb.AppendLine("```");
        }
        return sb.ToString();
    }
}
