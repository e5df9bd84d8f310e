using System.Collections.Generic;
using System.Text.Json;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis.Json;

/// <summary>Lookups of the properties of a JSON object.</summary>
public static class JsonExtensions
{
    /// <summary>The named child of an object, when the element is an object holding it.</summary>
    public static FSharpValueOption<JsonElement> TryGetChild(this JsonElement element, string name) =>
        element.ValueKind == JsonValueKind.Object && element.TryGetProperty(name, out JsonElement child)
            ? FSharpValueOption<JsonElement>.NewValueSome(child)
            : FSharpValueOption<JsonElement>.ValueNone;

    /// <summary>The named child's text, when it is a JSON string.</summary>
    public static FSharpValueOption<string> TryGetString(this JsonElement element, string name)
    {
        FSharpValueOption<JsonElement> child = TryGetChild(element, name);
        return child.IsSome && child.Item.ValueKind == JsonValueKind.String
            ? FSharpValueOption<string>.NewValueSome(child.Item.GetString())
            : FSharpValueOption<string>.ValueNone;
    }

    /// <summary>Maps each item of the named child array; an absent child gives no items.</summary>
    public static IEnumerable<T> GetChild<T>(this JsonElement element, string name, FSharpFunc<JsonElement, T> mapping)
    {
        FSharpValueOption<JsonElement> child = TryGetChild(element, name);
        if (child.IsSome && child.Item.ValueKind == JsonValueKind.Array)
        {
            foreach (JsonElement item in child.Item.EnumerateArray())
                yield return mapping.Invoke(item);
        }
    }
}
