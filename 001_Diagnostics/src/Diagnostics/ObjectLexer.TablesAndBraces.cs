using System;
using System.Collections.Generic;
using System.IO;
using FSharp.Text.Lexing;
using FsLexYacc.Generator;
using Microsoft.FSharp.Core;

#nullable disable

namespace Diagnostics
{
    /// <summary>
    /// The C/AL lexer tables (ObjectLexer reads them), built at first use from the rules in ObjectLexer.fsl, an
    /// embedded resource, with the start states ObjectLexer names: tokenize 47, code_block 38,
    /// semicolon_list_collect 27, semicolon_separated_list 12, line_comment 8, block_comment 0.
    /// </summary>
    internal static class UnicodeLookup
    {
        internal static readonly ushort[][] CharClassRanges;

        internal static readonly ushort[] CharClassIndex;

        internal static readonly UnicodeTables UnicodeTable;

        static UnicodeLookup()
        {
            LexTables tables = LexGenerator.Generate(ParserBootstrap.GrammarResource.ReadText("ObjectLexer.fsl"), 47, 38, 27, 12, 8, 0);
            CharClassRanges = tables.Trans;
            CharClassIndex = tables.Actions;
            UnicodeTable = tables.ToUnicodeTables();
        }
    }
}

/// <summary>Positions of the AST taken from the lexer buffer.</summary>
public static class PositionHelper
{
    /// <summary>The current lexeme's line, column and start/end offsets.</summary>
    public static Vallavan.Syntax.Position LexbufPosition<T>(string tokenName, LexBuffer<T> lexbuf) =>
        new Vallavan.Syntax.Position(lexbuf.StartPos.pos_lnum, lexbuf.StartPos.Column, lexbuf.StartPos.pos_cnum, lexbuf.EndPos.pos_cnum);
}

public static partial class ObjectLexer
{
    internal const string ExpectBraceKey = "cal_expect_brace";

    /// <summary>
    /// A brace outside code: the object's or a section's own brace (T_LCURLY), a list brace on a line of its
    /// own (ActionList=ACTIONS), or the start of an item whose header parts ("{ 1 ; ;No. ;Code20 ;") are read
    /// here: T_ITEMHEADER when properties follow, T_ITEM when the header ends the item.
    /// </summary>
    public static ObjectParser.token OpenCurly(LexBuffer<char> lexbuf, Unit unitVar)
    {
        var store = lexbuf.BufferLocalStore;
        FSharpOption<ObjectLexerHelper.ObjectSection> section = ObjectLexerHelper.CurrentSection(lexbuf);
        if (section == null)
            return ObjectParser.token.T_LCURLY;
        if (store.TryGetValue(ExpectBraceKey, out object expect) && (bool)expect)
            return SectionBrace(section.Value, store);
        Vallavan.Syntax.Position start = PositionHelper.LexbufPosition("T_LCURLY", lexbuf);
        var hsl = new ObjectLexerHelper.HeaderLexerState(PartsOf(section.Value, store), lexbuf.EndPos.pos_cnum);
        try
        {
            semicolon_list_collect(hsl, lexbuf);
        }
        catch (Exception) when (hsl.IsEmpty && LexerNewline(lexbuf))
        {
            lexbuf.EndPos = lexbuf.EndPos.NextLine;
            // A list inside the properties (ActionList=ACTIONS) holds items laid out as page controls.
            if (section.Value is ObjectLexerHelper.ObjectSection.Properties or ObjectLexerHelper.ObjectSection.ObjectProperties)
                store[ObjectLexerHelper.SectionKey] = ObjectLexerHelper.ObjectSection.Controls;
            return SectionBrace(section.Value, store);
        }
        bool closed = LexBuffer<char>.LexemeString(lexbuf) == "}";
        var header = new ObjectParser.ItemHeader(section.Value, hsl.parts.ToArray(), start, closed);
        return closed ? ObjectParser.token.NewT_ITEM(header) : ObjectParser.token.NewT_ITEMHEADER(header);
    }

