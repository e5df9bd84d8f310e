/*
 * Turns parser exceptions into ParseDiagnostic values that carry an offset, the offending token,
 * the names of acceptable tokens, a one-line summary and a full message. ofException handles two
 * cases. An error raised while parsing a statement nested in the object is re-parsed alone with
 * the language parser to recover a precise token and expected list, and falls back to a generic
 * code-block diagnostic if that fails. For an object-level error, the error text is searched for a
 * ShiftTokens list of numeric tags. tokenName turns tags into readable names, and the nested
 * FSharpFunc classes wrap the lexer and tag-lookup functions so they can be passed to the parser
 * tables and F# list helpers.
 */
namespace Vallavan.ObjectParser;

using System;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using FSharp.Text.Lexing;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;

[Microsoft.FSharp.Core.RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class ParseDiagnosticModule
{
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Regex shiftTokensRegex => global::Diagnostics.DiagnosticStatics.ShiftTokensRegex;

    /// <summary>
    /// Returns a name only for token ids whose invariant-culture text starts with "TOKEN_T_", with
    /// that eight-character prefix removed; for example, "TOKEN_T_IF" becomes "IF". Any other id,
    /// and any exception thrown while looking up or formatting the tag, gives None, so callers
    /// using Choose just drop that tag.
    /// </summary>
    internal static FSharpOption<string> tokenName<id>(FSharpFunc<int, id> tokenId, int tag)
    {
        try
        {
            object value = tokenId.Invoke(tag);
            string name = value is IFormattable formattable
                ? formattable.ToString(null, CultureInfo.InvariantCulture) ?? ""
                : value?.ToString() ?? "";

            if (name.StartsWith("TOKEN_T_"))
            {
                return FSharpOption<string>.Some(name.Substring(8));
            }

            return null;
        }
        catch (Exception)
        {
            return null;
        }
    }

    internal static ParseDiagnostic syntaxError(int offset, string token, FSharpList<string> expected)
    {
        // An empty token means the lexer had nothing left to read. Example: token "}" with
        // expected ["IF"; "END"] gives the summary "Syntax error: unexpected '}'" and the message
        // "Syntax error: unexpected '}'. Expected one of: IF, END.". With no expected names, the
        // message is the summary plus a period.
        string unexpected = string.Equals(token, "") ? "end of source" : "'" + token + "'";
        string summary = "Syntax error: unexpected " + unexpected;
        string message = expected.IsEmpty
            ? summary + "."
            : summary + ". Expected one of: " + string.Join(", ", expected) + ".";

        return new ParseDiagnostic(offset, token, expected, summary, message);
    }

    /// <summary>
    /// Re-parses from the statement's start to the end of the text so the language parser reports
    /// the failing token itself. Returns None when the re-parse succeeds, or when it fails
    /// somewhere other than errorEnd; in both cases the caller uses its generic fallback.
    /// </summary>
    internal static FSharpOption<ParseDiagnostic> reparseStatement(string text, int statementStart, int errorEnd)
    {
        // Positions reported by this buffer are relative to the segment, so statementStart is
        // added back to them below.
        var segment = text[statementStart..];
        var lexbuf = LexBuffer<char>.FromString(segment);

        lexbuf.BufferLocalStore["StatementAbsoluteOffset"] = statementStart;

        try
        {
            _ = (Statement)global::LanguageParser.tables.Interpret<char>(LanguageTokenizeFunc.Instance, lexbuf, 0);
            return null;
        }
        catch (Exception ex)
        {
            Exception pe = ex;
            var lpe = pe as LanguageParserHelper.LanguageParseException<global::LanguageParser.token>;
            // Accepts the re-parse only when it stops at the same absolute position as the
            // original error. For example, statementStart 500 plus a segment end position of 40
            // must equal errorEnd 540.
            if (lpe != null && (statementStart + lexbuf.EndPos.pos_cnum) == errorEnd)
            {
                // StartPos marks the start of the last lexeme, so the diagnostic points at the
                // beginning of the offending token rather than its end.
                int lineOffset = statementStart + lexbuf.StartPos.pos_cnum;
                string token = firstLineOf(LexBuffer<char>.LexemeString(lexbuf));
                // Shift tokens are the tags the parser could have accepted in its failing state;
                // tags with no TOKEN_T_ name are dropped.
                FSharpList<string> expected = ListModule.Choose<int, string>(new TokenNameFunc(LanguageTokenIdFromTagFunc.Instance), lpe.Context.ShiftTokens);

                return FSharpOption<ParseDiagnostic>.Some(syntaxError(lineOffset, token, expected));
            }
            return null;
        }
    }

    public static ParseDiagnostic ofException(string text, Parser.ParseException pe)
    {
        Parser.ParseError pe2 = pe.parseError;

        if (pe.InnerException is ParserHelper.StatementParseException inner)
        {
            int errorEnd = inner.error.ObjectAbsoluteOffset;
            // StatementRelativeOffset is how far into the statement the error lies. For example,
            // absolute offset 540 with relative offset 40 puts the statement start at 500.
            int statementStart = errorEnd - inner.error.StatementRelativeOffset;
            var precise = reparseStatement(text, statementStart, errorEnd);
            var fallback = new ParseDiagnostic(errorEnd, "", FSharpList<string>.Empty, "Syntax error in a code block", "Syntax error in a code block.");

            return precise != null ? precise.Value : fallback;
        }
        else
        {
            // The recorded offset is where the lexer stopped, which is the end of the token, so
            // subtracting the token's length gives its start. For example, offset 120 with token
            // "BEGIN" gives 115.
            int errorOffset = pe2.offset - pe2.tokenText.Length;
            string token = firstLineOf(pe2.tokenText);

            // The ShiftTokens list is searched for in contextText, which ParseObjectSource fills
            // with the underlying exception's message.
            var m = shiftTokensRegex.Match(pe2.contextText);
            if (m.Success)
            {
                // Splits the captured list on semicolons, spaces and line breaks, so "3; 7" yields
                // "3" and "7". ShiftTokenNameFunc then drops entries that are not integers or have
                // no token name.
                var names = m.Groups[1].Value.Split(new[] { ';', ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                var expected = SeqModule.ToList<string>(SeqModule.Choose<string, string>(ShiftTokenNameFunc.Instance, names));

                return syntaxError(errorOffset, token, expected);
            }
            else
            {
                // Without a ShiftTokens list, the trimmed message is used whole, with its first
                // line as the summary and no expected tokens.
                var msg = pe2.contextText.Trim();

                return new ParseDiagnostic(errorOffset, token, FSharpList<string>.Empty, firstLineOf(msg), msg);
            }
        }
    }

    /// <summary>
    /// Adapts LanguageLexer.tokenize to the F# function type that the parser tables' Interpret
    /// expects. The class holds no state, so one Instance is shared.
    /// </summary>
    [Serializable]
    internal sealed class LanguageTokenizeFunc : FSharpFunc<LexBuffer<char>, global::LanguageParser.token>
    {
        internal static readonly LanguageTokenizeFunc Instance = new LanguageTokenizeFunc();

        internal LanguageTokenizeFunc()
        {
        }

        public override global::LanguageParser.token Invoke(LexBuffer<char> lexbuf)
        {
            return LanguageLexer.tokenize(lexbuf);
        }
    }

    /// <summary>
    /// Maps a numeric language-parser tag to its tokenId so tokenName can format it.
    /// </summary>
    [Serializable]
    internal sealed class LanguageTokenIdFromTagFunc : FSharpFunc<int, global::LanguageParser.tokenId>
    {
        internal static readonly LanguageTokenIdFromTagFunc Instance = new LanguageTokenIdFromTagFunc();

        internal LanguageTokenIdFromTagFunc()
        {
        }

        public override global::LanguageParser.tokenId Invoke(int tokenIdx)
        {
            return global::LanguageParser.tokenTagToTokenId(tokenIdx);
        }
    }

    /// <summary>
    /// Binds a tag-to-id function to tokenName so the pair can be passed to ListModule.Choose as
    /// one function.
    /// </summary>
    [Serializable]
    internal sealed class TokenNameFunc : FSharpFunc<int, FSharpOption<string>>
    {
        public FSharpFunc<int, global::LanguageParser.tokenId> tokenId;

        internal TokenNameFunc(FSharpFunc<int, global::LanguageParser.tokenId> tokenId)
        {
            this.tokenId = tokenId;
        }

        public override FSharpOption<string> Invoke(int tag)
        {
            return tokenName<global::LanguageParser.tokenId>(tokenId, tag);
        }
    }

    /// <summary>
    /// Object-parser counterpart of LanguageTokenIdFromTagFunc, used for tags found in object-level
    /// error text.
    /// </summary>
    [Serializable]
    internal sealed class ObjectTokenIdFromTagFunc : FSharpFunc<int, global::ObjectParser.tokenId>
    {
        internal static readonly ObjectTokenIdFromTagFunc Instance = new ObjectTokenIdFromTagFunc();

        internal ObjectTokenIdFromTagFunc()
        {
        }

        public override global::ObjectParser.tokenId Invoke(int tokenIdx)
        {
            return global::ObjectParser.tokenTagToTokenId(tokenIdx);
        }
    }

    /// <summary>
    /// Turns one entry of a captured ShiftTokens list into a token name. Non-numeric text gives
    /// None, and numbers are looked up among the object parser's tags.
    /// </summary>
    [Serializable]
    internal sealed class ShiftTokenNameFunc : FSharpFunc<string, FSharpOption<string>>
    {
        internal static readonly ShiftTokenNameFunc Instance = new ShiftTokenNameFunc();

        internal ShiftTokenNameFunc()
        {
        }

        public override FSharpOption<string> Invoke(string s)
        {
            if (int.TryParse(s, out int n))
            {
                return tokenName<global::ObjectParser.tokenId>(ObjectTokenIdFromTagFunc.Instance, n);
            }

            return null;
        }
    }
}
