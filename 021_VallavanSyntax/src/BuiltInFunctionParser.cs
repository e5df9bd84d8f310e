/*
 * Turns a JSON stream describing built-in data types into immutable F# records. Parse loads the
 * whole document and hands its root element to ParseRoot. Each Parse method here walks one JSON
 * object's properties by name in a switch and ignores keys it does not know. Keys missing from the
 * object leave their defaults in place: empty strings, empty F# lists, or None for the return
 * value. Nested Content objects hold the member, method, parameter and return-value parts.
 */
using System.IO;
using System.Text.Json;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
  [RequireQualifiedAccess]
  public static partial class BuiltInFunctionParser
  {
    // ══════════════════════════════════════════════════════════════════════════
    // Entry Point
    // ══════════════════════════════════════════════════════════════════════════

    public static FSharpList<ALDataType> Parse(Stream stream)
    {
      // The stream is read and parsed in full before any record is built, and malformed JSON
      // throws a JsonException here.
      var doc = JsonDocument.Parse(stream);
      return ParseRoot(doc.RootElement);
    }

    // ══════════════════════════════════════════════════════════════════════════
    // Core Parsing Functions
    // ══════════════════════════════════════════════════════════════════════════

    public static ALDataType ParseALDataType(JsonElement input)
    {
      // These defaults stand in for absent keys. Property order in the JSON does not matter, and a
      // repeated key ends with its last value because each case overwrites the local.
      string name = "";
      string uri = "";
      string desc = "";
      FSharpList<ALMember> getMembers = FSharpList<ALMember>.Empty;
      FSharpList<ALMethod> staticMethods = FSharpList<ALMethod>.Empty;
      FSharpList<ALMethod> instanceMethods = FSharpList<ALMethod>.Empty;

      foreach (JsonProperty p in input.EnumerateObject())
      {
        switch (p.Name)
        {
          // GetString yields null for a JSON null and throws InvalidOperationException for
          // numbers, objects or arrays, so Name can come out null.
          case "Name": name = p.Value.GetString(); break;
          case "Uri": uri = p.Value.GetString(); break;
          case "Description": desc = p.Value.GetString(); break;
          // Content is matched by a second switch over its own keys, so a Members or StaticMethods
          // key placed at the top level is ignored.
          case "Content":
            foreach (JsonProperty c in p.Value.EnumerateObject())
            {
              switch (c.Name)
              {
                case "Members": getMembers = ParseALMembers(c.Value); break;
                case "StaticMethods": staticMethods = ParseALMethods(c.Value); break;
                case "InstanceMethods": instanceMethods = ParseALMethods(c.Value); break;
              }
            }
            break;
        }
      }

      return new ALDataType(name, uri, desc, getMembers, staticMethods, instanceMethods);
    }

    public static ALMember ParseALMember(JsonElement input)
    {
      string name = "";
      string description = "";

      foreach (JsonProperty p in input.EnumerateObject())
      {
        switch (p.Name)
        {
          case "Name": name = p.Value.GetString(); break;
          case "Description": description = p.Value.GetString(); break;
        }
      }

      return new ALMember(name, description);
    }

    public static ALMethod ParseALMethod(JsonElement input)
    {
      string name = "";
      string signature = "";
      string uri = "";
      string description = "";
      string syntax = "";
      FSharpList<ALParameter> parameters = FSharpList<ALParameter>.Empty;
      // None stays when Content has no ReturnValue key, and a ReturnValue of JSON null also gives
      // None through ParseALReturnValue.
      FSharpOption<ALReturnValue> returnValue = FSharpOption<ALReturnValue>.None;

      foreach (JsonProperty p in input.EnumerateObject())
      {
        switch (p.Name)
        {
          case "Name": name = p.Value.GetString(); break;
          case "Signature": signature = p.Value.GetString(); break;
          case "Uri": uri = p.Value.GetString(); break;
          case "Description": description = p.Value.GetString(); break;
          case "Content":
            foreach (JsonProperty c in p.Value.EnumerateObject())
            {
              switch (c.Name)
              {
                case "Syntax": syntax = c.Value.GetString(); break;
                case "Parameters": parameters = ParseALParameters(c.Value); break;
                case "ReturnValue": returnValue = ParseALReturnValue(c.Value); break;
              }
            }
            break;
        }
      }

      return new ALMethod(name, signature, uri, description, syntax, parameters, returnValue);
    }

    public static ALParameter ParseALParameter(JsonElement input)
    {
      string name = "";
      string tpe = "";
      string description = "";

      foreach (JsonProperty p in input.EnumerateObject())
      {
        switch (p.Name)
        {
          case "Name": name = p.Value.GetString(); break;
          case "Type": tpe = p.Value.GetString(); break;
          case "Description": description = p.Value.GetString(); break;
        }
      }

      return new ALParameter(name, tpe, description);
    }

    /// <summary>
    /// Only a JSON null maps to None. Any object, even an empty one, yields Some with an empty type
    /// and description, and a string or number makes EnumerateObject throw.
    /// </summary>
    public static FSharpOption<ALReturnValue> ParseALReturnValue(JsonElement input)
    {
      if (input.ValueKind == JsonValueKind.Null)
      {
        return FSharpOption<ALReturnValue>.None;
      }

      // Name alone is optional, so a return value without a Name key stays distinct from one whose
      // Name is an empty string.
      FSharpOption<string> name = FSharpOption<string>.None;
      string tpe = "";
      string description = "";

      foreach (JsonProperty p in input.EnumerateObject())
      {
        switch (p.Name)
        {
          case "Name": name = FSharpOption<string>.Some(p.Value.GetString()); break;
          case "Type": tpe = p.Value.GetString(); break;
          case "Description": description = p.Value.GetString(); break;
        }
      }

      return FSharpOption<ALReturnValue>.Some(new ALReturnValue(name, tpe, description));
    }
  }
}
