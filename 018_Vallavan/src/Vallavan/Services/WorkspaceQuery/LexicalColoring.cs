/*
 * Colours text in one left-to-right pass, deciding each run's CodeKind from its first one or two
 * characters and appending spans through the local add, which splits any span that crosses a '\n'
 * into one span per line. The main loop and add share the line and lineStart counters, so columns
 * stay right across multi-line comments. Word kinds come from the two sets below and the
 * ReservedWords lists. The closing FSharpFunc classes are stateless singleton functions: case info
 * to name, non-empty test, leading-underscore trim and a special-type-name exclusion.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using ReloadWorkspaceTasks;

namespace Vallavan.Services.WorkspaceQuery;

/// <summary>
/// Colouring of C/AL text from its characters alone, without parsing: comments, literals,
/// keywords, type names, operators and punctuation. Semantic spans are laid over it by the caller.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class LexicalColoring
{
    internal static UnionCaseInfo[] TypeDefinitionUnionCases => ReservedWords.TypeDefinitionCases;

    /// <summary>
    /// Case-insensitive; a word here or in ReservedWords.ReservedKeywords becomes Keyword, but only
    /// after the TRUE/FALSE and word-operator checks fail.
    /// </summary>
    static readonly HashSet<string> statementKeywords = new(StringComparer.OrdinalIgnoreCase)
    {
        "BEGIN", "END", "IF", "THEN", "ELSE", "CASE", "OF", "WHILE", "DO", "REPEAT", "UNTIL", "FOR", "TO",
        "DOWNTO", "WITH", "EXIT", "BREAK", "OBJECT", "PROPERTIES", "FIELDS", "KEYS", "CODE", "TRIGGER",
    };

    static readonly HashSet<string> wordOperators = new(StringComparer.OrdinalIgnoreCase) { "AND", "OR", "XOR", "NOT", "DIV", "MOD", "IN" };

    /// <summary>The spans of one text, in order; whitespace gets none.</summary>
    public static IEnumerable<CodeSpan> ofText(string text)
    {
        // line is zero-based; lineStart is the offset of that line's first character, so a column
        // is offset minus lineStart.
        int i = 0, line = 0, lineStart = 0;
        var spans = new List<CodeSpan>();
        void add(int start, int end, CodeKind kind)
        {
            // A span that crosses line ends is cut into one span per line.
            int s = start;
            while (s < end)
            {
                // The search is bounded by end - s, so a '\n' beyond the span is never seen; e.g.
                // a comment over 10..19 with '\n' at 14 yields [10,14) on this line and [15,19) on
                // the next.
                int nl = text.IndexOf('\n', s, end - s);
                int stop = nl < 0 ? end : nl;
                // Skips empty pieces, as between two adjacent line ends inside a comment.
                if (stop > s)
                    spans.Add(new CodeSpan(line, s - lineStart, s, stop - s, kind, FSharpValueOption<Vallavan.Semantics.SemanticAnalysis.DeclarationReference>.ValueNone));
                if (nl < 0)
                    break;
                // The main loop is already past this '\n', so counting it here does not count it
                // twice.
                line++;
                lineStart = nl + 1;
                s = nl + 1;
            }
        }
        int skipTo(int from, string close)
        {
            int e = text.IndexOf(close, from, StringComparison.Ordinal);
            // An unclosed comment runs to the end of the text.
            return e < 0 ? text.Length : e + close.Length;
        }
        while (i < text.Length)
        {
            char c = text[i];
            int start = i;
            // Tested before IsWhiteSpace so the line counter advances; '\r' is skipped as plain
            // whitespace.
            if (c == '\n') { line++; lineStart = ++i; continue; }
            if (char.IsWhiteSpace(c)) { i++; continue; }
            // Stops before the '\n', leaving the main loop to count it.
            if (c == '/' && i + 1 < text.Length && text[i + 1] == '/') { i = text.IndexOf('\n', i) is var nl && nl < 0 ? text.Length : nl; add(start, i, CodeKind.Comment); continue; }
            if (c == '/' && i + 1 < text.Length && text[i + 1] == '*') { i = skipTo(i + 2, "*/"); add(start, i, CodeKind.Comment); continue; }
            if (c == '{')
            {
                // "{ 1 ;" opens a field or control entry of object text, not a comment.
                if (ReservedWords.BracePragmaPattern.IsMatch(text, i)) { i++; add(start, i, CodeKind.Bracket); continue; }
                // Any other brace opens a comment up to the first '}'.
                i = skipTo(i + 1, "}");
                add(start, i, CodeKind.Comment);
                continue;
            }
            if (c == '\'' || c == '"')
            {
                i++;
                // A doubled quote is an escape and is stepped over as a pair: in 'it''s' the scan
                // jumps from the first quote of '' to s and stops at the last quote. A literal
                // never crosses a line end.
                while (i < text.Length && !(text[i] == c && !(i + 1 < text.Length && text[i + 1] == c)) && text[i] != '\n')
                    i += text[i] == c ? 2 : 1;
                if (i < text.Length && text[i] == c) i++;
                // Double-quoted text is a quoted name, so it is coloured Identifier.
                add(start, i, c == '\'' ? CodeKind.TextLiteral : CodeKind.Identifier);
                continue;
            }
            // A '.' is taken only before a digit, so "1..5" gives 1, the ".." operator, then 5.
            if (char.IsDigit(c))
            {
                while (i < text.Length && (char.IsDigit(text[i]) || text[i] == '.' && i + 1 < text.Length && char.IsDigit(text[i + 1]))) i++;
                // 010126D, 120000T and 010126D120000T style literals end in D, T or DT.
                int j = i;
                while (j < text.Length && char.IsLetterOrDigit(text[j])) j++;
                string suffix = text.Substring(i, j - i).ToUpperInvariant();
                bool dateTime = suffix is "D" or "T" or "DT";
                // Any other trailing letters are left unconsumed, e.g. "12X" gives numeric "12"
                // and identifier "X".
                if (dateTime) i = j;
                add(start, i, dateTime ? CodeKind.DateTimeLiteral : CodeKind.NumericLiteral);
                continue;
            }
            if (char.IsLetter(c) || c == '_')
            {
                while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_')) i++;
                string word = text.Substring(start, i - start);
                string upper = word.ToUpperInvariant();
                CodeKind kind =
                    upper is "TRUE" or "FALSE" ? CodeKind.BooleanLiteral
                    : wordOperators.Contains(upper) ? CodeKind.TextOperator
                    : ReservedWords.ReservedKeywords.Contains(upper) || statementKeywords.Contains(upper) ? CodeKind.Keyword
                    : ReservedWords.TypeDefinitionNames.Contains(word) || ReservedWords.DocumentKinds.Contains(word) ? CodeKind.TypeName
                    : CodeKind.Identifier;
                add(start, i, kind);
                continue;
            }
            // Two-character operators are tested before single characters; at the text's last
            // character two is "".
            string two = i + 1 < text.Length ? text.Substring(i, 2) : "";
            if (two is ":=" or "+=" or "-=" or "*=" or "/=") { i += 2; add(start, i, CodeKind.AssignOperator); continue; }
            if (two is "<>" or "<=" or ">=" or "..") { i += 2; add(start, i, CodeKind.SymbolOperator); continue; }
            // '{' never gets here, so a lone '}' is a Bracket and any unlisted character, such as
            // '+', is a SymbolOperator.
            i++;
            add(start, i, c switch
            {
                '.' => CodeKind.DotOperator,
                ';' => CodeKind.Semicolon,
                ':' => CodeKind.Colon,
                ',' => CodeKind.Comma,
                '(' or ')' or '[' or ']' or '}' => CodeKind.Bracket,
                _ => CodeKind.SymbolOperator,
            });
        }
        return spans;
    }

    internal sealed class UnionCaseNameMapper : FSharpFunc<UnionCaseInfo, string>
    {
        /// <summary>
        /// Stateless, so one shared instance serves every call.
        /// </summary>
        internal static readonly UnionCaseNameMapper Instance = new();
        public override string Invoke(UnionCaseInfo c) => c.Name;
    }

    internal sealed class NonEmptyFilter : FSharpFunc<string, bool>
    {
        internal static readonly NonEmptyFilter Instance = new();
        public override bool Invoke(string s) => !string.IsNullOrEmpty(s);
    }

    /// <summary>Union case names are C# identifiers; a leading underscore (a case named like its union) is dropped.</summary>
    internal sealed class NameMapper : FSharpFunc<string, string>
    {
        internal static readonly NameMapper Instance = new();
        /// <summary>
        /// TrimStart removes every leading underscore, e.g. "__X" becomes "X".
        /// </summary>
        public override string Invoke(string s) => s.TrimStart('_');
    }

    /// <summary>Keeps the names written as types in C/AL; the special names are not.</summary>
    internal sealed class NameFilter : FSharpFunc<string, bool>
    {
        internal static readonly NameFilter Instance = new();
        /// <summary>
        /// Returns false for any name in ReservedWords.SpecialTypeNames.
        /// </summary>
        public override bool Invoke(string s) => !ReservedWords.SpecialTypeNames.Contains(s);
    }
}
