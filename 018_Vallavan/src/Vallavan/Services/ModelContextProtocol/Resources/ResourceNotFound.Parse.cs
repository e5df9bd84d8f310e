using System.Text.Json;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.ModelContextProtocol.Resources;

public static partial class ResourceNotFound
{
    /// <summary>The message of a not-found resource body ({"status":"not_found","message":…}); None for any other body.</summary>
    internal static FSharpOption<string> tryParseMessage(string content, Unit _)
    {
        try
        {
            using JsonDocument doc = JsonDocument.Parse(content);
            JsonElement root = doc.RootElement;
            if (root.ValueKind == JsonValueKind.Object
                && root.TryGetProperty("status", out JsonElement status) && status.ValueKind == JsonValueKind.String
                && status.GetString() == StatusValue
                && root.TryGetProperty("message", out JsonElement message) && message.ValueKind == JsonValueKind.String)
                return FSharpOption<string>.Some(message.GetString());
            return null;
        }
        catch (JsonException)
        {
            return null;
        }
    }
}

public static partial class ResourceNotFound
{
    /// <summary>The not-found body of a resource read: status "not_found", the message and, when the set is fixed, the valid values.</summary>
    public static string json(string message, FSharpOption<Microsoft.FSharp.Collections.FSharpList<string>> validValues) =>
        ResourceSerializer.toJson(new ResourceNotFoundInfo(StatusValue, message, validValues));
}
