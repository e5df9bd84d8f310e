/*
 * Turns a parsed JsonDocument back into JSON text, either indented or with writer options the
 * caller chooses.
 */
using System.Text.Json;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class JsonPrinter {
  public static string PrintIndented(JsonDocument document) {
    JsonWriterOptions options = new() { Indented = true };
    return PrintWithOptions(document, options);
  }

  /// <summary>
  /// The document written out as JSON text with the given writer options.
  /// </summary>
  public static string PrintWithOptions(JsonDocument document, JsonWriterOptions options) {
    using var stream = new System.IO.MemoryStream();
    // The writer is disposed before the stream is read, so its buffered output is flushed into the
    // stream. Reading earlier could return truncated JSON.
    using (var writer = new Utf8JsonWriter(stream, options)) {
      document.WriteTo(writer);
    }
    // ToArray copies the whole buffer no matter where the stream position is.
    return System.Text.Encoding.UTF8.GetString(stream.ToArray());
  }
}
