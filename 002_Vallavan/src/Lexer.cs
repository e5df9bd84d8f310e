/*
 * Turns a character LexBuffer into parser tokens using table-driven automata from
 * ParserBootstrap.LexerStaticData: each routine calls Interpret with its own start state and
 * switches on the number of the rule that matched. tokenize is the entry point; it loops past
 * matches that produce nothing and returns the first real token. Comments and
 * conditional-compilation directives pass control to line_comment, block_comment and cc_skip.
 * These either return to tokenize's loop or call tokenize again themselves, so the routines
 * recurse into one another on the same buffer. Newline matches move lexbuf.EndPos forward a line
 * so that reported positions keep an accurate line count.
 */
using System;
using FSharp.Text;
using FSharp.Text.Lexing;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Parser = Vallavan.Syntax.Parser;

[CompilationMapping(SourceConstructFlags.Module)]
public static class Lexer {
    #region Arrays

    /// <summary>
    /// Transition table that Interpret walks; each access reads
    /// ParserBootstrap.LexerStaticData.Trans again instead of keeping it in a field here.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static ushort[][] trans => ParserBootstrap.LexerStaticData.Trans;

    [CompilationMapping(SourceConstructFlags.Value)]
    public static ushort[] actions => ParserBootstrap.LexerStaticData.Actions;

    /// <summary>
    /// Bundles the tables behind every Interpret call in this class: the integer passed in selects
    /// a start state, and the integer returned is the index of the rule that matched.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static UnicodeTables _fslex_tables => ParserBootstrap.LexerStaticData.Tables;

    #endregion Arrays

    /// <summary>
    /// Never returns, because the empty loop spins forever.
    /// </summary>
    public static T _fslex_dummy<T>() { while (true) {; } }

    /// <summary>
    /// Returns the next token from lexbuf. Cases ending in continue consume input without producing
    /// a token and start a fresh match from the same start state; any case that returns ends the
    /// call.
    /// </summary>
    public static Parser.token tokenize(LexBuffer<char> lexbuf) {
        while (true) {
            switch (_fslex_tables.Interpret(21, lexbuf)) {
            case 0:
                continue;
            case 1:
                // Advances the end position to the next line so later tokens report the right
                // line; without it every later position would stay on the current line.
                lexbuf.EndPos = lexbuf.EndPos.NextLine;
                continue;
            case 2:
                // The matched text is kept as a string with no numeric conversion, unlike case 3,
                // which hands the buffer to ParseInt.
                return Parser.token.NewT_BIGINT(LexerHelper.Lexeme(lexbuf));
            case 3:
                return LexerHelper.ParseInt(lexbuf);
            case 4:
                return Parser.token.NewT_REAL(LexerHelper.Lexeme(lexbuf));
            case 5:
                return LexerHelper.KeywordOrIdentifier(lexbuf);
            case 6:
                return LexerHelper.CreateStringLiteral(lexbuf);
            case 7:
                return LexerHelper.CreateStringLiteral(lexbuf);
            case 8:
                return Parser.token.NewT_ID(LexerHelper.Lexeme(lexbuf));
            case 9:
                return Parser.token.NewT_DATE(LexerHelper.Lexeme(lexbuf));
            case 10:
                return Parser.token.NewT_TIME(LexerHelper.Lexeme(lexbuf));
            case 11:
                return Parser.token.NewT_DATETIME(LexerHelper.Lexeme(lexbuf));
            case 12:
                // line_comment calls tokenize itself to get the token after the comment, so its
                // result is returned directly rather than looping here.
                return line_comment(lexbuf);
            case 13:
                // block_comment returns only after its closing match and throws if the input ends
                // first; this loop then resumes.
                block_comment(lexbuf);
                continue;
            case 14:
                // Tag 1 from the directive helper means lexing goes on as normal; any other tag
                // switches to cc_skip, which discards input until another directive lets it return
                // to tokenize.
                switch (LexerHelper.CompilerDirectiveTransition(lexbuf, PrecompilationState.Tokenize).Tag) {
                case 1:
                    continue;
                default:
                    return cc_skip(lexbuf);
                }
            case 15:
                return Parser.token.T_LCURLY;
            case 16:
                return Parser.token.T_RCURLY;
            case 17:
                return Parser.token.T_SEMICOLON;
            case 18:
                return Parser.token.T_COLON;
            case 19:
                return Parser.token.T_RPAR;
            case 20:
                return Parser.token.T_PLUS;
            case 21:
                return Parser.token.T_MINUS;
            case 22:
                return Parser.token.T_MULT;
            case 23:
                return Parser.token.T_FSLASH;
            case 24:
                return Parser.token.T_EQUAL;
            case 25:
                return Parser.token.T_LT;
            case 26:
                return Parser.token.T_GT;
            case 27:
                return Parser.token.T_LE;
            case 28:
                return Parser.token.T_GE;
            case 29:
                return Parser.token.T_NOTEQUAL;
            case 30:
                return Parser.token.T_AMPERSAND;
            case 31:
                return Parser.token.T_QUESTIONMARK;
            case 32:
                return Parser.token.T_DOT;
            case 33:
                return Parser.token.T_DOTDOT;
            case 34:
                return Parser.token.T_COMMA;
            case 35:
                return Parser.token.T_LPAR;
            case 36:
                return Parser.token.T_LBRACK;
            case 37:
                return Parser.token.T_RBRACK;
            case 38:
                return Parser.token.T_COLONCOLON;
            case 39:
                return Parser.token.T_ASSIGN;
            case 40:
                return Parser.token.T_PLUSEQ;
            case 41:
                return Parser.token.T_MINUSEQ;
            case 42:
                return Parser.token.T_MULTEQ;
            case 43:
                return Parser.token.T_DIVEQ;
            case 44:
                return Parser.token.T_BAR;
            case 45:
                return Parser.token.T_EOF;
            case 46:
                continue;
            default:
                // Reached only if the tables return a rule number that has no case here.
                throw new Exception("tokenize");
            }
        }
    }

