/*
 * Maps each value of an enum to and from a JSON string, using the name from
 * JsonStringEnumMemberNameAttribute where a field has one and the field name otherwise. The lookup
 * tables and the list of accepted names are built once per enum type in the static constructor and
 * shared by every converter instance for that type. The factory creates one converter for any enum
 * type, and unknown or non-string input raises InvalidStringEnumValueException.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Vallavan.Services.ModelContextProtocol.Data;

/// <summary>
/// Serializes and deserializes enum values using their string representation.
/// </summary>
public sealed class McpJsonStringEnumConverter<T> : JsonConverter<T>
    where T : struct, Enum
{
    /// <summary>
    /// Contains the names and values of all public static fields defined in <typeparamref name="T"/>.
    /// </summary>
    internal static FrozenDictionary<string, T> readMap;

    /// <summary>
    /// Reverse of readMap, used by Write to turn a value back into the same JSON name that Read
    /// accepts.
    /// </summary>
    internal static FrozenDictionary<T, string> writeMap;

    /// <summary>
    /// Quoted, comma-separated names for error messages, e.g. 'foo', 'bar', in field declaration
    /// order.
    /// </summary>
    internal static string validValuesStr;

    /// <summary>
    /// Runs once per closed type T, so the reflection cost is paid only on the first use of each
    /// enum.
    /// </summary>
    static McpJsonStringEnumConverter()
    {
        // An enum's named constants are its public static fields, so each member gives one pair; a
        // field marked [JsonStringEnumMemberName("foo")] gives ("foo", value).
        KeyValuePair<string, T>[] pairs =
            typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Select(field => new KeyValuePair<string, T>(
                    field.GetCustomAttribute<JsonStringEnumMemberNameAttribute>()?.Name ?? field.Name,
                    (T)field.GetValue(null)!))
                .ToArray();

        // Ordinal comparer makes lookups case-sensitive: with the name "foo", the input "Foo" is
        // rejected.
        readMap = pairs.ToFrozenDictionary(StringComparer.Ordinal);

        writeMap = pairs
            .Select(pair => new KeyValuePair<T, string>(pair.Value, pair.Key))
            .ToFrozenDictionary();

        validValuesStr =
            string.Join(", ",
                pairs.Select(pair =>
                    string.Concat("'", pair.Key, "'")));
    }

    public override T Read(ref Utf8JsonReader reader, Type _arg1, JsonSerializerOptions _arg2)
    {
        // A number such as 3 is refused rather than cast, so the message reads "a JSON Number
        // where a string is expected".
        if (reader.TokenType is not JsonTokenType.String)
        {
            throw new InvalidStringEnumValueException(
                $"Invalid {typeof(T).Name} value: a JSON {reader.TokenType} where a string is expected. Valid values: {validValuesStr}.");
        }

        var stringValue = reader.GetString();
        T value = default;
        // Only the exact names in readMap match; there is no fallback to the numeric value or to
        // the C# member name once an attribute renames it.
        if (readMap.TryGetValue(stringValue, out value))
        {
            return value;
        }

        throw new InvalidStringEnumValueException(
            $"Invalid {typeof(T).Name} value '{stringValue}'. Valid values: {validValuesStr}.");
    }

    public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions _arg3)
    {
        string strValue = null;
        // Values with no declared field, such as (T)42 or a combination of flags, miss the map and
        // go to the ToString branch, which writes "42".
        if (writeMap.TryGetValue(value, out strValue))
        {
            writer.WriteStringValue(strValue);
        }
        else
        {
            writer.WriteStringValue(value.ToString());
        }
    }
}

/// <summary>
/// Serializes and deserializes enum values using their string representation.
/// </summary>
public class ValidatingJsonStringEnumConverterFactory : JsonConverterFactory
{
    public override bool CanConvert(Type typeToConvert) => typeToConvert.IsEnum;

    public override JsonConverter? CreateConverter(Type typeToConvert, JsonSerializerOptions _options)
    {
        // Closes the generic converter over the requested enum, which triggers its static
        // constructor the first time that type is seen.
        Type enumConverterType = typeof(McpJsonStringEnumConverter<>).MakeGenericType(typeToConvert);
        return (JsonConverter)Activator.CreateInstance(enumConverterType);
    }
}

/// <summary>A JSON string that names no value of the enum; a JsonException so the serializer reports it as bad input.</summary>
[Serializable]
public sealed class InvalidStringEnumValueException : JsonException
{
    public InvalidStringEnumValueException(string message) : base(message) { }
}
