/*
 * Parses each object file of the CalSections test folder and checks three things: the syntax cases
 * that its properties and sections become, the XML that XformTests.Xml writes from those trees,
 * and the field references found by the MCP find-references tool over the loaded folder. A second
 * class runs the program's dump command over the same folder with the console redirected, then
 * reads one edge from the object graph's edge file. Workspace is shared with other test classes.
 * The small helpers flatten the binary Sequence trees the parser builds for properties and fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.FSharp.Core;
using Vallavan.PrismCmd;
using Vallavan.Services.ModelContextProtocol;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.ModelContextProtocol.Tools;
using Vallavan.Syntax;
using Xunit;
using Parser = Vallavan.ObjectParser.Parser;

namespace Vallavan.Tests;

/// <summary>C/AL property values and object sections (Data/CalSections: a table pair, a page, a report, a query and an XMLport)
/// come out of the object parser as the syntax cases their readers use.</summary>
public class CalObjectSectionsTests
{
    /// <summary>
    /// Resolved against the test binary's folder, so the Data files must be present in the build
    /// output; the index and graph tests read this folder too.
    /// </summary>
    internal static readonly string Workspace = Path.Combine(AppContext.BaseDirectory, "Data", "CalSections");

    static AlObject Parse(string file) => Parser.ParseObjectSource(File.ReadAllText(Path.Combine(Workspace, file)));

    /// <summary>
    /// Flattens a property Sequence tree into its leaves, in source order.
    /// </summary>
    static IEnumerable<Property> Flat(Property p) =>
        p is Property.PropertySequence s ? Flat(s.Item.Item1).Concat(Flat(s.Item.Item2)) : new[] { p };

    /// <summary>
    /// Does for fields what Flat does for properties, but keeps only leaves of the _Field case and
    /// drops any other case.
    /// </summary>
    static IEnumerable<Field._Field> Fields(Field f) =>
        f is Field.FieldSequence s ? Fields(s.Item.Item1).Concat(Fields(s.Item.Item2)) : f is Field._Field x ? new[] { x } : Array.Empty<Field._Field>();

    /// <summary>
    /// Joins the identifiers with dots, so the name "Probe Entry"."Entry No." becomes Probe
    /// Entry.Entry No. without quotes.
    /// </summary>
    static string Dotted(QualifiedName name) => string.Join(".", name.Identifiers.Select(i => i.Name));

    [Fact]
    public void Property_values_and_sections_of_each_object_kind_parse_into_their_syntax_cases()
    {
        var table = Assert.IsType<AlObject.Table>(Parse("table/50100.txt"));
        // The first three table properties are skipped; after them there must be exactly a
        // permission property followed by a multilanguage property.
        Assert.Equal(new[] { typeof(Property.PermissionProperty), typeof(Property.MultiLanguageProperty) },
            Flat(table.Item3.Item1).Skip(3).Select(p => p.GetType()));
        // Keyed by field name, so a duplicate field name would make ToDictionary throw.
        var fields = Fields(table.Item3.Item2.Item.Item1).ToDictionary(f => f.Item.Item1.Item3.Name);
        // IF (...) "Probe Entry"."Entry No." WHERE (...) ELSE IF (...) "Probe Entry": one relation per branch.
        var relations = Assert.IsType<Property.TableRelationProperty>(fields["Last Entry No."].Item.Item2).Item.Item2.ToList();
        Assert.Equal(new[] { "Probe Entry.Entry No.", "Probe Entry" }, relations.Select(r => Dotted(r.RelatedTableField)));
        // Each branch keeps its own IF condition, and both conditions test Kind.
        Assert.Equal(new[] { "Kind", "Kind" }, relations.Select(r => r.Conditions.Single().Field.Name));
        // Only the first branch carries a WHERE, with the single filter Customer No.=FIELD(No.).
        var filter = relations[0].Filters.Single();
        Assert.Equal(("Customer No.", "No."), (filter.Field.Name, Assert.IsType<ConditionExpression.FIELD>(filter.Value).Item1.Name));
        // The formula's table is the table alone, its field apart.
        var formula = Flat(fields["Balance"].Item.Item2).OfType<Property.CalcFormulaProperty>().Single().Item.Item2;
        Assert.Equal(("Probe Entry", "Amount", "Customer No."), (Dotted(formula.Table), formula.Field.Value.Name, formula.Conditions.Single().Field.Name));
        Assert.IsType<Property.OptionStringProperty>(fields["Kind"].Item.Item2);
        // The field's declared type is an Option listing Person then Company, while its
        // OptionString remains a property of its own.
        Assert.Equal(new[] { "Person", "Company" }, Assert.IsType<TypeDefinition.TypeOption>(fields["Kind"].Item.Item1.Item4).Item1.Select(o => o.Value.Name));

        var page = Assert.IsType<AlObject.Page>(Parse("page/50102.txt"));
        Assert.Contains(Flat(page.Item3.Item1), p => p is Property.ViewProperty);
        Assert.NotNull(page.Item3.Item3);

        var report = Assert.IsType<AlObject.Report>(Parse("report/50104.txt"));
        Assert.NotNull(report.Item3.Item3);
        Assert.NotNull(report.Item3.Item5);

        var query = Assert.IsType<AlObject.Query>(Parse("query/50105.txt"));
        // The query's first element is wrapped with its positions; inside it is the root data
        // item.
        var root = Assert.IsType<QueryElement.PositionedQueryElement>(query.Item3.Item2.Item.Item1);
        Assert.IsType<AbstractQueryElement.QueryDataItem>(root.Item.Item1);

        var xmlport = Assert.IsType<AlObject.XmlPort>(Parse("xmlport/50106.txt"));
        // The schema section is an option, unwrapped with Value, and its first node is a
        // positioned text element.
        var schema = xmlport.Item3.Item2.Value.Item.Item1;
        Assert.IsType<AbstractXmlPortNode.TextElement>(Assert.IsType<XmlPortNode.XmlPortNodeWithPositions>(schema).Item.Item1);
        Assert.NotNull(xmlport.Item3.Item3);
    }

    [Fact]
    public void The_xml_of_the_objects_writes_the_structures_of_their_properties_and_sections()
    {
        // Each object is written to an XElement, and the asserts below read element and attribute
        // names from that XML.
        var table = XformTests.Xml(Parse("table/50100.txt"));
        Assert.Equal("50101", table.Descendants("Permission").Single().Attribute("Reference").Value);
        Assert.Equal("ENU = Probe Customer, DEU = Probekunde", table.Descendants("MultiLanguageProperty").Single().Attribute("Value").Value);
        Assert.Equal(2, table.Descendants("TableRelation").Count());
        var formula = table.Descendants("CalcFormulaProperty").Single();
        // The Field attribute holds Amount while the table's name sits in a nested Id element, the
        // same table-and-field split the syntax test checks.
        Assert.Equal(("Amount", "Probe Entry"), (formula.Attribute("Field").Value, formula.Element("CalcFormula").Element("Id").Attribute("Name").Value));
        Assert.Single(table.Descendants("OptionType"));

        var page = XformTests.Xml(Parse("page/50102.txt"));
        Assert.Single(page.Descendants("ViewExpression"));
        Assert.Single(page.Descendants("LinkProperty"));
        // PagePartID is written as an object type and id, Page 50103, not as the property's raw
        // text.
        Assert.Equal("Page 50103", page.Descendants("ObjectReferenceProperty").Single(e => e.Attribute("Name").Value == "PagePartID").Attribute("Value").Value);
        Assert.Equal("Visible", page.Descendants("ExpressionProperty").Single().Attribute("Name").Value);
        var area = page.Descendants("PageActionArea").Single();
        Assert.Equal(("Processing", "OnAction"), (area.Attribute("Name").Value, area.Descendants("Trigger").Single().Attribute("Id").Value));

        var report = XformTests.Xml(Parse("report/50104.txt"));
        // The request page sits directly under ReportBody, so the field control found there is
        // ShowDetails and not a dataset column.
        Assert.Equal("ShowDetails", report.Element("ReportBody").Element("RequestPage").Descendants("FieldControl").Single().Attribute("Name").Value);
        Assert.Equal("TotalLbl", report.Descendants("Label").Single().Attribute("Name").Value);
        // Order sorts the names, so the check does not depend on where the three properties occur
        // in the report.
        Assert.Equal(new[] { "CalcFields", "DataItemLink", "DataItemTableView" },
            report.Descendants().Where(e => e.Name.LocalName is "FieldListProperty" or "LinkProperty" or "ViewProperty").Select(e => e.Attribute("Name").Value).Order());

        var query = XformTests.Xml(Parse("query/50105.txt"));
        // Data items, columns and filters appear in document order, interleaved.
        Assert.Equal(new[] { "DataItem1", "No", "DataItem3", "Amount_Filter" },
            query.Descendants().Where(e => e.Name.LocalName is "QueryDataItem" or "QueryColumn" or "QueryFilter").Select(e => e.Attribute("Name").Value));

        var xmlport = XformTests.Xml(Parse("xmlport/50106.txt"));
        Assert.Equal(new[] { "Root", "Entry", "EntryNo", "CustomerNo" },
            xmlport.Descendants().Where(e => e.Name.LocalName is "TextElement" or "TableElement" or "FieldElement" or "FieldAttribute").Select(e => e.Attribute("Name").Value));
        // A table element trigger's id carries the Import:: prefix in front of the trigger name.
        Assert.Equal("Import::OnAfterInsertRecord", xmlport.Descendants("TableElement").Single().Descendants("Trigger").Single().Attribute("Id").Value);
        Assert.Single(xmlport.Element("XmlPortBody").Elements("RequestPage"));

        // No structured property is left as a string.
        Assert.Empty(new[] { table, page, report, query, xmlport }.SelectMany(x => x.Descendants("StringProperty"))
            .Select(e => e.Attribute("Name").Value).Intersect(new[] { "TableRelation", "CalcFormula", "OptionString", "SourceTableView", "SubPageLink",
                "DataItemLink", "CalcFields", "SumIndexFields", "Visible", "Permissions", "CaptionML", "PagePartID" }));
    }

    [Fact]
    public void Find_references_of_a_field_finds_its_uses_in_a_table_relation_a_calc_formula_a_page_action_and_an_xmlport_trigger()
    {
        // Casting to Success throws if the tool returns any other result, which fails the test.
        // The field's URI writes spaces as %20.
        var data = ((McpData.Result<FindReferencesMcpData.FindReferencesResult>.Success)new FindReferencesTool(CalParseFailureAndFieldReferenceTests.Provider(Workspace)).FindReferencesAsync(
            new FindReferencesMcpData.Request("prism:table/Probe%20Entry/field/Customer%20No.", null, null, null, null, null, null, null, null, null), CancellationToken.None).Result).data;
        // No object was skipped, so the results below come from the whole workspace.
        Assert.Null(data.SkippedObjects);
        // The WHERE of the table relation and of the calc formula name the field.
        Assert.Equal(new[] { "Balance", "Last Entry No." }, data.Objects.Single(o => o.ObjectName == "Probe Customer").Declarations.Select(d => d.Name).Order());
        // On the page the field is used in code, in the assignment inside an action's trigger.
        Assert.Contains(data.Objects.Single(o => o.ObjectName == "Probe Customer Card").Declarations.SelectMany(d => d.Results),
            r => r.LineText == "ProbeEntry.\"Customer No.\" := \"No.\";");
        Assert.Contains(data.Objects.Single(o => o.ObjectName == "Probe Import").Declarations.SelectMany(d => d.Results),
            r => r.LineText.StartsWith("\"Probe Entry\".\"Customer No.\" := "));
    }
}

/// <summary>The object graph of a dump reads a CalcFormula's table by the table's name alone.</summary>
[Collection("Console")]
public class CalObjectSectionsDumpTests : IDisposable
{
    /// <summary>
    /// Each test instance gets its own temp folder, and Dispose deletes it with all of its
    /// contents.
    /// </summary>
    readonly string root = Directory.CreateTempSubdirectory().FullName;

    public void Dispose() => Directory.Delete(root, true);

    [Fact]
    public void The_dump_edge_of_a_calc_formula_names_its_table()
    {
        // Program.main writes to the process-wide console, so both writers are swapped here and
        // restored in finally. The Console collection keeps such tests from running in parallel.
        TextWriter oldOut = Console.Out, oldErr = Console.Error;
        Console.SetOut(new StringWriter());
        Console.SetError(new StringWriter());
        int code;
        // The dump goes into root/d, and --log-file puts the log in the temp folder as well.
        try { code = Program.main(new[] { "dump", CalObjectSectionsTests.Workspace, Path.Combine(root, "d"), "--log-file", Path.Combine(root, "log.txt") }); }
        finally { Console.SetOut(oldOut); Console.SetError(oldErr); }
        Assert.Equal(0, code);
        // "Probe Entry".Amount resolves to the table Probe Entry (50101), not to an unknown "PROBE ENTRY.AMOUNT".
        var formula = File.ReadLines(Path.Combine(root, "d", "objectGraph", "edges.ndjson")).Skip(1).Select(l => JsonDocument.Parse(l).RootElement)
            .Single(e => e.GetProperty("dependencyKind").GetString() == "DirectDependenceOfCalcFormula");
        Assert.Equal("id:50101", formula.GetProperty("targetRefKey").GetString());
    }
}
