/*
 * Gives F#-style Array module functions for ImmutableArray. Each function treats a default
 * (uninitialised) array the same as an empty one by testing IsDefaultOrEmpty before it enumerates.
 * Optional results use null for None.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Functions over ImmutableArray (a "block"), in the manner of the F# Array module.
/// </summary>
[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
public static class Block
{
    public static ImmutableArray<T> empty<T>() => ImmutableArray<T>.Empty;

    /// <summary>Throws ArgumentException for an empty block.</summary>
    public static T head<T>(ImmutableArray<T> block) =>
        block.IsDefaultOrEmpty ? throw new ArgumentException("The input block was empty.", nameof(block)) : block[0];

    /// <summary>Throws ArgumentException for an empty block.</summary>
    public static T last<T>(ImmutableArray<T> block) =>
        block.IsDefaultOrEmpty ? throw new ArgumentException("The input block was empty.", nameof(block)) : block[block.Length - 1];

    /// <summary>
    /// Returns None for an empty or default block instead of throwing.
    /// </summary>
    public static FSharpOption<T> tryHead<T>(ImmutableArray<T> block) =>
        block.IsDefaultOrEmpty ? null : FSharpOption<T>.Some(block[0]);

    public static FSharpOption<T> tryLast<T>(ImmutableArray<T> block) =>
        block.IsDefaultOrEmpty ? null : FSharpOption<T>.Some(block[block.Length - 1]);

    [CompilationArgumentCounts(new[] { 1, 1 })]
    public static ImmutableArray<U> map<T, U>(FSharpFunc<T, U> mapping, ImmutableArray<T> block)
    {
        // A default ImmutableArray cannot be enumerated, so both default and empty input return an
        // empty result.
        if (block.IsDefaultOrEmpty)
            return ImmutableArray<U>.Empty;
        // The capacity is the exact final count. That count lets MoveToImmutable hand over the
        // buffer without a copy; it would throw if Count differed from Capacity.
        var builder = ImmutableArray.CreateBuilder<U>(block.Length);
        foreach (var item in block)
            builder.Add(mapping.Invoke(item));
        return builder.MoveToImmutable();
    }

    [CompilationArgumentCounts(new[] { 1, 1 })]
    public static void iter<T>(FSharpFunc<T, Unit> action, ImmutableArray<T> block)
    {
        if (block.IsDefaultOrEmpty)
            return;
        foreach (var item in block)
            action.Invoke(item);
    }

    /// <summary>
    /// Returns the first item in order that passes the predicate, and stops checking there.
    /// </summary>
    [CompilationArgumentCounts(new[] { 1, 1 })]
    public static FSharpOption<T> tryFind<T>(FSharpFunc<T, bool> predicate, ImmutableArray<T> block)
    {
        if (!block.IsDefaultOrEmpty)
            foreach (var item in block)
                if (predicate.Invoke(item))
                    return FSharpOption<T>.Some(item);
        return null;
    }

    /// <summary>
    /// An empty or default block gives true because there is nothing to fail the predicate.
    /// </summary>
    [CompilationArgumentCounts(new[] { 1, 1 })]
    public static bool forall<T>(FSharpFunc<T, bool> predicate, ImmutableArray<T> block)
    {
        if (!block.IsDefaultOrEmpty)
            foreach (var item in block)
                if (!predicate.Invoke(item))
                    return false;
        return true;
    }

    [CompilationArgumentCounts(new[] { 1, 1 })]
    public static ImmutableArray<U> choose<T, U>(FSharpFunc<T, FSharpOption<U>> chooser, ImmutableArray<T> block)
    {
        if (block.IsDefaultOrEmpty)
            return ImmutableArray<U>.Empty;
        // The number of chosen items is unknown in advance, so no capacity is set and ToImmutable
        // copies the result.
        var builder = ImmutableArray.CreateBuilder<U>();
        foreach (var item in block)
        {
            var chosen = chooser.Invoke(item);
            // A null option is None, and that item is dropped.
            if (chosen != null)
                builder.Add(chosen.Value);
        }
        return builder.ToImmutable();
    }
}
