/*
 * Gives the tagged union of index search results two behaviours: a test of whether a result
 * answers a given search, and a readable label for logs and debugging. Both methods switch on the
 * integer Tag, which fixes the concrete case, and then downcast this to that case so they can read
 * its item node. Matches pairs each case it handles with exactly one kind of search, or two for
 * fields, and compares the node's name, field number or key fields against the value the search
 * carries. ToString builds a "CaseName(identifier)" string for every case, with a few fixed
 * strings for cases that carry no name.
 */
namespace Vallavan.Index
{
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    using System;

    public abstract partial class ObjectIndexSearchResult<c> : System.IEquatable<ObjectIndexSearchResult<c>>, System.Collections.IStructuralEquatable
    {
        /// <summary>
        /// Returns false at once when the search kind doesn't correspond to this result's case, so
        /// a property search never matches a procedure result even when the names agree. Only tags
        /// 0, 5, 7, 10, 11, 12, 15, 16, 19, 20, 21, 22, 25, 27, 33 and 34 can produce true; every
        /// other case falls to the default branch. Each handled branch reads a member of search, so
        /// a null search throws there, while unhandled tags return false without touching it.
        /// </summary>
        public bool Matches(Vallavan.Index.ObjectIndexSearch search)
        {
            switch (Tag)
            {
                case 0:
                    {
                        // Tag 0 identifies the procedure case, so this downcast matches the
                        // runtime type; the same pairing of tag and cast holds in every branch
                        // below.
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.ProcedureIndex)this;
                        if (!search.IsProcedureSearch)
                        {
                            return false;
                        }
                        // The procedure search keeps its name in item1, not item, and only that
                        // field takes part in the comparison.
                        var searched = ((Vallavan.Index.ObjectIndexSearch.ProcedureSearch)search).item1;
                        var name = result.item.identifier.Name;
                        // Names compare ordinally without regard to case, so "PostInvoice" matches
                        // a search for "POSTINVOICE"; the static Equals also treats two nulls as
                        // equal and a single null as unequal.
                        return string.Equals(name, searched, StringComparison.OrdinalIgnoreCase);
                    }
                case 5:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.VariableIndex)this;
                        if (!search.IsVariableSearch)
                        {
                            return false;
                        }
                        var searched = ((Vallavan.Index.ObjectIndexSearch.VariableSearch)search).item;
                        // The identifier is read through the IDeclarationIndexNode<c> interface
                        // rather than a field on the node, a pattern repeated for fields, field
                        // modifications and page controls and actions.
                        var name = ((Vallavan.Index.IDeclarationIndexNode<c>)result.item).Identifier.Name;
                        return string.Equals(name, searched, StringComparison.OrdinalIgnoreCase);
                    }
                case 7:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.PropertyIndex)this;
                        if (!search.IsPropertySearch)
                        {
                            return false;
                        }
                        var searched = ((Vallavan.Index.ObjectIndexSearch.PropertySearch)search).item;
                        var name = result.item.identifier.Name;
                        return string.Equals(name, searched, StringComparison.OrdinalIgnoreCase);
                    }
                case 10:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.TriggerIndex)this;
                        if (!search.IsTriggerSearch)
                        {
                            return false;
                        }
                        var searched = ((Vallavan.Index.ObjectIndexSearch.TriggerSearch)search).item;
                        var name = result.item.identifier.Name;
                        return string.Equals(name, searched, StringComparison.OrdinalIgnoreCase);
                    }
                case 11:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.FieldIndex)this;
                        // Fields are the only result that answers two kinds of search, so the
                        // branch switches on search.Tag instead of testing a single Is property.
                        switch (search.Tag)
                        {
                            case 5:
                                {
                                    // Tag 5 of the search union is the field-by-name search; the
                                    // name test matches the other cases and ignores case.
                                    var searched = ((Vallavan.Index.ObjectIndexSearch.FieldSearch)search).item;
                                    var name = ((Vallavan.Index.IDeclarationIndexNode<c>)result.item).Identifier.Name;
                                    return string.Equals(name, searched, StringComparison.OrdinalIgnoreCase);
                                }
                            case 6:
                                {
                                    // Tag 6 is the search by field number: the node's index must
                                    // equal the searched number exactly, so a search for field 3
                                    // matches only the field whose index is 3, whatever its name.
                                    var searched = ((Vallavan.Index.ObjectIndexSearch.FieldNumberSearch)search).item;
                                    var index = result.item.index;
                                    return index == searched;
                                }
                            default:
                                return false;
                        }
                    }
                case 12:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.FieldModificationIndex)this;
                        // A field modification answers the same by-name field search as a field
                        // does, but not the number search, so searching field number 3 never
                        // returns a modification.
                        if (!search.IsFieldSearch)
                        {
                            return false;
                        }
                        var searched = ((Vallavan.Index.ObjectIndexSearch.FieldSearch)search).item;
                        var name = ((Vallavan.Index.IDeclarationIndexNode<c>)result.item).Identifier.Name;
                        return string.Equals(name, searched, StringComparison.OrdinalIgnoreCase);
                    }
                case 15:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.KeyIndex)this;
                        if (!search.IsKeySearch)
                        {
                            return false;
                        }
                        // The searched value is a list of identifiers, compared with the key's own
                        // field list.
                        var searched = ((Vallavan.Index.ObjectIndexSearch.KeySearch)search).item;
                        var fields = result.item.fields;
                        // Both lists are reduced to plain names with one shared selector before
                        // comparison, so identifiers are compared by name only and none of their
                        // other data counts.
                        FSharpFunc<Vallavan.Syntax.Identifier, string> selector = GraphTraversal.IndexNodeOperations.IdentifierNameSelector.Instance;
                        var fieldNames = Microsoft.FSharp.Collections.ListModule.Map<Vallavan.Syntax.Identifier, string>(selector, fields);
                        var searchedNames = Microsoft.FSharp.Collections.ListModule.Map<Vallavan.Syntax.Identifier, string>(selector, searched);
                        // The result depends on FSharpListsEqual; with key fields [No, Date] and a
                        // search for [No, Date] both sides map to the same two names and are
                        // passed on for the equality test.
                        return GraphTraversal.IndexNodeOperations.FSharpListsEqual<string>(searchedNames, fieldNames);
                    }
                case 16:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.EnumValueIndex)this;
                        // The enum value case checks the raw search tag 15 rather than an Is
                        // property; tag 15 must stay bound to EnumValueSearch for the cast below
                        // to succeed.
                        if (search.Tag != 15)
                        {
                            return false;
                        }
                        var searched = ((Vallavan.Index.ObjectIndexSearch.EnumValueSearch)search).item;
                        var name = result.item.identifier.Name;
                        return string.Equals(name, searched, StringComparison.OrdinalIgnoreCase);
                    }
                case 19:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.PageControlIndex)this;
                        if (!search.IsPageControlSearch)
                        {
                            return false;
                        }
                        var searched = ((Vallavan.Index.ObjectIndexSearch.PageControlSearch)search).item;
                        var name = ((Vallavan.Index.IDeclarationIndexNode<c>)result.item).Identifier.Name;
                        return string.Equals(name, searched, StringComparison.OrdinalIgnoreCase);
                    }
                case 20:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.PageControlChangeIndex)this;
                        if (!search.IsPageControlChangeSearch)
                        {
                            return false;
                        }
                        var searched = ((Vallavan.Index.ObjectIndexSearch.PageControlChangeSearch)search).item;
                        var name = ((Vallavan.Index.IDeclarationIndexNode<c>)result.item).Identifier.Name;
                        return string.Equals(name, searched, StringComparison.OrdinalIgnoreCase);
                    }
                case 21:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.PageActionIndex)this;
                        if (!search.IsPageActionSearch)
                        {
                            return false;
                        }
                        var searched = ((Vallavan.Index.ObjectIndexSearch.PageActionSearch)search).item;
                        // The page action node exposes Identifier as a member directly, so no
                        // interface cast is needed here.
                        var name = result.item.Identifier.Name;
                        return string.Equals(name, searched, StringComparison.OrdinalIgnoreCase);
                    }
                case 22:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.PageActionChangeIndex)this;
                        if (!search.IsPageActionChangeSearch)
                        {
                            return false;
                        }
                        var searched = ((Vallavan.Index.ObjectIndexSearch.PageActionChangeSearch)search).item;
                        var name = ((Vallavan.Index.IDeclarationIndexNode<c>)result.item).Identifier.Name;
                        return string.Equals(name, searched, StringComparison.OrdinalIgnoreCase);
                    }
                case 25:
                    // The request page result carries no name to compare, so any request page
                    // search matches it, and every other search kind does not.
                    if (!search.IsRequestPageSearch)
                    {
                        return false;
                    }
                    return true;
                case 27:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.ReportDataItemIndex)this;
                        if (!search.IsReportDataItemSearch)
                        {
                            return false;
                        }
                        var searched = ((Vallavan.Index.ObjectIndexSearch.ReportDataItemSearch)search).item;
                        var name = result.item.identifier.Name;
                        return string.Equals(name, searched, StringComparison.OrdinalIgnoreCase);
                    }
                case 33:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.QueryColumnIndex)this;
                        if (!search.IsQueryColumnSearch)
                        {
                            return false;
                        }
                        var searched = ((Vallavan.Index.ObjectIndexSearch.QueryColumnSearch)search).item;
                        var name = result.item.identifier.Name;
                        return string.Equals(name, searched, StringComparison.OrdinalIgnoreCase);
                    }
                case 34:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.QueryFilterIndex)this;
                        if (!search.IsQueryFilterSearch)
                        {
                            return false;
                        }
                        var searched = ((Vallavan.Index.ObjectIndexSearch.QueryFilterSearch)search).item;
                        var name = result.item.identifier.Name;
                        return string.Equals(name, searched, StringComparison.OrdinalIgnoreCase);
                    }
                // Tags without a branch here, including parameters, events, keys' neighbours such
                // as field groups, report columns and xmlport elements, can never match any
                // search.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Every tag from 1 to 39 has its own branch, and tag 0 shares the final branch with
        /// default. The label is normally the case name followed by the node's identifier in
        /// parentheses, so a variable named Total renders as "VariableIndex(Total)".
        /// </summary>
        public override string ToString()
        {
            switch (Tag)
            {
                case 1:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.EventIndex)this;
                        return "EventIndex(" + (result.item.identifier.Name) + ")";
                    }
                // Annotation, type definition and return type results print a fixed word with no
                // parentheses, since their branches don't read an identifier.
                case 2:
                    return "AnnotationIndex";
                case 3:
                    return "TypeDefinitionIndex";
                case 4:
                    return "ReturnTypeIndex";
                case 5:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.VariableIndex)this;
                        return "VariableIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 6:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.ParameterIndex)this;
                        return "ParameterIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 7:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.PropertyIndex)this;
                        return "PropertyIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 8:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.ConditionIndex)this;
                        return "ConditionIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 9:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.TableRelationIndex)this;
                        return "TableRelationIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 10:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.TriggerIndex)this;
                        return "TriggerIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 11:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.FieldIndex)this;
                        // The field and field modification labels take the name through the
                        // IDeclarationIndexNode<c> interface, the same path Matches uses, so a
                        // label shows the exact name that Matches compares.
                        return "FieldIndex(" + (((Vallavan.Index.IDeclarationIndexNode<c>)result.item).Identifier.Name) + ")";
                    }
                case 12:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.FieldModificationIndex)this;
                        return "FieldModificationIndex(" + (((Vallavan.Index.IDeclarationIndexNode<c>)result.item).Identifier.Name) + ")";
                    }
                case 13:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.FieldGroupIndex)this;
                        // The field group and field group modification labels, like the report
                        // change label, omit the "Index" suffix, giving for example
                        // "FieldGroup(Brick)".
                        return "FieldGroup(" + (result.item.identifier.Name) + ")";
                    }
                case 14:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.FieldGroupModificationIndex)this;
                        // The modification node is viewed as AbstractDeclarationIndexNode<c> to
                        // reach its identifier field.
                        return "FieldGroupModification(" + (((Vallavan.Index.AbstractDeclarationIndexNode<c>)result.item).identifier.Name) + ")";
                    }
                case 15:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.KeyIndex)this;
                        return "KeyIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 16:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.EnumValueIndex)this;
                        return "EnumValueIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 17:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.DotNetAssemblyIndex)this;
                        // The .NET assembly and type labels are spelled "Dotnet" with a lower-case
                        // n, which differs from the case names.
                        return "DotnetAssemblyIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 18:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.DotNetTypeIndex)this;
                        return "DotnetTypeIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 19:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.PageControlIndex)this;
                        // The prefix comes from the node's Kind rather than a fixed string, so the
                        // label varies with the control kind: a Kind rendering as "Group" with the
                        // name General gives "GroupIndex(General)".
                        return result.item.Kind + "Index(" + (((Vallavan.Index.IDeclarationIndexNode<c>)result.item).Identifier.Name) + ")";
                    }
                case 20:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.PageControlChangeIndex)this;
                        return "PageControlChangeIndex(" + (((Vallavan.Index.IDeclarationIndexNode<c>)result.item).Identifier.Name) + ")";
                    }
                case 21:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.PageActionIndex)this;
                        return "PageActionIndex(" + (result.item.Identifier.Name) + ")";
                    }
                case 22:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.PageActionChangeIndex)this;
                        return "PageActionChangeIndex(" + (((Vallavan.Index.IDeclarationIndexNode<c>)result.item).Identifier.Name) + ")";
                    }
                case 23:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.PageViewIndex)this;
                        return "PageViewIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 24:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.PageViewChangeIndex)this;
                        // The view change identifier may be absent: the null-conditional yields
                        // null, and string concatenation treats null as empty, giving
                        // "PageViewChangeIndex()" rather than throwing.
                        return "PageViewChangeIndex(" + (result.item.Identifier?.Value.Name) + ")";
                    }
                case 25:
                    // Both request page cases print empty parentheses, since neither branch reads
                    // a name.
                    return "RequestPageIndex()";
                case 26:
                    return "ReportExtensionRequestPageIndex()";
                case 27:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.ReportDataItemIndex)this;
                        return "ReportDataItemIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 28:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.ReportLayoutIndex)this;
                        return "ReportLayoutIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 29:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.ReportLabelIndex)this;
                        return "ReportLabelIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 30:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.ReportChangeIndex)this;
                        // The report change name comes from the node's Declaration rather than an
                        // identifier on the node itself.
                        return "ReportChange(" + (result.item.Declaration.Identifier.Name) + ")";
                    }
                case 31:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.ReportColumnIndex)this;
                        return "ReportColumnIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 32:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.QueryDataItemIndex)this;
                        return "QueryDataItemIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 33:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.QueryColumnIndex)this;
                        return "QueryColumnIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 34:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.QueryFilterIndex)this;
                        return "QueryFilterIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 35:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.XmlPortTableElementIndex)this;
                        return "XmlPortTableElementIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 36:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.XmlPortTextElementIndex)this;
                        return "XmlPortTextElementIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 37:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.XmlPortFieldElementIndex)this;
                        return "XmlPortFieldElementIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 38:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.XmlPortTextAttributeIndex)this;
                        return "XmlPortTextAttributeIndex(" + (result.item.identifier.Name) + ")";
                    }
                case 39:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.XmlPortFieldAttributeIndex)this;
                        return "XmlPortFieldAttributeIndex(" + (result.item.identifier.Name) + ")";
                    }
                // Any tag not listed above also lands here and is cast to ProcedureIndex, so this
                // branch assumes such a value is a procedure result.
                case 0:
                default:
                    {
                        var result = (Vallavan.Index.ObjectIndexSearchResult<c>.ProcedureIndex)this;
                        return "ProcedureIndex(" + (result.item.identifier.Name) + ")";
                    }
            }
        }
    }

}
