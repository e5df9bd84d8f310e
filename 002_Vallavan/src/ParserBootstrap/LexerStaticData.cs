using FSharp.Text.Lexing;
using FsLexYacc.Generator;

namespace ParserBootstrap;

/// <summary>
/// The AL lexer tables (Lexer.cs reads them), built at first use from the rules in Lexer.fsl, an
/// embedded resource, with the start states Lexer.cs names: tokenize 21, cc_skip 13,
/// line_comment 10, block_comment 0.
/// </summary>
internal static class LexerStaticData
{
    internal static readonly ushort[][] Trans;

    internal static readonly ushort[] Actions;

    internal static readonly UnicodeTables Tables;

    static LexerStaticData()
    {
        LexTables tables = LexGenerator.Generate(GrammarResource.ReadText("Lexer.fsl"), 21, 13, 10, 0);
        Trans = tables.Trans;
        Actions = tables.Actions;
        Tables = tables.ToUnicodeTables();
    }
}
