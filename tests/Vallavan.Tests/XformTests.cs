/*
 * Checks that the Xform XML writer turns AL objects into XML and that the source-to-XML scenario
 * writes that XML to disk. The first test builds an object by hand, and the others get objects
 * from the AL parser or from a folder-backed object store. The XML is read back through XDocument,
 * and each test checks the root element name, the Id attribute, the Position children and selected
 * descendants. The Xml helper follows the same serialize-then-parse route as the first test. The
 * two scenario tests each write into a fresh temporary folder, and one of them first plants an
 * oversized file there.
 */
using System;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.ALParser;
using Vallavan.ALParser.Common;
using Vallavan.IO.FS;
using Vallavan.Syntax;
using Vallavan.Workspace;
using Xunit;

namespace Vallavan.Tests;

public class XformTests
{
    /// <summary>
    /// Builds a permission set directly from syntax nodes, so this test depends on the writer alone
    /// and not on the parser.
    /// </summary>
    [Fact]
    public void An_object_becomes_xml_markup_with_its_properties_and_positions()
    {
        // One position array is shared by both properties, the sequence and the object; the first
        // constructor argument is what comes back as the Line attribute "3" below.
        var p = ImmutableArray.Create(new Position(3, 5, 40, 60));
        // Both properties sit inside one property sequence, and each is later found by its own
        // element name, StringProperty or IntProperty.
        var properties = Property.NewPropertySequence((
            Property.NewStringProperty((new Identifier("Caption"), "Test set", p)),
            Property.NewIntProperty((new Identifier("Version"), 2, p)), p));
        var permissionSet = AlObject.NewPermissionSet(50100, "TestSet", properties, p);

        var stream = new MemoryStream();
        // The writer fills the stream, and the bytes are then decoded as UTF-8 and parsed as a
        // document.
        Vallavan.Xform.XmlXform.toXml(permissionSet).Write(stream);
        // Any leading U+FEFF character is trimmed before XDocument.Parse, so the parsed text
        // starts at the markup.
        var root = XDocument.Parse(System.Text.Encoding.UTF8.GetString(stream.ToArray()).TrimStart('\uFEFF')).Root;

        Assert.Equal("PermissionSet", root.Name.LocalName);
        Assert.Equal("50100", root.Attribute("Id").Value);
        // Position is a child element and not an attribute of the root, and its Line attribute
        // comes from the first value given to Position.
        Assert.Equal("3", root.Element("Position").Attribute("Line").Value);
        // Single fails if the property sequence were written twice or not at all, so this also
        // checks that nesting does not duplicate properties.
        var caption = root.Descendants("StringProperty").Single();
        Assert.Equal(("Caption", "Test set"), (caption.Attribute("Name").Value, caption.Attribute("Value").Value));
        Assert.Equal("2", root.Descendants("IntProperty").Single().Attribute("Value").Value);
    }

    /// <summary>
    /// Serializes one object and returns the root element of the parsed result; the tests below map
    /// parsed objects through it.
    /// </summary>
    internal static XElement Xml(AlObject navObject)
    {
        var stream = new MemoryStream();
        Vallavan.Xform.XmlXform.toXml(navObject).Write(stream);
        return XDocument.Parse(Encoding.UTF8.GetString(stream.ToArray()).TrimStart('\uFEFF')).Root;
    }

