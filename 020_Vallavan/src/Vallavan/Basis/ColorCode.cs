using System;
using System.Globalization;
using System.Linq;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis
{
    /// Functions for Color code.
    public static partial class ColorCode
    {
        /// Removes every occurrence of the character.
        internal static string RemoveCharacter(string text, char character) => text.Replace(character.ToString(), "");

        /// Converts various written into a normalized form.
        public static FSharpOption<string> Normalize(string code)
        {
            // Normalize.
            var text = string.Equals(code, null) ? "" : code;

            // Remove "#"; use "#" for prefix.
            var stripped = RemoveCharacter(text, '#');

            // Enlarge short form (maybe `RGB`).
            var normalized =
                stripped.Length == 3
                    ? stripped.Aggregate("", (a, x) => $"{a}{x}{x}")
                    : stripped.PadRight(6, '0');

            // Validate.
            if (normalized.Length == 6 && uint.TryParse(normalized, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out _))
            {
                // Push to uppercase.
                return FSharpOption<string>.Some($"#{normalized}".ToUpper());
            }
            // Reached when the padded text is not pure hex or is longer than six digits. Short inputs
            // are right-padded instead, e.g. "12" becomes "#120000" and "abc" becomes "#AABBCC".
            return FSharpOption<string>.None;
        }

        /// Only parses the color code with the 7 letters (written in the canonical form).
        public static FSharpOption<string> ParseExact(string code)
        {
            // Validate the length.
            var text = string.Equals(code, null) ? "" : code;
            // Seven characters match "#RRGGBB". The rest of the check, and any '#' removal, is
            // done by Normalize.
            if (text.Length == 7)
            {
                // Normalize.
                return Normalize(code);
            }
            // Short forms such as "#ABC" are rejected here even though Normalize would accept
            // them.
            return FSharpOption<string>.None;
        }
    }
}
