/*
 * Represents a query data item as a step in a node path. It exposes the item's name and the name
 * of the table it refers to, both taken from the values given to the constructor.
 */
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    public class QueryDataItemStepViewModel : NodePathStepViewModel
    {
        internal ObjectReference tableReference;
        internal Identifier id;

        public QueryDataItemStepViewModel(IAppWorkspace workspace, Identifier id, ObjectReference tableReference)
        {
            this.id = id;
            this.tableReference = tableReference;
        }

        public override string SyntaxName =>
            OutlineNodeTypes.QueryDataItem.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => id.Name;

        /// <summary>
        /// The table reference is converted to a value option, and ValueOption.DefaultValue returns
        /// null when it holds no value.
        /// </summary>
        public string TableName => ValueOption.DefaultValue<string>(null, tableReference.Reference.ValueOption());
    }
}
