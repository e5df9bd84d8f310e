using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using FSharp.Text.Lexing;
using Microsoft.Extensions.ObjectPool;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

#nullable disable

/// <summary>
/// Helpers of the C/AL object lexer (ObjectLexer): lexemes, numbers, keywords and the lexer state kept in the
/// buffer's local store (current section, code-block nesting).
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class ObjectLexerHelper
{
    public enum ObjectSection
    {
        Properties,
        ObjectProperties,
        Fields,
        Keys,
        FieldGroups,
        Code,
        Controls,
        Sections,
        DataItems,
        DataSet,
        Elements,
        Events,
        Labels,
        MenuNodes,
        RequestForm,
        RequestPage
    }

    internal const string SectionKey = "cal_section";
    internal const string CodeOpenKey = "cal_code_open";
    internal const string PageControlsKey = "cal_page_controls";
    internal const string BeginEndLevelKey = "cal_begin_end_level";

    public static string Lexeme(LexBuffer<char> lexbuf) => LexBuffer<char>.LexemeString(lexbuf);

    /// <summary>An integer literal; one too large for an int is a big integer.</summary>
    public static ObjectParser.token ParseInt(LexBuffer<char> lexbuf)
    {
        string text = Lexeme(lexbuf);
        return int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out int n)
            ? ObjectParser.token.NewT_INT(n)
            : ObjectParser.token.NewT_BIGINT(text);
    }

    private static readonly Dictionary<string, ObjectParser.token> keywords = new Dictionary<string, ObjectParser.token>(StringComparer.Ordinal)
    {
        ["VAR"] = ObjectParser.token.T_VAR,
        ["PROCEDURE"] = ObjectParser.token.T_PROCEDURE,
        ["LOCAL"] = ObjectParser.token.T_LOCAL,
        ["EVENT"] = ObjectParser.token.T_EVENT,
        ["ARRAY"] = ObjectParser.token.T_ARRAY,
        ["OF"] = ObjectParser.token.T_OF,
    };

    /// <summary>The declaration keywords of the CODE section (upper case, as exported); any other word is an identifier.</summary>
    public static ObjectParser.token KeywordOrIdentifier(LexBuffer<char> lexbuf)
    {
        string text = Lexeme(lexbuf);
        return keywords.TryGetValue(text, out var keyword) ? keyword : ObjectParser.token.NewT_ID(text);
    }

    private static IDictionary<string, object> Store<T>(LexBuffer<T> lexbuf) => lexbuf.BufferLocalStore;

    internal static FSharpOption<ObjectSection> CurrentSection<T>(LexBuffer<T> lexbuf) =>
        Store(lexbuf).TryGetValue(SectionKey, out object s) ? FSharpOption<ObjectSection>.Some((ObjectSection)s) : null;

    /// <summary>Records the section whose keyword was just read.</summary>
    public static void InObjectSection<T>(ObjectSection section, LexBuffer<T> lexbuf)
    {
        var store = Store(lexbuf);
        store[SectionKey] = section;
        store[ObjectLexer.ExpectBraceKey] = true;
        switch (section)
        {
        case ObjectSection.Code:
            store[CodeOpenKey] = false;
            break;
        case ObjectSection.RequestPage:
            store[PageControlsKey] = true;
            break;
        case ObjectSection.RequestForm:
        case ObjectSection.Sections:
        case ObjectSection.DataItems:
            store[PageControlsKey] = false;
            break;
        }
    }

    /// <summary>True inside the braces of the CODE section, where a brace opens a comment.</summary>
    public static bool InCode<T>(LexBuffer<T> lexbuf) =>
        Store(lexbuf).TryGetValue(CodeOpenKey, out object open) && (bool)open && CurrentSection(lexbuf) is { Value: ObjectSection.Code };

    public static void EncounteredBegin<T>(LexBuffer<T> lexbuf)
    {
        var store = Store(lexbuf);
        store[BeginEndLevelKey] = (store.TryGetValue(BeginEndLevelKey, out object n) ? (int)n : 0) + 1;
    }

    public static void DecrementBeginEndLevel<T>(LexBuffer<T> lexbuf)
    {
        var store = Store(lexbuf);
        store[BeginEndLevelKey] = (store.TryGetValue(BeginEndLevelKey, out object n) ? (int)n : 0) - 1;
    }

    public static ObjectPool<StringBuilder> sbPool => Diagnostics.StringBuilderPools.BuilderPool;

    /// <summary>Builders are cleared on return; very large ones are dropped.</summary>
    public sealed class StringBuilderPoolPolicy : PooledObjectPolicy<StringBuilder>
    {
        public override StringBuilder Create() => new StringBuilder();

        public override bool Return(StringBuilder obj)
        {
            if (obj.Capacity > 1 << 20)
                return false;
            obj.Clear();
            return true;
        }
    }

    /// <summary>
    /// State of semicolon_list_collect while it reads the header parts of an item ("{ 1 ; ;No. ;Code20 ;").
    /// A part that starts with '[' is read up to the matching ']' as it is.
    /// </summary>
    public sealed class HeaderLexerState
    {
        public bool isInSquare;
        public bool isFirst = true;
        public StringBuilder nextPart = new StringBuilder();
        public int partsToCollect;
        public int partStart;
        public readonly List<string> parts = new List<string>();
        public readonly List<int> partStarts = new List<int>();

        public HeaderLexerState(int partsToCollect, int start)
        {
            this.partsToCollect = partsToCollect;
            partStart = start;
        }

        /// <summary>True while nothing but blanks has been read.</summary>
        public bool IsEmpty => parts.Count == 0 && nextPart.ToString().Trim().Length == 0;

        public void AddPart()
        {
            parts.Add(nextPart.ToString().Trim());
            partStarts.Add(partStart);
            nextPart.Clear();
            partsToCollect--;
        }

        public void Prepare(int start)
        {
            partStart = start;
            isFirst = true;
            isInSquare = false;
        }
    }
}
