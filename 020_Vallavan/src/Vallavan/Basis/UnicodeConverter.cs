using System;
using System.Globalization;

namespace Vallavan.Basis
{
    /// Provides functions to convert values.
    public static class UnicodeConverter
    {
        /// Converts a character Glyph code to a code-point (UTF-32 integer).
        public static int? GlyphCodeToCodePoint(ReadOnlySpan<char> hex)
        {
            // Trim the white spaces.
            var span = hex.Trim();

            // Check whether we have the given character.
            if (span.IsEmpty)
            {
                // Empty or whitespace-only input has no code to read.
                return null;
            }

            // Finds the first "&#x" anywhere in the text and ignores anything before it. For
            // example, "&#x41;" gives 65.
            var ix = span.IndexOf("&#x".AsSpan());
            if (ix != -1)
            {
                // Remove the leading `&#x`.
                span = span.Slice(ix + 3);

                // Check whether the span ends with `;`.
                if (span.EndsWith(";".AsSpan()))
                {
                    // Remove the trailing `;`.
                    span = span.Slice(0, span.Length - 1);

                    // Parse the value as an integer.
                    if (int.TryParse(span, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var value))
                    {
                        // Hex parsing into int accepts up to eight digits, and "FFFFFFFF" gives
                        // -1. More digits, or non-hex characters, give null.
                        return value;
                    }

                    // Syntax Error: detail information is not available.
                    return null;
                }

                // Syntax Error: must end with `;`.
                return null;
            }

            // Syntax Error: must begin with `&#x`.
            return null;
        }

        /// Converts a character Glyph code to a .NET 16-bit character (UTF-16 codepoint).
        public static char? GlyphCodeChar(ReadOnlySpan<char> hex)
        {
            // Goes through the code-point parser so both methods accept exactly the same syntax.
            var value = GlyphCodeToCodePoint(hex);
            if (value.HasValue)
            {
                // Convert.ToChar throws OverflowException for values outside 0 to 0xFFFF. Code
                // points above the BMP and negative parses therefore throw here instead of
                // returning null.
                return Convert.ToChar(value.Value);
            }
            return null;
        }
    }
}
