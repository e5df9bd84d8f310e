/*
 * Turns one preprocessor line into a CompilerDirective value tagged with its compilation unit
 * position. Parse trims the line and asks getDirectiveName for the name and where it ends. It
 * handles if, elif, else and endif itself and hands every other name to
 * createDirectiveWithPreprocessorSymbolName. Names are matched ignoring case. Conditions of if and
 * elif go through stripFromFirstComment and then ConditionalDirectiveExpressionParser, while
 * define and undef keep the comment-stripped remainder as a symbol name. Unrecognised names and
 * unparsable conditions raise an exception instead of returning a value.
 */
namespace Vallavan.ALLexYacc;

using Vallavan.ALParser.LexYacc;
using System;
using Microsoft.FSharp.Core;

using Vallavan.Syntax;

/// <summary>
/// A class to parse compiler directives
/// </summary>
[RequireQualifiedAccess]
public static partial class CompilerDirectiveParser
{
    /// <summary>
    /// Keeps only the text before the first "//", with surrounding whitespace removed; "DEBUG //
    /// note" gives "DEBUG", and text with no "//" is only trimmed.
    /// </summary>
    internal static string stripFromFirstComment (string lineWithDirectiveStripped)
    {
        // -1 means no comment was found, so the whole string is kept.
        var commentIndex = lineWithDirectiveStripped.IndexOf("//");
        ReadOnlySpan<char> index_lineWithDirectiveStripped =
            commentIndex != -1
                ? lineWithDirectiveStripped.AsSpan().Slice(0, commentIndex)
                : lineWithDirectiveStripped.AsSpan();

        var trimmed = index_lineWithDirectiveStripped.Trim();

        return trimmed.ToString();
    }

    /// <summary>
    /// The full line is taken only so the error message can quote it; the expression itself comes
    /// from the remainder after the directive name.
    /// </summary>
    internal static ConditionalDirectiveExpression ifOrElifDirective(string line, string lineWithDirectiveStripped)
    {
        var cleaned = stripFromFirstComment(lineWithDirectiveStripped);

        var parsed = ConditionalDirectiveExpressionParser.Parse(cleaned);

        // A failed parse is not handed back to the caller as a result; it becomes the exception
        // below.
        if (parsed.IsOk)
        {
            return parsed.ResultValue;
        }

        throw new Exception($"Could not parse expression of conditional compilation line: '{line}' - error: {parsed.ErrorValue}");
    }

    /// <summary>
    /// Takes a compilation unit position and a name of a preprocessor symbol and creates a new `Syntax.CompilerDirective`.
    /// </summary>
    internal static CompilerDirective createDirectiveWithPreprocessorSymbolName(CompilationUnitPosition compilationUnitPosition, string trimmedLine, int nameEndIndex, string directiveName, Unit _)
    {
        if (String.Equals("pragma", directiveName, StringComparison.OrdinalIgnoreCase))
        {
            return CompilerDirective.NewPragma(compilationUnitPosition);
        }

        if (String.Equals("region", directiveName, StringComparison.OrdinalIgnoreCase))
        {
            return CompilerDirective.NewRegion(compilationUnitPosition);
        }

        if (String.Equals("endregion", directiveName, StringComparison.OrdinalIgnoreCase))
        {
            return CompilerDirective.NewEndRegion(compilationUnitPosition);
        }

        if (String.Equals("define", directiveName, StringComparison.OrdinalIgnoreCase))
        {
            // The symbol is whatever follows the name up to a "//" comment, trimmed; a remainder
            // of "FOO // x" yields the name "FOO".
            var afterNameSpan = trimmedLine.AsSpan().Slice(nameEndIndex).TrimStart();
            var afterName = afterNameSpan.ToString();

            return CompilerDirective.NewDefine(PreprocessorSymbol.NewName(stripFromFirstComment(afterName)), compilationUnitPosition);
        }

        if (String.Equals("undef", directiveName, StringComparison.OrdinalIgnoreCase))
        {
            var afterNameSpan = trimmedLine.AsSpan().Slice(nameEndIndex).TrimStart();
            var afterName = afterNameSpan.ToString();
            return CompilerDirective.NewUndef(PreprocessorSymbol.NewName(stripFromFirstComment(afterName)), compilationUnitPosition);
        }

        // Reached for any name matched neither here nor in Parse.
        throw new Exception($"Unknown directive name: '{directiveName}'");
    }

        public static CompilerDirective Parse(string line, CompilationUnitPosition compilationUnitPosition)
        {
            // possibile
            // #if
            // #elif
            // #else
            // #endif
            // #pragma warning disable AA9999
            // #pragma warning restore

            var trimmedLine = line.Trim();
            // nameEndIndex is an offset into trimmedLine, so the slices below must be taken from
            // trimmedLine, not from line.
            var (directiveName, nameEndIndex) = CompilerDirectiveParser.getDirectiveName(trimmedLine);

            if (String.Equals("if", directiveName, StringComparison.OrdinalIgnoreCase))
            {
                return CompilerDirective.NewIf(ifOrElifDirective(line, trimmedLine.AsSpan().Slice(nameEndIndex).TrimStart().ToString()), compilationUnitPosition);
            }

            if (String.Equals("elif", directiveName, StringComparison.OrdinalIgnoreCase))
            {
                return CompilerDirective.NewElif(ifOrElifDirective(line, trimmedLine.AsSpan().Slice(nameEndIndex).TrimStart().ToString()), compilationUnitPosition);
            }

            if(String.Equals("else", directiveName, StringComparison.OrdinalIgnoreCase))
            {
                return CompilerDirective.NewElse(compilationUnitPosition);
            }

            if(String.Equals("endif", directiveName, StringComparison.OrdinalIgnoreCase))
            {
                return CompilerDirective.NewEndif(compilationUnitPosition);
            }


            // Passes null for the unit argument, which the called method does not read.
            return CompilerDirectiveParser.createDirectiveWithPreprocessorSymbolName(compilationUnitPosition, trimmedLine, nameEndIndex, directiveName, null);
        }
}
