/*
 * Loads XLIFF documents from a stream or a file as F# async computations, in one of two ways. The
 * full path loads the whole tree as an XDocument under the current cancellation token and hands it
 * to XliffDomParser with the source and target language filters. The metadata path makes a single
 * forward XmlReader pass, recording the xliff version and one entry per file element while
 * skipping each file's content. The file-based variants open the file only when the computation
 * starts, and Using disposes it when the inner computation ends.
 */
using System.Collections.Immutable;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using FSharp.Control;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.Basis.Xliff;

[RequireQualifiedAccess]
public static class Xliff
{
    /// <summary>
    /// Nothing runs until the returned async is started, because all the work sits inside Delay.
    /// </summary>
    public static FSharpAsync<XliffDocument> LoadDocumentFromStreamAsync(
        Stream xliffStream,
        AcceptedLanguages sources,
        AcceptedLanguages targets)
    {
        // The ambient token is fetched first so that the XML load can be cancelled along with the
        // surrounding async.
        FSharpFunc<Unit, FSharpAsync<XliffDocument>> func = FuncConvert.FromFunc((Unit unitVar) =>
            DefaultAsyncBuilder.Bind(
                FSharpAsync.CancellationToken,
                FuncConvert.FromFunc((CancellationToken cancellationToken) =>
                    DefaultAsyncBuilder.Bind(
                        FSharpAsync.AwaitTask(XDocument.LoadAsync(xliffStream, LoadOptions.None, cancellationToken)),
                        FuncConvert.FromFunc((XDocument xdoc) =>
                        {
                            // Parsing starts only after the whole stream is in memory, and it is
                            // the only step that applies the sources and targets filters.
                            XliffDocument doc = XliffDomParser.ParseDocument(xdoc, sources, targets);
                            return AsyncPrimitives.MakeAsync(FuncConvert.FromFunc(
                                (AsyncActivation<XliffDocument> ctxt) => AsyncActivation<XliffDocument>.Success(ctxt, doc)));
                        })))));

        return DefaultAsyncBuilder.Delay(func);
    }

    /// <summary>
    /// Yields the document's files one at a time, but only after the full document has been loaded
    /// and parsed.
    /// </summary>
    public static IAsyncEnumerable<XliffFile> LoadDocumentFilesFromStreamAsync(
        Stream xliffStream,
        AcceptedLanguages sources,
        AcceptedLanguages targets)
    {
        // Each file is wrapped as a singleton sequence and concatenated by For, so files come out
        // in the order of doc.Files.
        FSharpFunc<Unit, IAsyncEnumerable<XliffFile>> value = FuncConvert.FromFunc((Unit unitVar) =>
            AsyncSeqExtensions.asyncSeq.Bind(
                LoadDocumentFromStreamAsync(xliffStream, sources, targets),
                FuncConvert.FromFunc((XliffDocument doc) =>
                    AsyncSeqExtensions.asyncSeq.For(
                        doc.Files,
                        FuncConvert.FromFunc((XliffFile f) => AsyncSeq.singleton(f))))));

        return AsyncSeqExtensions.asyncSeq.Delay(value);
    }

    public static FSharpAsync<XliffDocument> LoadDocumentFromFileAsync(string fileName)
    {
        // File.OpenRead sits inside the delayed lambda, so a missing file fails when the async
        // runs rather than when this method is called.
        return DefaultAsyncBuilder.Delay(FuncConvert.FromFunc(
            (Unit unitVar) => DefaultAsyncBuilder.Using(
                File.OpenRead(fileName),
                FuncConvert.FromFunc((FileStream stream) => LoadDocumentFromStreamAsync(stream, AcceptedLanguages.All, AcceptedLanguages.All)))));
    }

