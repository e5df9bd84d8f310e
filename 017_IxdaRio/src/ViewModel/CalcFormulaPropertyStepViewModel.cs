/*
 * Represents a CalcFormula property as a step in a node path. It keeps the workspace and the
 * property so that SyntaxName can build the step's label.
 */
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    public class CalcFormulaPropertyStepViewModel : PropertyStepViewModelBase
    {
        internal IAppWorkspace workspace;
        public CalcFormulaPropertyStepViewModel(IAppWorkspace workspace, Property property)
        {
            this.workspace = workspace;
            this.property = property;
        }


        /// <summary>
        /// The label is built by Developer.Append from the text "CalcFormula", the workspace and
        /// the pretty-printed Property node type. Because this is an expression-bodied property,
        /// the label is rebuilt on every read.
        /// </summary>
        public override string SyntaxName =>
            Developer.Append("CalcFormula", workspace, OutlineNodeTypes.Property.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false)));
    }
}
