/*
 * Tests the reading and writing of XLIFF 1.2 translation files, and the mapping of semantic nodes
 * to translation ids. The streaming UTF-8 reader and the DOM reader both read one shared Document
 * text, and some tests read edited copies of it made by Replace or slicing. Other tests cover note
 * priorities, the index file name given to a package-cache file and a snapshot save that must read
 * back before it overwrites. The last tests build field and link nodes by hand and ask for their
 * translation ids.
 */
using System;
using System.Collections.Immutable;
using System.IO;
using System.Text;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using Vallavan.Semantics;
using Vallavan.Semantics.Xliff;
using Vallavan.Syntax;
using Vallavan.Syntax.Xliff;
using Vallavan.Workspace;
using Xunit;

namespace Vallavan.Tests;

public class XliffTests
{
    /// <summary>
    /// One file with a single trans-unit; tests derive variants by replacing "&lt;/target&gt;" or
    /// "da-DK" or by slicing from "&lt;xliff", so those substrings must stay in the text.
    /// </summary>
    const string Document = """
        <?xml version="1.0" encoding="utf-8"?>
        <xliff version="1.2" xmlns="urn:oasis:names:tc:xliff:document:1.2">
          <file datatype="xml" source-language="en-US" target-language="da-DK" original="Sales">
            <body>
              <group id="body">
                <trans-unit id="Table 2328808854 - Property 2879900210" translate="yes" xml:space="preserve">
                  <source>Customer</source>
                  <target>Debitor</target>
                </trans-unit>
              </group>
            </body>
          </file>
        </xliff>
        """;

    [Fact]
    public void The_metadata_of_a_translation_file_is_read_by_the_streaming_and_the_dom_reader()
    {
        // The streaming reader reads only metadata, with all source and target languages accepted.
        var streamed = FSharpAsync.RunSynchronously(XliffStreamingParserU8.LoadDocumentMetadataFromStreamAsync(
            new MemoryStream(Encoding.UTF8.GetBytes(Document)), AcceptedLanguages.All, AcceptedLanguages.All), null, null);
        var file = Assert.Single(streamed.Files);
        Assert.Equal(("1.2", "Sales"), (streamed.Version, file.Original));
        // TargetLanguage is an option here, so the language name is reached through Item.
        Assert.Equal("da-DK", file.TargetLanguage.Item.Name);

        // A new stream is needed because the streaming read has consumed the first one.
        var dom = FSharpAsync.RunSynchronously(XliffDomParser.LoadDocumentFromStreamAsync(
            new MemoryStream(Encoding.UTF8.GetBytes(Document)), AcceptedLanguages.All, AcceptedLanguages.All), null, null);
        Assert.Equal("en-US", Assert.Single(dom.Files).SourceLanguage.Name);
    }

    [Fact]
    public void A_translation_file_without_an_xml_declaration_is_read_by_the_dom_reader()
    {
        // Slicing from "<xliff" drops the XML declaration line, leaving the xliff element first.
        var dom = FSharpAsync.RunSynchronously(XliffDomParser.LoadDocumentFromStreamAsync(
            new MemoryStream(Encoding.UTF8.GetBytes(Document[Document.IndexOf("<xliff")..])), AcceptedLanguages.All, AcceptedLanguages.All), null, null);
        Assert.Equal("Sales", Assert.Single(dom.Files).Original);
    }

    [Fact]
    public void A_note_of_a_translation_unit_keeps_its_priority()
    {
        // Adds a note with priority 2 right after the target of the single unit.
        var withNote = Document.Replace("</target>", "</target>\n<note from=\"Developer\" priority=\"2\">Check</note>");
        var units = FSharpAsync.RunSynchronously(FSharp.Control.AsyncSeq.toArrayAsync(XliffStreamingParserU8.ParseTranslationUnitsAsync(
            new MemoryStream(Encoding.UTF8.GetBytes(withNote)), TranslationSearchOptions.AcceptAll)), null, null);
        // There is one unit with one note, whose optional Priority holds 2.
        Assert.Equal(2, Assert.Single(Assert.Single(units).TransUnit.Notes).Priority.Item);
    }

