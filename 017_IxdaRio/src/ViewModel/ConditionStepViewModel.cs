/*
 * Represents a Condition as a step in a node path. The step has a fixed label and exposes the name
 * of the condition's field.
 */
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    public class ConditionStepViewModel : NodePathStepViewModel
    {
        internal Condition cond;

        public ConditionStepViewModel(IAppWorkspace workspace, Condition cond)
        {
            this.cond = cond;
        }

        public override string SyntaxName => "Condition";

        /// <summary>
        /// This reads the Field of the stored Condition at call time, so no copy of the name is
        /// kept.
        /// </summary>
        public string FieldName => cond.Field.Name;
    }
}
