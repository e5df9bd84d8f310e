namespace IxdaRio.Views.Pages
{
    /// <summary>
    /// Classifies the colour-coded segments of the host client's MCP configuration snippet and
    /// of the repeated access-control block.
    /// </summary>
    public enum McpConfigSegmentKind
    {
        /// <summary>   Any whitespace, including newlines. </summary>
        Whitespace,

        /// <summary>   Explicit line break. </summary>
        NewLine,

        /// <summary>   Braces, square brackets, and colons. </summary>
        Bracket,

        /// <summary>   Commas and any other punctuation not matching <see cref="Bracket"/>. </summary>
        Punctuation,

        /// <summary>   Keys of the envelope fragment, e.g. <c>"mcpServers"</c>. </summary>
        EnvelopeKey,

        /// <summary>   Per-host server keys such as <c>vallavan-mcp</c> and OpenCode's flat <c>vallavan</c>. </summary>
        ServerKey,

        /// <summary>   Property names such as <c>type</c>, <c>url</c>, and <c>enabled</c>. </summary>
        PropertyName,

        /// <summary>   All string literals including endpoint URLs and paths. </summary>
        StringValue,
    }
}
