using System;
using System.Text.Json;

namespace Vallavan.Basis;

/// <summary>
/// Malformed or unexpected JSON met by a <see cref="Utf8JsonReader"/>; the message tells where.
/// </summary>
[Serializable]
public class JsonParseException : Exception
{
    public JsonParseException(ref Utf8JsonReader reader, string message)
        : base($"{message} (token {reader.TokenType} at byte {reader.TokenStartIndex}, depth {reader.CurrentDepth})")
    {
        TokenType = reader.TokenType;
        BytePosition = reader.TokenStartIndex;
    }

    public JsonTokenType TokenType { get; }

    public long BytePosition { get; }
}

/// <summary>
/// A JSON object lacks a required property.
/// </summary>
[Serializable]
public class JsonNoSuchPropertyException : Exception
{
    public JsonNoSuchPropertyException(string propertyName)
        : base($"No such JSON property: {propertyName}")
    {
        PropertyName = propertyName;
    }

    public string PropertyName { get; }
}