    /// <summary>
    /// Discards input while a conditional-compilation directive is excluding it, then returns the
    /// next real token through tokenize.
    /// </summary>
    public static Parser.token cc_skip(LexBuffer<char> lexbuf) {
        while (true) {
            switch (_fslex_tables.Interpret(13, lexbuf)) {
            case 0:
                // Tag 0 keeps skipping; any other tag ends the excluded region and normal
                // tokenizing resumes.
                switch (LexerHelper.CompilerDirectiveTransition(lexbuf, PrecompilationState.Skip).Tag) {
                case 0:
                    continue;
                default:
                    return tokenize(lexbuf);
                }
            case 1:
                // Matching this rule while still skipping means the excluded region never closed,
                // so lexing aborts.
                throw new Exception("Unterminated conditional compilation directive");
            case 2:
                // Lines are still counted inside skipped text so positions after the region stay
                // correct.
                lexbuf.EndPos = lexbuf.EndPos.NextLine;
                continue;
            case 3:
                continue;
            default:
                throw new Exception("cc_skip");
            }
        }
    }

    /// <summary>
    /// Consumes the rest of a line comment in a single match, with no loop.
    /// </summary>
    public static Parser.token line_comment(LexBuffer<char> lexbuf) {
        switch (_fslex_tables.Interpret(10, lexbuf)) {
        case 0:
            // When this rule matches, the caller receives the end-of-input token directly.
            return Parser.token.T_EOF;
        case 1:
            return tokenize(lexbuf);
        default:
            throw new Exception("line_comment");
        }
    }

    /// <summary>
    /// Consumes a block comment up to its end and returns nothing; the caller resumes its own loop.
    /// </summary>
    public static void block_comment(LexBuffer<char> lexbuf) {
        while (true) {
            switch (_fslex_tables.Interpret(0, lexbuf)) {
            case 0:
                continue;
            case 1:
                // The only way out of this loop without an exception.
                return;
            case 2:
                lexbuf.EndPos = lexbuf.EndPos.NextLine;
                continue;
            case 3:
                throw new Exception("Unterminated block comment");
            case 4:
                continue;
            default:
                throw new Exception("block_comment");
            }
        }
    }
}
