/*
 * Represents markup as a tagged union of element, sequence, attribute and empty nodes, and writes
 * a tree to XML. Write opens an XmlWriter over the caller's stream and passes the root to
 * WriteElement, which recurses through child elements. For each element, Flatten merges nested
 * sequences into one child list and drops empty and null nodes. Attributes in that list are
 * written first, then child elements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.FSharp.Core;

namespace Markup;

/// <summary>
/// A markup tree: elements with a child, sequences of siblings, attributes and the empty markup.
/// Attributes anywhere in an element's (flattened) children belong to that element.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class ls
{
    /// <summary>
    /// Each subclass returns one of these values from Tag, so callers can switch on the node kind.
    /// </summary>
    public static class Tags
    {
        public const int Element = 0;
        public const int Sequence = 1;
        public const int Attribute = 2;
        public const int Empty = 3;
    }

    public abstract int Tag { get; }
    public bool IsElement => Tag == Tags.Element;
    public bool IsSequence => Tag == Tags.Sequence;
    public bool IsAttribute => Tag == Tags.Attribute;
    public bool IsEmpty => Tag == Tags.Empty;

    public static ls NewElement(string name, ls child) => new Element(name, child);
    public static ls NewSequence(IEnumerable<ls> items) => new Sequence(items);
    public static ls NewAttribute(string name, string value) => new Attribute(name, value);
    /// <summary>
    /// A single shared instance serves as the empty markup.
    /// </summary>
    public static ls Empty { get; } = new _Empty();

    public sealed class Element(string name, ls child) : ls
    {
        public string Name { get; } = name;
        public ls Child { get; } = child;
        public override int Tag => Tags.Element;
    }

    public sealed class Sequence(IEnumerable<ls> items) : ls
    {
        public IEnumerable<ls> Items { get; } = items;
        public override int Tag => Tags.Sequence;
    }

    public sealed class Attribute(string name, string value) : ls
    {
        public string Name { get; } = name;
        public string Value { get; } = value;
        public override int Tag => Tags.Attribute;
    }

    public sealed class _Empty : ls
    {
        public override int Tag => Tags.Empty;
    }

    /// <summary>Writes the markup as an XML document (UTF-8, indented); markup that is not one element gets a "Markup" root.</summary>
    public void Write(Stream stream)
    {
        // CloseOutput = false leaves the caller's stream open after the writer is disposed.
        using var writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, CloseOutput = false });
        writer.WriteStartDocument();
        // A sequence such as two sibling elements cannot be one XML root, so any non-element root
        // is wrapped.
        if (this is Element e) WriteElement(writer, e);
        else WriteElement(writer, new Element("Markup", this));
        writer.WriteEndDocument();
    }

    private static void WriteElement(XmlWriter writer, Element e)
    {
        var children = new List<ls>();
        // Example: Sequence[Attribute a, Sequence[Element b, Empty]] flattens to [Attribute a,
        // Element b].
        Flatten(e.Child, children);
        writer.WriteStartElement(e.Name);
        // XML wants all attributes before any child element.
        foreach (var c in children)
            if (c is Attribute a) writer.WriteAttributeString(a.Name, a.Value);
        // This second pass over the same list writes child elements in their original order.
        foreach (var c in children)
            if (c is Element ce) WriteElement(writer, ce);
        writer.WriteEndElement();
    }

    private static void Flatten(ls node, List<ls> into)
    {
        // Recursion flattens sequences nested to any depth and keeps their items in order.
        if (node is Sequence s) { foreach (var i in s.Items) Flatten(i, into); }
        else if (node != null && !node.IsEmpty) into.Add(node);
    }
}
