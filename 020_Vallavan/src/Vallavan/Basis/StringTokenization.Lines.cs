using System.Collections.Generic;
using System.Text;
using Microsoft.FSharp.Core;
using static Vallavan.Basis.Text;

namespace Vallavan.Basis;

public static partial class StringTokenization {
  static bool IsNewlineChar(char c) => c == '\n' || c == '\r';

  /// <summary>
  /// The text of the ranges, one after the other.
  /// </summary>
  public static string ExtractText(this string @this, IEnumerable<StringRange> ranges) {
    var sb = new StringBuilder();
    foreach (var range in ranges)
      if (range.startIndex >= 0 && range.stopIndex <= @this.Length && range.Length > 0)
        sb.Append(@this, range.startIndex, range.Length);
    return sb.ToString();
  }

  /// <summary>
  /// Index of the first character of the line that holds index i.
  /// </summary>
  public static int BeginningOfLine(string text, int i) {
    if (i > text.Length) i = text.Length;
    while (i > 0 && !IsNewlineChar(text[i - 1])) i--;
    return i < 0 ? 0 : i;
  }

  /// <summary>
  /// From the first character of a line, the index where the newline ending the line before it
  /// starts ("\r\n" counts as one newline); None on the first line.
  /// </summary>
  public static FSharpOption<int> BackOverNewline(string text, int i) {
    if (i <= 0 || i > text.Length || !IsNewlineChar(text[i - 1])) return null;
    int j = i - 1;
    if (text[j] == '\n' && j > 0 && text[j - 1] == '\r') j--;
    return FSharpOption<int>.Some(j);
  }

  /// <summary>
  /// Index of the last character of the line that holds index i, not counting its newline; for
  /// an empty line the index just before it.
  /// </summary>
  public static int EndOfLine(string text, int i) {
    if (i < 0) return i;
    if (i >= text.Length) i = text.Length - 1;
    if (i < 0) return i;
    if (IsNewlineChar(text[i])) return i - 1;
    while (i + 1 < text.Length && !IsNewlineChar(text[i + 1])) i++;
    return i;
  }

  /// <summary>
  /// From index i, the end of a begin marker (its last character, as the AL parser gives it, or the
  /// one after it, as the C/AL lexer does), skips spaces and tabs and then the newline after them;
  /// the index of the first character of the next line, or -1 when something other than white space
  /// comes first.
  /// </summary>
  public static int TrimForwardOverNewline(string text, int i) {
    int j = i < 0 ? 0 : i < text.Length && !char.IsWhiteSpace(text[i]) ? i + 1 : i;
    while (j < text.Length && !IsNewlineChar(text[j]) && char.IsWhiteSpace(text[j])) j++;
    if (j >= text.Length || !IsNewlineChar(text[j])) return -1;
    return text[j] == '\r' && j + 1 < text.Length && text[j + 1] == '\n' ? j + 2 : j + 1;
  }

  /// <summary>
  /// From index i, goes back over spaces and tabs to the newline before them; the index where
  /// that newline starts, or i + 1 when something other than white space comes first.
  /// </summary>
  public static int TrimBackToNewline(string text, int i) {
    if (i >= text.Length) i = text.Length - 1;
    int j = i;
    while (j >= 0 && !IsNewlineChar(text[j]) && char.IsWhiteSpace(text[j])) j--;
    if (j < 0 || !IsNewlineChar(text[j])) return i + 1;
    return text[j] == '\n' && j > 0 && text[j - 1] == '\r' ? j - 1 : j;
  }

  /// <summary>
  /// From the last character of a line, the index of the first character of the next line;
  /// None when no newline follows.
  /// </summary>
  public static FSharpOption<int> ForwardOverNewline(string text, int i) {
    int j = i + 1;
    if (j < 0 || j >= text.Length || !IsNewlineChar(text[j])) return null;
    if (text[j] == '\r' && j + 1 < text.Length && text[j + 1] == '\n') return FSharpOption<int>.Some(j + 2);
    return FSharpOption<int>.Some(j + 1);
  }
}
