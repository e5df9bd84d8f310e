using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    /// <summary>
    /// Step for a query column, showing its name, the data item's table and the field.
    /// </summary>
    public class QueryColumnStepViewModel : NodePathStepViewModel
    {
        internal QueryColumnStep step;

        public override string SyntaxName =>
            OutlineNodeTypes.QueryColumn.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => step.Name.Name;

        public string DataItemTableName
        {
            get
            {
                // Copied into a local so the null check and the read use the same value.
                var dataItemTable = step.DataItemTable;
                if (dataItemTable == null)
                {
                    return null;
                }
                // Even with a data item table present, an unresolved reference still gives null.
                return ValueOption.DefaultValue<string>(null, dataItemTable.Value.Reference.ValueOption());
            }
        }

        /// <summary>
        /// The field is optional; a column without one yields null.
        /// </summary>
        public string FieldName => step.Field?.Value.Name;
    }
}