    /// <summary>
    /// Holds twenty objects, one per kind the test expects, in a fixed order: the test indexes the
    /// resulting roots by position (0 table, 9 query, 10 xmlport, 11 enum), so inserting or moving
    /// an object shifts those indexes.
    /// </summary>
    const string AlObjects = """
        table 50100 "Xform Customer"
        {
            fields
            {
                field(1; "No."; Code[20]) { }
                field(2; "Group Code"; Code[10]) { TableRelation = "Xform Group".Code where(Blocked = const(false)); }
                field(3; Balance; Decimal) { FieldClass = FlowField; CalcFormula = sum("Xform Entry".Amount where("Customer No." = field("No."))); }
                field(4; Kind; Option) { OptionMembers = " ",Person,Company; }
            }
            keys
            {
                key(PK; "No.") { Clustered = true; }
            }
            fieldgroups
            {
                fieldgroup(DropDown; "No.", "Group Code") { }
            }
            var
                Names: List of [Text];
                Amounts: Dictionary of [Code[20], Decimal];
                Totals: array[2] of Decimal;

            [IntegrationEvent(false, false)]
            local procedure OnBlock(var Customer: Record "Xform Customer")
            begin
            end;
        }

        tableextension 50101 "Xform Customer Ext" extends "Xform Customer"
        {
            fields
            {
                field(50100; Note; Text[50]) { }
                modify("Group Code") { Caption = 'Group'; }
            }
        }

        codeunit 50102 "Xform Mgt."
        {
            procedure Total(n: Integer) Result: Decimal
            begin
                exit(n * 2);
            end;
        }

        interface "Xform Greeter"
        {
            procedure Greet(): Text;
        }

        page 50103 "Xform Card"
        {
            PageType = Card;
            SourceTable = "Xform Customer";
            SourceTableView = sorting("No.") order(descending) where(Balance = filter(> 0));
            layout
            {
                area(Content)
                {
                    group(General)
                    {
                        field("No."; Rec."No.") { }
                    }
                }
            }
            actions
            {
                area(Processing)
                {
                    action(Recalculate) { trigger OnAction() begin end; }
                    group(More)
                    {
                        action(Reset) { }
                    }
                }
            }
            views
            {
                view(Big) { Filters = where(Balance = filter(> 1000)); }
            }
        }

        pageextension 50104 "Xform Card Ext" extends "Xform Card"
        {
            layout
            {
                addlast(General)
                {
                    field(Note; Rec.Note) { }
                }
            }
        }

        pagecustomization "Xform Card Custom" customizes "Xform Card"
        {
            layout
            {
                modify("No.") { Visible = false; }
            }
        }

        report 50105 "Xform List"
        {
            dataset
            {
                dataitem(Customer; "Xform Customer")
                {
                    column(No; "No.") { }
                }
            }
            labels
            {
                Title = 'Customers';
            }
        }

        reportextension 50106 "Xform List Ext" extends "Xform List"
        {
            dataset
            {
                add(Customer)
                {
                    column(Balance; Balance) { }
                }
            }
        }

        query 50107 "Xform Balances"
        {
            elements
            {
                dataitem(Customer; "Xform Customer")
                {
                    column(No; "No.") { }
                    filter(Kind; Kind) { }
                }
            }
        }

        xmlport 50108 "Xform Export"
        {
            schema
            {
                textelement(Root)
                {
                    tableelement(Customer; "Xform Customer")
                    {
                        fieldattribute(No; Customer."No.") { }
                        fieldelement(Balance; Customer.Balance) { }
                    }
                }
            }
        }

        enum 50109 "Xform Kind"
        {
            value(0; Person) { Caption = 'Person'; }
            value(1; Company) { }
        }

        enumextension 50110 "Xform Kind Ext" extends "Xform Kind"
        {
            value(50100; Other) { }
        }

        profile "Xform Profile"
        {
            RoleCenter = "Xform Card";
        }

        profileextension "Xform Profile Ext" extends "Xform Profile"
        {
            Caption = 'More';
        }

        permissionset 50111 "Xform Set"
        {
            Permissions = tabledata "Xform Customer" = RIMD;
        }

        permissionsetextension 50112 "Xform Set Ext" extends "Xform Set"
        {
            Permissions = codeunit "Xform Mgt." = X;
        }

        entitlement "Xform Entitlement"
        {
            Type = Role;
        }

        controladdin "Xform Chart"
        {
            Scripts = 'chart.js';
        }

        dotnet
        {
            assembly(mscorlib)
            {
                type("System.DateTime"; MyDateTime) { }
            }
        }
        """;

