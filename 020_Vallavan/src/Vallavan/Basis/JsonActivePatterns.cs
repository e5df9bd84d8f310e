using System;
using System.Text.Json;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Matchers over <see cref="JsonElement"/> values: each gives ValueSome when the element has the
/// asked shape.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class JsonActivePatterns
{
    /// <summary>
    /// The property name of an object element.
    /// </summary>
    public static FSharpValueOption<JsonElement> MapQuery(string name, JsonElement element) =>
        __n06f61b6fa5afbf76684ab855(name.AsSpan(), element);

    public static FSharpValueOption<JsonElement> __n06f61b6fa5afbf76684ab855(ReadOnlySpan<char> name, JsonElement element) =>
        element.ValueKind == JsonValueKind.Object && element.TryGetProperty(name, out var value)
            ? FSharpValueOption<JsonElement>.NewValueSome(value)
            : FSharpValueOption<JsonElement>.ValueNone;

    /// <summary>
    /// A string element.
    /// </summary>
    public static FSharpValueOption<string> __n671b1d3bd15c3ed2261499d0(JsonElement element) =>
        element.ValueKind == JsonValueKind.String
            ? FSharpValueOption<string>.NewValueSome(element.GetString())
            : FSharpValueOption<string>.ValueNone;

    /// <summary>
    /// An array element whose items are all strings.
    /// </summary>
    public static FSharpValueOption<FSharpList<string>> __na3d722a116d5d7dbcdec46af(JsonElement element)
    {
        if (element.ValueKind != JsonValueKind.Array)
            return FSharpValueOption<FSharpList<string>>.ValueNone;
        var items = new System.Collections.Generic.List<string>();
        foreach (var item in element.EnumerateArray())
        {
            if (item.ValueKind != JsonValueKind.String)
                return FSharpValueOption<FSharpList<string>>.ValueNone;
            items.Add(item.GetString());
        }

        return FSharpValueOption<FSharpList<string>>.NewValueSome(ListModule.OfSeq(items));
    }

    public static FSharpValueOption<long> Int64(JsonElement element) =>
        element.ValueKind == JsonValueKind.Number && element.TryGetInt64(out var value)
            ? FSharpValueOption<long>.NewValueSome(value)
            : FSharpValueOption<long>.ValueNone;

    public static FSharpValueOption<int> Int32(JsonElement element) =>
        element.ValueKind == JsonValueKind.Number && element.TryGetInt32(out var value)
            ? FSharpValueOption<int>.NewValueSome(value)
            : FSharpValueOption<int>.ValueNone;
}
