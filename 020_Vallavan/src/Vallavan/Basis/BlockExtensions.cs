/*
 * Copies a params array into an ImmutableArray through a builder presized to the array length, so
 * MoveToImmutable can hand over its buffer without a second copy.
 */
using System.Collections.Immutable;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis
{
    [global::Microsoft.FSharp.Core.AutoOpen]
    [global::Microsoft.FSharp.Core.CompilationMapping((global::Microsoft.FSharp.Core.SourceConstructFlags)7)]
    public static class BlockExtensions
    {
        public static ImmutableArray<T> ToImmutableItems<T>(params T[] items)
        {
            ImmutableArray<T>.Builder builder = ImmutableArray.CreateBuilder<T>(items.Length);
            builder.AddRange(items);
            // MoveToImmutable throws unless Capacity equals Count, so the capacity is pinned to
            // the count first.
            builder.Capacity = builder.Count;
            return builder.MoveToImmutable();
        }
    }
}
