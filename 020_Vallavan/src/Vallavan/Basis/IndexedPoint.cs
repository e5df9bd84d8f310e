using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// A point with its number, as listed in the execution-point help table.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class IndexedPoint<TIndex, TPoint> : IEquatable<IndexedPoint<TIndex, TPoint>>
{
    internal readonly TIndex index;
    internal readonly TPoint point;

    public IndexedPoint(TIndex index, TPoint point)
    {
        this.index = index;
        this.point = point;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TIndex Index => index;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public TPoint Point => point;

    public bool Equals(IndexedPoint<TIndex, TPoint> other) =>
        other is not null && EqualityComparer<TIndex>.Default.Equals(index, other.index) && EqualityComparer<TPoint>.Default.Equals(point, other.point);

    public override bool Equals(object obj) => obj is IndexedPoint<TIndex, TPoint> other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(index, point);

    public override string ToString() => $"{index} {point}";
}
