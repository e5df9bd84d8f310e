/*
 * Defines a two-valued kind with shared Ref and Struct instances that compare by an integer tag.
 * Also provides helpers that build immutable position arrays by prepending, appending or pairing,
 * allocating exactly the final length before filling.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Unit = Microsoft.FSharp.Core.Unit;

#nullable enable

namespace Vallavan.Syntax;

using Basis;
using Vallavan.Syntax;

[DebuggerDisplay("{ToString()}")]
public sealed class DutKind : IEquatable<DutKind>, IComparable<DutKind>, IComparable
{
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   internal readonly int _tag;

   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   static readonly DutKind uniqueRef = new(0);

   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   static readonly DutKind uniqueStruct = new(1);

   /// <summary>
   /// Tag 0 means Ref and 1 means Struct. The two static instances are the only ones created here,
   /// so equality, ordering and hashing rely on the tag alone.
   /// </summary>
   internal DutKind(int tag)
   {
      _tag = tag;
   }

   public static DutKind Ref => uniqueRef;
   public bool IsRef => Tag == 0;
   public static DutKind Struct => uniqueStruct;
   public bool IsStruct => Tag == 1;
   public int Tag => _tag;

   public override string ToString() => IsRef ? "Ref" : "Struct";

   /// <summary>
   /// Orders by tag difference, so Ref sorts before Struct (0 - 1 = -1), and any instance sorts
   /// after null.
   /// </summary>
   public int CompareTo(DutKind? obj) =>
      obj is null ? 1 : _tag - obj._tag;
   public int CompareTo(object? obj) => CompareTo((DutKind?) obj);

   public override int GetHashCode() => _tag;

   public bool Equals(DutKind? obj) => obj is not null && _tag == obj._tag;
   public override bool Equals(object? obj) => obj is DutKind other && Equals(other);
}

public static class AlPositions
{
   public static ImmutableArray<Position> Of(Position a, ImmutableArray<Position> xs)
   {
      // Capacity is set to the final count because MoveToImmutable throws unless Count equals
      // Capacity at the moment it is called.
      var builder = ImmutableArray.CreateBuilder<Position>(1 + xs.Length);

      builder.Add(a);
      builder.AddRange(xs);

      return builder.MoveToImmutable();
   }

   public static ImmutableArray<Position> Of(ImmutableArray<Position> xs, Position a)
   {
      var builder = ImmutableArray.CreateBuilder<Position>(xs.Length + 1);

      builder.AddRange(xs);
      builder.Add(a);

      return builder.MoveToImmutable();
   }

   /// <summary>
   /// The two positions a and b, in that order.
   /// </summary>
   public static ImmutableArray<Position> Of(Position a, Position b) => ImmutableArray.Create(a, b);
}
