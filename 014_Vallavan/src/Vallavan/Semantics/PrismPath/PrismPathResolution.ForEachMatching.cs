/*
 * Maps semantic node paths to and from localized prism paths. ForEachMatching walks a node path
 * forward one step at a time and yields each path's localized steps in reverse order, as long as
 * that path is no longer than a given subpath. The two resolvers work the other way round. They
 * list candidate node paths under a module or an object, convert each one with qualified naming,
 * and choose the match whose position among equal paths matches the requested overload index,
 * which defaults to 0. ResolveLocalPath falls back to the object's parent, which it looks up
 * asynchronously, and calls itself with a shortened path until it finds a match or no parent is
 * left.
 */
namespace Vallavan.Semantics.PrismPath;
using PrismPath = Vallavan.Syntax.AlPrismPath.PrismPath;
using PrismPathStep = Vallavan.Syntax.AlPrismPath.PrismPathStep;

using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Syntax.AlPrismPath;
using Vallavan.Workspace;

/// <summary>
/// Resolves PrismPath objects as NodePath
/// </summary>
public static partial class PrismPathResolution
{
    #region ForEachMatching

    /// <summary>
    /// Iteratively checks match between nodepaths
    /// </summary>
    public static IEnumerable<PrismPathStep> ForEachMatching(
        SemanticAnalysis.NodePath nodePath,
        QNaming qnaming,
        FSharpOption<int> overloadIndex,
        WorkspaceSymbolIndex symbols,
        SemanticAnalysis.NodePath subpath
    )
    {
        // The condition converts both paths on every pass. The loop ends once nodePath's localized
        // path grows longer than subpath's, so a path of equal length still yields its steps.
        while (
            PrismPathResolution.NodePathToPrismPath(
                nodePath,
                qnaming,
                overloadIndex,
                symbols
            ).Localize.Length <= PrismPathResolution.NodePathToPrismPath(
                subpath,
                qnaming,
                overloadIndex,
                symbols
            ).Localize.Length
        )
        {
            var prismPath =
                PrismPathResolution.NodePathToPrismPath(
                    nodePath,
                    qnaming,
                    overloadIndex,
                    symbols
                ).Localize;

            // Steps come out last to first, so a path of steps a, b, c yields c, b, a.
            for (int i = prismPath.Length - 1; i >= 0; i--)
            {
                yield return prismPath[i];
            }

            // Moving by one replaces nodePath for the next length check. If no move is possible,
            // the sequence ends even though the length test would still pass.
            if (nodePath.TryMove(1, out var unit))
            {
                nodePath = unit.Value;
            }
            else
            {
                yield break;
            }
        }
    }

    #endregion

    #region ResolveSameModulePathAsNodePath

    /// <summary>
    /// Resolve PrismPath with the same ModuleId
    /// </summary>
    public static FSharpResult<FSharpOption<SemanticAnalysis.NodePath>, PrismPathResolutionError>
    ResolveSameModulePathAsNodePath(
        PrismPath path,
        WorkspaceSymbolIndex symbols
    )
    {
        // A reference cell lets the static local function Iterate keep, across calls, the count of
        // equal paths seen so far.
        var overloadIndex = new FSharpRef<int>(0);
        var targetPath = path.Localize;
        // A path with no overload index selects the first match.
        int targetOverloadIndex = path.OverloadIndex != null
            ? path.OverloadIndex.Value
            : 0;
        var resultNodePath = new FSharpRef<FSharpOption<SemanticAnalysis.NodePath>>(null);

        static void Iterate(
            WorkspaceSymbolIndex symbols,
            FSharpRef<int> overloadIndex,
            PrismPath targetPath,
            int targetOverloadIndex,
            FSharpRef<FSharpOption<SemanticAnalysis.NodePath>> resultNodePath,
            SemanticAnalysis.NodePath candidateNodePath
        )
        {
            var prismPath = PrismPathResolution.NodePathToPrismPath(
                candidateNodePath,
                QNaming.Qualified,
                null,
                symbols
            ).Localize;

            // Once a result is recorded, later candidates are ignored, so the earliest qualifying
            // match wins. For example, with target index 2, the first two equal paths raise the
            // count to 1 and then 2, and the third equal path is taken.
            if (resultNodePath.Value == null && prismPath.Equals(targetPath))
            {
                if (targetOverloadIndex != overloadIndex.Value)
                {
                    overloadIndex.Value += 1;
                }
                else
                {
                    resultNodePath.Value = FSharpOption<SemanticAnalysis.NodePath>.Some(
                        candidateNodePath
                    );
                }
            }
        }

        var modulePath = SemanticAnalysis.NodePath.OfModuleId(path.ModuleId);

        foreach (var candidateNodePath in SemanticAnalysis.NodePath.TryParseCandidateNodePath(modulePath))
        {
            Iterate(symbols, overloadIndex, targetPath, targetOverloadIndex, resultNodePath, candidateNodePath);
        }

        // The result is always Ok. When nothing matches, the value is None rather than an error.
        return FSharpResult<FSharpOption<SemanticAnalysis.NodePath>, PrismPathResolutionError>.NewOk(resultNodePath.Value);
    }

