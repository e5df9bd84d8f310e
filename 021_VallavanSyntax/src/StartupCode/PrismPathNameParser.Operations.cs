/*
 * Holds a case-insensitive lookup from each step kind's URI name to its PrismPathStepKind, built
 * once by the static constructor. It also holds the rule AddStep applies when appending a step to
 * a path's step list.
 */
#pragma warning disable IDE1006 // Naming Styles
using global::System;
using global::System.Collections.Frozen;
using global::System.Collections.Generic;
using global::Microsoft.FSharp.Core;
using global::Vallavan.Syntax;
using global::Vallavan.Syntax.AlPrismPath;

namespace Vallavan.Syntax.StartupCode {
    internal static class PrismPathStepRules {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Collections.Frozen.FrozenDictionary<string, Vallavan.Syntax.AlPrismPath.PrismPathStepKind> StepKindsByName;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int Revision;

        static PrismPathStepRules()
        {
            // Distinct removes duplicate enum values before keying. Keys are compared with
            // OrdinalIgnoreCase, so names differing only in case count as one key.
            StepKindsByName = FrozenDictionary.ToFrozenDictionary(
                global::System.Linq.Enumerable.Distinct(global::System.Enum.GetValues<Vallavan.Syntax.AlPrismPath.PrismPathStepKind>()),
                k => PrismPathStepKindTypeExtensions.ToUriName(k), StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Changes the caller's list in place before appending step.
        /// </summary>
        internal static void AddStep(global::Vallavan.Syntax.ObjectType objectType, List<global::Vallavan.Syntax.AlPrismPath.PrismPathStep> steps, global::Vallavan.Syntax.AlPrismPath.PrismPathStep step)
        {
            FSharpValueOption<bool> requirement = PrismPathStepKindTypeExtensions.TryGetObjectTypeRequirement(step.kind, objectType);
            // When the new step's kind reports an object-type requirement of true for objectType
            // and the list is not empty, earlier steps are dropped. For example, with [S0, S1,
            // S2]: if S0's kind has an object type, the result is [S0, step], otherwise [step].
            // With no requirement, a false requirement or an empty list, step is simply appended.
            if (requirement.IsSome && requirement.Item && steps.Count > 0)
            {
                Vallavan.Syntax.AlPrismPath.PrismPathStep prismPathStep = steps[0];
                FSharpValueOption<global::Vallavan.Syntax.ObjectType> firstObjectType = PrismPathStepKindTypeExtensions.TryGetObjectType(prismPathStep.kind);
                if (firstObjectType.IsSome)
                {
                    // With a single step, this removes zero items and keeps it.
                    steps.RemoveRange(1, steps.Count - 1);
                }
                else
                {
                    steps.Clear();
                }
            }
            steps.Add(step);
        }
    }
}
