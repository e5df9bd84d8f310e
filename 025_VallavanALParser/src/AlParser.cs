using System;
using System.Diagnostics;
using FSharp.Text.Lexing;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.ALLexYacc;
using Vallavan.ALParser.Common;
using Vallavan.Syntax;
using Parser = Vallavan.Syntax.Parser;

namespace Vallavan.ALParser;

/// <summary>
/// The door into the AL parser: a whole file, one property value or one expression. Positions in the
/// results count from the offset given (the place of the text in its file).
/// </summary>
[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
public static class AlParser
{
    /// <summary>Runs the parser over the text with the state in the lex buffer; a syntax or lexer error throws.</summary>
    private static ParserHelper.ParseResultContainer Run(string text, ParserHelper.AlParseState state, LexBuffer<char> lexbuf)
    {
        state.fullSourceText = text;
        lexbuf.BufferLocalStore["AlParseState"] = state;
        return Parser.start(ALLexYacc.ALLexYacc.LexBufferTokenizer.Singleton, lexbuf);
    }

    /// <summary>The error of a failed parse: the token met (none at end of input), where it starts and why.</summary>
    private static IParseError ErrorOf(Exception e, LexBuffer<char> lexbuf)
    {
        int at = lexbuf.StartPos.pos_cnum;
        FSharpOption<string> token = lexbuf.LexemeLength > 0 ? FSharpOption<string>.Some(LexBuffer<char>.LexemeString(lexbuf)) : null;
        return e is ParserHelper.ParseException<Parser.token> pe
            ? new ALLexYacc.ALLexYacc.LexYaccParseError(token, $"Syntax error at line {lexbuf.StartPos.pos_lnum}, column {lexbuf.StartPos.Column}", null, at, Diagnostic(pe.Context))
            : new ALLexYacc.ALLexYacc.LexYaccParseError(token, e.Message, FSharpOption<Exception>.Some(e), at, e.ToString());
    }

    /// <summary>The parser's view of a syntax error: the token met and the token tags it could have taken.</summary>
    private static string Diagnostic(FSharp.Text.Parsing.ParseErrorContext<Parser.token> context) =>
        $"{context.Message}: {(context.CurrentToken == null ? "end of input" : Parser.token_to_string(context.CurrentToken.Value))} met; " +
        $"expected token tags [{string.Join("; ", context.ShiftTokens)}]; state stack [{string.Join("; ", context.StateStack)}]";

    /// <summary>Parses one AL file into its objects; a syntax error comes back as a Failure.</summary>
    public static ParseResult Parse(string src, FSharpOption<string> fileName, FSharpOption<int> offset, ParserHelper.AlParseState st)
    {
        var watch = Stopwatch.StartNew();
        var lexbuf = LexBuffer<char>.FromString(src);
        st.fileName = fileName;
        if (offset != null)
            st.offset = offset.Value;
        try
        {
            if (Run(src, st, lexbuf) is not ParserHelper.ParseResultContainer.CompilationUnit unit)
                throw new Exception("The text is not a compilation unit");
            return ParseResult.NewSuccess(new ParsedCompilationUnit(unit.Item3, unit.Item1, unit.Item2,
                ListModule.Reverse(st.compilerDirectives), ListModule.Reverse(st.skippedCode)));
        }
        catch (Exception e)
        {
            return ParseResult.NewFailure(ErrorOf(e, lexbuf));
        }
        finally
        {
            AlParserMetrics.AddAlParseDuration(watch.Elapsed);
        }
    }

    /// <summary>Parses the text of a single start rule alternative; an error throws AlParseException.</summary>
    private static ParserHelper.ParseResultContainer ParseFragment(string text, int offset)
    {
        var lexbuf = LexBuffer<char>.FromString(text);
        try
        {
            return Run(text, ParserHelper.AlParseState.Create(offset), lexbuf);
        }
        catch (Exception e) when (e is not AlParseException)
        {
            throw new AlParseException(FSharpList<IParseError>.Cons(ErrorOf(e, lexbuf), FSharpList<IParseError>.Empty));
        }
    }

    /// <summary>
    /// Parses a property from its name and value text, as the property block that
    /// the start rule takes ("{ Name = value }", so the block holds the one property); valueOffset is
    /// where the value stands in its file.
    /// </summary>
    public static Property ParseProperty(Identifier id, string formattedValue, int valueOffset)
    {
        string head = "{ " + id.Name + " = ";
        if (ParseFragment(head + formattedValue + " }", valueOffset - head.Length) is ParserHelper.ParseResultContainer.Property p)
            return p.Item;
        throw new Exception($"'{id.Name}' with the value {formattedValue} is not a property");
    }

    /// <summary>Parses one expression; startIndex is where it stands in its file.</summary>
    public static Expression ParseExpression(string source, int startIndex)
    {
        if (ParseFragment(source, startIndex) is ParserHelper.ParseResultContainer.Expression e)
            return e.Item;
        throw new Exception($"{source} is not an expression");
    }
}
