using Vallavan.ObjectParser;
using Vallavan.Syntax;
using Xunit;

namespace Vallavan.Tests;

public class CalObjectParserTests
{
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

    [Fact]
    public void A_table_object_parses_into_its_fields_properties_and_calc_formula()
    {
        var table = Assert.IsType<AlObject.Table>(Parser.ParseObjectSource(Table));
        Assert.Equal((50000, "Test Customer"), (table.Item1, table.Item2));
        var fields = Assert.IsType<Field.FieldSequence>(table.Item3.Item2.Item.Item1);
        var balance = Assert.IsType<Field._Field>(fields.Item.Item2);
        Assert.Equal("Balance", balance.Item.Item1.Item3.Name);
        Assert.Contains("CalcFormulaProperty", PropertyNames(balance.Item.Item2));
        Assert.Equal("Test Customer", Parser.ParseObjectHeaderLine("OBJECT Table 50000 Test Customer").Value.Name);
    }

    [Fact]
    public void A_broken_object_reports_where_it_breaks()
    {
        var broken = Table.Replace("IF \"No.\" = '' THEN", "IF \"No.\" = '' THEN THEN");
        var error = Assert.Throws<Parser.ParseException>(() => Parser.ParseObjectSource(broken));
        var diagnostic = ParseDiagnosticModule.ofException(broken, error);
        Assert.Equal(11, ParseDiagnosticModule.lineAndColumn(broken, diagnostic.Offset).Item1);
    }

    static string PropertyNames(Property p) =>
        p is Property.PropertySequence s ? PropertyNames(s.Item.Item1) + "," + PropertyNames(s.Item.Item2) : p.GetType().Name;
}
