using System;

namespace Vallavan.Services.ModelContextProtocol.Resources;

public static partial class ResourceNotFound
{
    public const string StatusValue = "not_found";

    /// <summary>
    /// Try to parse an error message from resource content.
    /// </summary>
    /// <param name="content">The resource content to parse.</param>
    /// <returns>Some message if content contains a structured error, None otherwise.</returns>
    public static Microsoft.FSharp.Core.FSharpOption<string> tryMessage(
      string content
    )
    {
        // Null, empty or whitespace content gives None (null) without trying to parse.
        if (string.IsNullOrWhiteSpace(content))
        {
            return null;
        }
        // Only content that looks like a JSON object is passed to the parser. Leading whitespace
        // is ignored.
        if (!content.TrimStart().StartsWith("{", StringComparison.Ordinal))
        {
            return null;
        }
        return tryParseMessage(content, null);
    }
}
