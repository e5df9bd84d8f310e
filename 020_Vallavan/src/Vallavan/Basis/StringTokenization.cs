using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using static System.Char;
using static Vallavan.Basis.Text;

namespace Vallavan.Basis;

[AutoOpen]
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class StringTokenization {
  /// <summary>
  /// Returns lazily computed sequence of all newlines in a string given a startIndex.  
  /// </summary>
  public static IEnumerable<StringRange> NewlineRanges(string text, int startIndex) {
    // Each "\n" is found; a preceding "\r" makes the range "\r\n" of length 2.
    int index = text.IndexOf("\n", startIndex, StringComparison.OrdinalIgnoreCase);
    if (index == -1) yield break;
    int startIndex0, length;
    // Index 0 has no preceding character, so it can only be a lone "\n".
    if (index == 0) {
      startIndex0 = 0;
      length = 1;
    } else if (text[index - 1] == '\r') {
      startIndex0 = index - 1;
      length = 2;
    } else {
      startIndex0 = index;
      length = 1;
    }
    yield return new StringRange(startIndex0, startIndex0 + length);
    // Recursion continues past this newline, so each newline adds a nested iterator level.
    foreach (StringRange range in NewlineRanges(text, startIndex0 + length))
      yield return range;
  }

  /// <summary>
  /// Returns the sequence of text and newline tokens of a string, each with its line number.
  /// Empty text tokens are left out, so for the string "Hello, nurse!\n" the sequence is:
  /// (text token "Hello, nurse!", newline token "\n").
  /// </summary>
  public static IEnumerable<LineToken> TokenizeLines(string text) {
    int lineNo = 0;
    int lineStart = 0;
    IEnumerator<StringRange> enum_
      = NewlineRanges(text, 0).GetEnumerator();
    StringRange newlineRange = default;
    try {
      while (enum_.MoveNext()) {
        newlineRange = enum_.Current;
        if (newlineRange.startIndex < 0)
          throw new Exception("This should not happen");
        // Text tokens are emitted only when non-empty, so consecutive newlines give newline tokens
        // only.
        if (newlineRange.startIndex > lineStart)
          yield return LineToken.NewTextToken(new LineTokenInfo(new StringRange(lineStart, newlineRange.startIndex), lineNo));
        yield return LineToken.NewNewlineToken(new LineTokenInfo(newlineRange, lineNo));
        // The newline token carries the line number of the line it ends; the next line starts one
        // higher.
        lineNo++;
        lineStart = newlineRange.stopIndex;
        newlineRange = default;
      }
    } finally {
      enum_.Dispose();
    }
    // Trailing text without a final newline becomes the last text token; "ab\ncd" yields "ab",
    // "\n", "cd".
    if (lineStart < text.Length)
      yield return LineToken.NewTextToken(new LineTokenInfo(new StringRange(lineStart, text.Length), lineNo));
  }

  public static string ExtractText(this string @this, IEnumerable<LineToken> tokens) {
    return ExtractText(@this, tokens.Select(line => line.Info.range));
  }

  public static FSharpOption<int> GetLineAtPosition(string text, int position) {
    FSharpOption<LineTokenInfo> found = SeqModule.TryFind(
      FuncConvert.FromFunc<LineTokenInfo, bool>(tk => tk.range.Contains(position)),
      SeqModule.Map(FuncConvert.FromFunc<LineToken, LineTokenInfo>(tk => tk.Info), TokenizeLines(text)));
    // None when no token contains the position, such as an empty text.
    return found != null ? FSharpOption<int>.Some(found.Value.lineNumber) : null;
  }

  // Here's a use case. You've just parsed a great big definitions file, but your parser isn't very good and it chokes on invalid header syntax.
  // The thing is, now you want to display 3 lines before and 3 lines after the line where the parse error occurred. Zoom does this.
  public static Tuple<string, int> Zoom(string text, int pos, int linesBefore, int linesAfter) {
    // Some parameter checking...
    if (linesBefore <= 0)
      throw new Exception($"Illegal value linesBefore: {linesBefore}");
    if (linesAfter <= 0)
      throw new Exception($"Illegal value linesAfter: {linesAfter}");
    // Set A to the (index of the) beginning of the last line before pos...
    int A = pos;
    // Each pass moves A to the start of its line and then back over the preceding newline, one
    // line up per pass.
    for (int k = linesBefore; A > 0 && k > 0; k--) { // ...after moving up "linesBefore" lines.
      A = BeginningOfLine(text, A);
      FSharpOption<int> beg = BackOverNewline(text, A);
      if (beg != null)
        A = beg.Value;
    }
    if (A < 0)
      A = 0;
    // Snaps A to a line start in case the loop ended inside a line or was clamped.
    A = BeginningOfLine(text, A);
    // Set B to the (index of the) end of the last line after pos...
    int B = pos;
    // Each pass moves B to the end of its line and then forward over the following newline, one
    // line down per pass.
    for (int k = linesAfter; B < text.Length && k > 0; k--) { // ...after moving down "linesAfter" lines.
      B = EndOfLine(text, B);
      FSharpOption<int> end = ForwardOverNewline(text, B);
      if (end != null)
        B = end.Value;
    }
    // Clamps B to the last valid index; with empty text this gives -1.
    if (B >= text.Length)
      B = text.Length - 1;
    B = EndOfLine(text, B);
    // The second item is pos relative to the extract, so callers can place a marker in the
    // returned text.
    return Tuple.Create(text.Substring(A, B - A + 1), pos - A);
  }
}

[AutoOpen]
[CompilationMapping(SourceConstructFlags.Module)]
public static class StringTypeExtensionsForStringRange
{
  public static StringRange TrimmedRange(string s)
  {
    // (-1, -1) marks "no content" for null, empty and all-whitespace input.
    if (s == null)
      return new StringRange(-1, -1);
    switch (s.Length)
    {
      case 0:
        return new StringRange(-1, -1);
      case 1:
        if (IsWhiteSpace(s[0]))
          return new StringRange(-1, -1);
        return new StringRange(0, 1);
      default:
        int index1 = 0;
        bool flag = true;
        bool allWhiteSpace = false;
        while (flag)
        {
          // The scan from the left stops at the first non-whitespace character or at the last
          // index.
          bool flag2 = !IsWhiteSpace(s[index1]);
          if (index1 == s.Length - 1 || flag2)
          {
            flag = false;
            if (!flag2)
              allWhiteSpace = true;
          }
          else
            ++index1;
        }
        if (allWhiteSpace)
          return new StringRange(-1, -1);
        int index2 = s.Length - 1;
        // The right scan cannot pass index1, since s[index1] is not whitespace; " ab " gives (1,
        // 3).
        while (index2 != 0 && IsWhiteSpace(s[index2]))
          --index2;
        return new StringRange(index1, index2 + 1);
    }
  }
}
