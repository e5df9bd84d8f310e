namespace Vallavan.ObjectParser;

using System;

public static partial class ParseDiagnosticModule
{
    /// <summary>The text up to its first line break.</summary>
    public static string firstLineOf(string text)
    {
        int end = text.IndexOfAny(new[] { '\r', '\n' });
        return end < 0 ? text : text.Substring(0, end);
    }

    /// <summary>Line and column (both from 1) of an offset in the text; an offset past the end counts as the end.</summary>
    public static Tuple<int, int> lineAndColumn(string text, int offset)
    {
        offset = Math.Clamp(offset, 0, text.Length);
        int line = 1, lineStart = 0;
        for (int i = 0; i < offset; i++)
            if (text[i] == '\n')
            {
                line++;
                lineStart = i + 1;
            }
        return Tuple.Create(line, offset - lineStart + 1);
    }
}
