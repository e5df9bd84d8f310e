using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Random events: each pattern gives Some with the given probability (0 never, 1 always).
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class StatisticalActivePatterns
{
    public static FSharpOption<Unit> ProbabilisticEvent(double probability) =>
        Random.Shared.NextDouble() < probability ? FSharpOption<Unit>.Some(null) : FSharpOption<Unit>.None;

    public static FSharpOption<Unit> WithProbability(double probability) => ProbabilisticEvent(probability);
}
