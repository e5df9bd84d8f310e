using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.PrismCmd
{
    public static partial class HeadlessLoader
    {
        /// <summary>
        /// An option text as the loader reads it: null becomes "", surrounding whitespace is dropped.
        /// </summary>
        internal static string normalizeArg(string text)
        {
            return text == null ? "" : text.Trim();
        }

        /// <summary>
        /// Parses a file or directory name pattern (* and ? wildcards, | between names); blank text gives the
        /// empty filter. A malformed pattern is an Error naming the option.
        /// </summary>
        internal static FSharpResult<TextFilter, string> parsePattern(string optionName, string text)
        {
            string pattern = normalizeArg(text);
            TextFilter filter = TextFilter.Parse(pattern);
            if (filter is TextFilter.Error error)
            {
                return FSharpResult<TextFilter, string>.NewError($"Invalid {optionName} value '{pattern}': {error.Item}");
            }

            return FSharpResult<TextFilter, string>.NewOk(filter);
        }
    }
}
