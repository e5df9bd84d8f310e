// Stand-in for the fslex/fsyacc tools: shared scanning of .fsy/.fsl text (comments, braced actions, literals).
using System;
using System.Text;

namespace FsLexYacc.Generator;

internal sealed class GrammarText
{
    internal readonly string S;
    internal int P;

    internal GrammarText(string s) => S = s;

    internal bool AtEnd => P >= S.Length;

    internal char Cur => P < S.Length ? S[P] : '\0';

    internal bool At(string lit) => string.CompareOrdinal(S, P, lit, 0, lit.Length) == 0;

    internal Exception Error(string msg)
    {
        int line = 1;
        for (int i = 0; i < P && i < S.Length; i++)
            if (S[i] == '\n') line++;
        return new FormatException($"line {line}: {msg}");
    }

    /// <summary>Skips blanks and comments (//, /* */, (* *)).</summary>
    internal void SkipSpace()
    {
        while (P < S.Length)
        {
            if (char.IsWhiteSpace(S[P])) P++;
            else if (At("//")) { while (P < S.Length && S[P] != '\n') P++; }
            else if (At("/*")) { int e = S.IndexOf("*/", P + 2, StringComparison.Ordinal); P = e < 0 ? S.Length : e + 2; }
            else if (At("(*") && !At("(*)")) SkipNestedComment();
            else break;
        }
    }

    private void SkipNestedComment()
    {
        int depth = 0;
        do
        {
            if (At("(*")) { depth++; P += 2; }
            else if (At("*)")) { depth--; P += 2; }
            else if (P >= S.Length) throw Error("unterminated comment");
            else P++;
        } while (depth > 0);
    }

    internal bool IsIdentStart => P < S.Length && (char.IsLetter(S[P]) || S[P] == '_');

    internal string Ident()
    {
        int b = P;
        while (P < S.Length && (char.IsLetterOrDigit(S[P]) || S[P] == '_' || S[P] == '\''))
            P++;
        return S.Substring(b, P - b);
    }

    /// <summary>Skips a block that starts at the current open char and ends at its matching close, stepping over
    /// nested blocks, strings, char literals and comments of the action code.</summary>
    internal void SkipBlock(char open, char close)
    {
        int depth = 0;
        while (true)
        {
            if (P >= S.Length) throw Error("unterminated " + open + "..." + close + " block");
            char c = S[P];
            if (c == open) { depth++; P++; }
            else if (c == close) { P++; if (--depth == 0) return; }
            else if (c == '"') SkipString();
            else if (c == '\'' && CharLiteralLength() > 0) P += CharLiteralLength();
            else if (At("//")) { while (P < S.Length && S[P] != '\n') P++; }
            else if (At("(*") && !At("(*)")) SkipNestedComment();
            else P++;
        }
    }

    private void SkipString()
    {
        bool verbatim = P > 0 && S[P - 1] == '@';
        for (P++; P < S.Length; P++)
        {
            if (S[P] == '\\' && !verbatim) P++;
            else if (S[P] == '"')
            {
                if (verbatim && P + 1 < S.Length && S[P + 1] == '"') P++;
                else { P++; return; }
            }
        }
        throw Error("unterminated string");
    }

    /// <summary>Length of a char literal at P ('x', '\n', '\u0041', '\065'), or 0 when the quote starts none.</summary>
    internal int CharLiteralLength()
    {
        if (P + 2 < S.Length && S[P + 1] != '\\' && S[P + 2] == '\'') return 3;
        if (P + 1 < S.Length && S[P + 1] == '\\')
        {
            int e = S.IndexOf('\'', P + 3);
            if (e > 0 && e - P <= 11) return e - P + 1;
        }
        return 0;
    }

    /// <summary>Decodes the escapes of a char or string literal body.</summary>
    internal string Unescape(string body)
    {
        var sb = new StringBuilder();
        for (int i = 0; i < body.Length; i++)
        {
            char c = body[i];
            if (c != '\\' || i + 1 >= body.Length) { sb.Append(c); continue; }
            char e = body[++i];
            switch (e)
            {
            case 'n': sb.Append('\n'); break;
            case 't': sb.Append('\t'); break;
            case 'r': sb.Append('\r'); break;
            case 'b': sb.Append('\b'); break;
            case 'a': sb.Append('\a'); break;
            case 'f': sb.Append('\f'); break;
            case 'v': sb.Append('\v'); break;
            case '0' when i + 1 >= body.Length || !char.IsDigit(body[i + 1]): sb.Append('\0'); break;
            case 'u': sb.Append((char)Convert.ToInt32(body.Substring(i + 1, 4), 16)); i += 4; break;
            case 'U': sb.Append(char.ConvertFromUtf32(Convert.ToInt32(body.Substring(i + 1, 8), 16))); i += 8; break;
            case 'x': sb.Append((char)Convert.ToInt32(body.Substring(i + 1, 2), 16)); i += 2; break;
            default:
                if (char.IsDigit(e) && i + 2 < body.Length) { sb.Append((char)int.Parse(body.Substring(i, 3))); i += 2; }
                else sb.Append(e);
                break;
            }
        }
        return sb.ToString();
    }
}
