/*
 * Parses an outline search expression by reading the whole character stream into a string and
 * splitting it on '|' into alternatives. ParseTerm turns each alternative into a term, and
 * OrByList joins the terms. ParseTerm tries a plain number first, then a "from..to" range whose
 * ends are checked by TryBound, and otherwise falls back to a list of whitespace-separated words.
 * The public Parser property exposes the single shared instance held in the parser field.
 */
using Microsoft.FSharp.Core;
using FParsec;
using Microsoft.FSharp.Collections;

namespace IxdaRio;

using static PrimitiveParsers;

[RequireQualifiedAccess]
public static partial class OutlineSearchExpressionParser
{
    public static FSharpFunc<CharStream<Unit>, Reply<OutlineSearchExpression>> Parser => parser;

    internal static readonly FSharpFunc<CharStream<Unit>, Reply<OutlineSearchExpression>> parser = new ExpressionParser();

    /// <summary>
    /// Grammar: alternatives separated by '|'; each alternative is a number (Index), a range
    /// "from..to" where either end may be left out (IndexInterval), or words separated by
    /// whitespace that must all occur (Contains). An empty alternative is an error.
    /// </summary>
    internal sealed class ExpressionParser : FSharpFunc<CharStream<Unit>, Reply<OutlineSearchExpression>>
    {
        public override Reply<OutlineSearchExpression> Invoke(CharStream<Unit> stream)
        {
            // The parser reads to the end of the stream, so it always consumes all remaining
            // input.
            var text = new System.Text.StringBuilder();
            while (!stream.IsEndOfStream)
            {
                text.Append(stream.Read());
            }
            var alternatives = FSharpList<OutlineSearchExpression>.Empty;
            string[] parts = text.ToString().Split('|');
            // The loop runs backwards because Cons prepends, which keeps the list in input order:
            // "a|1" gives [Contains ["a"]; Index 1].
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                string part = parts[i].Trim();
                // Empty input, "a||b" or a trailing '|' gives an empty part after trimming and
                // returns an error reply.
                if (part.Length == 0)
                {
                    return new Reply<OutlineSearchExpression>(ReplyStatus.Error, new ErrorMessageList(new ErrorMessage.Other("empty alternative in the search expression")));
                }
                alternatives = FSharpList<OutlineSearchExpression>.Cons(ParseTerm(part), alternatives);
            }
            return new Reply<OutlineSearchExpression>(OutlineSearchExpression.OrByList(alternatives));
        }

        internal static OutlineSearchExpression ParseTerm(string part)
        {
            // NumberStyles.None rejects signs and surrounding spaces, so "-3" and values that
            // overflow int fall through to the word case.
            if (int.TryParse(part, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out int index))
            {
                return OutlineSearchExpression.NewIndex(index);
            }
            // Only the first ".." counts: "1..5" gives (Some 1, Some 5) and "..5" gives (None,
            // Some 5), while "a..b" or "1...5" fail TryBound and become words.
            int dots = part.IndexOf("..", System.StringComparison.Ordinal);
            if (dots >= 0
                && TryBound(part.Substring(0, dots), out FSharpValueOption<int> fromIndex)
                && TryBound(part.Substring(dots + 2), out FSharpValueOption<int> toIndex))
            {
                return OutlineSearchExpression.NewIndexInterval(fromIndex, toIndex);
            }
            // A null separator splits on any whitespace, and the RemoveEmptyEntries option drops
            // runs of blanks.
            var words = part.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
            return OutlineSearchExpression.NewContains(ListModule.OfArray(words));
        }

        /// <summary>
        /// An empty side means an open end and returns true with ValueNone, while non-numeric text
        /// returns false.
        /// </summary>
        internal static bool TryBound(string text, out FSharpValueOption<int> bound)
        {
            text = text.Trim();
            if (text.Length == 0)
            {
                bound = FSharpValueOption<int>.ValueNone;
                return true;
            }
            bool ok = int.TryParse(text, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out int value);
            bound = ok ? FSharpValueOption<int>.NewValueSome(value) : FSharpValueOption<int>.ValueNone;
            return ok;
        }
    }
}
