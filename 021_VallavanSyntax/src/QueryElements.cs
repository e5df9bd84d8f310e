/*
 * A single-case union, stored as a readonly struct, that pairs a QueryElement with an immutable
 * array of Position values. It is built only through NewQueryElements, and its Tag is always 0.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct QueryElements
{
    /// <summary>
    /// In default(QueryElements) this holds a default ImmutableArray whose IsDefault is true, and
    /// reading its Length or enumerating it throws.
    /// </summary>
    internal readonly (QueryElement, ImmutableArray<Position>) item;

    private QueryElements((QueryElement, ImmutableArray<Position>) item)
    {
        this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static QueryElements NewQueryElements((QueryElement, ImmutableArray<Position>) item) =>
        new QueryElements(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public (QueryElement, ImmutableArray<Position>) Item =>
        item;

    public int Tag =>
        0;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<QueryElements, string>, Unit, string, string, QueryElements>("%+A"))
        .Invoke(this);
}