    [Fact]
    public void A_parsed_al_object_of_each_kind_becomes_xml()
    {
        // Parses the whole source text with both optional arguments set to None and a parse state
        // created from 0.
        var parsed = AlParser.Parse(AlObjects, FSharpOption<string>.None, FSharpOption<int>.None, ParserHelper.AlParseState.Create(0));
        // IsType fails the test on any result other than Success; the objects keep source order,
        // and each is turned into its XML root.
        var roots = Assert.IsType<ParseResult.Success>(parsed).Item.Objects.Select(Xml).ToArray();
        // A table extension is written as a Table element that names its base (BaseId).
        Assert.Equal(new[] { "Table", "Table", "Codeunit", "Interface", "Page", "PageExtension", "PageCustomization", "Report", "ReportExtension",
            "Query", "XmlPort", "Enum", "EnumExtension", "Profile", "ProfileExtension", "PermissionSet", "PermissionSetExtension", "Entitlement",
            "ControlAddIn", "DotNet" }, roots.Select(r => r.Name.LocalName));
        // Every kind, including ones without an id such as profile, entitlement and dotnet, still
        // carries a Position child.
        Assert.All(roots, r => Assert.NotNull(r.Element("Position")));
        // The table's Balance FlowField uses sum(...), which is written as a CalcFormula whose
        // Method attribute is "Sum".
        Assert.Equal("Sum", roots[0].Descendants("CalcFormula").Single().Attribute("Method").Value);
        // Only the "Group Code" field of the table itself has a relation; the tableextension's
        // modify of that field is in roots[1] and is not counted here.
        Assert.Single(roots[0].Descendants("TableRelation"));
        // In the query, the column No and the filter Kind come back in document order, each
        // carrying its Name attribute.
        Assert.Equal(new[] { "No", "Kind" }, roots[9].Descendants().Where(e => e.Name == "QueryColumn" || e.Name == "QueryFilter").Select(e => e.Attribute("Name").Value));
        // Names matched by the Element/Attribute suffix come out as Root, Customer, No, Balance,
        // which is the depth-first source order of the xmlport schema.
        Assert.Equal(new[] { "Root", "Customer", "No", "Balance" }, roots[10].Descendants().Where(e => e.Name.LocalName.EndsWith("Element") || e.Name.LocalName.EndsWith("Attribute"))
            .Select(e => e.Attribute("Name").Value));
        // Only the enum's own two values appear; the enumextension's Other value lives in
        // roots[12].
        Assert.Equal(new[] { "Person", "Company" }, roots[11].Descendants("EnumValue").Select(e => e.Attribute("Name").Value));
    }

    [Fact]
    public void A_codeunit_names_the_interfaces_it_implements()
    {
        // A codeunit with an implements clause; the interface it names need not be declared in the
        // same text.
        var parsed = AlParser.Parse("""
            codeunit 50120 "Xform Hello" implements "Xform Greeter"
            {
                procedure Greet(): Text
                begin
                end;
            }
            """, FSharpOption<string>.None, FSharpOption<int>.None, ParserHelper.AlParseState.Create(0));
        var root = Xml(Assert.IsType<ParseResult.Success>(parsed).Item.Objects.Single());
        // The ?. turns a missing Implements attribute into a null, which then fails the Equal
        // check instead of throwing.
        Assert.Equal("Interface 'Xform Greeter'", root.Attribute("Implements")?.Value);
    }

