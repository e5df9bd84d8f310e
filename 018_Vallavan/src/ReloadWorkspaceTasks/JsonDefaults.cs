using System.Text.Json;

namespace ReloadWorkspaceTasks;

/// <summary>
/// Serializer options shared by the files the dump tooling writes besides the NDJSON streams.
/// </summary>
internal static class JsonDefaults
{
    /// <summary>One record per line, no indentation.</summary>
    internal static readonly JsonSerializerOptions CompactOptions = new(JsonSerializerDefaults.Web) { WriteIndented = false };

    /// <summary>Indented, for files that people read and edit.</summary>
    internal static readonly JsonSerializerOptions IndentedOptions = new(JsonSerializerDefaults.Web) { WriteIndented = true };

    /// <summary>The options in use; indented unless a caller sets other ones.</summary>
    internal static JsonSerializerOptions DefaultOptions = IndentedOptions;
}
