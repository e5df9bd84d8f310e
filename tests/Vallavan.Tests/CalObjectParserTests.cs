/*
 * Parses inline C/AL sources for a table, a codeunit and a page, and checks the syntax tree the
 * parser builds. It also checks that a malformed source raises a parse exception whose diagnostic
 * points at the broken line. The F# union cases appear in C# as nested Item and ItemN properties.
 * Runs of fields, properties or procedures come as binary Sequence nodes, which the two helpers at
 * the end walk recursively.
 */
using System.Linq;
using Vallavan.ObjectParser;
using Parser = Vallavan.ObjectParser.Parser;
using Vallavan.Syntax;
using Xunit;

namespace Vallavan.Tests;

public class CalObjectParserTests
{
    /// <summary>
    /// Table source with object properties, an OnInsert trigger, a multilanguage caption, a
    /// FlowField with a CalcFormula and one key; the broken-object test alters its IF line.
    /// </summary>
    const string Table = """
        OBJECT Table 50000 Test Customer
        {
          OBJECT-PROPERTIES
          {
            Date=01.01.20;
            Version List=TEST1.00;
          }
          PROPERTIES
          {
            OnInsert=BEGIN
                       IF "No." = '' THEN
                         ERROR('No number');
                     END;

            CaptionML=[DAN=Test debitor;
                       ENU=Test Customer];
          }
          FIELDS
          {
            { 1   ;   ;No.                 ;Code20        ;CaptionML=ENU=No. }
            { 3   ;   ;Balance             ;Decimal       ;FieldClass=FlowField;
                                                           CalcFormula=Sum("Cust. Ledger Entry".Amount WHERE (Customer No.=FIELD(No.))) }
          }
          KEYS
          {
            {    ;No.                                     ;Clustered=Yes }
          }
          CODE
          {
            BEGIN
            END.
          }
        }
        """;

    /// <summary>
    /// Codeunit source with one global record variable, a public procedure with a VAR parameter and
    /// a named return value, and a LOCAL procedure.
    /// </summary>
    const string Codeunit = """
        OBJECT Codeunit 50001 Test Mgt.
        {
          PROPERTIES
          {
            OnRun=BEGIN
                    Calc(1,2);
                  END;

          }
          CODE
          {
            VAR
              Cust@1000 : Record 18;

            PROCEDURE Calc@1(A@1000 : Integer;VAR B@1001 : Decimal) Result : Decimal;
            VAR
              i@1002 : Integer;
            BEGIN
              FOR i := 1 TO A DO
                B += i;
              EXIT(B);
            END;

            LOCAL PROCEDURE OnCustInsert@2(VAR Rec@1000 : Record 18);
            VAR
              x@1002 : Code20;
            BEGIN
              x := Rec."No.";
            END;

            BEGIN
            END.
          }
        }
        """;

    /// <summary>
    /// Page source with a SourceTable and a three-level control tree of content area, group and
    /// field, nested by each control's second column.
    /// </summary>
    const string Page = """
        OBJECT Page 50000 Test Customer Card
        {
          PROPERTIES
          {
            SourceTable=Table50000;
            PageType=Card;
          }
          CONTROLS
          {
            { 1900000001;0;Container;
                        ContainerType=ContentArea }

            { 2   ;1   ;Group     ;
                        GroupType=Group }

            { 3   ;2   ;Field     ;
                        SourceExpr="No." }

          }
          CODE
          {

            BEGIN
            END.
          }
        }
        """;

