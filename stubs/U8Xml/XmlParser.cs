// Stand-in for the outside library U8Xml, which NuGet does not serve here: only the members this program calls
// (XmlParser.Parse, XmlObject.Root, XmlNode.IsName) and the few node readers (declared encoding, attributes, child
// elements, text) that its XLIFF metadata reader needs. It parses with System.Xml (no DTDs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace U8Xml {

  public static class XmlParser {
    /// <summary>Parses the whole XML document read from the stream.</summary>
    public static XmlObject Parse(Stream stream) {
      if (stream == null) throw new ArgumentNullException(nameof(stream));
      var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, CloseInput = false };
      using var reader = XmlReader.Create(stream, settings);
      return new XmlObject(XDocument.Load(reader, LoadOptions.None));
    }
  }

  /// <summary>A parsed XML document.</summary>
  public sealed class XmlObject : IDisposable {
    XDocument document;

    internal XmlObject(XDocument document) {
      this.document = document;
    }

    XDocument Document => document ?? throw new ObjectDisposedException(nameof(XmlObject));

    /// <summary>The document element.</summary>
    public XmlNode Root => new XmlNode(Document.Root);

    /// <summary>The encoding named in the XML declaration, or null when there is none.</summary>
    public string Encoding => Document.Declaration?.Encoding;

    public void Dispose() {
      document = null;
    }
  }

  /// <summary>An attribute: its qualified name as written and its value.</summary>
  public readonly record struct XmlAttribute(string Name, string Value);

  /// <summary>An element of a parsed document.</summary>
  public readonly struct XmlNode {
    readonly XElement element;

    internal XmlNode(XElement element) {
      this.element = element ?? throw new ArgumentNullException(nameof(element));
    }

    public string LocalName => element.Name.LocalName;

    public string NamespaceURI => element.Name.NamespaceName;

    /// <summary>The name as written, with its prefix if it has one.</summary>
    public string Name {
      get {
        var prefix = element.GetPrefixOfNamespace(element.Name.Namespace);
        return string.IsNullOrEmpty(prefix) ? element.Name.LocalName : prefix + ":" + element.Name.LocalName;
      }
    }

    /// <summary>True when the element's namespace URI and local name are the given ones.</summary>
    public bool IsName(string namespaceURI, string localName)
      => element.Name.LocalName == localName && element.Name.NamespaceName == (namespaceURI ?? "");

    /// <summary>The attributes, namespace declarations excluded.</summary>
    public IEnumerable<XmlAttribute> Attributes {
      get {
        foreach (var a in element.Attributes()) {
          if (a.IsNamespaceDeclaration) continue;
          var prefix = a.Name.Namespace == XNamespace.None ? null : element.GetPrefixOfNamespace(a.Name.Namespace);
          yield return new XmlAttribute(string.IsNullOrEmpty(prefix) ? a.Name.LocalName : prefix + ":" + a.Name.LocalName, a.Value);
        }
      }
    }

    /// <summary>Finds an attribute by its qualified name as written (e.g. "version", "xml:lang").</summary>
    public bool TryFindAttribute(string name, out XmlAttribute attribute) {
      foreach (var a in Attributes) {
        if (a.Name == name) { attribute = a; return true; }
      }
      attribute = default;
      return false;
    }

    /// <summary>The child elements, in document order.</summary>
    public IEnumerable<XmlNode> Children => element.Elements().Select(e => new XmlNode(e));

    /// <summary>The text of all descendant text nodes, joined.</summary>
    public string InnerText => element.Value;
  }
}
