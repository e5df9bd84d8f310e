/*
 * Represents an OrderBy property as a step in a node path. It keeps the workspace and the property
 * for labelling.
 */
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    public class OrderByPropertyStepViewModel : PropertyStepViewModelBase
    {
        internal IAppWorkspace workspace;
        public OrderByPropertyStepViewModel(IAppWorkspace workspace, Property property)
        {
            this.workspace = workspace;
            this.property = property;
        }


        /// <summary>
        /// Developer.Append combines "OrderBy", the workspace and the Property node type's pretty
        /// string. The result is evaluated fresh each time it is read.
        /// </summary>
        public override string SyntaxName =>
            Developer.Append("OrderBy", workspace, OutlineNodeTypes.Property.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false)));
    }
}
