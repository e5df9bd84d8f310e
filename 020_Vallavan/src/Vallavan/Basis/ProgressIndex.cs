using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// How far a piece of work has come: an index and, when known, the total it runs to.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct ProgressIndex : IEquatable<ProgressIndex>, IStructuralEquatable, IComparable<ProgressIndex>, IComparable, IStructuralComparable
{
    internal readonly uint index;
    internal readonly FSharpValueOption<uint> total;

    public ProgressIndex(uint index, FSharpValueOption<uint> total)
    {
        this.index = index;
        this.total = total;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public uint Index => index;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<uint> Total => total;

    public uint TotalOrZero => total.IsValueSome ? total.Item : 0u;

    /// <summary>True when a total is known and the index has reached it.</summary>
    public bool HasCompleted => total.IsValueSome && index >= total.Item;

    /// <summary>Percentage done, from 0 to 100; 0 while the total is unknown or zero.</summary>
    public double Percentage =>
        total.IsValueSome && total.Item > 0u ? Math.Min(100.0, 100.0 * index / total.Item) : 0.0;

    /// <summary>The percentage for logs, as "42%", or "?%" while the total is unknown.</summary>
    public string PercentageString =>
        total.IsValueSome ? ((int)Percentage).ToString(System.Globalization.CultureInfo.InvariantCulture) + "%" : "?%";

    /// <summary>The same progress moved on to its total (unchanged while the total is unknown).</summary>
    public ProgressIndex Completed => total.IsValueSome ? new ProgressIndex(total.Item, total) : this;

    /// <summary>The next index, with the same total.</summary>
    public ProgressIndex Increment => new ProgressIndex(index + 1u, total);

    public ProgressIndex IncrementBy(uint count) => new ProgressIndex(index + count, total);

    /// <summary>Adds to the known total, or sets it when it is unknown.</summary>
    public ProgressIndex AddOrSetTotal(uint count) =>
        new ProgressIndex(index, FSharpValueOption<uint>.NewValueSome(total.IsValueSome ? total.Item + count : count));

    /// <summary>Sums the indexes; the total is known only when both totals are known.</summary>
    public ProgressIndex Add(ProgressIndex other) =>
        new ProgressIndex(
            index + other.index,
            total.IsValueSome && other.total.IsValueSome
                ? FSharpValueOption<uint>.NewValueSome(total.Item + other.total.Item)
                : FSharpValueOption<uint>.ValueNone);

    public static ProgressIndex operator +(ProgressIndex a, ProgressIndex b) => a.Add(b);

    public static ProgressIndex Combine(ProgressIndex a, ProgressIndex b) => a.Add(b);

    /// <summary>The sum of all items; 0 of 0 for none.</summary>
    public static ProgressIndex Sum(IEnumerable<ProgressIndex> items)
    {
        var sum = ZeroOfZero;
        foreach (var item in items)
            sum = sum.Add(item);
        return sum;
    }

    public static ProgressIndex New(uint index, FSharpOption<uint> total) =>
        new ProgressIndex(index, total == null ? FSharpValueOption<uint>.ValueNone : FSharpValueOption<uint>.NewValueSome(total.Value));

    public static ProgressIndex NewIndex(uint index, uint total) =>
        new ProgressIndex(index, FSharpValueOption<uint>.NewValueSome(total));

    /// <summary>A count of work done with no known total.</summary>
    public static ProgressIndex NewCount(uint count) =>
        new ProgressIndex(count, FSharpValueOption<uint>.ValueNone);

    public static ProgressIndex Indeterminate() => ZeroOfUnknown;

    public static ProgressIndex ZeroOfZero => new ProgressIndex(0u, FSharpValueOption<uint>.NewValueSome(0u));

    public static ProgressIndex ZeroOfUnknown => new ProgressIndex(0u, FSharpValueOption<uint>.ValueNone);

    public bool Equals(ProgressIndex other) =>
        index == other.index && total.IsValueSome == other.total.IsValueSome && (!total.IsValueSome || total.Item == other.total.Item);

    public override bool Equals(object obj) => obj is ProgressIndex other && Equals(other);

    public bool Equals(object obj, IEqualityComparer comp) => Equals(obj);

    public override int GetHashCode() => HashCode.Combine(index, total.IsValueSome, total.IsValueSome ? total.Item : 0u);

    public int GetHashCode(IEqualityComparer comp) => GetHashCode();

    /// <summary>Orders by index, then an unknown total before a known one, then by total.</summary>
    public int CompareTo(ProgressIndex other)
    {
        int c = index.CompareTo(other.index);
        if (c != 0)
            return c;
        c = total.IsValueSome.CompareTo(other.total.IsValueSome);
        if (c != 0 || !total.IsValueSome)
            return c;
        return total.Item.CompareTo(other.total.Item);
    }

    public int CompareTo(object obj) => CompareTo((ProgressIndex)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((ProgressIndex)obj);

    public static bool operator ==(ProgressIndex a, ProgressIndex b) => a.Equals(b);

    public static bool operator !=(ProgressIndex a, ProgressIndex b) => !a.Equals(b);

    /// <summary>"3 of 10", or "3" while the total is unknown.</summary>
    public override string ToString() => total.IsValueSome ? $"{index} of {total.Item}" : index.ToString();
}
