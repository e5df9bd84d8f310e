/*
 * Holds one shared compiled pattern for pulling the bracketed ShiftTokens list out of parser error
 * text, and two orderings for ParseDiagnostic values. Both orderings compare offset, then token,
 * expected tokens, summary and message, and return at the first field that differs. They differ
 * only in how the expected-token lists are compared.
 */
namespace Diagnostics;

using System;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.ObjectParser;

static internal class DiagnosticStatics
{
    /// <summary>
    /// Group 1 captures the text between "ShiftTokens: [" and the first following "]". So
    /// "ShiftTokens: [3; 7]" yields "3; 7", and empty brackets yield an empty string.
    /// </summary>
    internal static readonly Regex ShiftTokensRegex = new Regex("ShiftTokens: \\[([^\\]]*)\\]", RegexOptions.Compiled);
    internal static int LastShiftCount;

    /// <summary>
    /// Example: offsets 10 and 12 give a negative result at once, so tokens and messages are
    /// compared only when the offsets are equal.
    /// </summary>
    internal static int CompareDiagnostics(ParseDiagnostic @this, ParseDiagnostic obj, Unit unitVar)
    {
        int num = Operators.Compare(@this.errorOffset, obj.errorOffset);
        if (num < 0)
        {
            return num;
        }
        else if (num > 0)
        {
            return num;
        }

        // Ordinal comparison is case-sensitive and ignores culture, so "A" sorts before "a".
        num = string.CompareOrdinal(@this.errorToken, obj.errorToken);
        if (num < 0)
        {
            return num;
        }
        else if (num > 0)
        {
            return num;
        }

        num = Operators.Compare(@this.expectedTokens, obj.expectedTokens);
        if (num < 0)
        {
            return num;
        }
        else if (num > 0)
        {
            return num;
        }

        num = string.CompareOrdinal(@this.errorSummary, obj.errorSummary);
        if (num < 0)
        {
            return num;
        }
        else if (num > 0)
        {
            return num;
        }

        return string.CompareOrdinal(@this.errorMessage, obj.errorMessage);
    }

    internal static int CompareDiagnosticsWithComparer(System.Collections.IComparer comp, ParseDiagnostic @this, ParseDiagnostic objTemp, Unit unitVar)
    {
        int num = Operators.Compare(@this.errorOffset, objTemp.errorOffset);
        if (num < 0)
        {
            return num;
        }
        else if (num > 0)
        {
            return num;
        }

        num = string.CompareOrdinal(@this.errorToken, objTemp.errorToken);
        if (num < 0)
        {
            return num;
        }
        else if (num > 0)
        {
            return num;
        }

        // Compares the expected-token lists with the F# list's structural comparison, using the
        // caller's comparer instead of the default generic comparison.
        num = @this.expectedTokens.CompareTo(objTemp.expectedTokens, comp);
        if (num < 0)
        {
            return num;
        }
        else if (num > 0)
        {
            return num;
        }

        num = string.CompareOrdinal(@this.errorSummary, objTemp.errorSummary);
        if (num < 0)
        {
            return num;
        }
        else if (num > 0)
        {
            return num;
        }

        return string.CompareOrdinal(@this.errorMessage, objTemp.errorMessage);
    }
}
