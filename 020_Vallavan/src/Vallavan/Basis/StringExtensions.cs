using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cysharp.Text;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis {

[AutoOpen]
public static partial class StringTypeExtensions {
  /// <summary>The texts joined by <paramref name="separator"/> (as string.Join).</summary>
  public static string Join(this IEnumerable<string> @this, string separator) => string.Join(separator, @this);

  public static string Out<T>(T x) where T : class =>
    x is null ? null : x.ToString();

  /// <summary>
  /// The text of a value for display: empty for null, and the type name when ToString fails.
  /// </summary>
  public static string SafeOut<T>(T x) {
    if (x is null) return "";
    try {
      return x.ToString() ?? "";
    } catch (Exception) {
      return x.GetType().Name;
    }
  }

  /// <summary>
  /// The value in F# structured format ("%A"): strings quoted, records and unions with their fields.
  /// </summary>
  public static string __n7212102d2c51be219729f2b3<T>(T value) =>
    ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<T, string>, Unit, string, string, T>("%A")).Invoke(value);

  /// <summary>
  /// Capitalizes the first letter of each sentence in the passed in string
  /// and lower-cases every other character.
  /// </summary>
  public static string ToSentenceCase(string s) {
    // Null, empty and whitespace-only input comes back unchanged rather than as a new string.
    if (string.IsNullOrWhiteSpace(s)) return s;
    bool previousWasEndOfSentence = true;
    var b = ZString.CreateUtf8StringBuilder();
    try {
      for (int i = 0; i <= s.Length - 1; i += 1) {
        var c = s[i];
        // Only a letter clears the sentence flag, so spaces and digits after a '.' keep it set and
        // the next letter is capitalized, e.g. "hi. THERE" gives "Hi. There".
        if (previousWasEndOfSentence && char.IsLetter(c)) {
          b.Append(char.ToUpper(c));
          previousWasEndOfSentence = false;
        } else if (".!?".Contains(c)) {
          b.Append(c);
          previousWasEndOfSentence = true;
        } else {
          b.Append(char.ToLower(c));
        }
      }
      var r = b.ToString();
      return r;
    } finally {
      // Runs even if an append throws, so the pooled buffer is always returned.
      b.Dispose();
    }
  }

  public static string[] SplitLines(string s) {
    var lineCount = CountLines(s);
    switch (lineCount) {
      case 0:
        return System.Array.Empty<string>();
      case 1:
        return new[] { s };
      default:
        if (lineCount < 0) throw new ArgumentException(
          $"{Microsoft.FSharp.Core.LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString}\n" +
          $"count = {lineCount}", "count");
        // Sized from CountLines, so the loop below relies on it matching the number of lines
        // EnumerateLines yields; if the enumerator yields more, writing r[j] throws.
        string[] array = new string[lineCount];
        for (int i = 0; i < array.Length; i += 1) { array[i] = null; }

        var r = array;
        SpanLineEnumerator en = s.AsSpan().EnumerateLines();
        var j = 0;
        while (en.MoveNext()) {
          var a = en.Current.ToString();
          r[j] = a;
          ++j;
        }
        return r;
    }
  }

  public static int CommonIndentWidth(string s) {
    // Starts at the full length so that a string with only blank or whitespace-only lines reports
    // that length rather than zero.
    int minIndent = s.Length;
    foreach (var line in s.AsSpan().EnumerateLines()) {
      // Returns -1 for lines that are empty or all spaces and tabs; such lines never lower the
      // minimum.
      int count = line.IndexOfAnyExcept(' ', '\t');
      if (count != -1) minIndent = Math.Min(minIndent, count);
      // No indent can be smaller than zero, so the scan stops early.
      if (minIndent <= 0) break;
    }
    return minIndent;
  }

  public static string RemoveCommonIndent(string s) {
    int minIndent = CommonIndentWidth(s);
    if (minIndent == 0) return s;
    var sb = new StringBuilder(s.Length);
    foreach (var line in s.AsSpan().EnumerateLines()) {
      // Whitespace-only lines shorter than the indent are cut to nothing instead of throwing.
      // Every line, the last one included, gets a trailing newline.
      if (line.Length > 0) sb.Append(line.Slice(Math.Min(minIndent, line.Length)));
      sb.AppendLine();
    }
    return sb.ToString();
  }

  public static string Indent(string @this, int length, [OptionalArgument] FSharpOption<bool> indentEmpty = null) {
    // Empty input gives just the padding, e.g. length 3 gives three spaces.
    if (@this.Length == 0) return "".PadLeft(length, ' ');
    if (length == 0) return @this;
    bool indentEmpty2 = indentEmpty is null ? false : indentEmpty.Value;
    // Capacity estimate: text plus one indent per line, e.g. 10 chars over 2 lines with length 4
    // gives 18; the appended newlines can still grow it.
    int initialCapacity = @this.Length + CountLines(@this) * length;
    var sb = new StringBuilder(initialCapacity);
    foreach (var line in @this.AsSpan().EnumerateLines()) {
      // Empty lines stay bare unless indentEmpty is Some true.
      if (line.Length > 0 || indentEmpty2) for (int i = 0; i <= length - 1; i += 1) sb.Append(' ');
      sb.Append(line);
      sb.AppendLine();
    }
    return sb.ToString();
  }

  public static string CollapseWhitespace(string s) {
    if (string.IsNullOrEmpty(s))
        return string.Empty;

    // Consolidate whitespace sequences
    var sb = new StringBuilder();
    bool inWhitespace = false;

    for (int i = 0; i <= s.Length - 1; i += 1) {
      char c = s[i];

      // Any run of whitespace, newlines included, becomes one space; leading and trailing runs are
      // kept as a single space, not trimmed.
      if (char.IsWhiteSpace(c)) {
        if (inWhitespace == false) {
          sb.Append(' ');
          inWhitespace = true;
        }
      } else {
        inWhitespace = false;
        sb.Append(c);
      }
    }

    return sb.ToString();
  }

  public static string ToIdentifier(string s) {
    // Simple name scrubbing - replace non-alphanumeric with underscore, avoid duplicate underscores
    var sb = new StringBuilder();
    bool lastWasUnderscore = false;

    for (int i = 0; i <= s.Length - 1; i += 1) {
      char c = s[i];

      if (char.IsLetterOrDigit(c)) {
        sb.Append(c);
        lastWasUnderscore = false;
      } else if (lastWasUnderscore == false) {
        sb.Append('_');
        lastWasUnderscore = true;
      }
    }

    return sb.ToString();
  }

  public static string Pluralize(string s) {
    // Minimal pluralization: handle special cases
    char lastChar = s[s.Length - 1];

    // The suffix follows the case of the last char, e.g. "City" gives "Cities" and "BOX" gives
    // "BOXS".
    return (lastChar == 'y') ? s.Substring(0, s.Length - 1) + "ies" :
           (lastChar == 'Y') ? s.Substring(0, s.Length - 1) + "IES" :
           (char.IsLower(lastChar) == true) ? s + "s" :
           s + "S";
  }

  public static string Quote(
      this string @this,
      /** 
       * # Quoting policy
       * - None: returns the input as is.
       * - WhenNotQuoted: returns the input when it already starts and ends with the escape char; otherwise wraps it in escape chars.
       * - WhenRequired: when the input is longer than one char and contains a space, adds the escape char at each end that lacks it. Otherwise, returns the input as is.
       * - Always, Double, DoubleQuoted: as WhenNotQuoted; Single: as WhenNotQuoted with ' when no escape char is given.
       * - IfNeeded: as WhenRequired.
       */
      Quoting quoting,
      [OptionalArgument] FSharpOption<char> escapeChar = null) {
    /**
     * # The escape character to use, if any
     */
    char escapeChar2 = escapeChar is null ? '"' : escapeChar.Value;

    switch (quoting) {
      case Quoting.None:
        return @this;
      case Quoting.Single:
        return Quote(@this, Quoting.WhenNotQuoted, FSharpOption<char>.Some(escapeChar is null ? '\'' : escapeChar.Value));
      case Quoting.Double:
      case Quoting.DoubleQuoted:
        return Quote(@this, Quoting.WhenNotQuoted, FSharpOption<char>.Some(escapeChar is null ? '"' : escapeChar.Value));
      case Quoting.Always:
      case Quoting.WhenNotQuoted:
        if (@this is null)
          return $"{escapeChar2}{escapeChar2}";
        else if (@this.Length >= 2 && @this.StartsWith(escapeChar2) && @this.EndsWith(escapeChar2))
          return @this;
        else
          return $"{escapeChar2}{@this}{escapeChar2}";
      case Quoting.IfNeeded:
      case Quoting.WhenRequired:
        if (@this is null) return "";
        else if (@this.Length > 1 && @this.Contains(' ')) {
          bool starts = @this[0] == escapeChar2;
          bool ends = @this[@this.Length - 1] == escapeChar2;

          if (starts && ends) return @this;
          else if ((starts is false) && (ends is false)) return $"{escapeChar2}{@this}{escapeChar2}";
          else if (starts) return $"{@this}{escapeChar2}";
          else return $"{escapeChar2}{@this}";
        } else return @this;
      default:
        throw new MatchFailureException();
    };
  }

  /// <summary>Same as Quote.</summary>
  public static string Quoted(string @this, Quoting quoting, [OptionalArgument] FSharpOption<char> escapeChar = null) =>
    Quote(@this, quoting, escapeChar);

  /// <summary>The text without its trailing white space (line breaks and indentation).</summary>
  public static string __n5e813e1ca4b3d04864abd0f7(string @this) => @this?.TrimEnd();

  /// <summary>Same as Quote.</summary>
  public static string __ne28c53626ae3d2ab7c35f2d7(string @this, Quoting quoting, [OptionalArgument] FSharpOption<char> escapeChar = null) =>
    Quote(@this, quoting, escapeChar);

  public static string Truncate(string @this, int maxChars) {
    int effectiveMaxChars = Math.Min(@this.Length, maxChars);
    // Output never exceeds maxChars: the last kept char is replaced by the ellipsis, e.g. "abcdef"
    // with 4 gives "abc…".
    if (effectiveMaxChars < @this.Length) {
      if (effectiveMaxChars <= 0) {
        return "";
      } else {
        return @this.Substring(0, effectiveMaxChars - 1) + "…";
      }
    } else {
      return @this;
    }
  }
}

[RequireQualifiedAccess]
public static class String {
  /// <summary>
  /// Same as System.String.Join(System.Environment.NewLine, args)
  /// </summary>
  public static string JoinLines(IEnumerable<string> lines) => string.Join(Environment.NewLine, lines);
}
}
