using System.Collections.Immutable;

namespace Vallavan.Basis;

/// <summary>
/// Functions over <see cref="ImmutableArray{T}.Builder"/>.
/// </summary>
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static class BlockBuilder
{
    /// <summary>
    /// The builder's items as an immutable array: moved without a copy when the builder is full
    /// (the builder is then empty), else copied.
    /// </summary>
    public static ImmutableArray<T> moveOrCopyToImmutable<T>(ImmutableArray<T>.Builder builder) =>
        builder.Count == builder.Capacity ? builder.MoveToImmutable() : builder.ToImmutable();
}
