/*
 * Parses outline search expressions by taking all remaining input of the FParsec stream at once
 * and splitting it on '|'. Each trimmed alternative goes through ParseAlternative, which tries a
 * plain non-negative integer first, then an interval around "..", and otherwise falls back to a
 * list of blank-separated words. Results fold left into nested Or nodes. One empty or
 * malformed-interval alternative makes the whole parse fail with a single Expected error.
 */
using System;
using System.Collections.Generic;
using FParsec;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace IxdaRio;

/// <summary>
/// The parser of outline search expressions: alternatives separated by '|', each one an index
/// ("5"), an index interval ("2..7", "3..", "..9") or words that must be contained (patterns
/// separated by blanks). Alternatives combine left to right into <see cref="OutlineSearchExpression.Or"/>.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class PrimitiveParsers
{
    /// <summary>
    /// One shared parser value for FParsec to run; it holds no state of its own.
    /// </summary>
    internal static readonly FSharpFunc<CharStream<Unit>, Reply<OutlineSearchExpression>> parser = new OutlineSearchExpressionParserFunc();

    [Serializable]
    internal sealed class OutlineSearchExpressionParserFunc : FSharpFunc<CharStream<Unit>, Reply<OutlineSearchExpression>>
    {
        public override Reply<OutlineSearchExpression> Invoke(CharStream<Unit> stream)
        {
            // Reads from the current index to the end of the stream. The count is clamped because
            // the stream's positions are longs and Read takes an int. Since all input is consumed
            // here, nothing is left for a parser after this one.
            string text = stream.Read((int)Math.Min(int.MaxValue, stream.IndexOfLastCharPlus1 - stream.Index));
            OutlineSearchExpression result = null;
            foreach (string alternative in text.Split('|'))
            {
                OutlineSearchExpression expression = ParseAlternative(alternative.Trim());
                if (expression == null)
                {
                    // One bad alternative fails the whole expression, and the alternatives already
                    // parsed are dropped.
                    return new Reply<OutlineSearchExpression>(ReplyStatus.Error,
                        new ErrorMessageList(new ErrorMessage.Expected("an index, an index interval (a..b) or search words")));
                }
                // Left fold: "a|b|c" becomes Or(Or(a, b), c).
                result = result == null ? expression : OutlineSearchExpression.NewOr(result, expression);
            }
            return new Reply<OutlineSearchExpression>(result);
        }
    }

    /// <summary>One alternative, or null when it is empty or a malformed interval.</summary>
    internal static OutlineSearchExpression ParseAlternative(string text)
    {
        // This also catches the pieces of "a||b" and of a leading or trailing '|', which trim to
        // empty.
        if (text.Length == 0)
        {
            return null;
        }
        // NumberStyles.None accepts only digits, with no sign, blanks or group separators, so "-3"
        // or "1,000" fall through to the later cases. A number too large for int, such as
        // "99999999999", also fails here.
        if (int.TryParse(text, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out int index))
        {
            return OutlineSearchExpression.NewIndex(index);
        }
        // Only the first ".." splits the text: "1..2..3" gives the lower side "1" and the upper
        // side "2..3".
        int dots = text.IndexOf("..", StringComparison.Ordinal);
        if (dots >= 0)
        {
            string from = text.Substring(0, dots).Trim(), to = text.Substring(dots + 2).Trim();
            // Bound has three outcomes: ValueNone for an empty side (an open end), ValueSome for a
            // number, and a null nullable for anything else.
            FSharpValueOption<int>? lower = Bound(from), upper = Bound(to);
            // Both sides are usable here: "3.." gives 3 and an open upper end, "..9" gives an open
            // lower end and 9, and ".." gives two open ends.
            if (lower.HasValue && upper.HasValue)
            {
                return OutlineSearchExpression.NewIndexInterval(lower.Value, upper.Value);
            }
            // Reached when a side is neither empty nor a parsable int. If both sides are still
            // only digits as char.IsDigit sees them (for example the overflowing
            // "99999999999..2"), the alternative is rejected. Text such as "foo..bar" is searched
            // as words instead.
            if (IsNumberOrEmpty(from) && IsNumberOrEmpty(to))
            {
                return null;
            }
        }
        // A null separator array splits on whitespace, and RemoveEmptyEntries drops runs of
        // blanks. So "foo  bar" gives two words, and "foo..bar" is kept as one word.
        var words = new List<string>(text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
        return OutlineSearchExpression.NewContains(ListModule.OfSeq(words));
    }

    static FSharpValueOption<int>? Bound(string text) =>
        text.Length == 0 ? FSharpValueOption<int>.ValueNone
        : int.TryParse(text, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out int n) ? FSharpValueOption<int>.NewValueSome(n)
        : null;

    /// <summary>
    /// True for the empty string as well, which is what lets an open interval end count as a
    /// numeric side.
    /// </summary>
    static bool IsNumberOrEmpty(string text)
    {
        foreach (char c in text)
        {
            if (!char.IsDigit(c))
            {
                return false;
            }
        }
        return true;
    }
}
