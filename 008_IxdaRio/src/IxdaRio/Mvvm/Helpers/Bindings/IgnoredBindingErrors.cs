/*
 * Supplies the shared filter, which accepts a binding message only if it contains none of the
 * ignored substrings, matched ordinally.
 */
namespace IxdaRio.Mvvm.Helpers.Bindings;

using System;
using System.Buffers;
using static System.StringComparison;

public static class IgnoredBindingErrors
{
    public static Predicate<string> Filter { get; } = IsAccepted;

    private static bool IsAccepted(string failure) => !failure.AsSpan().ContainsAny(ignored);

    private static readonly SearchValues<string> ignored = SearchValues.Create([], Ordinal);
}
