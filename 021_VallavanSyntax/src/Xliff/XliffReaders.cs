/*
 * Reads XLIFF 1.2 in three ways: ParseBody builds a full body from an XElement tree, ReadFiles
 * walks a U8Xml tree for file headers and the object nodes their units reference, and
 * ReadTranslationUnits streams units through an XmlReader, filtered by TranslationSearchOptions.
 * Translation ids are "Kind hash" nodes joined by " - "; TranslationNodeIdParser and
 * TranslationIdParser read them, and TranslationIdFormatter writes them back. The streaming reader
 * remembers the last accepted file header and pairs each later unit with it, so a unit comes out
 * only after its file's start tag has been read.
 */
using System;
using System.Collections;
using System.Collections.Immutable;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.FSharp.Core;
using U8Xml;
using Vallavan.Basis;

namespace Vallavan.Syntax.Xliff
{
    public static partial class XliffDomParser
    {
        /// <summary>
        /// A body of groups, or of bare translation units; no body at all is Unknown.
        /// </summary>
        public static XliffBody ParseBody(XElement xbody)
        {
            // A null element gives Unknown, not an empty Translations body.
            if (xbody is null) return XliffBody.Unknown;
            var groups = xbody.Elements(XliffTerms.Group).ToList();
            // Units are read straight from the body only when it has no group children.
            if (groups.Count == 0)
                return XliffBody.NewTranslations(ImmutableArray.CreateRange(xbody.Elements(XliffTerms.TransUnit).Select(ParseTranslationUnit)));
            // Once any group exists, only units directly inside groups are read; trans-units
            // sitting directly in the body are not collected.
            return XliffBody.NewGroups(ImmutableArray.CreateRange(groups.Select(g => new XliffGroup(
                XliffXmlExtensions.OptionalValue(g.Attribute("id")),
                XliffXmlExtensions.OptionalValue(g.Attribute("translate")),
                ImmutableArray.CreateRange(g.Elements(XliffTerms.TransUnit).Select(ParseTranslationUnit))))));
        }
    }

    public static partial class XliffXmlExtensions
    {
        /// <summary>An integer attribute; ValueNone when absent or not a number.</summary>
        internal static FSharpValueOption<int> ParseFlag(XAttribute a) =>
            a is not null && int.TryParse(a.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var n)
                ? FSharpValueOption<int>.NewValueSome(n)
                : FSharpValueOption<int>.ValueNone;
    }

    public sealed partial class XliffFile
    {
        /// <summary>
        /// Equality compares only the four header fields; objects and body are ignored, and the
        /// comparer argument is unused.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is XliffFile f && original == f.original && datatype == f.datatype
            && sourceLanguage.Equals(f.sourceLanguage) && targetLanguage.Equals(f.targetLanguage);
        /// <summary>
        /// Hashes the same four fields Equals compares, so equal files hash alike.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) => HashCode.Combine(original, datatype, sourceLanguage, targetLanguage);
    }

    public static partial class TranslationIdFormatter
    {
        /// <summary>"Table 123 - Field 456", by hash or (not hashed) by name.</summary>
        public static string SourcesToString(ReadOnlySpan<TranslationNodeSourceId> nodes, bool hashed)
        {
            var sb = new StringBuilder();
            foreach (var node in nodes)
            {
                // The separator goes only between nodes: two nodes give "Table 1 - Field 2", one
                // node gives no separator.
                if (sb.Length > 0) sb.Append(" - ");
                sb.Append(hashed ? node.TranslationKey : node.DebugTranslationKey);
            }
            return sb.ToString();
        }

        public static string NodesToString(ReadOnlySpan<TranslationNodeId> nodes)
        {
            var sb = new StringBuilder();
            foreach (var node in nodes)
            {
                if (sb.Length > 0) sb.Append(" - ");
                // The kind is written as its enum name, then a space, then the hash.
                sb.Append(node.Kind).Append(' ').Append(node.Hash);
            }
            return sb.ToString();
        }
    }

    /// <summary>Reads one "Kind hash" node of a translation id.</summary>
    public static class TranslationNodeIdParser
    {
        public static TranslationNodeIdRef ParseRef(ReadOnlySpan<char> node)
        {
            // The kind is the text before the first space and the hash is the trimmed rest: "
            // Field  ABC " gives kind Field and hash "ABC".
            node = node.Trim();
            var space = node.IndexOf(' ');
            // Text with no space, including empty text, throws FormatException.
            if (space < 0) throw new FormatException($"Invalid translation node: '{node.ToString()}'");
            return new TranslationNodeIdRef(TranslationNodeKindTypeExtensions.ParseNodeKind(node[..space]), node[(space + 1)..].Trim());
        }

        public static TranslationNodeId Parse(ReadOnlySpan<char> node)
        {
            var r = ParseRef(node);
            // ToString copies the hash out of the input span into a new string.
            return new TranslationNodeId(r.Kind, r.Hash.ToString());
        }
    }

