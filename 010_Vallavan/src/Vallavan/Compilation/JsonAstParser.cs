using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Serilog;
using SymbolParsing;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace Vallavan.Compilation;

/// <summary>
/// A parse step failed inside a JSON element; Extent says where the element stands in the source.
/// </summary>
[Serializable]
public sealed class JsonAstParseException : Exception
{
    public JsonAstParseException(FSharpValueOption<JsonPosition> extent, Exception inner)
        : base(extent.IsSome
            ? $"Could not parse the JSON element at offset {extent.Item.StartIndex} (length {extent.Item.Length}): {inner.Message}"
            : $"Could not parse a JSON element: {inner.Message}", inner)
    {
        Extent = extent;
    }

    public FSharpValueOption<JsonPosition> Extent { get; }
}

/// <summary>
/// Base of the parsers that turn a positioned JSON tree into syntax nodes: array helpers, identifier
/// factories, and the list of problems (TError) met on the way. TObject is what is being parsed.
/// </summary>
public abstract class JsonAstParser<TObject, TError>
{
    internal readonly TObject source;
    internal readonly ILogger logger;
    internal readonly List<TError> errors = new List<TError>();

    protected JsonAstParser(TObject source, ILogger logger)
    {
        this.source = source;
        this.logger = logger ?? Serilog.Log.Logger;
    }

    public TObject Source => source;

    /// <summary>Problems found so far, in the order they were met.</summary>
    public IReadOnlyList<TError> Errors => errors;

    /// <summary>The problem recorded for a JSON property that the parser does not know.</summary>
    protected abstract TError UnhandledPropertyError(string construct, JsonPositionedProperty property);

    /// <summary>Records and logs a property that construct does not read; parsing goes on.</summary>
    public void unhandledProperty(string construct, JsonPositionedProperty property)
    {
        logger.Debug("Unhandled property {property} in {construct}", property.Name, construct);
        errors.Add(UnhandledPropertyError(construct, property));
    }

    /// <summary>
    /// Runs one parse step for element. A failure inside is rethrown once as a JsonAstParseException
    /// carrying the extent of the innermost element that failed.
    /// </summary>
    internal T parseElement<T>(JsonPositionedElement element, FSharpFunc<Unit, T> parse)
    {
        try
        {
            return parse.Invoke(null);
        }
        catch (JsonAstParseException)
        {
            throw;
        }
        catch (Exception e)
        {
            throw new JsonAstParseException(element.TryExtent, e);
        }
    }

    /// <summary>Maps parse over the elements of a JSON array, lazily and in order.</summary>
    public IEnumerable<T> ParseArray<T>(JsonPositionedElement array, FSharpFunc<JsonPositionedElement, T> parse) =>
        parseElement(array, new ParserClosures.ElementSequence<T>(array, parse));

    public IEnumerable<T> ParseIntArray<T>(JsonPositionedElement array, FSharpFunc<int, T> parse) =>
        parseElement(array, new ParserClosures.IntArrayParser<T>(array, parse));

    public IEnumerable<T> ParseStringArray<T>(JsonPositionedElement array, FSharpFunc<string, T> parse) =>
        parseElement(array, new ParserClosures.StringArrayParser<T>(array, parse));

    public IEnumerable<T> ParsePositionedStringArray<T>(JsonPositionedElement array, FSharpFunc<JsonPositionedValue<string>, T> parse) =>
        parseElement(array, new ParserClosures.PositionedStringArrayParser<T>(array, parse));

    /// <summary>
    /// An identifier at the position of the JSON string; an absent name gives an empty identifier at
    /// no position.
    /// </summary>
    public Identifier newId(FSharpValueOption<JsonPositionedValue<string>> name) =>
        name.IsSome
            ? new Identifier(name.Item.Value, Vallavan.SymbolReference.Extensions.ToPosition(name.Item.Position, name.Item.Value))
            : new Identifier("", new Position(0, 0, 0, 0));

    /// <summary>An identifier named after a JSON key, at the key's position.</summary>
    public Identifier newIdByPositionedName(JsonPositionedName name) =>
        new Identifier(name.Name, Vallavan.SymbolReference.Extensions.ToPosition(name.Position, name.Name));

    /// <summary>An identifier that starts at the given offset and spans the name.</summary>
    public Identifier newIdByNameAndIndex(string name, int startIndex) =>
        new Identifier(name, new Position(0, 0, startIndex, startIndex + name.Length));
}
