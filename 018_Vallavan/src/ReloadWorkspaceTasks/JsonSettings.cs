/*
 * Shares one JSON serializer configuration and a static integer counter across the assembly.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

#pragma warning disable IDE0002
namespace ReloadWorkspaceTasks;

static class JsonSettings
{
    /// <summary>
    /// Web defaults mean camelCase property names and case-insensitive matching when reading.
    /// </summary>
    internal static readonly JsonSerializerOptions Options = new(JsonSerializerDefaults.Web);

    internal static int Counter;
}
