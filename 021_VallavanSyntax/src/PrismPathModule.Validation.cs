using Microsoft.FSharp.Collections;

namespace Vallavan.Syntax;

public static partial class PrismPathModule
{
    /// <summary>A path has 1 to MaxStepCount steps.</summary>
    public static void validateStepCount(FSharpList<PrismPathStep> steps)
    {
        var n = steps.Length;
        if (n < 1 || n > MaxStepCount)
            throw new PrismPathValidationException($"A path has 1 to {MaxStepCount} steps, got {n}");
    }

    /// <summary>No two neighbouring steps of one kind, except kinds that nest.</summary>
    public static void validateNoAdjacentKind(FSharpList<PrismPathStep> steps) => checkNoAdjacentKinds(null, steps);
}