    [Fact]
    public void Codeunits_and_pages_parse_with_their_procedures_and_controls()
    {
        // Item4.Item2 is the code section: its Item1 holds the global variables, here only Cust,
        // and its Item2 holds the procedures.
        var codeunit = Assert.IsType<AlObject.Codeunit>(Parser.ParseObjectSource(Codeunit));
        var members = codeunit.Item4.Item2;
        Assert.Single(members.Item1);
        // With two procedures the Sequence node holds both directly, Item1 being Calc and Item2
        // OnCustInsert, in source order.
        var procedures = Assert.IsType<ProcedureDeclaration.ProcedureDeclarationSequence>(members.Item2);
        Assert.Equal(new[] { "Calc", "OnCustInsert" },
            new[] { procedures.Item.Item1, procedures.Item.Item2 }.Select(p => Vallavan.Syntax.Extensions.SyntaxExtensions.get_Name(p).Name));
        var page = Assert.IsType<AlObject.Page>(Parser.ParseObjectSource(Page));
        Assert.Equal("Test Customer Card", page.Item2);
        Assert.NotNull(page.Item3.Item2);
    }

    [Fact]
    public void A_table_object_parses_into_its_fields_properties_and_calc_formula()
    {
        var table = Assert.IsType<AlObject.Table>(Parser.ParseObjectSource(Table));
        Assert.Equal((50000, "Test Customer"), (table.Item1, table.Item2));
        // The two fields form one Sequence, so Item2 is the second field, Balance.
        var fields = Assert.IsType<Field.FieldSequence>(table.Item3.Item2.Item.Item1);
        var balance = Assert.IsType<Field._Field>(fields.Item.Item2);
        Assert.Equal("Balance", balance.Item.Item1.Item3.Name);
        // PropertyNames joins the case names of every leaf property, so this finds the CalcFormula
        // alongside FieldClass.
        Assert.Contains("CalcFormulaProperty", PropertyNames(balance.Item.Item2));
        // The WHERE of the formula has one condition, Customer No.=FIELD(No.), whose value is a
        // FIELD case naming No.
        var condition = Assert.Single(CalcFormulaOf(balance.Item.Item2).Conditions);
        Assert.Equal("Customer No.", condition.Field.Name);
        Assert.Equal("No.", ((ConditionExpression.FIELD)condition.Value).Item1.Name);
        // ParseObjectHeaderLine reads the header line alone; the name is the text after the id.
        Assert.Equal("Test Customer", Parser.ParseObjectHeaderLine("OBJECT Table 50000 Test Customer").Value.Name);
    }

    [Fact]
    public void A_broken_object_reports_where_it_breaks()
    {
        // Doubling THEN breaks only the IF statement and leaves every other line of the table as
        // it was.
        var broken = Table.Replace("IF \"No.\" = '' THEN", "IF \"No.\" = '' THEN THEN");
        var error = Assert.Throws<Parser.ParseException>(() => Parser.ParseObjectSource(broken));
        // ofException turns the exception into a diagnostic with a character offset into the
        // source, and lineAndColumn turns that offset into a (line, column) pair.
        var diagnostic = ParseDiagnosticModule.ofException(broken, error);
        // The doubled THEN sits on the eleventh line of the source, counting from 1, which is the
        // line expected here.
        Assert.Equal(11, ParseDiagnosticModule.lineAndColumn(broken, diagnostic.Offset).Item1);
        Assert.Contains("Expected", diagnostic.Message);
    }

    /// <summary>
    /// Searches the property tree depth-first, left branch first, and returns the first CalcFormula
    /// it finds, or null when there is none.
    /// </summary>
    static CalcFormula CalcFormulaOf(Property p) => p switch
    {
        Property.CalcFormulaProperty c => c.Item.Item2,
        Property.PropertySequence s => CalcFormulaOf(s.Item.Item1) ?? CalcFormulaOf(s.Item.Item2),
        _ => null,
    };

    /// <summary>
    /// Joins the case names of the leaves left to right with commas; a property that is not a
    /// sequence gives just its own case name.
    /// </summary>
    static string PropertyNames(Property p) =>
        p is Property.PropertySequence s ? PropertyNames(s.Item.Item1) + "," + PropertyNames(s.Item.Item2) : p.GetType().Name;
}
