using System.Collections.Generic;
using System.Text.Json;

namespace Vallavan.Services.Dump.Canonical.Diff
{
  public static partial class StreamDiff
  {
    /// <summary>The sort key values of one record line, in field order: strings as they are, other values as raw JSON, missing fields as "".</summary>
    internal static string[] extractSortKey(string[] sortKeyFields, string line)
    {
      using JsonDocument doc = JsonDocument.Parse(line);
      var key = new string[sortKeyFields.Length];
      for (int i = 0; i < key.Length; i++)
        key[i] = doc.RootElement.ValueKind == JsonValueKind.Object && doc.RootElement.TryGetProperty(sortKeyFields[i], out JsonElement v)
          ? (v.ValueKind == JsonValueKind.String ? v.GetString() : v.ValueKind == JsonValueKind.Null ? "" : v.GetRawText())
          : "";
      return key;
    }
  }

  public static partial class FieldDiff
  {
    /// <summary>Every field-level difference between two versions of a record.</summary>
    internal static FieldChange[] diffRecords(string beforeJson, string afterJson)
    {
      using JsonDocument before = JsonDocument.Parse(beforeJson);
      using JsonDocument after = JsonDocument.Parse(afterJson);
      var sink = new List<FieldChange>();
      diffElement("", before.RootElement, after.RootElement, sink);
      return sink.ToArray();
    }
  }
}
