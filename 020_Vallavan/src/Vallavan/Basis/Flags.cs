/*
 * Provides two flag holders. Flags64<T> is an immutable value over a 64-bit vector; each T becomes
 * a bit position by unboxing it as an int, and Add and Remove return new values. Flags<T> holds a
 * mutable enum state for a [Flags] enum and routes every change through Switch, which passes its
 * gate and a FlagsUpdater to DefaultValueOperators.newLock. TypeFlags<T> exposes one shared
 * Flags<T> per enum type through static members.
 */
using System;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using Helpers;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Defines a struct that is backed by a 64-bit vector and is trivially serializable.
/// It allows for on/off indexing into the struct.
/// </summary>
[Serializable]
[Struct]
[NoEquality]
[NoComparison]
[RequireQualifiedAccess]
public readonly struct Flags64<T> : IEquatable<Flags64<T>>
{
  internal readonly BitVector64 value;

  internal Flags64(BitVector64 value)
  {
    this.value = value;
  }

  public static int Capacity => 64;

  public static Flags64<T> Empty => new Flags64<T>(new BitVector64(0L));

  internal Flags64<T> New(BitVector64 v) => new Flags64<T>(v);

  public BitVector64 Value => this.value;

  public int Length => 64;

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public bool Item(T flag)
  {
    // Unboxing needs the boxed flag to be an int or an int-backed enum; other types throw
    // InvalidCastException.
    int bit = (int)(object)flag!;
    return (this.value.value & (1L << bit)) != 0L;
  }

  public ImmutableArray<T> Items
  {
    get
    {
      // Checks bits 0–63 in ascending order and casts each set position back to T, so a vector of
      // 0b101 yields the items for 0 and 2.
      ImmutableArray<T>.Builder builder = ImmutableArray.CreateBuilder<T>(64);

      for (int bit = 0; bit < 64; bit++)
      {
        if ((this.value.value & (1L << bit)) != 0L)
        {
          builder.Add((T)(object)bit);
        }
      }

      return BlockBuilder.moveOrCopyToImmutable<T>(builder);
    }
  }

  public int Count
  {
    get
    {
      int count = 0;

      // Counts set bits one at a time; the 0b101 example gives 2.
      for (int bit = 0; bit < 64; bit++)
      {
        if ((this.value.value & (1L << bit)) != 0L)
        {
          count += 1;
        }
      }

      return count;
    }
  }

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public Flags64<T> Add(T flag)
  {
    int bit = (int)(object)flag!;
    return new Flags64<T>(new BitVector64((1L << bit) | this.value.value));
  }

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public Flags64<T> Remove(T flag)
  {
    int bit = (int)(object)flag!;
    // Clears only the flag's bit by ANDing with the inverted single-bit mask.
    return new Flags64<T>(new BitVector64(~(1L << bit) & this.value.value));
  }

  public override int GetHashCode() => this.value.value.GetHashCode();

  public override bool Equals(object? y) => (y is Flags64<T> other) && this.value.Equals(other.value);

  bool IEquatable<Flags64<T>>.Equals(Flags64<T> y) => this.value.Equals(y.value);
}

/// <summary>
/// Defines an instance capable of storing "on" and "off" mutations
/// </summary>
[Serializable]
[Sealed]
public sealed partial class Flags<T> where T : Enum
{
  internal System.Threading.Lock gate;
  internal T state;

  /// <summary>
  /// Runs once per enum type before first use. For a T without [Flags] it throws, so every later
  /// use of Flags&lt;T&gt; for that T fails with TypeInitializationException.
  /// </summary>
  static Flags()
  {
    if (typeof(T).IsDefined(typeof(FlagsAttribute), false))
    {
      return;
    }

    throw new InvalidOperationException(message: "The enum type must be decorated with the [Flags] attribute.");
  }

  public T State { get => this.state; }

  /// <summary>
  /// True when any of the given bits is set, not all of them: with state A|B, asking for B|C gives
  /// true.
  /// </summary>
  public bool Item(T flags) => (Convert.ToUInt64(value: this.state) & Convert.ToUInt64(value: flags)) != 0ul;

  /// <summary>
  /// Passes the gate and a FlagsUpdater holding this, the flags and the on/off choice to
  /// DefaultValueOperators.newLock.
  /// </summary>
  public void Switch(T flags, bool on) => DefaultValueOperators.newLock<Unit>(this.gate, new FlagsUpdates.FlagsUpdater<T>(this, flags, on));

  public void On(T flags) => this.Switch(flags, on: true);

  public void Off(T flags) => this.Switch(flags, on: false);
}

[Serializable]
[Sealed]
public sealed class TypeFlags<T> where T : Enum
{
  /// <summary>
  /// One instance per closed type T, shared by all callers of the static members.
  /// </summary>
  internal static Flags<T> state = new ();

  public static T State => TypeFlags<T>.state.state;

  public static bool IsEnabled(T flags) => TypeFlags<T>.state.Item(flags);

  public static void Switch(T flags, bool on) => TypeFlags<T>.state.Switch(flags, on);

  public static void On(T flags) => TypeFlags<T>.state.Switch(flags, on: true);

  public static void Off(T flags) => TypeFlags<T>.state.Switch(flags, on: false);
}
