/*
 * Builds an F# async computation that parses an XLIFF document's metadata with the U8Xml parser
 * and returns an XliffDocument holding its version, encoding and files. The file entry point opens
 * the file, wraps files whose names end in .lz4 in an LZ4 decoder, and hands the stream to the
 * stream entry point. Each body is wrapped in Delay, so nothing is read until the async runs.
 * Using disposes the streams and the parsed XML when the computation finishes.
 */
using System;
using System.Collections.Immutable;
using System.IO;
using System.Xml.Linq;
using K4os.Compression.LZ4.Streams;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using U8Xml;

namespace Vallavan.Syntax.Xliff;

public static class XliffU8
{
    public static bool IsNamedElement(this XmlNode @this, XName name)
    {
        return @this.IsName(name.Namespace.NamespaceName, name.LocalName);
    }
}

public static partial class XliffStreamingParserU8
{
    /// <summary>
    /// Loads the metadata of an XLIFF document from a stream.
    /// </summary>
    /// <remarks>Assumes UTF-8, does not check.</remarks>
    public static FSharpAsync<XliffDocument> LoadDocumentMetadataFromStreamAsync(Stream xliffStream, AcceptedLanguages sources, AcceptedLanguages targets)
    {
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;

        return builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<XliffDocument>>(_ =>
        {
            // Because this runs inside Delay, an empty stream throws when the async is started,
            // not when the method is called.
            if (xliffStream.Length == 0)
            {
                throw new EmptyTranslationStreamException();
            }

            // Ref cells let ReadEncoding and ReadFiles store their results for the final Delay to
            // read; if nothing sets them, the version stays "" and the encoding stays null.
            var xliffVersion = new FSharpRef<string>("");
            var encoding = new FSharpRef<string>(null);

            var files = ImmutableArray.CreateBuilder<XliffFile>(1);

            return builder.Using(XmlParser.Parse(xliffStream), FuncConvert.FromFunc<XmlObject, FSharpAsync<XliffDocument>>(xml =>
            {
                ReadEncoding(encoding, xml);
                var xliff = xml.Root;

                // Files are read only when the root is xliff in the 1.2 namespace; for any other
                // root the document has an empty version and no files, though the encoding is
                // still read.
                if (xliff.IsName(XliffTerms.Xliff.Namespace.NamespaceName, XliffTerms.Xliff.LocalName))
                {
                    ReadFiles(targets, sources, files, xliffVersion, xliff);
                }

                // The document is built in a nested Delay, after the helpers have filled the
                // builders and while the parsed XML is still inside Using.
                return builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<XliffDocument>>(unit =>
                {
                    var document = new XliffDocument(xliffVersion.Value, encoding.Value, files.ToImmutable());

                    return builder.Return(document);
                }));
            }));
        }));
    }

    public static FSharpAsync<XliffDocument> LoadDocumentMetadataFromFileAsync(string fileName, AcceptedLanguages sources, AcceptedLanguages targets)
    {
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;

        return builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<XliffDocument>>(_ =>
            builder.Using(File.OpenRead(fileName), FuncConvert.FromFunc<FileStream, FSharpAsync<XliffDocument>>(rawStream =>
            {
                // This checks the raw file before any decompression.
                if (rawStream.Length == 0)
                {
                    throw new Exception("Empty stream");
                }

                // Only this case-sensitive name suffix decides decompression, so a file ending in
                // ".LZ4" is parsed as raw XML.
                if (fileName.EndsWith(".lz4"))
                {
                    return builder.Using(LZ4Stream.Decode(rawStream), FuncConvert.FromFunc<LZ4DecoderStream, FSharpAsync<XliffDocument>>(lz4Stream =>
                        LoadDocumentMetadataFromStreamAsync(lz4Stream, sources, targets)));
                }

                return LoadDocumentMetadataFromStreamAsync(rawStream, sources, targets);
            }))));
    }
}
