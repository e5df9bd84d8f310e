/*
 * Parses a UTF-8 JSON buffer, skipping comments, into a document whose root element
 * JsonPositionedElement.Parse builds from a reader that starts at the buffer's beginning.
 */
namespace Vallavan.Basis;

using System;
using System.Text.Json;

[Serializable]
public partial class JsonPositionedDocument
{
    internal JsonPositionedElement rootElement;

    public JsonPositionedDocument(JsonPositionedElement rootElement)
    {
        this.rootElement = rootElement;
    }

    public JsonPositionedElement RootElement => rootElement;

    public static JsonPositionedDocument Parse(ReadOnlySpan<byte> span)
    {
        JsonReaderOptions options = new()
        {
            // The only non-default option:
            CommentHandling = JsonCommentHandling.Skip,
        };
        // Utf8JsonReader is a ref struct, so it is passed by ref and the element parser advances
        // this one instance.
        var reader = new Utf8JsonReader(span, options);
        return new JsonPositionedDocument(JsonPositionedElement.Parse(ref reader));
    }
}
