using System;
using System.Diagnostics;
using System.Globalization;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    /// <summary>
    /// Quoting and simple-name conventions for CAL object-path members, enclosure
    /// names and document references (grammar REF.13, §4.5.6.1; REF.10). A name is
    /// a <em>simple name</em> when it matches the CAL simple-name shape — a letter
    /// or underscore followed by letters, digits or underscores; every other name
    /// must be written quoted with U+0022:
    /// <code>"any string with @#$# special characters"""</code>
    /// A literal U+0022 inside is doubled. CAL itself has no U+0022 escape
    /// mechanism (§4.5.5.1), but the EBNF in Appendix A.7 defers to the target
    /// implementation, which uses doubling — exactly the convention the Syntax
    /// Parsing materialisation has always used for path labels — so a string that
    /// legitimately contains U+0022 round-trips through prettification.
    /// </summary>
    [RequireQualifiedAccess]
    public static partial class CalQuoting
    {
        /// <summary>The U+0022 quote character used for quoted names.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public const char QuoteChar = '"';

        internal static bool isCalLetter(char ch)
        {
            // Categories here must stay in step with the isSimpleName summary. OtherSymbol counts
            // as a letter, so a name made of symbol characters can still be written bare.
            switch (char.GetUnicodeCategory(ch))
            {
                case UnicodeCategory.UppercaseLetter:
                case UnicodeCategory.LowercaseLetter:
                case UnicodeCategory.TitlecaseLetter:
                case UnicodeCategory.OtherLetter:
                case UnicodeCategory.LetterNumber:
                case UnicodeCategory.OtherSymbol:
                case UnicodeCategory.ModifierLetter:
                    return true;
                default:
                    return false;
            }
        }

        internal static bool isLetterOrDigitOrUnderscore(char ch)
        {
            // Only ASCII 0-9 count as digits; other decimal digits such as Arabic-Indic ones fail,
            // so a name containing them gets quoted.
            return isCalLetter(ch) || ('0' <= ch && ch <= '9') || ch == '_';
        }

        /// <summary>
        /// True when <paramref name="name"/> is a <em>simple name</em> per REF.10
        /// §4.5.6.1 — a letter or underscore followed by zero or more letters,
        /// digits or underscores, where a <em>letter</em> is any character in the
        /// Unicode categories Lu, Ll, Lt, Lm, Lo, Nl and So. A name that is not a
        /// simple name must be quoted with <see cref="QuoteChar"/> in
        /// document/path syntax.
        /// </summary>
        public static bool isSimpleName(string name)
        {
            // Null and empty are never simple names, so callers quote them instead of writing
            // nothing.
            if (string.IsNullOrEmpty(name)) return false;
            var ok = true;
            var i = 0;
            // Stops at the first character that fails; "_a1" passes, while "1a" fails on its first
            // character and "a b" fails on the space.
            while (ok && i < name.Length)
            {
                var ch = name[i];
                if (i == 0)
                {
                    ok = isCalLetter(ch) || (ch == '_');
                }
                else
                {
                    // Must match isLetterOrDigitOrUnderscore: a letter, an ASCII digit or an
                    // underscore after the first character.
                    ok = isCalLetter(ch) || ('0' <= ch && ch <= '9') || (ch == '_');
                }
                i++;
            }
            return ok;
        }

        /// <summary>
        /// Quote <paramref name="name"/> with <paramref name="quoteChar"/>, doubling
        /// every <paramref name="quoteChar"/> found inside the string, with no
        /// other transformation and no source-text validation — so a name
        /// containing <paramref name="quoteChar"/>, or one that is not a valid
        /// simple name, still produces well-formed quoted output (the "bad
        /// characters" escape — grammar REF.10 §4.5.6.1). A nil name yields an
        /// empty quoted string.
        /// </summary>
        public static string quotedWith(string? name, char quoteChar)
        {
            using var sb = Cysharp.Text.ZString.CreateUtf8StringBuilder();
            sb.Append(quoteChar);
            if (name is string s)
            {
                // The fast path appends the string whole when there is nothing to double.
                if (s.Contains(quoteChar))
                {
                    for (var i = 0; i <= s.Length - 1; i++)
                    {
                        var ch = s[i];
                        sb.Append(ch);
                        // Doubling each quote lets a reader take a doubled quote as one literal
                        // quote, so a"b becomes "a""b".
                        if (ch == quoteChar) sb.Append(ch);
                    }
                }
                else
                {
                    sb.Append(s);
                }
            }
            sb.Append(quoteChar);
            return sb.ToString();
        }

        /// <summary>
        /// The slot discipline used by object-path labels, enclosure names and
        /// document references alike (grammar REF.10/REF.13 §4.5.6.1): a nil,
        /// empty or whitespace-only name is quoted (an unquoted empty/whitespace
        /// name would be invisible or ambiguous); anything that is already a simple
        /// name is passed through as is; anything that is already quoted with
        /// <paramref name="quoteChar"/> is passed through as is (its interior is
        /// already convention-doubled); anything else — one containing
        /// spaces/punctuation — is quoted via <see cref="quotedWith"/>.
        /// </summary>
        public static string quotedWhenRequiredWith(string? name, char quoteChar)
        {
            // Whitespace-only names would read as nothing when bare; null gives "" through
            // quotedWith.
            if (string.IsNullOrWhiteSpace(name)) return quotedWith(name, quoteChar);
            // Text already quoted is returned unchanged, because quoting it again would double its
            // outer quotes.
            if (isSimpleName(name) || isQuotedWith(name, quoteChar)) return name;
            return quotedWith(name, quoteChar);
        }
    }
}