    /// <summary>
    /// After a token whose text may span lines (a property value, a multi-line string, the report layouts), moves
    /// the end position to the line where the token ends, so that later positions keep the right line.
    /// </summary>
    public static ObjectParser.token AdvanceLines(ObjectParser.token token, LexBuffer<char> lexbuf)
    {
        switch (token.Tag)
        {
        case ObjectParser.token.Tags.T_STRINGPROPERTY:
        case ObjectParser.token.Tags.T_TABLERELATIONPROPERTY:
        case ObjectParser.token.Tags.T_VIEWPROPERTY:
        case ObjectParser.token.Tags.T_LINKPROPERTY:
        case ObjectParser.token.Tags.T_CALCFORMULAPROPERTY:
        case ObjectParser.token.Tags.T_FIELDLISTPROPERTY:
        case ObjectParser.token.Tags.T_INTPROPERTY:
        case ObjectParser.token.Tags.T_EXPRESSIONPROPERTY:
        case ObjectParser.token.Tags.T_OPTIONSTRINGPROPERTY:
        case ObjectParser.token.Tags.T_IDENTIFIERPROPERTY:
        case ObjectParser.token.Tags.T_OBJECTREFERENCEPROPERTY:
        case ObjectParser.token.Tags.T_SOURCEFIELDPROPERTY:
        case ObjectParser.token.Tags.T_RDLDATA:
        case ObjectParser.token.Tags.T_WORDLAYOUT:
        case ObjectParser.token.Tags.T_MULTILINESTRING:
            break;
        default:
            return token;
        }
        string text = LexBuffer<char>.LexemeString(lexbuf);
        int lines = 0, lineStart = -1;
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                i++;
            if (text[i] == '\n' || text[i] == '\r')
            {
                lines++;
                lineStart = i + 1;
            }
        }
        if (lines > 0)
        {
            FSharp.Text.Lexing.Position end = lexbuf.EndPos;
            lexbuf.EndPos = new FSharp.Text.Lexing.Position(end.pos_lnum + lines, lexbuf.StartPos.pos_cnum + lineStart, end.pos_cnum);
        }
        return token;
    }

    private static bool LexerNewline(LexBuffer<char> lexbuf)
    {
        string s = LexBuffer<char>.LexemeString(lexbuf);
        return s == "\n" || s == "\r" || s == "\r\n";
    }

    private static ObjectParser.token SectionBrace(ObjectLexerHelper.ObjectSection section, IDictionary<string, object> store)
    {
        store[ExpectBraceKey] = false;
        if (section == ObjectLexerHelper.ObjectSection.Code)
            store[ObjectLexerHelper.CodeOpenKey] = true;
        return ObjectParser.token.T_LCURLY;
    }

    /// <summary>How many header parts an item of the section has, as the object text lays them out.</summary>
    private static int PartsOf(ObjectLexerHelper.ObjectSection section, IDictionary<string, object> store)
    {
        var type = store.TryGetValue("cal_object_type", out object t) ? (Vallavan.Syntax.ObjectType)t : Vallavan.Syntax.ObjectType.Table;
        bool pageControls = type == Vallavan.Syntax.ObjectType.Page
            || (store.TryGetValue(ObjectLexerHelper.PageControlsKey, out object p) && (bool)p);
        switch (section)
        {
        case ObjectLexerHelper.ObjectSection.Fields: return type == Vallavan.Syntax.ObjectType.Dataport ? 3 : 4;
        case ObjectLexerHelper.ObjectSection.Keys: return 2;
        case ObjectLexerHelper.ObjectSection.FieldGroups: return 3;
        case ObjectLexerHelper.ObjectSection.Controls: return pageControls ? 3 : 6;
        case ObjectLexerHelper.ObjectSection.DataSet: return 4;
        case ObjectLexerHelper.ObjectSection.Elements: return type == Vallavan.Syntax.ObjectType.XmlPort ? 5 : 4;
        case ObjectLexerHelper.ObjectSection.MenuNodes: return 2;
        case ObjectLexerHelper.ObjectSection.Labels: return 2;
        default: return 1;
        }
    }
}
