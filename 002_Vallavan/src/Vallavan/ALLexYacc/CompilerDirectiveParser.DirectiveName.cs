using System;

namespace Vallavan.ALLexYacc;

public static partial class CompilerDirectiveParser
{
    /// <summary>
    /// The directive name of a trimmed directive line ("if" in "#if DEBUG") and the index just after
    /// it; blanks between '#' and the name are allowed.
    /// </summary>
    internal static Tuple<string, int> getDirectiveName(string trimmedLine)
    {
        int start = trimmedLine.StartsWith('#') ? 1 : 0;
        while (start < trimmedLine.Length && char.IsWhiteSpace(trimmedLine[start]))
            start++;
        int end = start;
        while (end < trimmedLine.Length && char.IsLetter(trimmedLine[end]))
            end++;
        return Tuple.Create(trimmedLine.Substring(start, end - start), end);
    }
}