    [Fact]
    public void Source_to_xml_writes_one_file_per_cal_object_holding_its_parts()
    {
        // A fresh temporary folder as the target, so files from other runs cannot satisfy the
        // asserts.
        var target = Directory.CreateTempSubdirectory().FullName;
        // Opens an object store over the Data/XformWorkspace folder beside the test binaries, read
        // as UTF-8.
        var store = Storage.openStore(Storage.directory(new ObjectStorePath(Path.Combine(AppContext.BaseDirectory, "Data", "XformWorkspace")), Encoding.UTF8, null));
        // The scenario yields an async sequence; toArrayAsync collects it and RunSynchronously
        // waits for it, while the filter accepts every object descriptor.
        var passed = FSharpAsync.RunSynchronously(FSharp.Control.AsyncSeq.toArrayAsync(Vallavan.Scenario.SourceToXmlScenario.sourceToXmlAsync(store,
            new NativeFileSystem(target), FSharpFunc<Vallavan.Syntax.ObjectDescriptor, bool>.FromConverter(d => true), null)), null, null);
        // Six results match the six files checked below: the table plus the five entries in the
        // loop.
        Assert.Equal(6, passed.Length);

        // Output is laid out as a folder named after the object that holds a file named after its
        // id, for example Xform Customer/50010.xml.
        var table = XDocument.Load(Path.Combine(target, "Xform Customer", "50010.xml")).Root;
        Assert.Equal(("Table", "50010"), (table.Name.LocalName, table.Attribute("Id").Value));
        var fields = table.Descendants("Field").ToArray();
        // Fields come out in source order, so fields[2] is Group Code and fields[3] is Balance in
        // the two asserts below.
        Assert.Equal(new[] { "No.", "Name", "Group Code", "Balance", "Blocked" }, fields.Select(f => f.Attribute("Name").Value));
        Assert.All(fields, f => Assert.NotNull(f.Element("Type")));
        Assert.Single(fields[2].Descendants("TableRelation"));
        Assert.Equal("Sum", fields[3].Descendants("CalcFormula").Single().Attribute("Method").Value);
        Assert.Equal(2, table.Descendants("Key").Count());
        Assert.Equal("Block", table.Descendants("ProcedureHeader").Single().Element("Id").Attribute("Name").Value);

        // Each tuple gives a path relative to the target, the expected root element name and an
        // element that must occur at least once below the root.
        foreach (var (file, kind, part) in new[] { ("Xform Mgt./50011.xml", "Codeunit", "ProcedureDeclaration"), ("Xform Customer Card/50012.xml", "Page", "FieldControl"),
                     ("Xform Customer List/50013.xml", "Report", "DataItem"), ("Xform Customers/50014.xml", "XmlPort", "XmlPortBody"), ("Xform Balances/50015.xml", "Query", "QueryBody") })
        {
            var root = XDocument.Load(Path.Combine(target, file)).Root;
            Assert.Equal(kind, root.Name.LocalName);
            Assert.NotEmpty(root.Descendants(part));
        }
    }

    [Fact]
    public void Source_to_xml_replaces_an_older_longer_file_of_the_object()
    {
        var target = Directory.CreateTempSubdirectory().FullName;
        // Creates ahead of time the exact file the scenario will write for the Xform Mgt.
        // codeunit.
        var file = Path.Combine(Directory.CreateDirectory(Path.Combine(target, "Xform Mgt.")).FullName, "50011.xml");
        // 100,000 characters is far longer than the codeunit's XML, so any leftover tail would
        // remain after an in-place overwrite.
        File.WriteAllText(file, new string('x', 100_000));
        var store = Storage.openStore(Storage.directory(new ObjectStorePath(Path.Combine(AppContext.BaseDirectory, "Data", "XformWorkspace")), Encoding.UTF8, null));
        // Only codeunits pass the filter, so this run writes the one planted file alone.
        FSharpAsync.RunSynchronously(FSharp.Control.AsyncSeq.toArrayAsync(Vallavan.Scenario.SourceToXmlScenario.sourceToXmlAsync(store,
            new NativeFileSystem(target), FSharpFunc<Vallavan.Syntax.ObjectDescriptor, bool>.FromConverter(d => d.Reference.Type == ObjectType.Codeunit), null)), null, null);

        // XDocument.Load only succeeds if no trailing x characters follow the new XML, which shows
        // the old file was replaced as a whole.
        Assert.Equal("Codeunit", XDocument.Load(file).Root.Name.LocalName);
    }
}
