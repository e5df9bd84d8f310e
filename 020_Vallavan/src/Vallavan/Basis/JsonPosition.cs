/*
 * Describes a span of a UTF-8 JSON buffer as a start index and a length, with F#-record-style
 * structural equality, hashing and ordering. A span is built from a Utf8JsonReader's current
 * token, can be widened by one position on each side, and can be merged with another. Merging
 * optional spans keeps the present one when the other is missing. Equality and ordering look at
 * the start first, then the length.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Text.Json;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct JsonPosition
    : IEquatable<JsonPosition>, IStructuralEquatable, IComparable<JsonPosition>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Offset of the span's first position; for string and property-name tokens built by Current
    /// this is just past the opening quote.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int startIndex;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int length;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int StartIndex => this.startIndex;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public int Length => this.length;

    public JsonPosition(
        int startIndex,
        int length)
    {
        this.startIndex = startIndex;
        this.length = length;
    }

    public override string ToString()
    {
        // Formats with the F# %+A printer, giving record-style text that names both fields.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<JsonPosition, string>>(
            new PrintfFormat<FSharpFunc<JsonPosition, string>, Unit, string, string, JsonPosition>("%+A")).Invoke(this);
    }

    public int CompareTo(JsonPosition obj)
    {
        int num;
        int num2 = this.startIndex;
        int num3 = obj.startIndex;
        // Builds -1, 0 or 1 from two comparisons rather than subtracting, so starts far apart
        // cannot overflow the result.
        num = ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
        if (num < 0) { return num; }
        if (num > 0) { return num; }

        // Starts are equal here, so the shorter span orders first: (4,2) precedes (4,5).
        num2 = this.length;
        num3 = obj.length;
        return ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
    }

    public int CompareTo(object obj)
    {
        // A null or non-JsonPosition argument throws on the unboxing cast.
        return this.CompareTo((JsonPosition)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        // The comparer is not consulted; both fields are plain ints, so the result matches
        // CompareTo(JsonPosition).
        JsonPosition jsonPosition = (JsonPosition)obj;
        int num;
        int num2 = this.startIndex;
        int num3 = jsonPosition.startIndex;
        num = ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
        if (num < 0) { return num; }
        if (num > 0) { return num; }

        num2 = this.length;
        num3 = jsonPosition.length;
        return ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Folds in length first, then startIndex, each time adding the prior hash shifted left 6
        // and right 2; since num starts at 0, the first step is just the constant plus length.
        num = -1640531527 + (this.length + ((num << 6) + (num >> 2)));
        num = -1640531527 + (this.startIndex + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode()
    {
        return this.GetHashCode(
            LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(JsonPosition obj, IEqualityComparer comp)
    {
        // The comparer is ignored; equality is a field-by-field check of the two ints.
        return (this.startIndex == obj.startIndex) && (this.length == obj.length);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is JsonPosition jsonPosition)
        {
            return this.Equals(jsonPosition, comp);
        }
        else { return false; }
    }

    /// <summary>
    /// Creates a new position that extends the span by one position on each end:
    /// the start index becomes one position further back, and the length becomes two
    /// positions longer.
    /// </summary>
    public JsonPosition Expand =>
        new JsonPosition(startIndex - 1, length + 2);

    /// <summary>
    /// Creates a position for the reader's current token. For property names and strings
    /// the start index skips the opening quotation mark; the length is that of the
    /// token's value.
    /// </summary>
    public static JsonPosition Current(ref Utf8JsonReader reader)
    {
        // Example: a string token "ab" whose opening quote is at byte 10 gives (11, 2), and Expand
        // on that yields (10, 4), covering both quotes.
        int startIndex;
        switch (reader.TokenType)
        {
            case JsonTokenType.PropertyName:
            case JsonTokenType.String:
                startIndex = (int)reader.TokenStartIndex + 1;
                break;
            default:
                startIndex = (int)reader.TokenStartIndex;
                break;
        }
        // For strings and property names ValueSpan holds the raw bytes between the quotes, so the
        // length excludes both quotation marks.
        return new JsonPosition(startIndex, reader.ValueSpan.Length);
    }

    /// <summary>
    /// Combines two possible positions into a single one.
    /// </summary>
    /// <returns>
    /// ValueSome of the union of the two positions, if either is provided;
    /// otherwise <see cref="FSharpValueOption{T}.ValueNone"/> if neither position is provided
    /// </returns>
    public static FSharpValueOption<JsonPosition> Combine(
        FSharpValueOption<JsonPosition> xOpt,
        FSharpValueOption<JsonPosition> yOpt)
    {
        // With x missing, the result is y unchanged, or ValueNone when both are missing.
        if (xOpt.IsNone)
        {
            return !yOpt.IsNone ? FSharpValueOption<JsonPosition>.NewValueSome(yOpt.Item) :
                FSharpValueOption<JsonPosition>.ValueNone;
        }
        if (yOpt.IsNone)
        {
            return FSharpValueOption<JsonPosition>.NewValueSome(xOpt.Item);
        }
        // With both present, the non-optional overload computes the union; argument order matters
        // only when the starts tie.
        var initCombinedPosSpan = yOpt.Item;
        var combinedPosSpanAcc = xOpt.Item;
        return FSharpValueOption<JsonPosition>.NewValueSome(Combine(combinedPosSpanAcc, initCombinedPosSpan));
    }

    /// <summary>
    /// Combines two positions into a single one.
    /// </summary>
    public static JsonPosition Combine(JsonPosition x, JsonPosition y)
    {
        var posX = default(JsonPosition);
        var posY = default(JsonPosition);
        // Orders the two spans so posX starts first; on a tie x becomes posX and the length comes
        // from y.
        if (x.StartIndex <= y.StartIndex)
        {
            posX = x;
            posY = y;
        }
        else
        {
            posX = y;
            posY = x;
        }
        // The result runs from posX's start to posY's end: (2,3) and (10,4) give (2, 10-2+4) =
        // (2,12), covering positions 2 through 13.
        return new JsonPosition(posX.StartIndex,
            posY.StartIndex - posX.StartIndex + posY.Length);
    }

    public bool Equals(JsonPosition obj)
    {
        // Compares through the public properties and gives the same result as Equals(JsonPosition,
        // IEqualityComparer).
        if (this.StartIndex == obj.StartIndex)
        {
            return this.Length == obj.Length;
        }
        else { return false; }
    }

    public override bool Equals(object obj)
    {
        return (obj is JsonPosition value) && this.Equals(value);
    }
}
