using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

[Serializable]
public readonly struct QueryElements
{
    internal readonly (QueryElement, ImmutableArray<Position>) item;

    private QueryElements((QueryElement, ImmutableArray<Position>) item)
    {
        this.item = item;
    }

    public static QueryElements NewQueryElements((QueryElement, ImmutableArray<Position>) item) =>
        new QueryElements(item);

    public (QueryElement, ImmutableArray<Position>) Item =>
        item;

    public int Tag =>
        0;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<QueryElements, string>, Unit, string, string, QueryElements>("%+A"))
        .Invoke(this);
}
