using System;
using System.Linq;
using System.Threading;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.ModelContextProtocol.Tools;
using Xunit;

namespace Vallavan.Tests;

/// <summary>
/// Fields named without a record (Data/CalMemberCalls): in a table's own code, in page, report and query properties, in
/// link and formula conditions, as a relation's or formula's field and through an XMLport table element, found by find_references; callees in the caller's own object, given a path by find_callees.
/// </summary>
public class CalFieldNameResolutionTests
{
    static readonly Lazy<McpWorkspaceProvider> Workspace = new(() => CalParseFailureAndFieldReferenceTests.Provider(MemberCallResolutionTests.CalMemberCalls));

    const string Item = "prism:table/Probe%20Item", Shelf = "prism:table/Probe%20Shelf";

    /// <summary>Each use find_references gives of the field in the objects named, as (object, line text), in order.</summary>
    static (string, string)[] Uses(string field, params string[] objects) =>
        McpToolsTests.Ok(new FindReferencesTool(Workspace.Value).FindReferencesAsync(new FindReferencesMcpData.Request(field, null, null, null, null, null, null, null, null, null), CancellationToken.None).Result)
            .Objects.Where(o => objects.Contains(o.ObjectName)).SelectMany(o => o.Declarations.SelectMany(d => d.Results.Select(r => (o.ObjectName, r.LineText)))).Order().ToArray();

    [Fact]
    public void Find_references_finds_a_field_named_in_its_own_table_s_code_and_in_a_page_on_the_table()
    {
        // The key, the FlowField's FIELD(Item No.) and Restock's GET; the page's control, its part's FIELD(Item No.) and its view, counted once.
        Assert.Equal(new[]
        {
            ("Probe Shelf", "{    ;Item No.                                ;Clustered=Yes }"),
            ("Probe Shelf", "CalcFormula=Sum(\"Probe Item\".Price WHERE (No.=FIELD(Item No.))) }"),
            ("Probe Shelf", "Item.GET(\"Item No.\");"),
            ("Probe Shelf Card", "SourceExpr=\"Item No.\" }"),
            ("Probe Shelf Card", "SourceTableView=SORTING(Item No.);"),
            ("Probe Shelf Card", "SubPageLink=No.=FIELD(Item No.);"),
        }, Uses(Shelf + "/field/Item%20No.", "Probe Shelf", "Probe Shelf Card"));
        Assert.Equal(new[] { ("Probe Item", "EXIT(Price * (1 + Rate / 100));"), ("Probe Item Card", "SourceExpr=Price }") },
            Uses(Item + "/field/Price", "Probe Item", "Probe Item Card"));
        // The left field of the relation's WHERE is Probe Item's Price, not the Price of Probe Shelf that holds the relation.
        Assert.Empty(Uses(Shelf + "/field/Price", "Probe Shelf"));
    }

    [Fact]
    public void Find_references_finds_a_field_named_in_a_report_or_query_column_and_on_either_side_of_a_data_item_link()
    {
        Assert.Equal(new[] { ("Probe Price List", "SourceExpr=Price }"), ("Probe Shelf Query", "DataSource=Price }") },
            Uses(Item + "/field/Price", "Probe Price List", "Probe Shelf Query"));
        // No. is the linked data item's (Item), FIELD(Item No.) the parent's and Shelf."Item No." the named data item's (Shelf).
        var links = new[] { ("Probe Price List", "DataItemLink=No.=FIELD(Item No.) }"), ("Probe Shelf Query", "DataItemLink=No.=Shelf.\"Item No.\" }") };
        Assert.Equal(links, Uses(Item + "/field/No.", "Probe Price List", "Probe Shelf Query"));
        Assert.Equal(links, Uses(Shelf + "/field/Item%20No.", "Probe Price List", "Probe Shelf Query"));
    }

    [Fact]
    public void Find_references_finds_the_related_field_of_a_table_relation_and_the_field_of_a_calc_formula_once()
    {
        // The relation's "Probe Item".No. and the formula's WHERE No.; the formula's "Probe Item".Price, the relation's WHERE Price and Restock's Item.Price.
        Assert.Equal(new[]
        {
            ("Probe Shelf", "{ 1   ;   ;Item No.            ;Code20        ;TableRelation=\"Probe Item\".No. WHERE (Price=FILTER(>0)) }"),
            ("Probe Shelf", "CalcFormula=Sum(\"Probe Item\".Price WHERE (No.=FIELD(Item No.))) }"),
        }, Uses(Item + "/field/No.", "Probe Shelf"));
        Assert.Equal(new[]
        {
            ("Probe Shelf", "{ 1   ;   ;Item No.            ;Code20        ;TableRelation=\"Probe Item\".No. WHERE (Price=FILTER(>0)) }"),
            ("Probe Shelf", "CalcFormula=Sum(\"Probe Item\".Price WHERE (No.=FIELD(Item No.))) }"),
            ("Probe Shelf", "EXIT(Item.Price);"),
        }, Uses(Item + "/field/Price", "Probe Shelf"));
    }

    [Fact]
    public void Find_references_finds_a_field_through_an_xmlport_table_element_s_name_in_its_trigger_and_a_field_element_s_source_field()
    {
        Assert.Equal(new[] { ("Probe Shelf Export", "IF Shelf.\"Item No.\" = '' THEN") }, Uses(Shelf + "/field/Item%20No.", "Probe Shelf Export"));
        Assert.Equal(new[] { ("Probe Shelf Export", "SourceField=Shelf::Code }") }, Uses(Shelf + "/field/Code", "Probe Shelf Export"));
    }

    [Fact]
    public void Find_references_finds_the_left_field_of_a_page_part_s_sub_page_link_in_the_part_page_s_table()
    {
        // No. is a field of the part page's table (Probe Item), not of the page's own (Probe Shelf).
        Assert.Equal(new[] { ("Probe Shelf Card", "SubPageLink=No.=FIELD(Item No.);") }, Uses(Item + "/field/No.", "Probe Shelf Card"));
    }

    [Fact]
    public void Find_callees_gives_a_callee_in_the_caller_s_own_object_its_path_which_the_tool_takes_back()
    {
        var provider = CalParseFailureAndFieldReferenceTests.Provider(ObjectStoreTests.CalWorkspace);
        FindReferencesMcpData.DeclarationNode Callee(string path) => McpToolsTests.Ok(new FindCalleesTool(provider).FindCalleesAsync(
            new FindCalleesMcpData.Request(path, null, null, null, null, null, null), CancellationToken.None).Result).Objects.SelectMany(o => o.Declarations).Single();
        // OnRun calls AddBalance, which calls the local Rounded.
        var addBalance = Callee("prism:codeunit/Test%20Mgt./trigger/OnRun");
        Assert.Equal("prism:codeunit/Test%20Mgt./procedure/AddBalance", addBalance.PrismPathUri.Value);
        Assert.Equal("prism:codeunit/Test%20Mgt./procedure/Rounded", Callee(addBalance.PrismPathUri.Value).PrismPathUri.Value);
    }
}
