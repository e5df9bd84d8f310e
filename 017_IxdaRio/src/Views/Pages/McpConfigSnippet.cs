using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace IxdaRio.Views.Pages;

/// <summary>
/// What one stretch of the rendered config is, so the view can color it. Colors stay the
/// view's choice — "what is this" belongs here, "what does that look like" does not.
/// </summary>
[SuppressMessage(
    "Naming",
    "CA1720:Identifier contains type name",
    Justification = "Segment kinds, not CLR types: what a stretch of config text *is* — a string value, a bracket.")]
public enum McpConfigSegmentKind {
    /// <summary>A JSON string value, quotes included.</summary>
    StringValue,

    /// <summary>A JSON object property name, quotes included.</summary>
    PropertyName,

    /// <summary>The seeded envelope key — the one member to verify before committing.</summary>
    EnvelopeKey,

    /// <summary>The seeded key itself, i.e. the placeholder a user renames.</summary>
    ServerKey,

    /// <summary>A JSON bracket or brace.</summary>
    Bracket,

    /// <summary>A line ending.</summary>
    NewLine,

    /// <summary>Indentation, which renders identically but copies as real spaces.</summary>
    Whitespace,

    /// <summary>Structural punctuation between tokens (": " and commas) — neither a bracket nor a value.</summary>
    Punctuation
}

/// <summary>
/// One contiguous run of rendered text and what it is; concatenating every Text in order rebuilds
/// the snippet exactly.
/// </summary>
[SuppressMessage(
    "Naming",
    "CA1724:Type names should not match namespaces",
    Justification = "Prism page; the name reflects the domain, not a clash.")]
public sealed record McpConfigSegment(McpConfigSegmentKind Kind, string Text);

/// <summary>Everything one rendering needs — the immutable inputs <see cref="McpConfigSnippet"/> reads.</summary>
[SuppressMessage(
    "Naming",
    "CA1724:Type names should not match namespaces",
    Justification = "Prism page; the name reflects the domain, not a clash.")]
public sealed record McpConfigSnippetRequest(
    McpClientTarget Target,
    bool Http,
    string ServerKey,
    string EndpointUrl,
    string WorkspaceArgument,
    string Command);

/// <summary>
/// Renders an mcp.json fragment from its inputs. The two reported-but-uncertain items are
/// seeded explicitly — the envelope key ("servers" vs "mcpServers") and the placeholder server
/// key — each marked by its own segment kind. Expand <see cref="Entry"/> with
/// <see cref="ToText"/> for the paste-ready block, <see cref="Document"/> for the full skeleton.
/// </summary>
[SuppressMessage(
    "Naming",
    "CA1724:Type names should not match namespaces",
    Justification = "Prism page; the name reflects the domain, not a clash.")]
public static class McpConfigSnippet {
    /// <summary>One indent level.</summary>
    private const string IndentUnit = "  ";

    /// <summary>The stdio subcommand, passed ahead of the workspace argument.</summary>
    private const string StdioVerb = "mcp-server-stdio";

    /// <summary>
    /// Wraps the entry in the outer object and the target's envelope key; the entry sits at depth
    /// 2, one level inside the envelope's own brace.
    /// </summary>
    public static IReadOnlyList<McpConfigSegment> Document(McpConfigSnippetRequest request) {
        Writer writer = new();
        writer.Bracket("{").Line();
        writer.Indent(1).Key(McpConfigSegmentKind.EnvelopeKey, request.Target.EnvelopeKey).Bracket("{").Line();
        AppendEntry(writer, request, depth: 2);
        // The entry ends on its closing brace without a line ending, so the line break before the
        // envelope's closing brace is added here.
        writer.Line();
        writer.Indent(1).Bracket("}").Line();
        writer.Bracket("}");
        return writer.Segments;
    }

    /// <summary>
    /// The <c>"serverKey": { ... }</c> member that belongs inside an existing servers object.
    /// Shares <see cref="AppendEntry"/> with <see cref="Document"/>, so there
    /// is exactly one render of the server shape to keep correct.
    /// </summary>
    public static IReadOnlyList<McpConfigSegment> Entry(McpConfigSnippetRequest request) {
        // Depth 0 emits no indentation, so the member starts flush and can be pasted into an
        // existing servers object at any level.
        Writer writer = new();
        AppendEntry(writer, request, depth: 0);
        return writer.Segments;
    }

