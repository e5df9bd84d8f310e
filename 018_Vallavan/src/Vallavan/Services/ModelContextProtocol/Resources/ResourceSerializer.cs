/*
 * Holds the shared JSON options for resource bodies. A static constructor builds one indented,
 * null-omitting JsonSerializerOptions, and toJson serializes with that first instance even if
 * ActiveJsonOptions is later replaced.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Vallavan.Services.ModelContextProtocol.Resources;

namespace Vallavan.Services.ModelContextProtocol.Resources
{
    public static class ResourceSerializer
    {
        /// <summary>
        /// Cached JSON serialization options for resource serialization.
        /// </summary>
        internal static System.Text.Json.JsonSerializerOptions
          jsonSerializerOptions => ReloadWorkspaceTasks.JsonOptionsState.SerializerOptionsField;

        internal static System.Text.Json.JsonSerializerOptions ActiveJsonOptions
        {
            get => ReloadWorkspaceTasks.JsonOptionsState.ActiveJsonOptionsField;
            set => ReloadWorkspaceTasks.JsonOptionsState.ActiveJsonOptionsField = value;
        }

        /// <summary>Serializes a resource body with the shared resource options (indented, nulls left out).</summary>
        public static string toJson<T>(T value) => JsonSerializer.Serialize<T>(value, jsonSerializerOptions);
    }
}

namespace ReloadWorkspaceTasks
{
    internal static class JsonOptionsState
    {
        internal static readonly JsonSerializerOptions SerializerOptionsField;
        internal static JsonSerializerOptions ActiveJsonOptionsField;

        static JsonOptionsState()
        {
            // The field must be set before the next lines, because they configure it through
            // ResourceSerializer.ActiveJsonOptions, which reads this same field back.
            ActiveJsonOptionsField = new JsonSerializerOptions();
            ResourceSerializer.ActiveJsonOptions.WriteIndented = true;
            ResourceSerializer.ActiveJsonOptions.DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull;
            // Captures the configured instance once, so assigning ActiveJsonOptions afterwards
            // changes only the active field and not what toJson uses.
            SerializerOptionsField = ResourceSerializer.ActiveJsonOptions;
        }
    }
}
