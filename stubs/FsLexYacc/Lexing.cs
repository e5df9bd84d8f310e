// Stand-in for the FsLexYacc lexer runtime (namespace FSharp.Text.Lexing), written from the project's callers:
// positions, the lexer buffer and the interpreter of the Unicode DFA tables that LexGenerator produces.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace FSharp.Text.Lexing;

/// <summary>A point in the lexed text. Lines count from 1, offsets and columns from 0.</summary>
public readonly struct Position : IEquatable<Position>
{
    public Position(int lnum, int bol, int cnum)
    {
        pos_lnum = lnum;
        pos_bol = bol;
        pos_cnum = cnum;
    }

    /// <summary>Line number (1 for the first line).</summary>
    public int pos_lnum { get; }

    /// <summary>Absolute offset of the start of the line.</summary>
    public int pos_bol { get; }

    /// <summary>Absolute character offset.</summary>
    public int pos_cnum { get; }

    public int Column => pos_cnum - pos_bol;

    /// <summary>The same offset taken as the start of the next line (a line break has just been read).</summary>
    public Position NextLine => new Position(pos_lnum + 1, pos_cnum, pos_cnum);

    public Position ShiftColumnBy(int by) => new Position(pos_lnum, pos_bol, pos_cnum + by);

    public static Position FirstLine => new Position(1, 0, 0);

    public bool Equals(Position other) => pos_lnum == other.pos_lnum && pos_bol == other.pos_bol && pos_cnum == other.pos_cnum;

    public override bool Equals(object obj) => obj is Position p && Equals(p);

    public override int GetHashCode() => HashCode.Combine(pos_lnum, pos_bol, pos_cnum);

    public override string ToString() => $"({pos_lnum},{Column}@{pos_cnum})";
}

/// <summary>Input buffer of a lexer: the whole text, the current lexeme and its start/end positions.</summary>
public sealed class LexBuffer<T>
{
    private readonly T[] buffer;
    private int lexemeStart;
    private int lexemeLength;

    public LexBuffer(T[] buffer)
    {
        this.buffer = buffer;
        StartPos = Position.FirstLine;
        EndPos = Position.FirstLine;
    }

    public static LexBuffer<char> FromString(string s) => new LexBuffer<char>(s.ToCharArray());

    public static string LexemeString(LexBuffer<char> lexbuf) => new string(lexbuf.buffer, lexbuf.lexemeStart, lexbuf.lexemeLength);

    public Position StartPos { get; set; }

    public Position EndPos { get; set; }

    /// <summary>Set once the lexer has matched the end of input; the parser then feeds its end-of-input terminal.</summary>
    public bool IsPastEndOfStream { get; set; }

    public IDictionary<string, object> BufferLocalStore { get; } = new Dictionary<string, object>();

    public T[] Lexeme => buffer.AsSpan(lexemeStart, lexemeLength).ToArray();

    public int LexemeLength => lexemeLength;

    public T LexemeChar(int index) => buffer[lexemeStart + index];

    internal T[] Buffer => buffer;

    /// <summary>Index where the next lexeme starts.</summary>
    internal int ScanPosition => lexemeStart + lexemeLength;

    internal void SetLexeme(int start, int length)
    {
        lexemeStart = start;
        lexemeLength = length;
    }
}

/// <summary>
/// Lexer DFA over UTF-16 chars. Row layout (see LexGenerator): 128 ASCII targets, the end-of-input target, then for
/// each interval of the non-ASCII chars: low, high and one target per UnicodeCategory (30). 0xFFFF = no move/action.
/// actions[state] is the clause number accepted in that state.
/// </summary>
public sealed class UnicodeTables
{
    internal const int EofColumn = 128;
    internal const int IntervalsStart = 129;
    internal const int Categories = 30;
    internal const int IntervalWidth = 2 + Categories;
    internal const ushort None = 0xFFFF;

    private readonly ushort[][] trans;
    private readonly ushort[] actions;

    public UnicodeTables(ushort[][] trans, ushort[] actions)
    {
        this.trans = trans;
        this.actions = actions;
    }

    public static UnicodeTables Create(ushort[][] trans, ushort[] actions) => new UnicodeTables(trans, actions);

    private static int Next(ushort[] row, char c)
    {
        if (c < 128)
            return row[c];
        for (int i = IntervalsStart; i + IntervalWidth <= row.Length; i += IntervalWidth)
            if (c >= row[i] && c <= row[i + 1])
                return row[i + 2 + (int)CharUnicodeInfo.GetUnicodeCategory(c)];
        return None;
    }

    /// <summary>Longest match from the buffer's scan position; ties go to the earliest clause. Returns the clause number.</summary>
    public int Interpret(int initialState, LexBuffer<char> lexbuf)
    {
        lexbuf.StartPos = lexbuf.EndPos;
        char[] text = lexbuf.Buffer;
        int start = lexbuf.ScanPosition, pos = start, state = initialState;
        int action = actions[state] == None ? -1 : actions[state], end = start;
        bool eofTaken = false, acceptedEof = false;
        while (!eofTaken)
        {
            int next;
            if (pos < text.Length)
                next = Next(trans[state], text[pos]);
            else
            {
                next = trans[state][EofColumn];
                eofTaken = true;
            }
            if (next == None)
                break;
            state = next;
            if (!eofTaken)
                pos++;
            if (actions[state] != None)
            {
                action = actions[state];
                end = pos;
                acceptedEof = eofTaken;
            }
        }
        if (action < 0)
        {
            lexbuf.SetLexeme(start, Math.Min(1, text.Length - start));
            lexbuf.EndPos = lexbuf.StartPos.ShiftColumnBy(lexbuf.LexemeLength);
            throw new Exception("unrecognized input");
        }
        lexbuf.SetLexeme(start, end - start);
        lexbuf.EndPos = lexbuf.StartPos.ShiftColumnBy(end - start);
        if (acceptedEof)
            lexbuf.IsPastEndOfStream = true;
        return action;
    }
}
