/*
 * Represents a report data item as a step in a node path. It exposes the item's name and the
 * referenced table's name, both read from the values captured in the constructor.
 */
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    public class ReportDataItemStepViewModel : NodePathStepViewModel
    {
        internal ObjectReference tableReference;
        internal Identifier dataItem;

        public ReportDataItemStepViewModel(IAppWorkspace workspace, Identifier dataItem, ObjectReference tableReference)
        {
            this.dataItem = dataItem;
            this.tableReference = tableReference;
        }

        public override string SyntaxName =>
            OutlineNodeTypes.ReportDataItem.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string DataItemName => dataItem.Name;

        /// <summary>
        /// The table reference is turned into a value option, and ValueOption.DefaultValue yields
        /// null when no reference is present.
        /// </summary>
        public string TableName => ValueOption.DefaultValue<string>(null, tableReference.Reference.ValueOption());
    }
}
