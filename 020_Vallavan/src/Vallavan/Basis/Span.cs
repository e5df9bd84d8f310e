/*
 * Converts a Span into an F# list or an ImmutableArray, or picks a random element from it. Each
 * method reads the span by index, and only anyOne fails on an empty span.
 */
using System;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;

namespace Vallavan.Basis
{
    public static class Span
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static T anyOne<T>(System.Span<T> span)
        {
            if (span.Length == 0) throw new ArgumentOutOfRangeException("Span is empty");

            return span[Random.Shared.Next(span.Length)];
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static FSharpList<T> toList<T>(System.Span<T> span)
        {
            if (span.Length == 0) return FSharpList<T>.Empty;

            var result = FSharpList<T>.Empty;

            // Consing from the last index to the first leaves the list in span order: for [a;b;c]
            // it builds c, then b::c, then a::b::c.
            for (int i = span.Length - 1; i >= 0; i--)
                result = FSharpList<T>.Cons(span[i], result);

            return result;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ImmutableArray<T> toBlock<T>(System.Span<T> span)
        {
            if (span.Length == 0) return ImmutableArray<T>.Empty;

            int length = span.Length;
            // The builder's capacity is exactly the span length, so the builder is full when it is
            // handed to moveOrCopyToImmutable.
            var result = ImmutableArray.CreateBuilder<T>(length);

            for (int i = 0; i < length; i++)
                result.Add(span[i]);

            return BlockBuilder.moveOrCopyToImmutable(result);
        }
    }
}
