using System;
using System.Text;
using System.Text.Json;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace Vallavan.SymbolReference.Parser;

/// <summary>
/// One object of a symbol file, ready for the AST parser: its type (the section it was listed in)
/// and its JSON with positions.
/// </summary>
[Serializable]
public sealed class JsonSymbolObject
{
    public JsonSymbolObject(ObjectType type, JsonPositionedElement element)
    {
        Type = type;
        Element = element;
    }

    public ObjectType Type { get; }

    public JsonPositionedElement Element { get; }

    /// <summary>
    /// Reads the object's JSON again with positions; offsets count from the start of the object's
    /// own text.
    /// </summary>
    public static JsonSymbolObject Of(SymbolReferenceObject symbolObject)
    {
        var reader = new Utf8JsonReader(Encoding.UTF8.GetBytes(symbolObject.Element.GetRawText()));
        return new JsonSymbolObject(symbolObject.Type, JsonPositionedElement.Parse(ref reader));
    }

    public override string ToString() => $"{Type} {Element}";
}

/// <summary>A property the parser did not read: the construct it stood in, its name and position.</summary>
[Serializable]
public sealed class JsonSymbolObjectParseError
{
    public JsonSymbolObjectParseError(string construct, string propertyName, FSharpValueOption<JsonPosition> position)
    {
        Construct = construct;
        PropertyName = propertyName;
        Position = position;
    }

    public string Construct { get; }

    public string PropertyName { get; }

    public FSharpValueOption<JsonPosition> Position { get; }

    public override string ToString() =>
        Position.IsSome
            ? $"Unhandled property '{PropertyName}' in {Construct} at offset {Position.Item.StartIndex}"
            : $"Unhandled property '{PropertyName}' in {Construct}";
}