    #endregion

    #region ResolveLocalPath

    /// <summary>
    /// Resolve PrismPath against an object and its parent objects
    /// </summary>
    public static FSharpResult<FSharpOption<SemanticAnalysis.NodePath>, PrismPathResolutionError>
    ResolveLocalPath(
        PrismPath path,
        int objectSymbol,
        Guid moduleId,
        AlObject alObject,
        WorkspaceSymbolIndex symbols
    )
    {
        var modulePath = SemanticAnalysis.NodePath.OfModuleId(moduleId);

        // An object symbol that is not found in the module gives Ok None, not an error.
        if (!modulePath.TryFind(objectSymbol, out var objectNodePath))
        {
            return FSharpResult<FSharpOption<SemanticAnalysis.NodePath>, PrismPathResolutionError>.NewOk(
                FSharpOption<SemanticAnalysis.NodePath>.None
            );
        }

        // The found object is searched first, its candidates compared as in
        // ResolveSameModulePathAsNodePath; only a path it does not hold goes on to the parent.
        var objectOverloadIndex = 0;
        foreach (var candidateNodePath in SemanticAnalysis.NodePath.TryParseCandidateNodePath(objectNodePath))
        {
            // Because && short-circuits, the counter advances only on equal paths. With index 1,
            // the first match compares 0 and is skipped, and the second compares 1 and is
            // returned.
            if (PrismPathResolution.NodePathToPrismPath(candidateNodePath, QNaming.Qualified, null, symbols).Localize.Equals(path.Localize)
                && objectOverloadIndex++ == (path.OverloadIndex != null ? path.OverloadIndex.Value : 0))
            {
                return FSharpResult<FSharpOption<SemanticAnalysis.NodePath>, PrismPathResolutionError>.NewOk(
                    FSharpOption<SemanticAnalysis.NodePath>.Some(candidateNodePath)
                );
            }
        }

        // Keeps the leading Localize.Length - NodePathLength - 1 steps. For a length of 5 and a
        // NodePathLength of 2, the first 2 steps remain for the parent lookup.
        var remainingSteps = ListModule.Take(
            path.Localize.Length - path.NodePathLength - 1,
            ListModule.OfSeq(path.Localize.ToList())
        );

        FSharpAsync<FSharpResult<FSharpOption<SemanticAnalysis.NodePath>, PrismPathResolutionError>> GoBack(
            FSharpOption<ModuleItem<AlObject>> parentAlObject
        )
        {
            // A null option here is None, so a missing parent ends the search with Ok None.
            if (parentAlObject == null)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(
                    FSharpResult<FSharpOption<SemanticAnalysis.NodePath>, PrismPathResolutionError>.NewOk(
                        FSharpOption<SemanticAnalysis.NodePath>.None
                    )
                );
            }
            else
            {
                var oi = parentAlObject.Value;
                // The recursive call keeps the same objectSymbol but looks it up in the parent's
                // module and passes the parent item, which repeats the object search and may climb
                // further.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(
                    ResolveLocalPath(
                        new PrismPath(remainingSteps),
                        objectSymbol,
                        oi.ModuleId,
                        oi.Item,
                        symbols
                    )
                );
            }
        }

        // The parent lookup is asynchronous, and its result is bound to GoBack below.
        var parentAlObject = Modules.tryFindSource(
            alObject.Parent,
            moduleId,
            symbols
        );

        // Runs the bound workflow synchronously and blocks the caller. The two null arguments
        // leave the timeout and the cancellation token at their defaults.
        return FSharpAsync.RunSynchronously(
            ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                parentAlObject,
                FSharpFunc<
                    FSharpOption<ModuleItem<AlObject>>,
                    FSharpAsync<
                        FSharpResult<
                            FSharpOption<SemanticAnalysis.NodePath>,
                                PrismPathResolutionError
                        >
                    >
                >
                    .FromConverter(GoBack)
            ),
            null,
            null
        );
    }


    #endregion
}