    /// <summary>Reads translation ids ("Table 123 - Field 456").</summary>
    public static class TranslationIdParser
    {
        /// <summary>The id's only node; a longer id is an error.</summary>
        public static TranslationNodeId ParseExactlyOneNode(string id) =>
            id.Contains(" - ", StringComparison.Ordinal)
                ? throw new FormatException($"Expected a single translation node: '{id}'")
                : TranslationNodeIdParser.Parse(id.AsSpan());

        /// <summary>A whole id: its nodes, separated by " - ".</summary>
        public static TranslationId Parse(ReadOnlySpan<char> id)
        {
            // An empty id splits into one empty range, which ParseRef rejects with
            // FormatException.
            var nodes = ImmutableArray.CreateBuilder<TranslationNodeId>();
            foreach (var range in id.Split(" - ".AsSpan()))
                nodes.Add(TranslationNodeIdParser.Parse(id[range]));
            return new TranslationId(nodes.ToImmutable());
        }
    }

    /// <summary>Object types and the translation node kind of the same name.</summary>
    public static class TranslationObjectType
    {
        /// <summary>
        /// Matches by enum name: an object type with no TranslationNodeKind of the same name, or
        /// whose kind is not an object kind, gives ValueNone.
        /// </summary>
        public static FSharpValueOption<TranslationNodeKind> TryObjectTypeToTranslationNodeKind(ObjectType objectType) =>
            Enum.TryParse<TranslationNodeKind>(objectType.ToString(), out var kind) && TranslationNodeKindTypeExtensions.IsObjectKind(kind)
                ? FSharpValueOption<TranslationNodeKind>.NewValueSome(kind)
                : FSharpValueOption<TranslationNodeKind>.ValueNone;
    }

    /// <summary>An XLIFF stream with no content.</summary>
    [Serializable]
    public class EmptyTranslationStreamException : Exception
    {
        public EmptyTranslationStreamException() : base("The translation stream is empty") { }
    }

    public static partial class XliffStreamingParserU8
    {
        /// <summary>
        /// Stores the encoding the XML declaration gives into the caller's ref cell.
        /// </summary>
        internal static void ReadEncoding(FSharpRef<string> encoding, XmlObject xml) => encoding.Value = xml.Encoding;

        /// <summary>
        /// The version and the accepted files, with the objects their units translate; bodies are
        /// not kept (Unknown).
        /// </summary>
        internal static void ReadFiles(AcceptedLanguages targets, AcceptedLanguages sources, ImmutableArray<XliffFile>.Builder files,
            FSharpRef<string> xliffVersion, XmlNode xliff)
        {
            // The ref cell is set only when the attribute exists; otherwise it keeps whatever
            // value it held.
            if (xliff.TryFindAttribute("version", out var version)) xliffVersion.Value = version.Value;
            foreach (var xfile in xliff.Children.Where(c => c.IsNamedElement(XliffTerms.File)))
            {
                // Returns null for a missing attribute, which the steps below rely on.
                string Attr(string name) => xfile.TryFindAttribute(name, out var a) ? a.Value : null;
                var sourceLanguage = LanguageTagModule.WithDefault(LanguageTagModule.DefaultXliffSourceLanguage, new LanguageTag(Attr("source-language")));
                var targetText = Attr("target-language");
                var targetLanguage = targetText is null ? FSharpValueOption<LanguageTag>.ValueNone : FSharpValueOption<LanguageTag>.NewValueSome(new LanguageTag(targetText));
                // A file whose source or target language is not accepted is skipped with all its
                // units.
                if (!sources.Accepts(sourceLanguage) || !targets.AcceptsOptional(targetLanguage)) continue;
                var objects = new SnapshotHashSet<TranslationNodeId>(System.Collections.Generic.EqualityComparer<TranslationNodeId>.Default);
                // Descendants recurses, so units inside groups at any depth are found.
                foreach (var unit in Descendants(xfile).Where(n => n.IsNamedElement(XliffTerms.TransUnit)))
                {
                    // Units without an id are skipped.
                    if (!unit.TryFindAttribute("id", out var id)) continue;
                    // Only the first (object) node of each id is kept: "Table 1 - Field 2" yields
                    // "Table 1"; an id with no separator is used whole, and a malformed first node
                    // throws out of the whole read.
                    var first = id.Value.Split(" - ", 2)[0];
                    objects.Add(TranslationNodeIdParser.Parse(first.AsSpan()));
                }
                // Called only after every unit of the file has been added.
                objects.Snapshot();
                // Bodies are not read here, so each file carries Unknown.
                files.Add(new XliffFile(Attr("original"), sourceLanguage, Attr("datatype"), targetLanguage, objects, XliffBody.Unknown));
            }
        }

        /// <summary>
        /// Yields each child before that child's own descendants, recursing as deep as the XML
        /// nests.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<XmlNode> Descendants(XmlNode node) =>
            node.Children.SelectMany(c => Descendants(c).Prepend(c));

