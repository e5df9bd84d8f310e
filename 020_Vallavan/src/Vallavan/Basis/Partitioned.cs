using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// The two sides of a partition, each in the order of the input.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Partitioned<TMatch, TMismatch>
{
    public Partitioned(FSharpList<TMatch> matches, FSharpList<TMismatch> mismatches)
    {
        Matches = matches;
        Mismatches = mismatches;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpList<TMatch> Matches { get; }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpList<TMismatch> Mismatches { get; }
}
