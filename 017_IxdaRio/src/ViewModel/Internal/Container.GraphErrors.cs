using System;
using System.Windows.Documents;
using Microsoft.FSharp.Core;
using Vallavan.Graph;
using Vallavan.Index;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel.Internal
{
    internal static partial class Container
    {
        /// <summary>A leaf of a filter expression, written as its text.</summary>
        internal static void gve(IxdaRio.ViewModel.DeclarationViewModel @this, InlineCollection container, Vallavan.Syntax.Expression expr)
        {
            container.Add(new Run(expr.EvaluatesToString()));
        }

        /// <summary>The syntax translation error the code graph recorded for the object, if any.</summary>
        internal static FSharpOption<Exception> graphSyntaxTranslationError(ICodeGraphService graphService, WorkspaceSymbolIndex symbols, QualifiedObjectReference objectRef)
        {
            FSharpValueOption<int> symbol = symbols.TryExactlyOneObjectSymbol(objectRef);
            return symbol.IsSome ? graphService.TryGetSymbolException(symbol.Value) : null;
        }

        /// <summary>The name resolution translation error the code graph recorded for the object, if any.</summary>
        internal static FSharpOption<Exception> graphNameResolutionTranslationError(ICodeGraphService graphService, WorkspaceSymbolIndex symbols, QualifiedObjectReference objectRef)
        {
            FSharpValueOption<int> symbol = symbols.TryExactlyOneObjectSymbol(objectRef);
            return symbol.IsSome ? graphService.TryGetSymbolDiagnostic(symbol.Value) : null;
        }
    }
}
