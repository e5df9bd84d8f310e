/*
 * Turns C/AL statement text into LanguageParser tokens, one per tokenize call, by running fslex
 * tables built from the embedded lexer rules and mapping the index of the matched rule to a token.
 * The tables are built lazily on first use and shared by every call. tokenize hands comments to
 * block_comment, which calls itself for each nested opening, so comment depth lives on the call
 * stack. Both rules advance the buffer's line count on line breaks, so that positions stay right.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using FSharp.Text.Lexing;
using FsLexYacc.Generator;
using Microsoft.FSharp.Core;

#nullable disable

/// <summary>
/// The C/AL statement lexer (fslex form): the actions of the rules in LanguageLexer.fsl, whose tables are built at
/// first use from that embedded resource.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class LanguageLexer
{
    /// <summary>
    /// Generated once, on the first access from any thread; every later call reuses the same tables
    /// and start states.
    /// </summary>
    private static readonly Lazy<LexTables> tables = new Lazy<LexTables>(() =>
        LexGenerator.Generate(ParserBootstrap.GrammarResource.ReadText("LanguageLexer.fsl")));

    private static readonly Lazy<UnicodeTables> unicodeTables = new Lazy<UnicodeTables>(() => tables.Value.ToUnicodeTables());

    public static UnicodeTables _fslex_tables => unicodeTables.Value;

    /// <summary>
    /// The lookup ignores case, so "begin", "Begin" and "BEGIN" all give T_BEGIN. A word that is
    /// not in the table becomes T_ID with its spelling unchanged.
    /// </summary>
    private static readonly Dictionary<string, LanguageParser.token> keywords = new Dictionary<string, LanguageParser.token>(StringComparer.OrdinalIgnoreCase)
    {
        ["BEGIN"] = LanguageParser.token.T_BEGIN, ["END"] = LanguageParser.token.T_END, ["IF"] = LanguageParser.token.T_IF,
        ["THEN"] = LanguageParser.token.T_THEN, ["ELSE"] = LanguageParser.token.T_ELSE, ["CASE"] = LanguageParser.token.T_CASE,
        ["OF"] = LanguageParser.token.T_OF, ["WHILE"] = LanguageParser.token.T_WHILE, ["DO"] = LanguageParser.token.T_DO,
        ["REPEAT"] = LanguageParser.token.T_REPEAT, ["UNTIL"] = LanguageParser.token.T_UNTIL, ["FOR"] = LanguageParser.token.T_FOR,
        ["TO"] = LanguageParser.token.T_TO, ["DOWNTO"] = LanguageParser.token.T_DOWNTO, ["WITH"] = LanguageParser.token.T_WITH,
        ["EXIT"] = LanguageParser.token.T_EXIT, ["ASSERTERROR"] = LanguageParser.token.T_ASSERTERROR, ["NOT"] = LanguageParser.token.T_NOT,
        ["AND"] = LanguageParser.token.T_AND, ["OR"] = LanguageParser.token.T_OR, ["XOR"] = LanguageParser.token.T_XOR,
        ["DIV"] = LanguageParser.token.T_DIV, ["MOD"] = LanguageParser.token.T_MOD, ["IN"] = LanguageParser.token.T_IN,
        ["TRUE"] = LanguageParser.token.T_TRUE, ["FALSE"] = LanguageParser.token.T_FALSE,
    };

    /// <summary>Main rule: one token per call; blanks, line breaks and comments are skipped.</summary>
    public static LanguageParser.token tokenize(LexBuffer<char> lexbuf)
    {
        // Loops so that a skipped lexeme makes the same call read the next one, instead of
        // returning to the parser.
        while (true)
        {
            string lexeme;
            // Interpret matches from the first rule's start state and returns the index of the
            // action to run; the cases below are those indices.
            switch (_fslex_tables.Interpret(tables.Value.RuleStartStates[0], lexbuf))
            {
            // These matches produce no token: the lexeme is dropped and lexing goes on.
            case 0:
            case 11:
                continue;
            // Moves the end position to the next line, so later tokens report the right line
            // number.
            case 1:
                lexbuf.EndPos = lexbuf.EndPos.NextLine;
                continue;
            case 2:
                lexeme = LexBuffer<char>.LexemeString(lexbuf);
                return keywords.TryGetValue(lexeme, out var keyword) ? keyword : LanguageParser.token.NewT_ID(lexeme);
            // Always an identifier, with no keyword lookup, even when the text spells a keyword.
            case 3:
                return LanguageParser.token.NewT_ID(LexBuffer<char>.LexemeString(lexbuf));
            case 4:
                return LanguageParser.token.NewT_STRING(LexBuffer<char>.LexemeString(lexbuf));
            case 5:
                lexeme = LexBuffer<char>.LexemeString(lexbuf);
                // Digits that fit in an int give T_INT. A longer run such as 3000000000 gives
                // T_BIGINT with its text kept, because TryParse fails on overflow;
                // NumberStyles.None also rejects signs and blanks.
                return int.TryParse(lexeme, NumberStyles.None, CultureInfo.InvariantCulture, out int n)
                    ? LanguageParser.token.NewT_INT(n) : LanguageParser.token.NewT_BIGINT(lexeme);
            case 6:
                return LanguageParser.token.NewT_BIGINT(LexBuffer<char>.LexemeString(lexbuf));
            case 7:
                return LanguageParser.token.NewT_REAL(LexBuffer<char>.LexemeString(lexbuf));
            case 8:
                return LanguageParser.token.NewT_DATE(LexBuffer<char>.LexemeString(lexbuf));
            case 9:
                return LanguageParser.token.NewT_TIME(LexBuffer<char>.LexemeString(lexbuf));
            case 10:
                return LanguageParser.token.NewT_DATETIME(LexBuffer<char>.LexemeString(lexbuf));
            case 12:
                // block_comment consumes the rest of the comment and returns after its matching
                // close; lexing then goes on.
                block_comment(lexbuf);
                continue;
            case 13: return LanguageParser.token.T_ASSIGN;
            case 14: return LanguageParser.token.T_PLUSEQ;
            case 15: return LanguageParser.token.T_MINUSEQ;
            case 16: return LanguageParser.token.T_MULTEQ;
            case 17: return LanguageParser.token.T_DIVEQ;
            case 18: return LanguageParser.token.T_PLUS;
            case 19: return LanguageParser.token.T_MINUS;
            case 20: return LanguageParser.token.T_MULT;
            case 21: return LanguageParser.token.T_FSLASH;
            case 22: return LanguageParser.token.T_EQUAL;
            case 23: return LanguageParser.token.T_NOTEQUAL;
            case 24: return LanguageParser.token.T_LT;
            case 25: return LanguageParser.token.T_GT;
            case 26: return LanguageParser.token.T_LE;
            case 27: return LanguageParser.token.T_GE;
            case 28: return LanguageParser.token.T_DOT;
            case 29: return LanguageParser.token.T_DOTDOT;
            case 30: return LanguageParser.token.T_SCOPE;
            case 31: return LanguageParser.token.T_COLON;
            case 32: return LanguageParser.token.T_COMMA;
            case 33: return LanguageParser.token.T_SEMICOLON;
            case 34: return LanguageParser.token.T_LPAR;
            case 35: return LanguageParser.token.T_RPAR;
            case 36: return LanguageParser.token.T_LBRACK;
            case 37: return LanguageParser.token.T_RBRACK;
            case 38: return LanguageParser.token.T_EOF;
            // Ends lexing with an exception instead of returning a token.
            case 39: throw new Exception("Lexical analysis failed");
            // Reached only if Interpret returns an index that has no case here, meaning the rules
            // and these cases disagree.
            default: throw new Exception("tokenize");
            }
        }
    }

    /// <summary>A comment in braces; nested braces nest.</summary>
    public static void block_comment(LexBuffer<char> lexbuf)
    {
        while (true)
        {
            // Runs the second rule, from its own start state, on the text inside the comment.
            switch (_fslex_tables.Interpret(tables.Value.RuleStartStates[1], lexbuf))
            {
            // A nested opening. The recursive call reads up to its own close, so "{ a { b } c }"
            // ends only at the last brace.
            case 0:
                block_comment(lexbuf);
                continue;
            // The close of this level returns to the caller, which is either tokenize or the
            // enclosing comment.
            case 1:
                return;
            case 2:
                // Line breaks inside a comment still advance the line count.
                lexbuf.EndPos = lexbuf.EndPos.NextLine;
                continue;
            case 3:
                // A comment that is never closed stops the whole lexing with an exception.
                throw new Exception("Unterminated block comment");
            case 4:
                continue;
            default:
                throw new Exception("block_comment");
            }
        }
    }
}
