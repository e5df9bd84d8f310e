/*
 * Represents a TableRelation as a step in a node path. It splits the relation's related
 * table-field reference into a table name and an optional field name.
 */
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    public class TableRelationStepViewModel : NodePathStepViewModel
    {
        internal TableRelation tr;

        public TableRelationStepViewModel(IAppWorkspace workspace, TableRelation tr)
        {
            this.tr = tr;
        }

        public override string SyntaxName =>
            OutlineNodeTypes.TableRelation.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        /// <summary>
        /// The table name always comes from the first identifier of the related table-field
        /// reference, whether or not it is qualified.
        /// </summary>
        public string TableName => tr.RelatedTableField.Identifiers[0].Name;

        /// <summary>
        /// A field name exists only when the reference has qualifiers. In that case it is the
        /// unqualified identifier's name; otherwise the value is null.
        /// </summary>
        public string FieldName => tr.RelatedTableField.HasQualifiers ? tr.RelatedTableField.UnqualifiedId.Name : null;
    }
}
