using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Workspace;

/// <summary>The rows of the desktop app's startup window (017 WorkspaceStartupViewModel.Diagnostics) for a failed start.</summary>
public static class WorkspaceStartupDiagnostics
{
    /// <summary>
    /// Lists what made the startup fail, as text for the user: the critical module errors the
    /// discovery found (each once, by PrettyPrint), then the message of every innermost exception of
    /// the tree (aggregate and inner exceptions are walked through); a text listed already is not
    /// added again.
    /// </summary>
    public static void WalkExceptionTreeVisit(IEnumerable<CriticalModuleError> criticalModuleErrors,
        FSharpRef<FSharpList<CriticalModuleError>> workspaceErrors, Exception ex, ICollection<object> diagnostics)
    {
        foreach (var error in criticalModuleErrors)
        {
            if (!workspaceErrors.contents.Contains(error))
            {
                workspaceErrors.contents = FSharpList<CriticalModuleError>.Cons(error, workspaceErrors.contents);
                AddDiagnostic(diagnostics, error.PrettyPrint());
            }
        }
        Visit(diagnostics, ex);
    }

    private static void Visit(ICollection<object> diagnostics, Exception ex)
    {
        switch (ex)
        {
            case AggregateException aggregate:
                foreach (var inner in aggregate.InnerExceptions) Visit(diagnostics, inner);
                break;
            case { InnerException: { } inner }:
                Visit(diagnostics, inner);
                break;
            default:
                AddDiagnostic(diagnostics, ex.Message);
                break;
        }
    }

    private static void AddDiagnostic(ICollection<object> diagnostics, string text)
    {
        if (!diagnostics.Contains(text))
            diagnostics.Add(text);
    }
}
