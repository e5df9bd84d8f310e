using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Vallavan.Services.WorkspaceQuery
{
    public static partial class PaletteFilterModule
    {
        /// <summary>
        /// A filter token typed in the box and closed by a blank: a key the filter grammar knows
        /// (see add), a colon and a value, plain or in double quotes ("of:\"My Table\" ").
        /// </summary>
        internal static readonly Regex typedFinishedToken = new Regex(
            "(?<![^\\s])(?<token>(?i:k|is|subtype|pagetype|in|v|of):(?:\"[^\"]*\"|[^\\s\"]+))\\s+",
            RegexOptions.CultureInvariant);

        /// <summary>The word being typed at the end of the box: a key with an open or closed quoted value, or any last word.</summary>
        internal static readonly Regex typedUnfinishedToken = new Regex(
            "(?<![^\\s])(?:[A-Za-z]+:\"[^\"]*\"?|\\S+)$",
            RegexOptions.CultureInvariant);

        /// <summary>
        /// Splits the finished filter tokens out of typed text: the tokens in the order typed, and
        /// the text that stays in the box with them (and the blanks that closed them) taken out.
        /// </summary>
        public static (string[] finished, string rest) takeFinishedTokens(string text)
        {
            if (string.IsNullOrEmpty(text))
                return (Array.Empty<string>(), text ?? "");
            var finished = new List<string>();
            var rest = new StringBuilder();
            int last = 0;
            foreach (Match m in typedFinishedToken.Matches(text))
            {
                finished.Add(m.Groups["token"].Value);
                rest.Append(text, last, m.Index - last);
                last = m.Index + m.Length;
            }
            if (finished.Count == 0)
                return (Array.Empty<string>(), text);
            rest.Append(text, last, text.Length - last);
            return (finished.ToArray(), rest.ToString().TrimStart());
        }

        /// <summary>
        /// The kind words of a k: value ("table,procedures"): the comma-separated pieces, trimmed,
        /// blanks dropped, each spelled as the kind choice it names (case and a plural s aside) or
        /// kept as typed when it names none.
        /// </summary>
        public static IEnumerable<string> kindWordsOf(string value)
        {
            var choices = kindChoices.Select(choice => choice.Token).ToArray();
            foreach (var word in (value ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                var known = choices.FirstOrDefault(token => string.Equals(token, word, StringComparison.OrdinalIgnoreCase))
                    ?? choices.FirstOrDefault(token => string.Equals(token.TrimEnd('s', 'S'), word.TrimEnd('s', 'S'), StringComparison.OrdinalIgnoreCase));
                yield return known ?? word;
            }
        }

        /// <summary>
        /// The query without the word being typed at its end (the one a completion replaces); the
        /// blanks before it stay. A query ending in a blank has no such word and is returned as is.
        /// </summary>
        public static string dropUnfinishedToken(string query)
        {
            if (string.IsNullOrEmpty(query))
                return "";
            var m = typedUnfinishedToken.Match(query);
            if (!m.Success)
                return query;
            var kept = query.Substring(0, m.Index);
            return string.IsNullOrWhiteSpace(kept) ? "" : kept;
        }
    }
}
