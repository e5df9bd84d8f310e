/*
 * Runs the AL parser's public entry points and checks the shapes it returns. Whole sources go
 * through the Parse helper, and each test unwraps the ParseResult with Assert.IsType, so a result
 * of the wrong case fails at once, before any member is read. The tests cover objects of several
 * kinds, syntax errors with their positions, operator precedence, code skipped by preprocessor
 * directives, property and type forms, and the lines between the begin and end markers of a
 * procedure body. That last check is made for AL and, through the object parser, for C/AL.
 */
using System.Linq;
using Microsoft.FSharp.Core;
using Vallavan.ALParser;
using Vallavan.ALParser.Common;
using Vallavan.FileSystem;
using Vallavan.Folder;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Syntax.Extensions;
using Xunit;

namespace Vallavan.Tests;

public class AlParserTests
{
    /// <summary>
    /// Both optional arguments are passed as FSharpOption None. ParserHelper.AlParseState.Create(0)
    /// is called again on every call, so each parse gets a parse state of its own.
    /// </summary>
    static ParseResult Parse(string source) =>
        AlParser.Parse(source, FSharpOption<string>.None, FSharpOption<int>.None, ParserHelper.AlParseState.Create(0));

    /// <summary>
    /// The objects come in the order table, codeunit, page, and the first test reads them as
    /// objects[0], [1] and [2]. Reordering them or adding lines above them changes what the
    /// assertions see, including the expected position 1 of table.Item4[0].
    /// </summary>
    const string Source = """
        table 50100 "Test Customer"
        {
            fields
            {
                field(1; "No."; Code[20]) { Caption = 'No.'; }
                field(2; Balance; Decimal)
                {
                    trigger OnValidate()
                    begin
                        if Balance < 0 then
                            Error('negative');
                    end;
                }
            }
            keys
            {
                key(PK; "No.") { Clustered = true; }
            }
        }

        codeunit 50101 "Test Mgt."
        {
            trigger OnRun()
            begin
                Count(3);
            end;

            procedure Count(n: Integer) total: Integer
            var
                i: Integer;
            begin
                for i := 1 to n do
                    total += i;
                repeat
                    n -= 1;
                until n <= 0;
                case total of
                    0: exit(0);
                    else
                        exit(total * 2);
                end;
            end;
        }

        page 50102 "Test Card"
        {
            PageType = Card;
            SourceTable = "Test Customer";
            layout
            {
                area(Content)
                {
                    field("No."; Rec."No.") { }
                }
            }
            actions
            {
                area(Processing)
                {
                    action(Recalculate) { trigger OnAction() begin end; }
                }
            }
        }
        """;

    [Fact]
    public void Objects_of_several_kinds_parse_with_their_members_and_positions()
    {
        // Assert.IsType returns the Success case, and its Item is the parsed unit; a Failure
        // result fails the test here.
        var unit = Assert.IsType<ParseResult.Success>(Parse(Source)).Item;
        var objects = unit.Objects.ToArray();
        Assert.Equal(3, objects.Length);
        var table = Assert.IsType<AlObject.Table>(objects[0]);
        Assert.Equal((50100, "Test Customer"), (table.Item1, table.Item2));
        Assert.Equal(1, table.Item4[0].Line);
        var codeunit = Assert.IsType<AlObject.Codeunit>(objects[1]);
        // get_Name is how C# reaches the getter of an F# extension property: as a static method
        // with the node as its argument.
        Assert.Equal("Count", Vallavan.Syntax.Extensions.SyntaxExtensions.get_Name(codeunit.Item4.Item2.Item2).Name);
        var page = Assert.IsType<AlObject.Page>(objects[2]);
        // Both parts must be present; the page in Source has a layout section and an actions
        // section.
        Assert.True(page.Item3.Item2 is not null && page.Item3.Item3 is not null);
    }

    [Fact]
    public void A_syntax_error_comes_back_with_its_position()
    {
        var error = Assert.IsType<ParseResult.Failure>(Parse("codeunit 50101 Broken\n{\n    procedure Hello()\n    begin\n        x := ;\n    end;\n}\n")).Item;
        Assert.Equal("Syntax error at line 5, column 13 (offset 69)", error.ShortMessage());
        // Only the start of the message is fixed, so any detail the parser adds after it does not
        // break the test.
        var comment = Assert.IsType<ParseResult.Failure>(Parse("codeunit 50102 C\n{\n    /* never closed\n}\n")).Item;
        Assert.StartsWith("Unterminated block comment", comment.ShortMessage());
    }

    [Fact]
    public void Expressions_keep_operator_precedence_and_skipped_code_is_recorded()
    {
        // If * binds tighter than +, the top node is Plus, and its right operand (Item3) is the
        // Mult node of 2 * b.
        var sum = Assert.IsType<Expression.BinaryOp>(AlParser.ParseExpression("a + 2 * b", 0));
        Assert.Equal(BinaryOperator.Plus, sum.Item.Item2);
        Assert.Equal(BinaryOperator.Mult, Assert.IsType<Expression.BinaryOp>(sum.Item.Item3).Item.Item2);

        // The test expects the #if CLEAN branch to be dropped: Gone is recorded once in
        // SkippedCode, and the codeunit's procedure is Kept.
        var unit = Assert.IsType<ParseResult.Success>(Parse("codeunit 50103 D\n{\n#if CLEAN\n    procedure Gone() begin end;\n#endif\n    procedure Kept()\n    begin\n    end;\n}\n")).Item;
        Assert.Single(unit.SkippedCode);
        Assert.Equal("Kept", Vallavan.Syntax.Extensions.SyntaxExtensions.get_Name(Assert.IsType<AlObject.Codeunit>(unit.Objects.Head).Item4.Item2.Item2).Name);
    }