    public static FSharpAsync<XliffDocument> LoadDocumentMetadataFromStreamAsync(
        Stream xliffStream,
        AcceptedLanguages sources,
        AcceptedLanguages targets)
    {
        // The version holder and the file builder are created on each call, so every run of the
        // computation collects into its own state.
        static FSharpAsync<XliffDocument> func(Stream xliffStream)
        {
            FSharpRef<string> xliffVersion = new(string.Empty);
            // A capacity of 1 is only the initial size; the builder grows as more file elements
            // are found.
            ImmutableArray<XliffFile>.Builder files = ImmutableArray.CreateBuilder<XliffFile>(1);
            return DefaultAsyncBuilder.Using(
                XmlReader.Create(xliffStream),
                FuncConvert.FromFunc((XmlReader reader) =>
                {
                    // The loop reads node by node until Read returns false, and each body step
                    // finishes synchronously with Zero.
                    FSharpAsync<Unit> part1 =
                        DefaultAsyncBuilder.While(FuncConvert.FromFunc((Unit condVar) => reader.Read()),
                            DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit bodyVar) =>
                            {
                                switch (reader.NodeType)
                                {
                                    case XmlNodeType.Element:
                                        string ns = reader.NamespaceURI!;
                                        // The element is matched by its local name and namespace,
                                        // so a prefix does not affect the match.
                                        XName name = XName.Get(reader.LocalName, ns);
                                        if (Equals(name, XliffTerms.Xliff))
                                        {
                                            // GetAttribute gives null when the attribute is
                                            // absent, so a missing version is stored as null, and
                                            // a later xliff element would overwrite an earlier
                                            // one.
                                            xliffVersion.contents = reader.GetAttribute("version");
                                            return DefaultAsyncBuilder.Zero();
                                        }
                                        else if (Equals(name, XliffTerms.File))
                                        {
                                            // No units are read on this path, so every file's body
                                            // stays Unknown.
                                            XliffBody body = XliffBody.Unknown;
                                            string? datatype = reader.GetAttribute("datatype")!;
                                            string? sourceLanguage = reader.GetAttribute("source-language")!;
                                            string? attribute = reader.GetAttribute("target-language");
                                            // A missing or empty target-language both become
                                            // ValueNone: target-language="" gives ValueNone, and
                                            // "de" gives ValueSome "de".
                                            FSharpValueOption<string> targetLanguage = string.IsNullOrEmpty(attribute) ? FSharpValueOption<string>.ValueNone : FSharpValueOption<string>.NewValueSome(attribute);
                                            XliffFile value = new(reader.GetAttribute("original")!, sourceLanguage, datatype, targetLanguage, body);
                                            files.Add(value);
                                            // Reading to the end tag passes over the whole file
                                            // element, so units inside it are never visited and a
                                            // file nested in it would not be counted; the next Read
                                            // continues after the end tag.
                                            int depth = reader.Depth;
                                            // A self-closing file element has no end tag, so the
                                            // skip loop would run past it; the loop is entered
                                            // only for elements with content. For a file at depth
                                            // 1, reading stops at the first EndElement at depth 1.
                                            if (!reader.IsEmptyElement)
                                                while (reader.Read() && !(reader.NodeType == XmlNodeType.EndElement && reader.Depth == depth)) { }
                                            return DefaultAsyncBuilder.Zero();
                                        }
                                        // Any other element falls through here, so its children
                                        // are still visited by later reads.
                                        break;
                                }

                                return DefaultAsyncBuilder.Zero();
                            })));

                    // This step reads the shared version and builder, so it has to stay delayed
                    // until the loop has finished filling them.
                    FSharpAsync<XliffDocument> part2 =
                        DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit resultVar) =>
                        {
                            // Files appear in the order their elements occur in the stream.
                            XliffDocument value = new(xliffVersion.contents,
                                files.ToImmutable());
                            return AsyncPrimitives.MakeAsync(FuncConvert.FromFunc(
                                (AsyncActivation<XliffDocument> ctxt) => AsyncActivation<XliffDocument>.Success(ctxt, value)));
                        }));

                    FSharpFunc<Unit, FSharpAsync<XliffDocument>> part2func = FuncConvert.FromFunc((Unit nextVar) => part2);
                    // Bind runs part1 to completion and only then runs part2.
                    return AsyncPrimitives.MakeAsync(FuncConvert.FromFunc(
                        (AsyncActivation<XliffDocument> ctxt) => AsyncPrimitives.Bind(ctxt, part1, part2func)));
                }));
        }

        // The token fetched here is not passed to the metadata pass.
        return DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit unitVar) =>
            DefaultAsyncBuilder.Bind(
                FSharpAsync.CancellationToken,
                FuncConvert.FromFunc((CancellationToken token) => func(xliffStream)))));
    }

    public static FSharpAsync<XliffDocument> LoadDocumentMetadataFromFileAsync(
        string fileName,
        AcceptedLanguages sources,
        AcceptedLanguages targets)
    {
        // The metadata loader takes its language filters from the caller and opens the file only
        // when the computation is started.
        return DefaultAsyncBuilder.Delay(FuncConvert.FromFunc(
            (Unit unitVar) => DefaultAsyncBuilder.Using(
                File.OpenRead(fileName),
                FuncConvert.FromFunc((FileStream stream) => LoadDocumentMetadataFromStreamAsync(stream, sources, targets)))));
    }
}
