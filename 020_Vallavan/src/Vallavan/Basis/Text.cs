using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Text helpers: line tokens, ranges in strings, the OEM code page and safe display text.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class Text
{
    /// <summary>
    /// A range of characters of a string, from startIndex up to (not including) stopIndex; (-1, -1)
    /// marks no range.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct StringRange : IEquatable<StringRange>, IComparable<StringRange>, IComparable
    {
        public readonly int startIndex;
        public readonly int stopIndex;

        public StringRange(int startIndex, int stopIndex)
        {
            this.startIndex = startIndex;
            this.stopIndex = stopIndex;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int StartIndex => startIndex;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int StopIndex => stopIndex;

        public int Start => startIndex;

        public int Stop => stopIndex;

        public int Length => stopIndex - startIndex;

        /// <summary>True when index lies in the range (the stop index is outside).</summary>
        public bool Contains(int index) => index >= startIndex && index < stopIndex;

        /// <summary>The part of <paramref name="text"/> this range covers.</summary>
        public ReadOnlySpan<char> Apply(ReadOnlySpan<char> text) => text.Slice(startIndex, Length);

        public bool Equals(StringRange other) => startIndex == other.startIndex && stopIndex == other.stopIndex;

        public override bool Equals(object obj) => obj is StringRange other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(startIndex, stopIndex);

        public int CompareTo(StringRange other)
        {
            int c = startIndex.CompareTo(other.startIndex);
            return c != 0 ? c : stopIndex.CompareTo(other.stopIndex);
        }

        public int CompareTo(object obj) => CompareTo((StringRange)obj);

        public static bool operator ==(StringRange a, StringRange b) => a.Equals(b);

        public static bool operator !=(StringRange a, StringRange b) => !a.Equals(b);

        public override string ToString() => $"{startIndex}..{stopIndex}";
    }

    static readonly Lazy<Encoding> oemCodePage = new Lazy<Encoding>(() =>
    {
        // Code pages other than the Unicode ones come from the code-pages provider.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        int codePage = CultureInfo.CurrentCulture.TextInfo.OEMCodePage;
        try
        {
            return Encoding.GetEncoding(codePage);
        }
        catch (Exception ex) when (ex is ArgumentException || ex is NotSupportedException)
        {
            return Encoding.GetEncoding(437);
        }
    });

    /// <summary>The OEM code page of the current culture (437 where the culture names none).</summary>
    public static Encoding OemCodePage => oemCodePage.Value;

    /// <summary>The text of a value for display; empty for null.</summary>
    public static string SafeOut<T>(T x) => StringTypeExtensions.SafeOut(x);

    public static string ToText(StringBuilder builder) => builder == null ? "" : builder.ToString();

    /// <summary>Date and time in the current culture, with the offset from universal time.</summary>
    public static string ToText(DateTimeOffset time) =>
        time.ToString("g", CultureInfo.CurrentCulture) + " " + time.ToString("zzz", CultureInfo.InvariantCulture);

    /// <summary>The text and newline tokens of a string, with their line numbers.</summary>
    public static IEnumerable<LineToken> TokenizeLines(string text) => StringTokenization.TokenizeLines(text);

    /// <summary>
    /// The values of the groups (not the whole match) of the first match; empty when the text is
    /// null or does not match.
    /// </summary>
    public static FSharpList<string> FailSafeGroupValues(Regex regex, string text)
    {
        if (regex == null || text == null)
            return FSharpList<string>.Empty;
        var match = regex.Match(text);
        if (!match.Success)
            return FSharpList<string>.Empty;
        return ListModule.OfSeq(match.Groups.Cast<Group>().Skip(1).Select(g => g.Value));
    }

    /// <summary>The range of the text without its leading and trailing white space.</summary>
    public static StringRange __n2ab48bcf33c5b1a30b2934c5(string text) => StringTypeExtensionsForStringRange.TrimmedRange(text);

    /// <summary>The line of the text that holds the position, without its newline.</summary>
    public static string __n2f22e7fe38fb1e2ddf3c6aa3(string text, int position)
    {
        if (string.IsNullOrEmpty(text))
            return "";
        int start = StringTokenization.BeginningOfLine(text, position);
        int end = StringTokenization.EndOfLine(text, start);
        return end < start ? "" : text.Substring(start, end - start + 1);
    }

    /// <summary>The text of a URI as it was written.</summary>
    public static string __na75b372e9261663e9433786c(Uri uri) => uri == null ? "" : uri.OriginalString;

    /// <summary>The texts of the items joined with the separator.</summary>
    public static string __nd5d4243e5309a4e96974c209<T>(IEnumerable<T> items, string separator) =>
        items == null ? "" : string.Join(separator, items.Select(x => StringTypeExtensions.SafeOut(x)));
}
