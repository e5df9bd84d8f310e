using FSharp.Text.Lexing;

public static partial class LexerHelper
{
    /// <summary>The text of the current lexeme.</summary>
    public static string Lexeme(LexBuffer<char> lexbuf) => LexBuffer<char>.LexemeString(lexbuf);

    /// <summary>The offset where the line holding the given offset starts (just after the line break before it).</summary>
    public static int __n2a319e3d8a97db64fcc9bf7e(string text, int offset)
    {
        int start = offset;
        while (start > 0 && text[start - 1] != '\n' && text[start - 1] != '\r')
            start--;
        return start;
    }
}
