/*
 * Reads a JSON symbol document holding one table and one codeunit, parses it into symbol
 * structures, and turns each object structure into an AL syntax tree through
 * JsonSymbolObjectAstParser. The test then walks the trees' nested sequence nodes by hand to reach
 * a field and the procedure names. Procedures flattens a procedure sequence for that walk.
 */
using System.Linq;
using System.Text.Json;
using Vallavan.Syntax;
using Vallavan.SymbolReference.Parser;
using Xunit;

namespace Vallavan.Tests;

public class SymbolReferenceTests
{
    /// <summary>
    /// One table with two fields and a primary key, and one codeunit whose method DoIt takes a var
    /// Record parameter of that table and returns Boolean.
    /// </summary>
    const string Symbols = """
        {
          "AppId": "11111111-2222-3333-4444-555555555555", "Name": "Sales", "Publisher": "Acme", "Version": "1.0.0.0",
          "Tables": [
            { "Id": 50100, "Name": "Test Customer",
              "Fields": [
                { "Id": 1, "Name": "No.", "TypeDefinition": { "Name": "Code[20]" }, "Properties": [] },
                { "Id": 2, "Name": "Balance", "TypeDefinition": { "Name": "Decimal" }, "Properties": [] } ],
              "Keys": [ { "Name": "PK", "FieldNames": [ "No." ] } ] } ],
          "Codeunits": [
            { "Id": 50101, "Name": "Test Mgt.",
              "Methods": [
                { "Id": 1, "Name": "DoIt",
                  "Parameters": [ { "Name": "Rec", "IsVar": true, "TypeDefinition": { "Name": "Record", "Subtype": { "Id": 50100, "Name": "Test Customer" } } } ],
                  "ReturnTypeDefinition": { "Name": "Boolean" } } ] } ]
        }
        """;

    [Fact]
    public void A_symbol_file_turns_into_objects_with_their_fields_and_procedures()
    {
        using var document = JsonDocument.Parse(Symbols);
        // OfType keeps only object structures. Parse() returns a function; it is invoked with
        // null, and Item of its result is the AlObject.
        var objects = JsonSymbolStructureParser.Parse(document, new JsonSymbolStructureParserOptions(false))
            .OfType<SymbolStructure.Object>()
            .Select(o => new JsonSymbolObjectAstParser(JsonSymbolObject.Of(o.Item)).Parse().Invoke(null).Item)
            .ToArray();

        // Objects come out in document order: the table first, then the codeunit.
        var table = Assert.IsType<AlObject.Table>(objects[0]);
        Assert.Equal((50100, "Test Customer"), (table.Item1, table.Item2));
        // Two fields form a FieldSequence, and its second item holds Balance, the later field in
        // the JSON.
        var fields = Assert.IsType<Field.FieldSequence>(table.Item3.Item2.Item.Item1);
        Assert.Equal("Balance", Assert.IsType<Field._Field>(fields.Item.Item2).Item.Item1.Item3.Name);
        var codeunit = Assert.IsType<AlObject.Codeunit>(objects[1]);
        Assert.Equal(new[] { "DoIt" }, Procedures(codeunit.Item4.Item2.Item2).Select(p => Vallavan.Syntax.Extensions.SyntaxExtensions.get_Name(p).Name));
    }

    /// <summary>
    /// Flattens a tree of ProcedureDeclarationSequence nodes into its definitions, left side before
    /// right. Any other node, null included, yields nothing. Example: Sequence(Definition A,
    /// Sequence(Definition B, other)) gives [A, B].
    /// </summary>
    static ProcedureDeclaration[] Procedures(ProcedureDeclaration p) => p switch
    {
        ProcedureDeclaration.ProcedureDeclarationSequence s => Procedures(s.Item.Item1).Concat(Procedures(s.Item.Item2)).ToArray(),
        ProcedureDeclaration.ProcedureDefinition => new[] { p },
        _ => new ProcedureDeclaration[0],
    };
}
