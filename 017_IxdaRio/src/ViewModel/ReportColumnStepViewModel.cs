/*
 * Represents a report column as a step in a node path. The step has a fixed node-type label and
 * exposes the Name of the Identifier passed to the constructor.
 */
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    public class ReportColumnStepViewModel : NodePathStepViewModel
    {
        internal Identifier id;

        public ReportColumnStepViewModel(IAppWorkspace workspace, Identifier id)
        {
            this.id = id;
        }

        public override string SyntaxName =>
            OutlineNodeTypes.ReportColumn.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => id.Name;
    }
}
