/*
 * Represents a report add-columns step in a node path. It exposes the anchor's name and, when one
 * is present, the referenced table's name.
 */
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    public class ReportAddColumnsStepViewModel : NodePathStepViewModel
    {
        /// <summary>
        /// This is an F# value option. It may hold no ObjectReference at all, which TableName must
        /// guard against.
        /// </summary>
        internal FSharpValueOption<ObjectReference> tableReference;
        internal Identifier anchor;

        public ReportAddColumnsStepViewModel(IAppWorkspace workspace, Identifier anchor, FSharpValueOption<ObjectReference> tableReference)
        {
            this.anchor = anchor;
            this.tableReference = tableReference;
        }

        public override string SyntaxName =>
            OutlineNodeTypes.ReportAddColumns.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string AnchorName => anchor.Name;

        /// <summary>
        /// Null is returned in two cases: no table reference was given, or the reference inside it
        /// has no value.
        /// </summary>
        public string TableName
        {
            get
            {
                if (tableReference.IsNone)
                {
                    return null;
                }
                // When a reference exists, its inner Reference is converted to a value option and
                // unwrapped with null as the fallback.
                return ValueOption.DefaultValue<string>(null, tableReference.Value.Reference.ValueOption());
            }
        }
    }
}
