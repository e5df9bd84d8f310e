/*
 * Records a table relation declaration in the index, adding the related table and field name and
 * two lists of condition nodes to the shared declaration base. Table and Field split that name for
 * callers.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index;

[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
[Sealed()]
public sealed class TableRelationIndexNode<C> : global::Vallavan.Index.AbstractDeclarationIndexNode<C>
{
    internal TableRelationIndexNode(Identifier identifier, FSharpOption<C> context) : base(identifier, context)
    {
    }
    /// <summary>
    /// The constructor does not set these three fields, so their values come only from later
    /// assignment inside the assembly.
    /// </summary>
    internal QualifiedName relatedTableField;
    internal FSharpList<ConditionIndexNode<C>> filters;
    internal FSharpList<ConditionIndexNode<C>> conditions;
    /// <summary>
    /// For a name such as Customer.No, Table gives Customer and Field gives Some No; an unqualified
    /// Customer gives Customer and a null Field.
    /// </summary>
    public QualifiedName RelatedTableField => relatedTableField;
    /// <summary>The related table: the part before the field of <c>Table.Field</c>, or the whole name.</summary>
    public Identifier Table => relatedTableField.HasQualifiers
        ? relatedTableField.Identifiers[relatedTableField.Identifiers.Length - 2]
        : relatedTableField.Identifiers[0];
    /// <summary>The related field, when the relation names one.</summary>
    public FSharpOption<Identifier> Field => relatedTableField.HasQualifiers ? FSharpOption<Identifier>.Some(relatedTableField.UnqualifiedId) : null;
    public FSharpList<ConditionIndexNode<C>> Conditions => conditions;
    public FSharpList<ConditionIndexNode<C>> Filters => filters;
}