        /// <summary>
        /// The translation units of the accepted files whose id and source text pass the options,
        /// read one at a time as the sequence is pulled. Each unit's file carries no body (Unknown)
        /// and no object set.
        /// </summary>
        public static FSharp.Control.IAsyncEnumerable<XliffTranslationUnitParseResult> ParseTranslationUnitsAsync(System.IO.Stream xliffStream, TranslationSearchOptions options) =>
            FSharp.Control.AsyncSeq.ofSeq(ReadTranslationUnits(xliffStream, options));

        private static System.Collections.Generic.IEnumerable<XliffTranslationUnitParseResult> ReadTranslationUnits(System.IO.Stream xliffStream, TranslationSearchOptions options)
        {
            // With DTD processing prohibited, a document containing a DTD makes the reader throw.
            using var reader = System.Xml.XmlReader.Create(xliffStream, new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit });
            // The last accepted file header; null until one is read and after a rejected file.
            XliffFile file = null;
            // Moves past the XML declaration and other non-content nodes to the root element.
            reader.MoveToContent();
            while (!reader.EOF)
            {
                // Read steps one node at a time and enters an element's children, so XLIFF
                // elements nested inside other elements are still reached.
                if (reader.NodeType != System.Xml.XmlNodeType.Element || reader.NamespaceURI != XliffTerms.NamespaceUri)
                {
                    reader.Read();
                }
                else if (reader.LocalName == XliffTerms.File.LocalName)
                {
                    // The header attributes are read while the reader sits on the file start tag,
                    // before Skip or Read moves it.
                    file = TryReadFileHeader(reader, options);
                    // A rejected file is skipped whole, its units included.
                    if (file is null) reader.Skip(); else reader.Read();
                }
                else if (reader.LocalName == XliffTerms.TransUnit.LocalName)
                {
                    // XNode.ReadFrom consumes the whole trans-unit element and leaves the reader
                    // on the following node, so no extra Read is needed.
                    var unit = XliffDomParser.ParseTranslationUnit((XElement)XNode.ReadFrom(reader));
                    // A unit is yielded only under an accepted file and only when both its id and
                    // its source text pass; other units are still parsed.
                    if (file is not null && AcceptsTranslationId(options.TranslationIds, unit.Id) && options.SourceTexts.Accepts(unit.Source.Text))
                        yield return new XliffTranslationUnitParseResult(unit, file);
                }
                else
                {
                    reader.Read();
                }
            }
        }

        private static XliffFile TryReadFileHeader(System.Xml.XmlReader reader, TranslationSearchOptions options)
        {
            // A missing original is null, and AsSpan on a null string gives an empty span rather
            // than throwing.
            var original = reader.GetAttribute("original");
            var sourceLanguage = LanguageTagModule.WithDefault(LanguageTagModule.DefaultXliffSourceLanguage, new LanguageTag(reader.GetAttribute("source-language")));
            var targetText = reader.GetAttribute("target-language");
            var targetLanguage = targetText is null ? FSharpValueOption<LanguageTag>.ValueNone : FSharpValueOption<LanguageTag>.NewValueSome(new LanguageTag(targetText));
            if (!options.Originals.Accepts(original.AsSpan()) || !options.SourceLanguages.Accepts(sourceLanguage) || !options.TargetLanguages.AcceptsOptional(targetLanguage))
                return null;
            // Streaming headers carry an empty object set and no body.
            return new XliffFile(original, sourceLanguage, reader.GetAttribute("datatype"), targetLanguage, SnapshotHashSet<TranslationNodeId>.Empty, XliffBody.Unknown);
        }

        /// <summary>
        /// RootChildrenOrSelf accepts the ids whose first (object) node is the given node;
        /// ChildrenOrSelf the ids that start with the given id. An id that does not parse is not
        /// accepted by either.
        /// </summary>
        private static bool AcceptsTranslationId(AcceptedTranslationIds accepted, string id)
        {
            // All accepts every id, even a null one.
            if (accepted.IsAll) return true;
            if (id is null) return false;
            try
            {
                var nodes = id.Split(" - ");
                if (accepted is AcceptedTranslationIds.RootChildrenOrSelf root)
                    return TranslationNodeIdParser.Parse(nodes[0].AsSpan()).Equals(root.Item);
                // Any other filter is taken as ChildrenOrSelf, a prefix match: prefix [Table A,
                // Field B] accepts "Table A - Field B - Property C" but not "Table A".
                var prefix = ((AcceptedTranslationIds.ChildrenOrSelf)accepted).Item.Nodes;
                // An id shorter than the prefix cannot start with it.
                if (nodes.Length < prefix.Length) return false;
                for (int i = 0; i < prefix.Length; i++)
                    if (!TranslationNodeIdParser.Parse(nodes[i].AsSpan()).Equals(prefix[i])) return false;
                return true;
            }
            catch (Exception)
            {
                // Any failure while parsing or casting counts as not accepted instead of ending
                // the stream.
                return false;
            }
        }
    }
}
