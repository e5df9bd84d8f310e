/*
 * Represents a report modify-data-item step in a node path. The step has a fixed node-type label
 * and exposes the name of the anchor Identifier given to the constructor.
 */
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    public class ReportModifyDataItemStepViewModel : NodePathStepViewModel
    {
        internal Identifier anchor;

        public ReportModifyDataItemStepViewModel(IAppWorkspace workspace, Identifier anchor)
        {
            this.anchor = anchor;
        }

        public override string SyntaxName =>
            OutlineNodeTypes.ReportModifyDataItem.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string AnchorName => anchor.Name;
    }
}
