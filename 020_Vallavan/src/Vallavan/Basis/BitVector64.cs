namespace Vallavan.Basis;

using System;
using System.Buffers;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

/// <summary>
/// .NET's `BitVector64` aka `long` but with 64 octothorpes in an extremely convenient typesafe API.
/// </summary>
[Serializable]
public readonly struct BitVector64 : IEquatable<BitVector64>
{
    internal readonly long value;

    public BitVector64(long value)
    {
        this.value = value;
    }

    /// BitVector64.Empty
    /// <summary>
    /// Seriously, much easier than writing out `new Bitvector64(0L);`.
    /// </summary>
    public static BitVector64 Empty => new BitVector64(0L);

    /// Number of bits
    public static int Length => 64;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void BoundsCheck(int position)
    {
        // Valid positions are 0 to 63, one per bit of the long.
        if (position < 0 || position > 63) throw new ArgumentOutOfRangeException();
    }

    /// <summary>
    /// The underlying value.
    /// </summary>
    public long Value => value;

    /// <summary>
    /// x.[p]
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Item(int position) => !((value & 1L << position) == 0L);

    /// <summary>
    /// x.[p] &lt;- newValue
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public BitVector64 Set(int position, bool newValue)
    {
        if (newValue)
            return On(position);
        else
            return Off(position);
    }

    /// <summary>
    /// x.[p] &lt;- not x.[p]
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public BitVector64 Toggle(int position)
    {
        // Passes true exactly when the bit is currently 0, so the bit is inverted.
        return Set(position, (value & 1L << position) == 0L);
    }

    /// <summary>
    /// Randomly flips or keeps the bit at position.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public BitVector64 CosmicRay(int position)
    {
        // Next(0, 2) yields 0 or 1, so r is true with even odds.
        bool r = Random.Shared.Next(0, 2) == 0;
        // Equal to the current bit XOR r: r true flips the bit, r false keeps it, so each outcome
        // has even odds.
        bool x = !(((value & 1L << position) != 0L) == r);
        return Set(position, x);
    }

    /// <summary>
    /// Set bit at position to 1
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public BitVector64 On(int position) => new BitVector64(1L << position | value);

    /// <summary>
    /// Set bit at position to 0
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public BitVector64 Off(int position) => new BitVector64(~(1L << position) & value);

    /// <summary>
    /// str(x)
    /// </summary>
    public string ToString([OptionalArgument] FSharpOption<bool> leftToRight)
    {
        char[] arr = ArrayPool<char>.Shared.Rent(64);
        try
        {
            if (leftToRight != null && leftToRight.Value)
            {
                // Bit 0 comes first, so 5L prints as "101" followed by 61 zeros.
                for (int i = 0; i < 64; i++)
                    arr[i] = (value & 1L << i) != 0L ? '1' : '0';
            }
            else
            {
                for (int i = 0; i < 64; i++)
                {
                    // Fills from bit 63 down to bit 0, so the most significant bit comes first.
                    int j = 64 - i - 1;
                    arr[i] = (value & 1L << j) != 0L ? '1' : '0';
                }
            }
            return new string(arr);
        }
        finally
        {
            // Runs even if building the string throws, so the rented buffer always goes back to
            // the pool.
            ArrayPool<char>.Shared.Return(arr);
        }
    }

    /// <summary>
    /// str(x)
    /// Defaults to an order of the bit string that is expected by humans and not by a computer.
    /// </summary>
    public override string ToString()
    {
        return ToString(FSharpOption<bool>.Some(true));
    }

    /// <summary>
    /// hash(x)
    /// </summary>
    public override int GetHashCode()
    {
        // Equal values give equal hashes, which matches Equals comparing only value.
        return value.GetHashCode();
    }

    /// <summary>
    /// x == y
    /// </summary>
    public override bool Equals(object y)
    {
        // Any object that is not a boxed BitVector64, null included, is unequal.
        if (y is BitVector64 other)
            return value == other.value;
        return false;
    }

    bool IEquatable<BitVector64>.Equals(BitVector64 y)
    {
        return value == y.value;
    }
}
