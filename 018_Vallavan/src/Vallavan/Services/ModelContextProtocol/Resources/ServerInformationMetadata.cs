using Microsoft.FSharp.Core;

namespace Vallavan.Services.ModelContextProtocol.Resources;

public static class ServerInformationMetadata
{
    /// <summary>
    /// Inline SVG icon encoded as a data URI. Its MIME type must match IconMimeType.
    /// </summary>
    public const string IconDataUri =
      "data:image/svg+xml;base64,PHN2ZyB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHdpZHRoPSI2NCIgaGVpZ2h0PSI2NCIgdmlld0JveD0iMCAwIDY0IDY0Ij48Y2lyY2xlIGN4PSIzMiIgY3k9IjMyIiByPSIzMCIgZmlsbD0iIzAwNzhENCIvPjxyZWN0IHg9IjMwIiB5PSIyOCIgd2lkdGg9IjQiIGhlaWdodD0iMTgiIGZpbGw9IiNmZmZmZmYiLz48Y2lyY2xlIGN4PSIzMiIgY3k9IjIwIiByPSIzIiBmaWxsPSIjZmZmZmZmIi8+PC9zdmc+";

    public const string IconMimeType = "image/svg+xml";

    /// <summary>
    /// Version of the server information schema. It is compared before the timestamps when sorting.
    /// </summary>
    public const int SchemaVersion = 1;

    /// <summary>
    /// Get the git SHA of this assembly.
    /// Returns empty string if not available.
    /// </summary>
    /// <returns>The git SHA, or an empty string.</returns>
    public static string getGitSha()
    {
        // Any failure while reading the SHA is turned into an empty string, so this method never
        // throws.
        try
        {
            FSharpOption<string> sha = Vallavan.Basis.PrismEnv.GetAssemblySha(typeof(ServerInformation).Assembly);
            // An F# None is represented as null here.
            return sha == null ? "" : sha.Value;
        }
        catch (System.Exception)
        {
            return "";
        }
    }
}