    [Fact]
    public void Names_in_any_case_interface_implementations_and_text_constants_parse()
    {
        // Lower-case "guid", a mixed-case property name, an enum implementing an interface, and a
        // TextConst with two language entries each exercise a separate parsing path.
        var unit = Assert.IsType<ParseResult.Success>(Parse("""
            table 50110 Picture
            {
                LookupPageId = "Picture List";
                fields
                {
                    field(1; Image; Blob) { }
                    field(2; Id; guid) { }
                }
            }
            enum 50111 Shape implements IShape
            {
                DefaultImplementation = IShape = "Shape Impl";
                value(0; Round) { Implementation = IShape = "Round Impl"; }
            }
            codeunit 50112 Greeter
            {
                var
                    Hello: TextConst ENU = 'Hello', DEU = 'Hallo';
            }
            """)).Item;
        var objects = unit.Objects.ToArray();
        var table = Assert.IsType<AlObject.Table>(objects[0]);
        // The source writes LookupPageId and the lookup asks for LookupPageID, so the lookup must
        // ignore case; the value "Picture List" must resolve as a Page reference.
        Assert.Equal(ObjectType.Page, SyntaxExtensions.TryGetObjectReferenceProperty(table.Item3.Item1, "LookupPageID").Value.Type);
        // The table alone is indexed, with Guid.Empty and FilePath.Empty, which is enough to read
        // the type definitions of its fields.
        var options = new WorkspaceSnapshotContextIndexOptions<Unit>(null, null, ContextBuilder.IdentityContextBuilder<Unit>());
        var types = ObjectSnapshotIndexing.IndexSnapshot(System.Guid.Empty, table, FilePath.Empty, options).Fields.Select(f => f.TypeNode.TypeDefinition).ToArray();
        Assert.True(types[0] is TypeDefinition.TypeBlob && types[1] is TypeDefinition.TypeGUID);
        var shape = Assert.IsType<AlObject.Enum>(objects[1]);
        // DefaultImplementation = IShape = "Shape Impl" must parse as one interface-implementation
        // pair whose right side is the single identifier Shape Impl.
        var implementation = Assert.IsType<Property.InterfaceImplementationsProperty>(SyntaxExtensions.GetPropertyExpectedType(shape.Item4.Item1, "DefaultImplementation").Value);
        Assert.Equal("Shape Impl", Assert.Single(implementation.Item.Item2).Right.Identifiers.Single().Name);
        var hello = Assert.IsType<VariableDeclaration._VariableDeclaration>(Assert.IsType<AlObject.Codeunit>(objects[2]).Item4.Item2.Item1.Single().Item.Item2);
        // ENU = 'Hello' and DEU = 'Hallo' give two entries.
        Assert.Equal(2, Assert.IsType<TypeDefinition.TypeTextConst>(hello.Item.Item3).Item1.Length);
    }

    [Fact]
    public void The_code_of_an_AL_or_C_AL_procedure_is_cut_from_the_line_after_its_begin_as_Find_Code_cuts_it()
    {
        // The source file is read from the Data folder beside the test assembly.
        var source = System.IO.File.ReadAllText(System.IO.Path.Combine(System.AppContext.BaseDirectory, "Data", "GraphFlows", "al", "FlowMgt.Codeunit.al"));
        var codeunit = Assert.IsType<AlObject.Codeunit>(Assert.IsType<ParseResult.Success>(Parse(source)).Item.Objects.Single());
        // Item3 holds the body's markers: [0] is the begin marker and [1] the end marker.
        var body = Assert.IsType<ProcedureDeclaration.ProcedureDefinition>(codeunit.Item4.Item2.Item2).Item.Item2.Value.Item3;
        // Find Code (CodeFragment.OfBody) searches the lines between the begin and end markers of each body.
        var start = Vallavan.Basis.StringTokenization.TrimForwardOverNewline(source, body[0].StopIndex);
        // start moves from the last character of begin over the following newline. stop moves back
        // from just before the end marker to the newline before it. The slice is the single line
        // with its indentation and without a line break.
        var stop = Vallavan.Basis.StringTokenization.TrimBackToNewline(source, body[1].StartIndex - 1);
        Assert.Equal("        Commit();", source[start..stop]);
        // The C/AL lexer's BEGIN ends after its last character.
        const string cal = "OBJECT Codeunit 50001 Cut\n{\n  CODE\n  {\n    PROCEDURE Run@1();\n    BEGIN\n      EXIT;\n    END;\n\n    BEGIN\n    END.\n  }\n}\n";
        // ParseObjectSource parses C/AL object text. The PROCEDURE Run@1 body holds one line
        // between BEGIN and END.
        var run = Assert.IsType<ProcedureDeclaration.ProcedureDefinition>(Assert.IsType<AlObject.Codeunit>(Vallavan.ObjectParser.Parser.ParseObjectSource(cal)).Item4.Item2.Item2).Item.Item2.Value.Item3;
        start = Vallavan.Basis.StringTokenization.TrimForwardOverNewline(cal, run[0].StopIndex);
        stop = Vallavan.Basis.StringTokenization.TrimBackToNewline(cal, run[1].StartIndex - 1);
        // The six leading spaces are kept because only the line break is skipped after BEGIN's
        // last character.
        Assert.Equal("      EXIT;", cal[start..stop]);
    }
}
