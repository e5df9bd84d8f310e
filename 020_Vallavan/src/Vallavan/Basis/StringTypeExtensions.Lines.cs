using System;

namespace Vallavan.Basis;

public static partial class StringTypeExtensions {
  /// <summary>
  /// The number of lines that EnumerateLines gives for the text (a text ending in a newline has
  /// an empty last line); 0 for null or empty text.
  /// </summary>
  public static int CountLines(string s) {
    if (string.IsNullOrEmpty(s)) return 0;
    int count = 0;
    foreach (var _ in s.AsSpan().EnumerateLines()) count++;
    return count;
  }
}
