/*
 * Represents an EnumLiteral property as a step in a node path. It stores the workspace, the
 * property and a Reference. The workspace feeds the label that SyntaxName builds.
 */
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    public class EnumLiteralPropertyStepViewModel : PropertyStepViewModelBase
    {
        internal IAppWorkspace workspace;
        internal Reference reference;
        public EnumLiteralPropertyStepViewModel(IAppWorkspace workspace, Property property, Reference reference)
        {
            this.workspace = workspace;
            this.property = property;
            this.reference = reference;
        }


        /// <summary>
        /// Developer.Append receives "EnumLiteral", the workspace and the Property node type's
        /// pretty string. The label is recomputed on each read.
        /// </summary>
        public override string SyntaxName =>
            Developer.Append("EnumLiteral", workspace, OutlineNodeTypes.Property.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false)));
    }
}
