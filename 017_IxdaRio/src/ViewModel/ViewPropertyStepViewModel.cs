/*
 * Represents a View property as a step in a node path. It stores the workspace and the property so
 * SyntaxName can build its label from them.
 */
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    public class ViewPropertyStepViewModel : PropertyStepViewModelBase
    {
        internal IAppWorkspace workspace;

        public ViewPropertyStepViewModel(IAppWorkspace workspace, Property property)
        {
            this.workspace = workspace;
            this.property = property;
        }

        /// <summary>
        /// Developer.Append combines "View", the workspace and the pretty-printed Property node
        /// type, and the label is rebuilt on every read.
        /// </summary>
        public override string SyntaxName =>
            Developer.Append("View", workspace, OutlineNodeTypes.Property.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false)));
    }
}
