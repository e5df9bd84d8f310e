/*
 * Represents an XmlPort table element as a step in a node path. It exposes the element's name and
 * its table's name, both read from the stored XmlPortTableElementStep.
 */
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    public class XmlPortTableElementStepViewModel : NodePathStepViewModel
    {
        internal XmlPortTableElementStep step;

        public XmlPortTableElementStepViewModel(IAppWorkspace workspace, XmlPortTableElementStep step)
        {
            this.step = step;
        }

        public override string SyntaxName =>
            OutlineNodeTypes.XmlPortTableElement.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => step.Identifier.Name;

        /// <summary>
        /// The step's table reference is converted to a value option, and ValueOption.DefaultValue
        /// returns null when it holds no value.
        /// </summary>
        public string TableName => ValueOption.DefaultValue<string>(null, step.TableReference.Reference.ValueOption());
    }
}
