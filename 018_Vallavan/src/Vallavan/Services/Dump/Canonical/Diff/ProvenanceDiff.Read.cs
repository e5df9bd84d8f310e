using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Vallavan.Services.Dump.Canonical.Diff;

public static partial class ProvenanceDiff
{
    /// <summary>Present when provenance/tooling.ndjson exists and its header parses; Malformed when it does not parse.</summary>
    internal static ProvenancePresence presence(string root)
    {
        string tooling = Path.Combine(root, "provenance", "tooling.ndjson");
        if (!File.Exists(tooling))
            return ProvenancePresence.Missing;
        try
        {
            string first = File.ReadLines(tooling).FirstOrDefault();
            if (string.IsNullOrEmpty(first))
                return ProvenancePresence.Malformed;
            using JsonDocument _ = JsonDocument.Parse(first);
            return ProvenancePresence.Present;
        }
        catch (JsonException)
        {
            return ProvenancePresence.Malformed;
        }
    }

    /// <summary>The input rows of provenance/inputs.ndjson by relative path; a missing file gives none.</summary>
    internal static Dictionary<string, InputRow> readInputs(string path)
    {
        var rows = new Dictionary<string, InputRow>(StringComparer.Ordinal);
        if (!File.Exists(path))
            return rows;
        foreach (string line in bodyLines(path))
        {
            using JsonDocument doc = JsonDocument.Parse(line);
            JsonElement e = doc.RootElement;
            rows[getStringOrEmpty(e, "relPath")] = new InputRow(getStringOrEmpty(e, "kind"), getStringOrEmpty(e, "fileSha256"), getStringOrEmpty(e, "logicalSha256"));
        }
        return rows;
    }

    /// <summary>The one record of a single-row stream; an empty object when the file is missing or has no record.</summary>
    internal static JsonElement readSingle(string path)
    {
        string line = File.Exists(path) ? bodyLines(path).FirstOrDefault() : null;
        return JsonDocument.Parse(line ?? "{}").RootElement.Clone();
    }

    /// <summary>provenance/environment.json as one JSON object; an empty object when it is missing.</summary>
    internal static JsonElement readEnvironment(string path) =>
        JsonDocument.Parse(File.Exists(path) ? File.ReadAllText(path) : "{}").RootElement.Clone();
}
