/*
 * Gives the ObjectIndexSearchResult union structural equality, a mapping from each case to an
 * IndexNodeType, and optional accessors for several case payloads. Each case type named here
 * carries one index node in its item field and is told apart by an integer tag: tag 0 is the
 * procedure case and 1 through 39 are the rest. Equality rejects nulls and mismatched tags first,
 * then casts both sides to the same case and compares their payloads with the caller's
 * IEqualityComparer. The equality switch, the Type property and the accessors all branch on the
 * same tag numbers, so renumbering a case means changing every one of them together.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;

namespace Vallavan.Index
{
    public abstract partial class ObjectIndexSearchResult<c> : IEquatable<ObjectIndexSearchResult<c>>, IStructuralEquatable
    {
        /// <summary>
        /// Typed structural equality. It takes the union case from the tag, then compares only the
        /// wrapped payloads. The comparer is passed down to the payload comparison so that nested
        /// values are judged by the same rules as the outer call.
        /// </summary>
        public bool Equals(
          ObjectIndexSearchResult<c> obj,
          IEqualityComparer comp)
        {
            // When the receiver counts as null, the result is true only if the argument is null
            // too, which keeps the null case symmetric.
            if (this is null)
            {
                return obj is null;
            }
            else
            {
                // A null argument against a non-null receiver is always unequal, and no tag or
                // payload is read.
                if (obj is null)
                {
                    return false;
                }
                else
                {
                    // Both tags come from the _tag field before any cast, so differing cases are
                    // settled without touching payloads.
                    int thisTag = this._tag;
                    int otherTag = obj._tag;
                    // Different tags mean different union cases and are never equal. For example,
                    // a FieldIndex (tag 11) against a KeyIndex (tag 15) gives 11 != 15 and returns
                    // false at once, even if the two payloads would compare equal.
                    if (thisTag != otherTag)
                    {
                        return false;
                    }
                    else
                    {
                        // The tags are known to match by this point, so each branch can cast both
                        // this and obj to the same case type without a type test. Each cast
                        // assumes the tag really belongs to that case type, so a tag and its case
                        // type must never drift apart.
                        switch (this.Tag)
                        {
                            // Tag 4 is the return-type case. Two ReturnTypeIndex values are equal
                            // exactly when their ReturnTypeIndexNode payloads are equal under
                            // comp.
                            case 4:
                                ObjectIndexSearchResult<c>.ReturnTypeIndex returnTypeIndex1 = (ObjectIndexSearchResult<c>.ReturnTypeIndex)this;
                                ObjectIndexSearchResult<c>.ReturnTypeIndex returnTypeIndex2 = (ObjectIndexSearchResult<c>.ReturnTypeIndex)obj;
                                ReturnTypeIndexNode<c> objA1 = returnTypeIndex1.item;
                                ReturnTypeIndexNode<c> objB1 = returnTypeIndex2.item;
                                // The F# core generic equality helper compares the two payloads
                                // through comp, so structural comparers reach fields nested inside
                                // the node. It also deals with null payloads itself rather than
                                // calling a method on one of them.
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ReturnTypeIndexNode<c>>(comp, objA1, objB1);
                            // Tag 1 is the event case. It follows the same unwrap-and-compare
                            // pattern as the other cases, with the EventIndexNode payload.
                            case 1:
                                ObjectIndexSearchResult<c>.EventIndex eventIndex1 = (ObjectIndexSearchResult<c>.EventIndex)this;
                                ObjectIndexSearchResult<c>.EventIndex eventIndex2 = (ObjectIndexSearchResult<c>.EventIndex)obj;
                                EventIndexNode<c> objA2 = eventIndex1.item;
                                EventIndexNode<c> objB2 = eventIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<EventIndexNode<c>>(comp, objA2, objB2);
                            case 2:
                                ObjectIndexSearchResult<c>.AnnotationIndex annotationIndex1 = (ObjectIndexSearchResult<c>.AnnotationIndex)this;
                                ObjectIndexSearchResult<c>.AnnotationIndex annotationIndex2 = (ObjectIndexSearchResult<c>.AnnotationIndex)obj;
                                AnnotationIndexNode<c> objA3 = annotationIndex1.item;
                                AnnotationIndexNode<c> objB3 = annotationIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<AnnotationIndexNode<c>>(comp, objA3, objB3);
                            case 3:
                                ObjectIndexSearchResult<c>.TypeDefinitionIndex definitionIndex1 = (ObjectIndexSearchResult<c>.TypeDefinitionIndex)this;
                                ObjectIndexSearchResult<c>.TypeDefinitionIndex definitionIndex2 = (ObjectIndexSearchResult<c>.TypeDefinitionIndex)obj;
                                TypeDefinitionIndexNode<c> objA4 = definitionIndex1.item;
                                TypeDefinitionIndexNode<c> objB4 = definitionIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TypeDefinitionIndexNode<c>>(comp, objA4, objB4);
                            // Tags 5 through 18 all repeat the same pattern: cast both sides to
                            // the matching case, take item, and let the generic helper compare the
                            // payloads under comp.
                            case 5:
                                ObjectIndexSearchResult<c>.VariableIndex variableIndex1 = (ObjectIndexSearchResult<c>.VariableIndex)this;
                                ObjectIndexSearchResult<c>.VariableIndex variableIndex2 = (ObjectIndexSearchResult<c>.VariableIndex)obj;
                                VariableIndexNode<c> objA5 = variableIndex1.item;
                                VariableIndexNode<c> objB5 = variableIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<VariableIndexNode<c>>(comp, objA5, objB5);
                            case 6:
                                ObjectIndexSearchResult<c>.ParameterIndex parameterIndex1 = (ObjectIndexSearchResult<c>.ParameterIndex)this;
                                ObjectIndexSearchResult<c>.ParameterIndex parameterIndex2 = (ObjectIndexSearchResult<c>.ParameterIndex)obj;
                                ParameterIndexNode<c> objA6 = parameterIndex1.item;
                                ParameterIndexNode<c> objB6 = parameterIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ParameterIndexNode<c>>(comp, objA6, objB6);
                            case 7:
                                ObjectIndexSearchResult<c>.PropertyIndex propertyIndex1 = (ObjectIndexSearchResult<c>.PropertyIndex)this;
                                ObjectIndexSearchResult<c>.PropertyIndex propertyIndex2 = (ObjectIndexSearchResult<c>.PropertyIndex)obj;
                                PropertyIndexNode<c> objA7 = propertyIndex1.item;
                                PropertyIndexNode<c> objB7 = propertyIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<PropertyIndexNode<c>>(comp, objA7, objB7);
                            case 8:
                                ObjectIndexSearchResult<c>.ConditionIndex conditionIndex1 = (ObjectIndexSearchResult<c>.ConditionIndex)this;
                                ObjectIndexSearchResult<c>.ConditionIndex conditionIndex2 = (ObjectIndexSearchResult<c>.ConditionIndex)obj;
                                ConditionIndexNode<c> objA8 = conditionIndex1.item;
                                ConditionIndexNode<c> objB8 = conditionIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ConditionIndexNode<c>>(comp, objA8, objB8);
                            case 9:
                                ObjectIndexSearchResult<c>.TableRelationIndex tableRelationIndex1 = (ObjectIndexSearchResult<c>.TableRelationIndex)this;
                                ObjectIndexSearchResult<c>.TableRelationIndex tableRelationIndex2 = (ObjectIndexSearchResult<c>.TableRelationIndex)obj;
                                TableRelationIndexNode<c> objA9 = tableRelationIndex1.item;
                                TableRelationIndexNode<c> objB9 = tableRelationIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TableRelationIndexNode<c>>(comp, objA9, objB9);
                            case 10:
                                ObjectIndexSearchResult<c>.TriggerIndex triggerIndex1 = (ObjectIndexSearchResult<c>.TriggerIndex)this;
                                ObjectIndexSearchResult<c>.TriggerIndex triggerIndex2 = (ObjectIndexSearchResult<c>.TriggerIndex)obj;
                                TriggerIndexNode<c> objA10 = triggerIndex1.item;
                                TriggerIndexNode<c> objB10 = triggerIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TriggerIndexNode<c>>(comp, objA10, objB10);
                            case 11:
                                ObjectIndexSearchResult<c>.FieldIndex fieldIndex1 = (ObjectIndexSearchResult<c>.FieldIndex)this;
                                ObjectIndexSearchResult<c>.FieldIndex fieldIndex2 = (ObjectIndexSearchResult<c>.FieldIndex)obj;
                                FieldIndexNode<c> objA11 = fieldIndex1.item;
                                FieldIndexNode<c> objB11 = fieldIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FieldIndexNode<c>>(comp, objA11, objB11);
                            case 12:
                                ObjectIndexSearchResult<c>.FieldModificationIndex fieldModificationIndex1 = (ObjectIndexSearchResult<c>.FieldModificationIndex)this;
                                ObjectIndexSearchResult<c>.FieldModificationIndex fieldModificationIndex2 = (ObjectIndexSearchResult<c>.FieldModificationIndex)obj;
                                FieldModificationIndexNode<c> objA12 = fieldModificationIndex1.item;
                                FieldModificationIndexNode<c> objB12 = fieldModificationIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FieldModificationIndexNode<c>>(comp, objA12, objB12);
                            case 13:
                                ObjectIndexSearchResult<c>.FieldGroupIndex fieldGroupIndex1 = (ObjectIndexSearchResult<c>.FieldGroupIndex)this;
                                ObjectIndexSearchResult<c>.FieldGroupIndex fieldGroupIndex2 = (ObjectIndexSearchResult<c>.FieldGroupIndex)obj;
                                FieldGroupIndexNode<c> objA13 = fieldGroupIndex1.item;
                                FieldGroupIndexNode<c> objB13 = fieldGroupIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FieldGroupIndexNode<c>>(comp, objA13, objB13);
                            case 14:
                                ObjectIndexSearchResult<c>.FieldGroupModificationIndex groupModificationIndex1 = (ObjectIndexSearchResult<c>.FieldGroupModificationIndex)this;
                                ObjectIndexSearchResult<c>.FieldGroupModificationIndex groupModificationIndex2 = (ObjectIndexSearchResult<c>.FieldGroupModificationIndex)obj;
                                FieldGroupModificationIndexNode<c> objA14 = groupModificationIndex1.item;
                                FieldGroupModificationIndexNode<c> objB14 = groupModificationIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FieldGroupModificationIndexNode<c>>(comp, objA14, objB14);
                            case 15:
                                ObjectIndexSearchResult<c>.KeyIndex keyIndex1 = (ObjectIndexSearchResult<c>.KeyIndex)this;
                                ObjectIndexSearchResult<c>.KeyIndex keyIndex2 = (ObjectIndexSearchResult<c>.KeyIndex)obj;
                                KeyIndexNode<c> objA15 = keyIndex1.item;
                                KeyIndexNode<c> objB15 = keyIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<KeyIndexNode<c>>(comp, objA15, objB15);
                            case 16:
                                ObjectIndexSearchResult<c>.EnumValueIndex enumValueIndex1 = (ObjectIndexSearchResult<c>.EnumValueIndex)this;
                                ObjectIndexSearchResult<c>.EnumValueIndex enumValueIndex2 = (ObjectIndexSearchResult<c>.EnumValueIndex)obj;
                                EnumValueIndexNode<c> objA16 = enumValueIndex1.item;
                                EnumValueIndexNode<c> objB16 = enumValueIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<EnumValueIndexNode<c>>(comp, objA16, objB16);
                            case 17:
                                ObjectIndexSearchResult<c>.DotNetAssemblyIndex netAssemblyIndex1 = (ObjectIndexSearchResult<c>.DotNetAssemblyIndex)this;
                                ObjectIndexSearchResult<c>.DotNetAssemblyIndex netAssemblyIndex2 = (ObjectIndexSearchResult<c>.DotNetAssemblyIndex)obj;
                                DotNetAssemblyIndexNode<c> objA17 = netAssemblyIndex1.item;
                                DotNetAssemblyIndexNode<c> objB17 = netAssemblyIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DotNetAssemblyIndexNode<c>>(comp, objA17, objB17);
                            case 18:
                                ObjectIndexSearchResult<c>.DotNetTypeIndex dotNetTypeIndex1 = (ObjectIndexSearchResult<c>.DotNetTypeIndex)this;
                                ObjectIndexSearchResult<c>.DotNetTypeIndex dotNetTypeIndex2 = (ObjectIndexSearchResult<c>.DotNetTypeIndex)obj;
                                DotNetTypeIndexNode<c> objA18 = dotNetTypeIndex1.item;
                                DotNetTypeIndexNode<c> objB18 = dotNetTypeIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DotNetTypeIndexNode<c>>(comp, objA18, objB18);
                            // Tag 19 is the page-control case. Unlike most cases, it calls Equals
                            // on the left payload directly rather than going through the generic
                            // helper.
                            case 19:
                                ObjectIndexSearchResult<c>.PageControlIndex pageControlIndex1 = (ObjectIndexSearchResult<c>.PageControlIndex)this;
                                ObjectIndexSearchResult<c>.PageControlIndex pageControlIndex2 = (ObjectIndexSearchResult<c>.PageControlIndex)obj;
                                PageControlIndexNode<c> objA19 = pageControlIndex1.item;
                                PageControlIndexNode<c> objB19 = pageControlIndex2.item;
                                // This calls the PageControlIndexNode's own Equals taking the
                                // comparer. Because the call is made on objA19, the left payload
                                // must be non-null here, or a NullReferenceException is thrown
                                // before any comparison.
                                return objA19.Equals(objB19, comp);
                            // Tag 20, the page-control-change case, compares by calling Equals
                            // directly on the left payload with comp, the same as tag 19, so its
                            // item must also be non-null.
                            case 20:
                                ObjectIndexSearchResult<c>.PageControlChangeIndex controlChangeIndex1 = (ObjectIndexSearchResult<c>.PageControlChangeIndex)this;
                                ObjectIndexSearchResult<c>.PageControlChangeIndex controlChangeIndex2 = (ObjectIndexSearchResult<c>.PageControlChangeIndex)obj;
                                PageControlChangeIndexNode<c> objA20 = controlChangeIndex1.item;
                                PageControlChangeIndexNode<c> objB20 = controlChangeIndex2.item;
                                return objA20.Equals(objB20, comp);
                            // Tag 21, the page-action case, also calls the payload's own
                            // comparer-taking Equals, so a null left item would throw instead of
                            // comparing.
                            case 21:
                                ObjectIndexSearchResult<c>.PageActionIndex pageActionIndex1 = (ObjectIndexSearchResult<c>.PageActionIndex)this;
                                ObjectIndexSearchResult<c>.PageActionIndex pageActionIndex2 = (ObjectIndexSearchResult<c>.PageActionIndex)obj;
                                PageActionIndexNode<c> objA21 = pageActionIndex1.item;
                                PageActionIndexNode<c> objB21 = pageActionIndex2.item;
                                return objA21.Equals(objB21, comp);
                            // Tag 22, the page-action-change case, uses the direct payload Equals
                            // call with comp, the same as tags 19 to 21.
                            case 22:
                                ObjectIndexSearchResult<c>.PageActionChangeIndex actionChangeIndex1 = (ObjectIndexSearchResult<c>.PageActionChangeIndex)this;
                                ObjectIndexSearchResult<c>.PageActionChangeIndex actionChangeIndex2 = (ObjectIndexSearchResult<c>.PageActionChangeIndex)obj;
                                PageActionChangeIndexNode<c> objA22 = actionChangeIndex1.item;
                                PageActionChangeIndexNode<c> objB22 = actionChangeIndex2.item;
                                return objA22.Equals(objB22, comp);
                            // Tag 23, the page-view case, goes back to the generic helper, so null
                            // payloads are handled there rather than throwing.
                            case 23:
                                ObjectIndexSearchResult<c>.PageViewIndex pageViewIndex1 = (ObjectIndexSearchResult<c>.PageViewIndex)this;
                                ObjectIndexSearchResult<c>.PageViewIndex pageViewIndex2 = (ObjectIndexSearchResult<c>.PageViewIndex)obj;
                                PageViewIndexNode<c> objA23 = pageViewIndex1.item;
                                PageViewIndexNode<c> objB23 = pageViewIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<PageViewIndexNode<c>>(comp, objA23, objB23);
                            // Tag 24, the page-view-change case, calls the payload's Equals with
                            // comp directly, so its left item must be non-null, the same as tags
                            // 19 to 22.
                            case 24:
                                ObjectIndexSearchResult<c>.PageViewChangeIndex viewChangeIndex1 = (ObjectIndexSearchResult<c>.PageViewChangeIndex)this;
                                ObjectIndexSearchResult<c>.PageViewChangeIndex viewChangeIndex2 = (ObjectIndexSearchResult<c>.PageViewChangeIndex)obj;
                                PageViewChangeIndexNode<c> objA24 = viewChangeIndex1.item;
                                PageViewChangeIndexNode<c> objB24 = viewChangeIndex2.item;
                                return objA24.Equals(objB24, comp);
                            // Tags 25 through 29 use the generic helper, the same as most other
                            // cases.
                            case 25:
                                ObjectIndexSearchResult<c>.RequestPageIndex requestPageIndex1 = (ObjectIndexSearchResult<c>.RequestPageIndex)this;
                                ObjectIndexSearchResult<c>.RequestPageIndex requestPageIndex2 = (ObjectIndexSearchResult<c>.RequestPageIndex)obj;
                                RequestPageIndexNode<c> objA25 = requestPageIndex1.item;
                                RequestPageIndexNode<c> objB25 = requestPageIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<RequestPageIndexNode<c>>(comp, objA25, objB25);
                            case 26:
                                ObjectIndexSearchResult<c>.ReportExtensionRequestPageIndex extensionRequestPageIndex1 = (ObjectIndexSearchResult<c>.ReportExtensionRequestPageIndex)this;
                                ObjectIndexSearchResult<c>.ReportExtensionRequestPageIndex extensionRequestPageIndex2 = (ObjectIndexSearchResult<c>.ReportExtensionRequestPageIndex)obj;
                                ReportExtensionRequestPageIndexNode<c> objA26 = extensionRequestPageIndex1.item;
                                ReportExtensionRequestPageIndexNode<c> objB26 = extensionRequestPageIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ReportExtensionRequestPageIndexNode<c>>(comp, objA26, objB26);
                            case 27:
                                ObjectIndexSearchResult<c>.ReportDataItemIndex reportDataItemIndex1 = (ObjectIndexSearchResult<c>.ReportDataItemIndex)this;
                                ObjectIndexSearchResult<c>.ReportDataItemIndex reportDataItemIndex2 = (ObjectIndexSearchResult<c>.ReportDataItemIndex)obj;
                                ReportDataItemIndexNode<c> objA27 = reportDataItemIndex1.item;
                                ReportDataItemIndexNode<c> objB27 = reportDataItemIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ReportDataItemIndexNode<c>>(comp, objA27, objB27);
                            case 28:
                                ObjectIndexSearchResult<c>.ReportLayoutIndex reportLayoutIndex1 = (ObjectIndexSearchResult<c>.ReportLayoutIndex)this;
                                ObjectIndexSearchResult<c>.ReportLayoutIndex reportLayoutIndex2 = (ObjectIndexSearchResult<c>.ReportLayoutIndex)obj;
                                ReportLayoutIndexNode<c> objA28 = reportLayoutIndex1.item;
                                ReportLayoutIndexNode<c> objB28 = reportLayoutIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ReportLayoutIndexNode<c>>(comp, objA28, objB28);
                            case 29:
                                ObjectIndexSearchResult<c>.ReportLabelIndex reportLabelIndex1 = (ObjectIndexSearchResult<c>.ReportLabelIndex)this;
                                ObjectIndexSearchResult<c>.ReportLabelIndex reportLabelIndex2 = (ObjectIndexSearchResult<c>.ReportLabelIndex)obj;
                                ReportLabelIndexNode<c> objA29 = reportLabelIndex1.item;
                                ReportLabelIndexNode<c> objB29 = reportLabelIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ReportLabelIndexNode<c>>(comp, objA29, objB29);
                            // Tag 30 is the report-change case. It is the only branch that gives
                            // both payloads to the comparer itself.
                            case 30:
                                ObjectIndexSearchResult<c>.ReportChangeIndex reportChangeIndex1 = (ObjectIndexSearchResult<c>.ReportChangeIndex)this;
                                ObjectIndexSearchResult<c>.ReportChangeIndex reportChangeIndex2 = (ObjectIndexSearchResult<c>.ReportChangeIndex)obj;
                                ReportChangeIndexNode<c> objA30 = reportChangeIndex1.item;
                                ReportChangeIndexNode<c> objB30 = reportChangeIndex2.item;
                                // IEqualityComparer.Equals takes both payloads as plain objects,
                                // so the result depends only on comp's own rules. The node's
                                // structural equality is used only if comp chooses to call it.
                                // Swapping in a different comparer can change the result for this
                                // case alone.
                                return comp.Equals(objA30, objB30);
                            // Tags 31 through 39 return to the generic helper on the unwrapped
                            // payloads.
                            case 31:
                                ObjectIndexSearchResult<c>.ReportColumnIndex reportColumnIndex1 = (ObjectIndexSearchResult<c>.ReportColumnIndex)this;
                                ObjectIndexSearchResult<c>.ReportColumnIndex reportColumnIndex2 = (ObjectIndexSearchResult<c>.ReportColumnIndex)obj;
                                ReportColumnIndexNode<c> objA31 = reportColumnIndex1.item;
                                ReportColumnIndexNode<c> objB31 = reportColumnIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ReportColumnIndexNode<c>>(comp, objA31, objB31);
                            case 32:
                                ObjectIndexSearchResult<c>.QueryDataItemIndex queryDataItemIndex1 = (ObjectIndexSearchResult<c>.QueryDataItemIndex)this;
                                ObjectIndexSearchResult<c>.QueryDataItemIndex queryDataItemIndex2 = (ObjectIndexSearchResult<c>.QueryDataItemIndex)obj;
                                QueryDataItemIndexNode<c> objA32 = queryDataItemIndex1.item;
                                QueryDataItemIndexNode<c> objB32 = queryDataItemIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<QueryDataItemIndexNode<c>>(comp, objA32, objB32);
                            case 33:
                                ObjectIndexSearchResult<c>.QueryColumnIndex queryColumnIndex1 = (ObjectIndexSearchResult<c>.QueryColumnIndex)this;
                                ObjectIndexSearchResult<c>.QueryColumnIndex queryColumnIndex2 = (ObjectIndexSearchResult<c>.QueryColumnIndex)obj;
                                QueryColumnIndexNode<c> objA33 = queryColumnIndex1.item;
                                QueryColumnIndexNode<c> objB33 = queryColumnIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<QueryColumnIndexNode<c>>(comp, objA33, objB33);
                            case 34:
                                ObjectIndexSearchResult<c>.QueryFilterIndex queryFilterIndex1 = (ObjectIndexSearchResult<c>.QueryFilterIndex)this;
                                ObjectIndexSearchResult<c>.QueryFilterIndex queryFilterIndex2 = (ObjectIndexSearchResult<c>.QueryFilterIndex)obj;
                                QueryFilterIndexNode<c> objA34 = queryFilterIndex1.item;
                                QueryFilterIndexNode<c> objB34 = queryFilterIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<QueryFilterIndexNode<c>>(comp, objA34, objB34);
                            case 35:
                                ObjectIndexSearchResult<c>.XmlPortTableElementIndex tableElementIndex1 = (ObjectIndexSearchResult<c>.XmlPortTableElementIndex)this;
                                ObjectIndexSearchResult<c>.XmlPortTableElementIndex tableElementIndex2 = (ObjectIndexSearchResult<c>.XmlPortTableElementIndex)obj;
                                XmlPortTableElementIndexNode<c> objA35 = tableElementIndex1.item;
                                XmlPortTableElementIndexNode<c> objB35 = tableElementIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<XmlPortTableElementIndexNode<c>>(comp, objA35, objB35);
                            case 36:
                                ObjectIndexSearchResult<c>.XmlPortTextElementIndex textElementIndex1 = (ObjectIndexSearchResult<c>.XmlPortTextElementIndex)this;
                                ObjectIndexSearchResult<c>.XmlPortTextElementIndex textElementIndex2 = (ObjectIndexSearchResult<c>.XmlPortTextElementIndex)obj;
                                XmlPortTextElementIndexNode<c> objA36 = textElementIndex1.item;
                                XmlPortTextElementIndexNode<c> objB36 = textElementIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<XmlPortTextElementIndexNode<c>>(comp, objA36, objB36);
                            case 37:
                                ObjectIndexSearchResult<c>.XmlPortFieldElementIndex fieldElementIndex1 = (ObjectIndexSearchResult<c>.XmlPortFieldElementIndex)this;
                                ObjectIndexSearchResult<c>.XmlPortFieldElementIndex fieldElementIndex2 = (ObjectIndexSearchResult<c>.XmlPortFieldElementIndex)obj;
                                XmlPortFieldElementIndexNode<c> objA37 = fieldElementIndex1.item;
                                XmlPortFieldElementIndexNode<c> objB37 = fieldElementIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<XmlPortFieldElementIndexNode<c>>(comp, objA37, objB37);
                            case 38:
                                ObjectIndexSearchResult<c>.XmlPortTextAttributeIndex textAttributeIndex1 = (ObjectIndexSearchResult<c>.XmlPortTextAttributeIndex)this;
                                ObjectIndexSearchResult<c>.XmlPortTextAttributeIndex textAttributeIndex2 = (ObjectIndexSearchResult<c>.XmlPortTextAttributeIndex)obj;
                                XmlPortTextAttributeIndexNode<c> objA38 = textAttributeIndex1.item;
                                XmlPortTextAttributeIndexNode<c> objB38 = textAttributeIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<XmlPortTextAttributeIndexNode<c>>(comp, objA38, objB38);
                            case 39:
                                ObjectIndexSearchResult<c>.XmlPortFieldAttributeIndex fieldAttributeIndex1 = (ObjectIndexSearchResult<c>.XmlPortFieldAttributeIndex)this;
                                ObjectIndexSearchResult<c>.XmlPortFieldAttributeIndex fieldAttributeIndex2 = (ObjectIndexSearchResult<c>.XmlPortFieldAttributeIndex)obj;
                                XmlPortFieldAttributeIndexNode<c> objA39 = fieldAttributeIndex1.item;
                                XmlPortFieldAttributeIndexNode<c> objB39 = fieldAttributeIndex2.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<XmlPortFieldAttributeIndexNode<c>>(comp, objA39, objB39);
                            // The default branch handles tag 0, the procedure case. A tag without
                            // its own case label would also fall here, and the cast to
                            // ProcedureIndex would throw InvalidCastException unless the instance
                            // really is a ProcedureIndex.
                            default:
                                ObjectIndexSearchResult<c>.ProcedureIndex procedureIndex1 = (ObjectIndexSearchResult<c>.ProcedureIndex)this;
                                ObjectIndexSearchResult<c>.ProcedureIndex procedureIndex2 = (ObjectIndexSearchResult<c>.ProcedureIndex)obj;
                                ProcedureIndexNode<c> objA40 = procedureIndex1.item;
                                ProcedureIndexNode<c> objB40 = procedureIndex2.item;
                                // Procedure payloads are compared with the generic helper under
                                // comp, the same as most cases.
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ProcedureIndexNode<c>>(comp, objA40, objB40);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Untyped overload used through IStructuralEquatable. It narrows the argument and then
        /// hands off to the typed overload above.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            // The as cast gives null both for a null argument and for an object of any other type,
            // so both cases take the false path on the next line.
            ObjectIndexSearchResult<c> objB = obj as ObjectIndexSearchResult<c>;
            // The typed comparison runs only when narrowing succeeded. For example, passing a
            // string returns false without reading any tag.
            return objB != null && this.Equals(objB, comp);
        }

        /// <summary>
        /// Maps the union case to its IndexNodeType by tag number. Callers can branch on node kind
        /// this way without testing the concrete case type.
        /// </summary>
        public IndexNodeType Type
        {
            get
            {
                // The mapping is fixed by tag number, not by name. Several enum members are
                // spelled differently from their case types, so look each one up here instead of
                // assuming names match.
                switch (this.Tag)
                {
                    // Tag 1 is the event case, so this matches the tag-1 branch in the equality
                    // switch.
                    case 1:
                        return IndexNodeType.Event;
                    case 2:
                        return IndexNodeType.Annotation;
                    case 3:
                        return IndexNodeType.TypeDefinition;
                    // Tag 4, the return-type case, maps to ReturnType. This is the case the
                    // equality switch lists first.
                    case 4:
                        return IndexNodeType.ReturnType;
                    case 5:
                        return IndexNodeType.Variable;
                    case 6:
                        return IndexNodeType.Parameter;
                    case 7:
                        return IndexNodeType.Property;
                    case 8:
                        return IndexNodeType.Condition;
                    case 9:
                        return IndexNodeType.TableRelation;
                    case 10:
                        return IndexNodeType.Trigger;
                    case 11:
                        return IndexNodeType.Field;
                    case 12:
                        return IndexNodeType.FieldModification;
                    case 13:
                        return IndexNodeType.FieldGroup;
                    case 14:
                        return IndexNodeType.FieldGroupModification;
                    case 15:
                        return IndexNodeType.Key;
                    case 16:
                        return IndexNodeType.EnumValue;
                    case 17:
                        return IndexNodeType.DotNetAssembly;
                    case 18:
                        return IndexNodeType.DotNetType;
                    // Tags 19 to 22 are the page-control and page-action cases whose equality
                    // calls the payload's own Equals.
                    case 19:
                        return IndexNodeType.PageControl;
                    // Tag 20 holds a PageControlChangeIndex but maps to the shorter enum member
                    // ControlChange.
                    case 20:
                        return IndexNodeType.ControlChange;
                    case 21:
                        return IndexNodeType.PageAction;
                    // Tag 22 holds a PageActionChangeIndex and maps to ActionChange, following the
                    // same shortening as tag 20.
                    case 22:
                        return IndexNodeType.ActionChange;
                    // Tags 23 and 24 map to enum members that keep the Index suffix, PageViewIndex
                    // and PageViewChangeIndex, unlike most of the mapping.
                    case 23:
                        return IndexNodeType.PageViewIndex;
                    case 24:
                        return IndexNodeType.PageViewChangeIndex;
                    case 25:
                        return IndexNodeType.RequestPage;
                    // Tag 26 also keeps the Index suffix in its enum member,
                    // ReportExtensionRequestPageIndex.
                    case 26:
                        return IndexNodeType.ReportExtensionRequestPageIndex;
                    case 27:
                        return IndexNodeType.ReportDataItem;
                    case 28:
                        return IndexNodeType.ReportLayout;
                    case 29:
                        return IndexNodeType.ReportLabel;
                    // Tag 30 is the report-change case, the only one whose equality goes through
                    // the comparer's own Equals.
                    case 30:
                        return IndexNodeType.ReportChange;
                    case 31:
                        return IndexNodeType.ReportColumn;
                    case 32:
                        return IndexNodeType.QueryDataItem;
                    case 33:
                        return IndexNodeType.QueryColumn;
                    case 34:
                        return IndexNodeType.QueryFilter;
                    case 35:
                        return IndexNodeType.XmlPortTableElement;
                    case 36:
                        return IndexNodeType.XmlPortTextElement;
                    case 37:
                        return IndexNodeType.XmlPortFieldElement;
                    case 38:
                        return IndexNodeType.XmlPortTextAttribute;
                    // Tag 39 is the highest numbered case. Any higher tag goes to the default
                    // below.
                    case 39:
                        return IndexNodeType.XmlPortFieldAttribute;
                    // Tag 0 lands here, and so would any unmatched tag. That differs from the
                    // Procedure accessor, which checks for tag 0 exactly.
                    default:
                        return IndexNodeType.Procedure;
                }
            }
        }

        /// <summary>
        /// Each accessor below returns the payload wrapped in a value option when the instance is
        /// the matching case, and ValueNone otherwise. Callers can test for a case and take its
        /// node in one step without casting.
        /// </summary>
        public FSharpValueOption<ReturnTypeIndexNode<c>> ReturnType
        {
            get
            {
                // The payload is read only after the tag check passes, so the cast cannot fail.
                // For example, a ReturnTypeIndex has tag 4 and yields ValueSome(item), while an
                // EventIndex has tag 1 and yields ValueNone.
                return this.Tag == 4 ? FSharpValueOption<ReturnTypeIndexNode<c>>.NewValueSome(((ObjectIndexSearchResult<c>.ReturnTypeIndex)this).item) : FSharpValueOption<ReturnTypeIndexNode<c>>.ValueNone;
            }
        }

        /// <summary>
        /// Returns the AnnotationIndexNode only for tag 2. Every other case gives ValueNone.
        /// </summary>
        public FSharpValueOption<AnnotationIndexNode<c>> Annotation
        {
            get
            {
                // The tag test guards the cast to AnnotationIndex, so it is only reached for the
                // annotation case.
                return this.Tag == 2 ? FSharpValueOption<AnnotationIndexNode<c>>.NewValueSome(((ObjectIndexSearchResult<c>.AnnotationIndex)this).item) : FSharpValueOption<AnnotationIndexNode<c>>.ValueNone;
            }
        }

        /// <summary>
        /// Returns the TypeDefinitionIndexNode only for tag 3, the case that Type reports as
        /// TypeDefinition.
        /// </summary>
        public FSharpValueOption<TypeDefinitionIndexNode<c>> TypeDefinition
        {
            get
            {
                // A non-matching tag gives ValueNone instead of throwing, so callers must check
                // for a value before reading it.
                return this.Tag == 3 ? FSharpValueOption<TypeDefinitionIndexNode<c>>.NewValueSome(((ObjectIndexSearchResult<c>.TypeDefinitionIndex)this).item) : FSharpValueOption<TypeDefinitionIndexNode<c>>.ValueNone;
            }
        }

        /// <summary>
        /// Returns the VariableIndexNode only for tag 5.
        /// </summary>
        public FSharpValueOption<VariableIndexNode<c>> Variable
        {
            get
            {
                // Tag 5 is the only one cast to VariableIndex. Other cases get ValueNone without
                // any cast being tried.
                return this.Tag == 5 ? FSharpValueOption<VariableIndexNode<c>>.NewValueSome(((ObjectIndexSearchResult<c>.VariableIndex)this).item) : FSharpValueOption<VariableIndexNode<c>>.ValueNone;
            }
        }

        /// <summary>
        /// Returns the ParameterIndexNode only for tag 6. Every other case, including the variable
        /// case at tag 5, gives ValueNone.
        /// </summary>
        public FSharpValueOption<ParameterIndexNode<c>> Parameter
        {
            get
            {
                // Same tag-guarded cast as the accessors above, specialised to ParameterIndex.
                return this.Tag == 6 ? FSharpValueOption<ParameterIndexNode<c>>.NewValueSome(((ObjectIndexSearchResult<c>.ParameterIndex)this).item) : FSharpValueOption<ParameterIndexNode<c>>.ValueNone;
            }
        }

        /// <summary>
        /// The procedure accessor checks for tag 0 explicitly. If a tag had no case, this would
        /// give ValueNone while Type, through its default branch, would still report Procedure.
        /// </summary>
        public FSharpValueOption<ProcedureIndexNode<c>> Procedure
        {
            get
            {
                // For a ProcedureIndex, whose tag is 0, the payload is wrapped in ValueSome. Any
                // other tag, for example 11 for a field, gives ValueNone.
                return this.Tag == 0 ? FSharpValueOption<ProcedureIndexNode<c>>.NewValueSome(((ObjectIndexSearchResult<c>.ProcedureIndex)this).item) : FSharpValueOption<ProcedureIndexNode<c>>.ValueNone;
            }
        }

        /// <summary>
        /// Returns the FieldIndexNode only for tag 11, which Type reports as Field.
        /// </summary>
        public FSharpValueOption<FieldIndexNode<c>> Field
        {
            get
            {
                // A FieldModificationIndex, tag 12, is a separate case and gets ValueNone here
                // even though its name is related.
                return this.Tag == 11 ? FSharpValueOption<FieldIndexNode<c>>.NewValueSome(((ObjectIndexSearchResult<c>.FieldIndex)this).item) : FSharpValueOption<FieldIndexNode<c>>.ValueNone;
            }
        }

        /// <summary>
        /// Returns the FieldModificationIndexNode only for tag 12, the case that Type maps to
        /// FieldModification.
        /// </summary>
        public FSharpValueOption<FieldModificationIndexNode<c>> FieldModification
        {
            get
            {
                // The cast to FieldModificationIndex runs only when the tag is 12, so every other
                // case gets ValueNone.
                return this.Tag == 12 ? FSharpValueOption<FieldModificationIndexNode<c>>.NewValueSome(((ObjectIndexSearchResult<c>.FieldModificationIndex)this).item) : FSharpValueOption<FieldModificationIndexNode<c>>.ValueNone;
            }
        }
    }
}
