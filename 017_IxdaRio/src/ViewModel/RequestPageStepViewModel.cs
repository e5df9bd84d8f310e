/*
 * Represents a request page as a step in a node path. The step has a fixed node-type label and
 * exposes the Name of the keyword Identifier passed to the constructor.
 */
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    public class RequestPageStepViewModel : NodePathStepViewModel
    {
        internal Identifier keyword;

        public RequestPageStepViewModel(IAppWorkspace workspace, Identifier keyword)
        {
            this.keyword = keyword;
        }

        public override string SyntaxName =>
            OutlineNodeTypes.RequestPage.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Keyword => keyword.Name;
    }
}
