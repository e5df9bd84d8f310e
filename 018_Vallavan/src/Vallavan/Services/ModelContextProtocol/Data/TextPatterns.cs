/*
 * Helps callers handle user-supplied regular-expression text. It escapes regex metacharacters and
 * offers an escaped literal alternative for patterns whose brackets, braces or parentheses would
 * change their meaning. It also compiles patterns case-insensitively with the non-backtracking
 * engine. Compile failures come back as an error message rather than an exception, with
 * wildcard-specific advice added when the pattern starts like a glob.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.ModelContextProtocol.Data
{
    public static class McpPatternText
    {
        internal static char[] textChanging
        {
            get { return ReloadWorkspaceTasks.TextChangingCharacters.Characters; }
        }

        internal static string metacharacters
        {
            get
            {
                return "\\*+?|{}[]()^$.#";
            }
        }

        /// <summary>
        /// Prefixes a backslash to every metacharacter, so "a.b" becomes "a\.b". The buffer is
        /// sized at twice the input length, which covers the case where every character needs
        /// escaping.
        /// </summary>
        public static string escapeLiteral(string pattern)
        {
            StringBuilder stringBuilder = new StringBuilder(pattern.Length * 2);
            int num = pattern.Length - 1;
            for (int i = 0; i <= num; i = checked(i + 1))
            {
                char c = pattern[i];
                if (McpPatternText.metacharacters.Contains(c))
                {
                    stringBuilder.Append('\\');
                }
                stringBuilder.Append(c);
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Returns None for empty input, for input that already contains a backslash, and for input
        /// with none of the six bracket characters. Otherwise the text between an optional leading
        /// ^ and trailing $ is escaped while the anchors are kept, e.g. "Sales (EU)$" gives "Sales
        /// \(EU\)$".
        /// </summary>
        public static FSharpOption<string> literalSuggestion(string pattern)
        {
            if (string.IsNullOrEmpty(pattern) || pattern.Contains('\\') || pattern.IndexOfAny(McpPatternText.textChanging) < 0)
            {
                return null;
            }
            string text = ((!pattern.StartsWith('^')) ? "" : "^");
            string text2 = ((pattern.Length <= text.Length || !pattern.EndsWith('$')) ? "" : "$");
            string pattern2 = pattern.Substring(text.Length, pattern.Length - text.Length - text2.Length);
            return FSharpOption<string>.Some(text + McpPatternText.escapeLiteral(pattern2) + text2);
        }

        /// <summary>
        /// Only a leading * or ? counts, so "a*" is not treated as a wildcard.
        /// </summary>
        public static bool looksLikeWildcard(string pattern)
        {
            if (string.IsNullOrEmpty(pattern))
            {
                return false;
            }
            if (pattern[0] != '*')
            {
                return pattern[0] == '?';
            }
            return true;
        }

        public static string invalidPatternDetails(string parameterName, string pattern, string compileError)
        {
            string text = "'" + parameterName + "' pattern is invalid: " + compileError;
            if (!McpPatternText.looksLikeWildcard(pattern))
            {
                return text;
            }
            return text + " A leading * or ? is wildcard syntax, which this regular-expression engine rejects. Write the fragment on its own for a substring match (\"Cust\"), ^ to pin the start, $ to pin the end, \".*\" to match everything.";
        }

        /// <summary>
        /// ArgumentException covers syntax errors. NotSupportedException is what the
        /// non-backtracking engine throws for constructs it cannot run, such as backreferences or
        /// lookarounds, so both are turned into the same Error text.
        /// </summary>
        public static FSharpResult<Regex, string> tryCompile(string parameterName, string pattern)
        {
            FSharpResult<Regex, string> result;
            try
            {
                result = FSharpResult<Regex, string>.NewOk(new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.NonBacktracking));
            }
            catch (ArgumentException exn)
            {
                result = FSharpResult<Regex, string>.NewError(McpPatternText.invalidPatternDetails(parameterName, pattern, exn.Message));
            }
            catch (NotSupportedException exn2)
            {
                result = FSharpResult<Regex, string>.NewError(McpPatternText.invalidPatternDetails(parameterName, pattern, exn2.Message));
            }
            return result;
        }
    }
}

namespace ReloadWorkspaceTasks
{
    /// <summary>
    /// Lists the parenthesis, square-bracket and brace characters whose presence makes
    /// literalSuggestion offer an escaped form.
    /// </summary>
    internal static class TextChangingCharacters
    {
        internal readonly static char[] Characters;

        static TextChangingCharacters()
        {
            TextChangingCharacters.Characters = new char[] { '(', ')', '[', ']', '{', '}' };
        }
    }
}
