/*
 * Reads the integer that follows the first occurrence of a prefix in a line, stopping at the next
 * space; a missing prefix, an empty remainder or a non-number yields None.
 */
using Microsoft.FSharp.Core;

namespace Support
{
    internal static class LineParser
    {
        internal static FSharpOption<int> ParseIntAfterPrefix(string line, string prefix)
        {
            var lineNumberAndColumn1 = line.IndexOf(prefix); // 0-based.
            if (lineNumberAndColumn1 == -1)
            {
                return null;
            }
            var valIndex = lineNumberAndColumn1 + prefix.Length;
            if (valIndex >= line.Length)
            {
                return null;
            }
            var tokensStr = line.Substring(valIndex);
            var tokens = tokensStr.Split(" ");
            if (tokens.Length == 0)
            {
                return null;
            }
            if (!int.TryParse(tokens[0], out var tokens0))
            {
                return null;
            }
            return FSharpOption<int>.Some(tokens0);
        }
    }
}
