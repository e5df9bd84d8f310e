/*
 * Represents a report add-data-items step in a node path. Its label depends on the step's
 * positioning, and it exposes the anchor's name.
 */
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    public class ReportAddDataItemsStepViewModel : NodePathStepViewModel
    {
        internal ReportAddDataItemsStep step;

        public ReportAddDataItemsStepViewModel(IAppWorkspace workspace, ReportAddDataItemsStep step)
        {
            this.step = step;
        }

        /// <summary>
        /// Unlike the fixed labels of the other steps, the node type here comes from AddDataItemsTo
        /// applied to the step's positioning, so steps with different positioning can get different
        /// labels.
        /// </summary>
        public override string SyntaxName =>
            OutlineNodeTypes.AddDataItemsTo(step.positioning).ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string AnchorName => step.Anchor.Name;
    }
}
