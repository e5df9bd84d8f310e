/*
 * Represents an expression-valued property as a step in a node path. It can also supply a UI
 * element for that expression. The workspace, node path and property are stored together so
 * ExpressionUI can ask the workspace for a view of the expression at its recorded position.
 */
using System.Linq;
using System.Windows;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    public class ExpressionPropertyStepViewModel : PropertyStepViewModelBase
    {
        internal IAppWorkspace workspace;
        internal Property property;
        internal NodePath nodePath;
        public ExpressionPropertyStepViewModel(IAppWorkspace workspace, NodePath nodePath, Property property)
        {
            this.workspace = workspace;
            this.nodePath = nodePath;
            this.property = property;
        }


        /// <summary>
        /// The label joins "Expression" with the workspace and the pretty-printed Property node
        /// type through Developer.Append.
        /// </summary>
        public override string SyntaxName =>
            Developer.Append("Expression", workspace, OutlineNodeTypes.Property.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false)));

        /// <summary>
        /// The result is null whenever the stored property is not the ExpressionProperty case, so
        /// callers must handle a missing element.
        /// </summary>
        public UIElement ExpressionUI
        {
            get
            {
                if (property is Property.ExpressionProperty expressionProperty)
                {
                    // Only the second and third parts of the case's four-part payload are used:
                    // the expression and its position.
                    var (_, expression, position, _) = expressionProperty.Item;
                    // GetExpressionUI returns a sequence of elements. Only the first one is shown,
                    // and FirstOrDefault gives null when the sequence is empty.
                    return workspace.GetExpressionUI(nodePath, expression, position).FirstOrDefault();
                }
                return null;
            }
        }
    }
}
