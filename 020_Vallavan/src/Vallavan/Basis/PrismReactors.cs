using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Reactors: what the program does at each PrismEvent operation (used by tests to inject delays
/// and faults).
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class PrismReactors
{
    /// <summary>
    /// A reactor that runs the same reactive for every operation.
    /// </summary>
    public static FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> CreateConsistent(FSharpAsync<Unit> reactive) =>
        FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>>.FromConverter(_ => reactive);

    /// <summary>A reactor that does nothing.</summary>
    public static FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> Noop { get; } = CreateConsistent(PrismReactives.Noop);
}
