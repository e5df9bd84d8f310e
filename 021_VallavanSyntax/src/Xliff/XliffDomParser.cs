/*
 * Reads XLIFF 1.2 documents through LINQ to XML into immutable model objects, using F# option,
 * async and async-sequence types. A file path or stream is loaded asynchronously into an
 * XDocument. ParseDocument then keeps each file element whose languages pass the caller's
 * AcceptedLanguages filters, and translation units, targets and notes are read attribute by
 * attribute. Every element lookup uses the namespaced names held in the shared static TermNames
 * fields. Helpers at the end pick out notes whose from attribute marks them as written by the
 * XLIFF generator.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using FSharp.Control;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.Syntax.Xliff
{
    [AutoOpen]
    internal static class XmlReaderExtensions
    {
        /// <summary>
        /// Compares the reader's qualified Name, prefix included, ordinally, so a prefixed element
        /// with the same local name does not match.
        /// </summary>
        internal static bool IsNamed(XmlReader @this, string localName) => string.Equals(@this.Name, localName);
    }

    [RequireQualifiedAccess]
    public static partial class XliffDomParser
    {
        /// <summary>
        /// An absent target state, state-qualifier or resname attribute becomes an empty option
        /// rather than an error.
        /// </summary>
        public static XliffTarget ParseTarget(XElement xtarget)
        {
            return new XliffTarget(
                xtarget.Value ?? string.Empty,
                XliffXmlExtensions.OptionalValue(xtarget.Attribute("state")),
                XliffXmlExtensions.OptionalValue(xtarget.Attribute("state-qualifier")),
                XliffXmlExtensions.OptionalValue(xtarget.Attribute("resname"))
                );
        }

        /// <summary>
        /// The language comes from the reserved xml namespace, so the attribute must be written as
        /// xml:lang; priority is passed through ParseFlag.
        /// </summary>
        public static XliffNote ParseNote(XElement xnote)
            => new(
                xnote.Value ?? string.Empty,
                XliffXmlExtensions.OptionalValue(xnote.Attribute(XNamespace.Xml + "lang")),
                XliffXmlExtensions.ParseFlag(xnote.Attribute("priority")),
                XliffXmlExtensions.OptionalValue(xnote.Attribute("from")),
                XliffXmlExtensions.OptionalValue(xnote.Attribute("annotates"))
            );

        /// <summary>
        /// Notes keep their document order, so the first-match search near the end of the file sees
        /// them in that order.
        /// </summary>
        public static ImmutableArray<XliffNote> ParseNotes(IEnumerable<XElement> xnotes)
            => ImmutableArray.CreateRange(SeqModule.Map(FSharpFunc<XElement, XliffNote>.FromConverter(xnote => ParseNote(xnote)), xnotes));

        /// <summary>
        /// The unit is built from its direct child source, target and note elements. A missing
        /// source element yields a null source text. A missing target becomes null, which is how F#
        /// represents an empty option.
        /// </summary>
        public static XliffTranslationUnit ParseTranslationUnit(XElement xtransUnit)
            => new(
                XliffXmlExtensions.OptionalValue(xtransUnit.Attribute("id")).Value,
                XliffXmlExtensions.ParseYesNo(xtransUnit.Attribute("translate")),
                new XliffSource(xtransUnit.Element(XliffTerms.Source)?.Value),
                xtransUnit.Element(XliffTerms.Target) is { } xtarget ? FSharpOption<XliffTarget>.Some(ParseTarget(xtarget)) : null,
                ParseNotes(xtransUnit.Elements(XliffTerms.Note))
            );

        /// <summary>
        /// Returns null (F#'s empty option) when either language filter rejects the file, letting
        /// ParseDocument drop it. The target language is checked with AcceptsOptional, so a file
        /// without one is judged by the filter rather than skipped up front.
        /// </summary>
        public static FSharpOption<XliffFile> TryParseFile(XElement xfile, AcceptedLanguages sources, AcceptedLanguages targets)
        {
            // With no source-language attribute the XLIFF default source language is used; a
            // present value is wrapped and passed through WithDefault with that same default.
            var sourceLanguageText = XliffXmlExtensions.OptionalValue(xfile.Attribute("source-language"));
            var sourceLanguage = sourceLanguageText.IsSome
                ? LanguageTagModule.WithDefault(LanguageTagModule.DefaultXliffSourceLanguage, new LanguageTag(sourceLanguageText.Item))
                : LanguageTagModule.DefaultXliffSourceLanguage;
            var targetLanguageText = XliffXmlExtensions.OptionalValue(xfile.Attribute("target-language"));
            var targetLanguage = targetLanguageText.IsSome
                ? FSharpValueOption<LanguageTag>.NewValueSome(new LanguageTag(targetLanguageText.Item))
                : FSharpValueOption<LanguageTag>.ValueNone;
            // The set of translation node ids always starts empty here, and only the body element
            // is handed on to ParseBody.
            return sources.Accepts(sourceLanguage) && targets.AcceptsOptional(targetLanguage) ? FSharpOption<XliffFile>.Some(new XliffFile(
                XliffXmlExtensions.OptionalValue(xfile.Attribute("original")).Value,
                sourceLanguage,
                XliffXmlExtensions.OptionalValue(xfile.Attribute("datatype")).Value,
                targetLanguage,
                SnapshotHashSet<TranslationNodeId>.Empty,
                ParseBody(xfile.Element(XliffTerms.Body))
            )) : null;
        }

        /// <summary>
        /// Choose drops the files that TryParseFile rejected and keeps the rest in document order.
        /// Encoding is null when the document has no XML declaration.
        /// </summary>
        public static XliffDocument ParseDocument(XDocument xdoc, AcceptedLanguages sources, AcceptedLanguages targets)
        {
            return new(
                xdoc.Root.Attribute("version").Value,
                xdoc.Declaration?.Encoding,
                ImmutableArray.CreateRange(SeqModule.Choose(FSharpFunc<XElement, FSharpOption<XliffFile>>.FromConverter(xfile => TryParseFile(xfile, sources, targets)), xdoc.Root.Elements(XliffTerms.File)))
            );
        }

        /// <summary>
        /// Delay means no reading happens until the async is started. The cancellation token comes
        /// from the running async and is passed to XDocument.LoadAsync, so cancelling the workflow
        /// stops the load. This method never disposes the stream; LoadDocumentFromFileAsync does
        /// that for the streams it opens.
        /// </summary>
        public static FSharpAsync<XliffDocument> LoadDocumentFromStreamAsync(Stream xliffStream, AcceptedLanguages sources, AcceptedLanguages targets) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<XliffDocument>>.FromConverter(_ =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                    FSharpAsync.CancellationToken,
                    FSharpFunc<CancellationToken, FSharpAsync<XliffDocument>>.FromConverter(cancellationToken =>
                        ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                            FSharpAsync.AwaitTask(XDocument.LoadAsync(xliffStream, LoadOptions.None, cancellationToken)),
                            FSharpFunc<XDocument, FSharpAsync<XliffDocument>>.FromConverter(xdoc =>
                            {
                                // Parsing runs synchronously on the loaded tree once loading has
                                // finished.
                                var doc = ParseDocument(xdoc, sources, targets);
                                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(doc);
                            }))))));

        /// <summary>
        /// The whole document is loaded and parsed before the first file is yielded, so this does
        /// not stream large inputs. Files come out one at a time in document order.
        /// </summary>
        public static FSharp.Control.IAsyncEnumerable<XliffFile> LoadDocumentFilesFromStreamAsync(Stream xliffStream, AcceptedLanguages sources, AcceptedLanguages targets) =>
            AsyncSeqExtensions.asyncSeq.Delay(FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<XliffFile>>.FromConverter(_ =>
                AsyncSeqExtensions.asyncSeq.Bind(
                    LoadDocumentFromStreamAsync(xliffStream, sources, targets),
                    FSharpFunc<XliffDocument, FSharp.Control.IAsyncEnumerable<XliffFile>>.FromConverter(doc =>
                        AsyncSeqExtensions.asyncSeq.For(
                            doc.filesValue,
                            FSharpFunc<XliffFile, FSharp.Control.IAsyncEnumerable<XliffFile>>.FromConverter(f => AsyncSeq.singleton(f)))))));

        /// <summary>
        /// The file is opened inside Delay, so each run of the returned async opens its own stream.
        /// Using disposes it after parsing completes or fails. FileShare.Read lets other readers
        /// open the file meanwhile, and both language filters accept everything.
        /// </summary>
        public static FSharpAsync<XliffDocument> LoadDocumentFromFileAsync(string fileName) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<XliffDocument>>.FromConverter(_ =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Using(
                    File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read),
                    FSharpFunc<FileStream, FSharpAsync<XliffDocument>>.FromConverter(stream =>
                        LoadDocumentFromStreamAsync(stream, AcceptedLanguages.All, AcceptedLanguages.All)))));
    }

    public static partial class XliffXmlExtensions
    {
        /// <summary>
        /// Maps an absent attribute to an empty option and "yes" or "no" in any case to true or
        /// false. For example "YES" gives Some true, while "1" or "true" throws.
        /// </summary>
        internal static FSharpValueOption<bool> ParseYesNo(XAttribute a)
        {
            var value = OptionalValue(a);
            if (value.IsNone) return FSharpValueOption<bool>.ValueNone;
            if (string.Equals("yes", value.Item, StringComparison.OrdinalIgnoreCase)) return FSharpValueOption<bool>.NewValueSome(true);
            if (string.Equals("no", value.Item, StringComparison.OrdinalIgnoreCase)) return FSharpValueOption<bool>.NewValueSome(false);
            throw new Exception($"Invalid boolean value: {value.Item}");
        }
    }

    /// <summary>
    /// Names are exposed as properties over TermNames fields, so every caller shares the same XName
    /// instances built once in its static constructor.
    /// </summary>
    [RequireQualifiedAccess]
    public static class XliffTerms
    {
        /// <summary>
        /// The XLIFF 1.2 namespace; elements in any other namespace, including none, will not match
        /// these names.
        /// </summary>
        public const string NamespaceUri = "urn:oasis:names:tc:xliff:document:1.2";
        public static XNamespace XliffNS {get {
        return global::Vallavan.Syntax.StartupCode.TermNames.XliffNamespace;
        }}
        public static XName Xliff {get {
        return global::Vallavan.Syntax.StartupCode.TermNames.XliffElement;
        }}
        public static XName File {get {
        return global::Vallavan.Syntax.StartupCode.TermNames.FileElement;
        }}
        public static XName Body {get {
        return global::Vallavan.Syntax.StartupCode.TermNames.BodyElement;
        }}
        public static XName Group {get {
        return global::Vallavan.Syntax.StartupCode.TermNames.GroupElement;
        }}
        public static XName TransUnit {get {
        return global::Vallavan.Syntax.StartupCode.TermNames.TransUnitElement;
        }}
        public static XName Source {get {
        return global::Vallavan.Syntax.StartupCode.TermNames.SourceElement;
        }}
        public static XName Target {get {
        return global::Vallavan.Syntax.StartupCode.TermNames.TargetElement;
        }}
        public static XName Note {get {
        return global::Vallavan.Syntax.StartupCode.TermNames.NoteElement;
        }}
    }
}

namespace Vallavan.Syntax.StartupCode
{
    internal static class TermNames
    {
        /// <summary>
        /// Set only by the static constructor and read through the XliffTerms properties.
        /// </summary>
        internal static readonly XNamespace XliffNamespace;
        internal static readonly XName XliffElement;
        internal static readonly XName FileElement;
        internal static readonly XName BodyElement;
        internal static readonly XName GroupElement;
        internal static readonly XName TransUnitElement;
        internal static readonly XName SourceElement;
        internal static readonly XName TargetElement;
        internal static readonly XName NoteElement;
        /// <summary>
        /// XliffNamespace must be assigned first, because every element name below reads it back
        /// through XliffTerms.XliffNS.
        /// </summary>
        static TermNames()
        {
            XliffNamespace =  (XNamespace)(string)Vallavan.Syntax.Xliff.XliffTerms.NamespaceUri;
            XliffElement =  Vallavan.Syntax.Xliff.XliffTerms.XliffNS + "xliff";
            FileElement =  Vallavan.Syntax.Xliff.XliffTerms.XliffNS + "file";
            BodyElement =  Vallavan.Syntax.Xliff.XliffTerms.XliffNS + "body";
            GroupElement =  Vallavan.Syntax.Xliff.XliffTerms.XliffNS + "group";
            TransUnitElement =  Vallavan.Syntax.Xliff.XliffTerms.XliffNS + "trans-unit";
            SourceElement =  Vallavan.Syntax.Xliff.XliffTerms.XliffNS + "source";
            TargetElement =  Vallavan.Syntax.Xliff.XliffTerms.XliffNS + "target";
            NoteElement =  Vallavan.Syntax.Xliff.XliffTerms.XliffNS + "note";
        }
    }
}

namespace Vallavan.Syntax.Xliff
{
    [AutoOpen]
    public static class XliffExtensions
    {
        /// <summary>
        /// True only when the note has a from attribute equal to "Xliff Generator", ignoring case;
        /// a note without the attribute gives false.
        /// </summary>
        public static bool IsXliffGenerator(XliffNote a)
        {
            FSharpValueOption<string>  b =  a.noteFrom;
            if (b.IsSome)
            {
                bool isGenerator =  string.Equals("Xliff Generator", b.Item, StringComparison.OrdinalIgnoreCase);
                if (isGenerator)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// This applies the same test as IsXliffGenerator, but returns the note's text instead of a
        /// flag.
        /// </summary>
        /// <summary>
        /// The text of the unit's first note written by the generator, if any.
        /// </summary>
        public static FSharpValueOption<string> __na0e22e1c8e699b80d3723467(XliffTranslationUnit unit)
        {
            // Returns the text of the first matching note, so when several notes qualify the later
            // ones are ignored; a unit with no notes gives an empty result.
            foreach (XliffNote note in unit.Notes)
            {
                FSharpValueOption<string> text = GetGeneratorNote(note);
                if (text.IsSome)
                {
                    return text;
                }
            }
            return FSharpValueOption<string>.ValueNone;
        }

        /// <summary>
        /// Uses the same case-insensitive "Xliff Generator" test as IsXliffGenerator, but returns
        /// the note's text when it matches and an empty option otherwise.
        /// </summary>
        internal static FSharpValueOption<string> GetGeneratorNote(XliffNote note)
        {
            FSharpValueOption<string>  b =  note.noteFrom;
            if (b.IsSome)
            {
                bool isGenerator =  string.Equals("Xliff Generator", b.Item, StringComparison.OrdinalIgnoreCase);
                if (isGenerator)
                {
                    return FSharpValueOption<string>.NewValueSome(note.noteText);
                }
            }
            return FSharpValueOption<string>.ValueNone;
        }
    }
}
