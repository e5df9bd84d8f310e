using System.Text.Json;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class JsonPrinter {
  /// <summary>
  /// Builds the options fresh on each call, so indentation is the only setting that differs from
  /// the defaults.
  /// </summary>
  public static string PrintIndented(JsonDocument document) {
    JsonWriterOptions options = new() { Indented = true };
    return PrintWithOptions(document, options);
  }
}
