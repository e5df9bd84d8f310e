/*
 * Turns time-of-day text into an optional TimeSpan, with null standing for F# None when the text
 * is null or fails to parse. Text ending in 'T' is read with fixed invariant compact patterns. Any
 * other text is read with the given culture's long time pattern.
 */
using System;
using System.Globalization;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    [RequireQualifiedAccess]
    public static partial class ObjectTimestamp
    {
        [CompilationArgumentCounts(new[] { 1, 1, 1 })]
        internal static FSharpOption<DateTime> tryParseExact(string text, string[] patterns, IFormatProvider provider)
        {
            // Only the TimeOfDay of the parsed DateTime is used by callers, so any date part it
            // holds is ignored.
            return DateTime.TryParseExact(text, patterns, provider, DateTimeStyles.None, out var dateValue)
                ? FSharpOption<DateTime>.Some(dateValue)
                : null;
        }

        [CompilationArgumentCounts(new[] { 1, 1 })]
        public static FSharpOption<TimeSpan> tryParseTime(CultureInfo culture, string text)
        {
            if (text == null) return null;
            var t = unbracket(text);
            if (t.EndsWith('T')) // universal-time suffix
            {
                // The 'T' is removed first, so "143005T" parses as HHmmss to 14:30:05. "143005.5T"
                // matches the second pattern, giving 14:30:05.5.
                var maybeDate = tryParseExact(t.Substring(0, t.Length - 1), new[] { "HHmmss", "HHmmss.FFF" }, CultureInfo.InvariantCulture);
                if (maybeDate == null) return null;
                var date = maybeDate;
                return FSharpOption<TimeSpan>.Some(date.Value.TimeOfDay);
            }
            else
            {
                // Only the culture's single long time pattern is accepted, so a short form such as
                // hours and minutes alone fails and yields null.
                var maybeDate = tryParseExact(t, new[] { culture.DateTimeFormat.LongTimePattern }, culture);
                if (maybeDate == null) return null;
                var date = maybeDate;
                return FSharpOption<TimeSpan>.Some(date.Value.TimeOfDay);
            }
        }
    }
}
