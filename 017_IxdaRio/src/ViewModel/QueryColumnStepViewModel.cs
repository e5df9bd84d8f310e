/*
 * Represents a query column as a step in a node path. It exposes the column's name, its data
 * item's table name and its source field name, all read from the stored QueryColumnStep.
 */
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    public class QueryColumnStepViewModel : NodePathStepViewModel
    {
        internal QueryColumnStep step;

        public QueryColumnStepViewModel(IAppWorkspace workspace, QueryColumnStep step)
        {
            this.step = step;
        }

        public override string SyntaxName =>
            OutlineNodeTypes.QueryColumn.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => step.Identifier.Name;

        /// <summary>
        /// The value is null in two cases: the step has no data item table, or that table's
        /// reference has no value.
        /// </summary>
        public string DataItemTableName
        {
            get
            {
                var dataItemTable = step.DataItemTable;
                if (dataItemTable.IsNone)
                {
                    return null;
                }
                // The reference is converted to a value option, and ValueOption.DefaultValue
                // unwraps it or falls back to null.
                return ValueOption.DefaultValue<string>(null, dataItemTable.Value.Reference.ValueOption());
            }
        }

        /// <summary>
        /// The field name is given only when the column source is an Identifier. Any other kind of
        /// source yields null.
        /// </summary>
        public string FieldName => step.ColumnSource is Identifier source ? source.Name : null;
    }
}
