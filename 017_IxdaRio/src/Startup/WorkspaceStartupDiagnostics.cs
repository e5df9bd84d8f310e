using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;

namespace IxdaRio;

internal static class WorkspaceStartup
{
    /// <summary>
    /// Lists what made the startup fail: the critical module errors the discovery found (each
    /// once), then every innermost exception of the tree (aggregate and inner exceptions are
    /// walked through); an entry equal to one listed already is not added again.
    /// </summary>
    internal static void WalkExceptionTreeVisit(WorkspaceStartupViewModel viewModel,
        FSharpRef<FSharpList<CriticalModuleError>> workspaceErrors, Exception ex)
    {
        foreach (var error in viewModel.startupAgent.Discovery.CriticalModuleErrors)
        {
            if (!workspaceErrors.contents.Contains(error))
            {
                workspaceErrors.contents = FSharpList<CriticalModuleError>.Cons(error, workspaceErrors.contents);
                AddDiagnostic(viewModel, error);
            }
        }
        Visit(viewModel, ex);
    }

    private static void Visit(WorkspaceStartupViewModel viewModel, Exception ex)
    {
        switch (ex)
        {
            case AggregateException aggregate:
                foreach (var inner in aggregate.InnerExceptions) Visit(viewModel, inner);
                break;
            case { InnerException: { } inner }:
                Visit(viewModel, inner);
                break;
            default:
                AddDiagnostic(viewModel, ex);
                break;
        }
    }

    private static void AddDiagnostic(WorkspaceStartupViewModel viewModel, object diagnostic)
    {
        if (!viewModel.diagnostics.Any(d => LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(d, diagnostic)))
            viewModel.diagnostics.Add(diagnostic);
    }
}