    [Fact]
    public void The_index_of_a_package_cache_translation_file_is_never_the_file_itself()
    {
        var xlf = FilePath.New("Translations/Sales.da-DK.xlf");
        // Uses NullFileProvider, so only the path and the PackageCache location decide the result;
        // Value fails if no index name comes back.
        var index = WorkspaceTranslationScanner.TryGetIndexFileName(NullFileProvider.Singleton, xlf, WorkspaceTranslationScanner.LocationKind.PackageCache);
        Assert.NotEqual(xlf, index.Value.Path);
    }

    [Fact]
    public void A_verified_snapshot_save_that_does_not_read_back_keeps_the_old_snapshot()
    {
        // The snapshot reads an underscored target language back as none, so the verification fails.
        var document = FSharpAsync.RunSynchronously(XliffStreamingParserU8.LoadDocumentMetadataFromStreamAsync(
            new MemoryStream(Encoding.UTF8.GetBytes(Document.Replace("da-DK", "da_DK"))), AcceptedLanguages.All, AcceptedLanguages.All), null, null);
        // Wraps the parsed document as a successful result for an lz4-named translation path with
        // a new random id.
        var metadata = new TranslationFileMetadata(FilePath.New("Translations/Sales.da-DK.xlf.lz4"), Guid.NewGuid(), FSharpResult<XliffDocument, Exception>.NewOk(document));
        var target = new MemoryStream();
        target.Write("old"u8);
        // The target starts as the bytes "old" with the position rewound, so any write by the save
        // would show in the assert below.
        target.Position = 0;
        // The save throws InvalidDataException, and the assert that follows checks that it did so
        // before changing the target's bytes.
        Assert.Throws<InvalidDataException>(() => FSharpAsync.RunSynchronously(Vallavan.Workspace.XliffDocumentSnapshot.VerifiedSaveAsync(target, metadata), null, null));
        Assert.Equal("old", Encoding.UTF8.GetString(target.ToArray()));
    }

    static readonly Identifier FieldName = new("No.");
    /// <summary>
    /// A Code[20] type with no positions, shared by the declaration and node path tests.
    /// </summary>
    static readonly TypeDefinition CodeType = TypeDefinition.NewTypeCode(20, ImmutableArray<Position>.Empty);

    [Fact]
    public void A_declaration_reference_to_a_code_field_has_a_field_id()
    {
        var id = XliffSemanticExtensions.TryGetDeclarationSourceId(SemanticAnalysis.DeclarationReference.NewFieldDeclarationReference(new TypedIdentifier(FieldName, CodeType)));
        // A field declaration maps to the Field kind, with the field name "No." as its source id.
        Assert.Equal(FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new(TranslationNodeKind.Field, "No.")), id);
    }

    [Fact]
    public void A_field_path_matches_the_field_kind_only()
    {
        var top = SemanticAnalysis.NodePath.NewTop(new SemanticAnalysis.ObjectMetadataStep(Guid.Empty, 0));
        // A field step (id 1, the flag false, name, type) over a top step that has an empty id and
        // 0.
        var field = SemanticAnalysis.NodePath.NewFieldStep(new SemanticAnalysis.Step<Tuple<int, bool, Identifier, TypeDefinition>>(Tuple.Create(1, false, FieldName, CodeType), top));
        Assert.Equal((true, false), (XliffId.MatchesNodeKind(field, TranslationNodeKind.Field), XliffId.MatchesNodeKind(field, TranslationNodeKind.Method)));
    }

    [Fact]
    public void A_link_to_an_object_referenced_by_id_has_no_id()
    {
        // The codeunit is referenced by id 80, not by name.
        var codeunit = new Vallavan.Workspace.QualifiedObjectReference(Guid.Empty, new ObjectReference(ObjectType.Codeunit, Reference.NewIdReference(80)));
        var link = SemanticAnalysis.Link.NewExternalObjectLink(codeunit, FSharpValueOption<SemanticAnalysis.ObjectUsageMetadata>.ValueNone);
        // A link to an object referenced by id yields no source id at all.
        Assert.Equal(FSharpValueOption<TranslationNodeSourceId>.ValueNone, XliffSemanticExtensions.TryGetLinkSourceId(link));
    }
}
