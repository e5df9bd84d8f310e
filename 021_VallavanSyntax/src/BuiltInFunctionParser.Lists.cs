using System;
using System.Collections.Generic;
using System.Text.Json;
using Microsoft.FSharp.Collections;

namespace Vallavan.Syntax
{
  public static partial class BuiltInFunctionParser
  {
    /// <summary>
    /// The catalog is an array of data types, either at the root or under "DataTypes".
    /// </summary>
    internal static FSharpList<ALDataType> ParseRoot(JsonElement root) =>
      root.ValueKind == JsonValueKind.Object && root.TryGetProperty("DataTypes", out var types)
        ? ParseList(types, ParseALDataType)
        : ParseList(root, ParseALDataType);

    internal static FSharpList<ALMember> ParseALMembers(JsonElement input) => ParseList(input, ParseALMember);

    internal static FSharpList<ALMethod> ParseALMethods(JsonElement input) => ParseList(input, ParseALMethod);

    internal static FSharpList<ALParameter> ParseALParameters(JsonElement input) => ParseList(input, ParseALParameter);

    /// <summary>Each element of a JSON array in order; a null or missing array gives the empty list.</summary>
    private static FSharpList<T> ParseList<T>(JsonElement input, Func<JsonElement, T> parse)
    {
      if (input.ValueKind != JsonValueKind.Array) return FSharpList<T>.Empty;
      var items = new List<T>();
      foreach (var e in input.EnumerateArray()) items.Add(parse(e));
      return ListModule.OfSeq(items);
    }
  }
}
