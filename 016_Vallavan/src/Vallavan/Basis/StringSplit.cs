/*
 * Splits a character span on one separator character without allocating, yielding each piece with
 * its 1-based position. foreach copies the enumerator through GetEnumerator and calls MoveNext,
 * which shrinks the remaining span each time. Empty input yields no entries.
 */
using System;
using System.Runtime.CompilerServices;

namespace Vallavan.Basis;

/// <summary>
/// Pairs one piece with its 1-based position; the implicit conversion lets callers use it directly
/// as a span.
/// </summary>
public readonly ref struct StringSplitEntry(ReadOnlySpan<char> span, int index)
{
    public ReadOnlySpan<char> Span { get; } = span;
    public int Index { get; } = index;
    
    public void Deconstruct(out ReadOnlySpan<char> span, out int index)
    {
        span = Span;
        index = Index;
    }

    public static implicit operator ReadOnlySpan<char>(StringSplitEntry entry) => entry.Span;
}

public ref struct StringSplitEnumerator
{
    private ReadOnlySpan<char> _str;
    /// <summary>
    /// Set when the separator was the final character, so one trailing empty piece is still owed.
    /// </summary>
    private bool _last;
    private readonly char _sep;
    /// <summary>
    /// Entries produced so far; SetNext increments before building Current, so the first entry is
    /// 1.
    /// </summary>
    private int _index;

    public StringSplitEnumerator(ReadOnlySpan<char> str, char sep)
    {
        _last = false;
        _index = 0;
        _str = str;
        _sep = sep;
    }

    public StringSplitEnumerator GetEnumerator() => this;

    public bool MoveNext()
    {
        var str = _str;
        if (str.Length is 0)
        {
            if (_last)
            {
                _last = false;
                SetNext(ReadOnlySpan<char>.Empty);
                return true;
            }
            else
            {
                return false;
            }
        }
        
        var idx = str.IndexOf(_sep);
        if (idx is -1)
        {
            _str = ReadOnlySpan<char>.Empty;
            SetNext(str);

            return true;
        }
        else if (idx < str.Length - 1 && str[idx] == _sep)
        {
            SetNext(str[..idx]);
            _str = str[(idx + 1)..];

            return true;
        }

        // The separator is the last character. For "a,b," this yields "b" as entry 2 and leaves
        // nothing, and the next call yields "" as entry 3.
        SetNext(str[..idx]);
        _str = str[(idx + 1)..];
        _last = true;

        return true;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    void SetNext(ReadOnlySpan<char> data)
    {
        _index += 1;
        Current = new StringSplitEntry(data, _index);
    }

    public StringSplitEntry Current { readonly get; private set; }
}
