using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    /// <summary>
    /// Step for a condition, showing only the field it tests.
    /// </summary>
    public class ConditionStepViewModel : NodePathStepViewModel
    {
        internal Condition cond;

        /// <summary>
        /// Assumes cond and its field are set; there is no null guard here.
        /// </summary>
        public string FieldName => cond.Field.Name;
    }
}
