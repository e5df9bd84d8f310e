using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;

namespace Vallavan.Semantics
{
    public static partial class PrismPathResolution
    {
        // Entry name of the declaration carried by a step match.
        private static FSharpChoice<ValueTuple<string, int>, FSharpOption<int>> entryNameOfMatch(
            Tuple<StepMatch, DeclarationInObject> matched)
        {
            return rw(matched.Item2);
        }

        // Pairs a declaration with how its step chain matches the target
        // steps; declarations without a chain or without a match drop out.
        private static FSharpOption<Tuple<StepMatch, DeclarationInObject>> tryMatchDeclaration(
            WorkspaceSymbolIndex index,
            FSharpList<Tuple<PrismPathStepKind, string>> targetSteps,
            DeclarationInObject declaration)
        {
            // A missing chain drops the declaration before any matching is attempted.
            FSharpOption<FSharpList<Tuple<SemanticAnalysis.DeclarationReference, Tuple<PrismPathStepKind, string>>>> chain =
                tryDeclStepChain(declaration.Context, declaration.Declaration);
            if (chain == null)
            {
                return null;
            }
            StepMatch match = stepMatch(index, chain.Value, targetSteps);
            // Only NoMatch is filtered here; every other match kind is kept and paired with the
            // declaration.
            if (match.Tag == StepMatch.Tags.NoMatch)
            {
                return null;
            }
            // The match goes first so later filters such as isExactMatch can read it without
            // touching the declaration.
            return FSharpOption<Tuple<StepMatch, DeclarationInObject>>.Some(
                new Tuple<StepMatch, DeclarationInObject>(match, declaration));
        }

        /// <summary>
        /// Selects matches of the Exact kind; any other kind that got past tryMatchDeclaration
        /// fails this test.
        /// </summary>
        private static bool isExactMatch(Tuple<StepMatch, DeclarationInObject> matched)
        {
            return matched.Item1.Tag == StepMatch.Tags.Exact;
        }

        // Appends one (kind, name) step to a path.
        private static Vallavan.Syntax.PrismPath addStep(Vallavan.Syntax.PrismPath path, Tuple<PrismPathStepKind, string> step)
        {
            return path.Add(step.Item1, step.Item2);
        }

        // Builds a path by appending every step to the object path in order.
        private static Vallavan.Syntax.PrismPath buildPath(Vallavan.Syntax.PrismPath objectPath, FSharpList<Tuple<PrismPathStepKind, string>> steps)
        {
            // With an empty step list the object path comes back unchanged.
            Vallavan.Syntax.PrismPath path = objectPath;
            // Order matters: steps are appended in list order, so the first step sits directly
            // under the object path.
            foreach (Tuple<PrismPathStepKind, string> step in steps)
            {
                path = addStep(path, step);
            }
            return path;
        }

        private static bool isResolvable(SemanticAnalysis.DeclarationReference declarationReference)
        {
            // Any reference other than DRUndefined counts as resolvable.
            return declarationReference.Tag != SemanticAnalysis.DeclarationReference.Tags.UnresolvableReference;
        }

        // Steps without a name have no token of their own and are skipped.
        private static bool hasName(Tuple<PrismPathStepKind, string> step)
        {
            // A null name and an empty name are both treated as unnamed.
            return !string.IsNullOrEmpty(step.Item2);
        }
    }
}