    /// <summary>For the copy button — never the view text itself, which would strip every highlight.</summary>
    public static string ToText(IEnumerable<McpConfigSegment> segments) =>
        string.Concat(segments.Select(segment => segment.Text));

    /// <summary>
    /// Writes the server member from its key through its closing brace, with no trailing comma or
    /// line ending, so each caller decides what follows. Inner lines are indented from depth, and
    /// both Document and Entry depend on this one shape.
    /// </summary>
    private static void AppendEntry(Writer writer, McpConfigSnippetRequest request, int depth) {
        McpClientTarget target = request.Target;

        writer
            .Indent(depth)
            .Key(McpConfigSegmentKind.ServerKey, request.ServerKey)
            .Bracket("{")
            .Line();
        // When the target's type value is null, the "type" line is left out entirely; with a type,
        // its trailing comma keeps the object valid because "url" or "command" always follows.
        if (request.Http) {
            if (target.HttpTypeValue is { } httpType) {
                writer.Indent(depth + 1).Property("type").Value(httpType).Comma().Line();
            }
            // The last member has no comma after it, since JSON forbids trailing commas.
            writer.Indent(depth + 1).Property("url").Value(request.EndpointUrl).Line();
        } else {
            if (target.StdioTypeValue is { } stdioType) {
                writer.Indent(depth + 1).Property("type").Value(stdioType).Comma().Line();
            }
            // The subcommand always precedes the workspace argument; for a workspace of C:\src,
            // the args array renders as "mcp-server-stdio", "C:\\src".
            writer.Indent(depth + 1).Property("command").Value(request.Command).Comma().Line();
            writer.Indent(depth + 1).Property("args").Bracket("[").Line();
            writer.Indent(depth + 2).Value(StdioVerb).Comma().Line();
            writer.Indent(depth + 2).Value(request.WorkspaceArgument).Line();
            writer.Indent(depth + 1).Bracket("]").Line();
        }
        writer.Indent(depth).Bracket("}");
    }

    /// <summary>
    /// Only backslashes and double quotes are escaped, and backslashes go first; reversing the
    /// order would double the backslash that quote escaping adds, so a"b would become a\\"b instead
    /// of a\"b.
    /// </summary>
    private static string Escape(string value) =>
        value.Replace("\\", "\\\\", StringComparison.Ordinal).Replace("\"", "\\\"", StringComparison.Ordinal);

    /// <summary>
    /// Every key and value goes through here, so Windows paths such as C:\x come out as "C:\\x".
    /// </summary>
    private static string Quote(string value) => $"\"{Escape(value)}\"";

    /// <summary>
    /// Collects segments in order; each method returns the writer so one line of output chains into
    /// one statement.
    /// </summary>
    private sealed class Writer {
        private readonly List<McpConfigSegment> segments = [];
        public IReadOnlyList<McpConfigSegment> Segments => segments;

        public Writer Add(McpConfigSegmentKind kind, string text) {
            segments.Add(new McpConfigSegment(kind, text));
            return this;
        }

        /// <summary>
        /// Uses the platform line ending, so copied text carries CRLF on Windows.
        /// </summary>
        public Writer Line() => Add(McpConfigSegmentKind.NewLine, Environment.NewLine);

        /// <summary>Emits nothing at depth 0, so an entry can render standalone for the copy button.</summary>
        public Writer Indent(int depth) =>
            depth == 0 ? this : Add(McpConfigSegmentKind.Whitespace, string.Concat(Enumerable.Repeat(IndentUnit, depth)));

        /// <summary>
        /// The key's kind can be chosen, so the envelope and server keys keep their own highlight
        /// while using the same quoting and ": " separator as any other property.
        /// </summary>
        public Writer Key(McpConfigSegmentKind kind, string name) =>
            Add(kind, Quote(name)).Add(McpConfigSegmentKind.Punctuation, ": ");

        public Writer Property(string name) => Key(McpConfigSegmentKind.PropertyName, name);
        public Writer Value(string value) => Add(McpConfigSegmentKind.StringValue, Quote(value));
        public Writer Bracket(string bracket) => Add(McpConfigSegmentKind.Bracket, bracket);
        public Writer Comma() => Add(McpConfigSegmentKind.Punctuation, ",");
    }
}
