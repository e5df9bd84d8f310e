/*
 * Adds read-only accessors to ObjectIndexSearchResult<c> that switch on the concrete result kind
 * and read one piece of data from the wrapped item: its identifier, its context, its type
 * definition, or a readable label for its kind. The accessors share no state and can be read in
 * any order. Context is built on TryGetContext and throws where that yields nothing. Identifier,
 * TryGetContext and Construct name each kind explicitly with no discard arm, so a result kind
 * missing from one of them makes that switch throw SwitchExpressionException at runtime.
 */
using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Index
{
    public abstract partial class ObjectIndexSearchResult<c>
    {
        /// <summary>
        /// Gives the item's declared name as a struct FSharpValueOption. ReturnType, Annotation,
        /// TypeDefinition, RequestPage and ReportExtensionRequestPage results give ValueNone
        /// without reading their item. Most arms read the item's identifier field directly.
        /// FieldGroupModification casts to AbstractDeclarationIndexNode&lt;c&gt; to reach the
        /// field, and the PageControl, PageControlChange and PageActionChange arms go through
        /// IDeclarationIndexNode&lt;c&gt;.Identifier. PageViewChange holds an optional identifier,
        /// where a null reference means F# None and maps to ValueNone. ReportChange reads the name
        /// through its Declaration.
        /// </summary>
        public FSharpValueOption<Vallavan.Syntax.Identifier> Identifier =>
            this switch
            {
                ProcedureIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                EventIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                ReturnTypeIndex => FSharpValueOption<Vallavan.Syntax.Identifier>.ValueNone,
                AnnotationIndex => FSharpValueOption<Vallavan.Syntax.Identifier>.ValueNone,
                TypeDefinitionIndex => FSharpValueOption<Vallavan.Syntax.Identifier>.ValueNone,
                VariableIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                ParameterIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                PropertyIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                ConditionIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                TableRelationIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                TriggerIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                FieldIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                FieldModificationIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                FieldGroupIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                FieldGroupModificationIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(((AbstractDeclarationIndexNode<c>)item).identifier),
                KeyIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                EnumValueIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                DotNetAssemblyIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                DotNetTypeIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                PageControlIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(((IDeclarationIndexNode<c>)item).Identifier),
                PageControlChangeIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(((IDeclarationIndexNode<c>)item).Identifier),
                PageActionIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.Identifier),
                PageActionChangeIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(((IDeclarationIndexNode<c>)item).Identifier),
                PageViewIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                PageViewChangeIndex { item: var item } =>
                    item.Identifier is { } identifier
                        ? FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(identifier.Value)
                        : FSharpValueOption<Vallavan.Syntax.Identifier>.ValueNone,
                RequestPageIndex => FSharpValueOption<Vallavan.Syntax.Identifier>.ValueNone,
                ReportExtensionRequestPageIndex => FSharpValueOption<Vallavan.Syntax.Identifier>.ValueNone,
                ReportDataItemIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                ReportLayoutIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                ReportLabelIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                ReportColumnIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                ReportChangeIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.Declaration.Identifier),
                QueryDataItemIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                QueryColumnIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                QueryFilterIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                XmlPortTableElementIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                XmlPortTextElementIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                XmlPortFieldElementIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                XmlPortTextAttributeIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
                XmlPortFieldAttributeIndex { item: var item } => FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(item.identifier),
            };

        /// <summary>
        /// Returns the item's context as a reference FSharpOption, so a missing context arrives as
        /// null, since F# represents None as null. Unlike Identifier, every kind here, ReturnType
        /// and RequestPage included, reads its item. Plain nodes expose a context field or
        /// IIndexNode&lt;c&gt;.Context. PageControlChange, PageActionChange and PageViewChange read
        /// the context of their inner Node, and ReportChange reads it from its Declaration.
        /// </summary>
        public FSharpOption<c> TryGetContext =>
            this switch
            {
                ProcedureIndex { item: var item } => item.context,
                EventIndex { item: var item } => item.context,
                ReturnTypeIndex { item: var item } => item.context,
                AnnotationIndex { item: var item } => ((IIndexNode<c>)item).Context,
                TypeDefinitionIndex { item: var item } => item.context,
                VariableIndex { item: var item } => item.context,
                ParameterIndex { item: var item } => item.context,
                PropertyIndex { item: var item } => item.context,
                ConditionIndex { item: var item } => item.context,
                TableRelationIndex { item: var item } => item.context,
                TriggerIndex { item: var item } => item.context,
                FieldIndex { item: var item } => item.context,
                FieldModificationIndex { item: var item } => item.context,
                FieldGroupIndex { item: var item } => item.context,
                FieldGroupModificationIndex { item: var item } => item.context,
                KeyIndex { item: var item } => item.context,
                EnumValueIndex { item: var item } => item.context,
                DotNetAssemblyIndex { item: var item } => item.context,
                DotNetTypeIndex { item: var item } => item.context,
                PageControlIndex { item: var item } => ((IIndexNode<c>)item).Context,
                PageActionIndex { item: var item } => ((IIndexNode<c>)item).Context,
                PageControlChangeIndex { item: var item } => item.Node.Context,
                PageActionChangeIndex { item: var item } => item.Node.Context,
                PageViewIndex { item: var item } => item.context,
                PageViewChangeIndex { item: var item } => item.Node.Context,
                RequestPageIndex { item: var item } => ((IIndexNode<c>)item).Context,
                ReportExtensionRequestPageIndex { item: var item } => item.context,
                ReportDataItemIndex { item: var item } => item.context,
                ReportLayoutIndex { item: var item } => item.context,
                ReportLabelIndex { item: var item } => item.context,
                ReportColumnIndex { item: var item } => item.context,
                ReportChangeIndex { item: var item } => item.Declaration.Context,
                QueryDataItemIndex { item: var item } => item.context,
                QueryColumnIndex { item: var item } => item.context,
                QueryFilterIndex { item: var item } => item.context,
                XmlPortTableElementIndex { item: var item } => item.context,
                XmlPortTextElementIndex { item: var item } => item.context,
                XmlPortFieldElementIndex { item: var item } => item.context,
                XmlPortTextAttributeIndex { item: var item } => item.context,
                XmlPortFieldAttributeIndex { item: var item } => item.context,
            };

        /// <summary>
        /// Non-optional form of TryGetContext for callers that require a context to be present.
        /// Where absence is a normal case, call TryGetContext and check for null instead.
        /// </summary>
        public c Context
        {
            // Each read re-runs the whole TryGetContext switch, because the result is not cached.
            get
            {
                // Takes one snapshot so the null check and the Value read see the same option.
                var context = TryGetContext;
                // The comparison is against null because F# None is represented as a null
                // reference. Calling .Value on it directly would fail with a
                // NullReferenceException that does not name the result.
                if (context != null)
                {
                    // Unwraps Some. A context value that is itself null is passed through
                    // unchanged.
                    return context.Value;
                }
                // Puts the result's ToString text in the message. For example, a result whose item
                // carries no context gets TryGetContext returning null and ends here with "Context
                // expected for: " followed by that text.
                throw new Exception($"Context expected for: {this}");
            }
        }

        /// <summary>
        /// Only three kinds can yield a type. Variable always gives Some of
        /// VariableType.Definition, and Field always gives Some of typeDefinition.Definition. For
        /// Procedure the optional TryTypeDefinition is checked first: a null (None) gives None,
        /// otherwise its Definition is wrapped. Every other kind falls to the discard arm and gives
        /// None, parameters and return types included.
        /// </summary>
        public FSharpOption<Vallavan.Syntax.TypeDefinition> TryGetTypeDefinition =>
            this switch
            {
                VariableIndex { item: var item } => FSharpOption<Vallavan.Syntax.TypeDefinition>.Some(item.VariableType.Definition),
                ProcedureIndex { item: var item } =>
                    item.TryTypeDefinition is { } typ
                        ? FSharpOption<Vallavan.Syntax.TypeDefinition>.Some(typ.Value.Definition)
                        : FSharpOption<Vallavan.Syntax.TypeDefinition>.None,
                FieldIndex { item: var item } => FSharpOption<Vallavan.Syntax.TypeDefinition>.Some(item.typeDefinition.Definition),
                _ => FSharpOption<Vallavan.Syntax.TypeDefinition>.None
            };

        /// <summary>
        /// Maps each kind to a fixed display string. The strings do not always follow the type
        /// names: DotNetAssembly becomes "Dotnet Assembly", ReportExtensionRequestPage becomes
        /// "Request Page Extension", and the XmlPort kinds drop their prefix.
        /// XmlPortFieldElementIndex, for instance, gives "Field Element", so labels alone cannot
        /// tell an XmlPort element from another kind's. With no discard arm, a kind left out here
        /// throws instead of yielding a default label.
        /// </summary>
        public string Construct =>
            this switch
            {
                ProcedureIndex => "Procedure",
                EventIndex => "Event",
                ReturnTypeIndex => "ReturnType",
                AnnotationIndex => "Annotation",
                TypeDefinitionIndex => "TypeDefinition",
                VariableIndex => "Variable",
                ParameterIndex => "Parameter",
                PropertyIndex => "Property",
                ConditionIndex => "Condition",
                TableRelationIndex => "Table Relation",
                TriggerIndex => "Trigger",
                FieldIndex => "Field",
                FieldModificationIndex => "Field Modification",
                FieldGroupIndex => "Field Group",
                FieldGroupModificationIndex => "Field Group Modification",
                KeyIndex => "Key",
                EnumValueIndex => "Enum Value",
                DotNetAssemblyIndex => "Dotnet Assembly",
                DotNetTypeIndex => "Dotnet Type",
                PageControlIndex => "Page Control",
                PageControlChangeIndex => "Page Control Change",
                PageActionIndex => "Page Action",
                PageActionChangeIndex => "Page Action Change",
                PageViewIndex => "Page View",
                PageViewChangeIndex => "Page View Change",
                RequestPageIndex => "Request Page",
                ReportExtensionRequestPageIndex => "Request Page Extension",
                ReportDataItemIndex => "Report Data Item",
                ReportLayoutIndex => "Report Layout",
                ReportLabelIndex => "Report Label",
                ReportColumnIndex => "Report Column",
                ReportChangeIndex => "Report Change",
                QueryDataItemIndex => "Query Data Item",
                QueryColumnIndex => "Query Column",
                QueryFilterIndex => "Query Filter",
                XmlPortTableElementIndex => "Table Element",
                XmlPortTextElementIndex => "Text Element",
                XmlPortFieldElementIndex => "Field Element",
                XmlPortTextAttributeIndex => "Text Attribute",
                XmlPortFieldAttributeIndex => "Field Attribute",
            };
    }
}
