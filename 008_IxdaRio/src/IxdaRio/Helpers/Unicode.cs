using System;
using System.Globalization;

namespace IxdaRio.Helpers;

/// <summary>
/// Provides methods for working with Unicode code points and strings.
/// </summary>
public static class Unicode
{
    /// <summary>
    /// Converts a Unicode code point to its corresponding character.
    /// </summary>
    /// <remarks>The method supports Unicode code points in the range U+0000 to U+FFFF, written as exactly four
    /// hexadecimal digits.</remarks>
    /// <param name="codepoint">The Unicode code point to convert. Must be a four-digit hexadecimal string representing a Unicode
    /// code point.</param>
    /// <returns>The character corresponding to the Unicode code point.</returns>
    /// <exception cref="ArgumentException">Thrown when the code point is not a four-digit hexadecimal string.</exception>
    public static char CodepointToChar(string codepoint)
    {
        // Only exactly four characters are accepted, so "41" or "0041" with a prefix such as "U+"
        // is rejected; HexNumber allows no sign or "0x", and the invariant culture keeps parsing
        // independent of the user's locale.
        if (!string.IsNullOrEmpty(codepoint) && codepoint.Length == 4 && int.TryParse(codepoint, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var result))
        {
            // Four hex digits cap the value at 0xFFFF, so the result is one UTF-16 unit;
            // ConvertFromUtf32 throws for the surrogate range 0xD800 to 0xDFFF, which bypasses the
            // ArgumentException below.
            return char.ConvertFromUtf32(result)[0];
        }

        throw new ArgumentException("Invalid Unicode string format.");
    }

    /// <summary>
    /// Converts a Unicode code point to a Unicode character or string representation.
    /// </summary>
    /// <param name="codepoint">The Unicode code point to convert.</param>
    /// <returns>The corresponding Unicode character or string representation of the provided code point.</returns>
    public static string CodepointToString(string codepoint)
    {
        // Carries the same rules and exceptions as CodepointToChar; for example "0041" gives "A".
        return CodepointToChar(codepoint).ToString();
    }
}
