using System;

namespace Vallavan.Syntax
{
    public static partial class AlQuoting
    {
        /// <summary>A letter or underscore, then letters, digits or underscores.</summary>
        public static bool IsSimpleName(ReadOnlySpan<char> name)
        {
            if (name.IsEmpty || !IsLetterOrUnderscore(name[0])) return false;
            foreach (var ch in name[1..])
                if (!IsLetterOrDigitOrUnderscore(ch)) return false;
            return true;
        }

        /// <summary>
        /// Wrapped in quoteChar, with every quoteChar inside doubled.
        /// </summary>
        public static bool IsQuotedWith(ReadOnlySpan<char> name, char quoteChar)
        {
            if (name.Length < 2 || name[0] != quoteChar || name[^1] != quoteChar) return false;
            var inner = name[1..^1];
            for (var i = 0; i < inner.Length; i++)
            {
                if (inner[i] != quoteChar) continue;
                if (i + 1 >= inner.Length || inner[i + 1] != quoteChar) return false;
                i++;
            }
            return true;
        }
    }

    public static partial class CalQuoting
    {
        /// <summary>
        /// Wrapped in quoteChar, with every quoteChar inside doubled.
        /// </summary>
        public static bool isQuotedWith(string name, char quoteChar) => AlQuoting.IsQuotedWith(name.AsSpan(), quoteChar);
    }
}
