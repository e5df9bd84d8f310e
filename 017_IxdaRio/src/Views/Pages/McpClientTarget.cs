using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace IxdaRio.Views.Pages;

/// <summary>
/// A well-known MCP client, carrying the config-file details and the transport vocabulary that
/// client expects — the per-client *row* of what an mcp.json must contain (the envelope).
/// </summary>
/// <param name="DisplayName">The name shown in the client picker.</param>
/// <param name="ConfigFileName">The config file this client reads.</param>
/// <param name="EnvelopeKey">The enclosing key holding the servers: "servers" (VS Code) or "mcpServers" (Claude Code).</param>
/// <param name="StdioTypeValue">The stdio transport's "type", or null if this client expects none.</param>
/// <param name="HttpTypeValue">The http transport's "type", or null if this client expects none.</param>
/// <param name="Note">Where to commit the file, and what else the client reads.</param>
[SuppressMessage(
    "Naming",
    "CA1724:Type names should not match namespaces",
    Justification = "Prism page; the name reflects the domain, not a clash.")]
public sealed record McpClientTarget(
    string DisplayName,
    string ConfigFileName,
    string EnvelopeKey,
    string? StdioTypeValue,
    string? HttpTypeValue,
    string Note) {
    /// <summary>VS Code and GitHub Copilot's agent mode share this project-level .vscode/mcp.json.</summary>
    public static McpClientTarget VsCode { get; } = new(
        DisplayName: "Visual Studio Code (Copilot)",
        ConfigFileName: ".vscode/mcp.json",
        EnvelopeKey: "servers",
        StdioTypeValue: "stdio",
        HttpTypeValue: "http",
        Note: "Commit at the root of the folder Visual Studio Code has open. If Visual Studio Code "
            + "has a .code-workspace file open instead, add the \"servers\" block under \"settings\" → "
            + "\"mcp\" in that file: a .vscode/mcp.json beside it is never read. A user-profile "
            + "mcp.json also exists (MCP: Open User Configuration), but this server belongs "
            + "per-project."
    ) { Scope = "workspace scope — this project only" };

    /// <summary>Claude Code: project scope only, read from a .mcp.json at the repo root.</summary>
    public static McpClientTarget ClaudeCode { get; } = new(
        DisplayName: "Claude Code",
        ConfigFileName: ".mcp.json",
        EnvelopeKey: "mcpServers",
        StdioTypeValue: "stdio",
        HttpTypeValue: "http",
        Note: "Commit at the repo root. Read by the CLI and by the desktop app's Code tab alike. "
            + "User scope (~/.claude.json) also exists, but would apply this server to every "
            + "project."
    ) { Scope = "project scope — this project only" };

    /// <summary>Anything else speaking the convention the two above share.</summary>
    public static McpClientTarget Other { get; } = new(
        DisplayName: "Other / generic",
        ConfigFileName: "mcp.json",
        EnvelopeKey: "mcpServers",
        StdioTypeValue: "stdio",
        HttpTypeValue: "http",
        Note: "Explicit type on both transports and an absolute path — the broadest form. Check "
            + "your client's docs for its envelope key if the server does not appear."
    ) { Scope = "prefer per-project, if your client has one" };

    /// <summary>The committed choices, in display order.</summary>
    public static IReadOnlyList<McpClientTarget> All { get; } = [VsCode, ClaudeCode, Other];

    /// <summary>
    /// Where this client's config lives, in short. Carried per target rather than baked into
    /// <see cref="Note"/>.
    /// </summary>
    public required string Scope { get; init; }

    /// <summary>
    /// Returns only the display name, so a picker bound to these records without a template shows a
    /// readable label rather than the record's member dump.
    /// </summary>
    public override string ToString() => DisplayName;
}
