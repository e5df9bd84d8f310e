/*
 * Supplies structural hashing and equality for ObjectIndexSearchResult<T>, whose cases as named
 * here carry tags 0 to 25 and each wrap one index node in an item field. The class also exposes
 * two counter members taken from ObjectIndexNodeCounter. GetSearchResultHashCode and
 * SearchResultEquals both branch on the Tag of the first value and cast to the matching case. Each
 * then hands the payload, with the caller's IEqualityComparer, to the F# generic hashing or
 * equality helper. The hash mixes the tag into the payload hash, while equality compares payloads
 * only and expects the caller to have matched tags first. Neither method reads or writes any
 * shared state.
 */
namespace Vallavan.Index;

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;

[AutoOpen]
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class ObjectIndexNode
{

    /// <summary>
    /// Flagged as a module value, so F# callers read counter as a plain value rather than as a
    /// property call.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static FSharpFunc<Unit, int> counter
    {
        get { return ObjectIndexNodeCounter.Next; }
    }

    /// <summary>
    /// Also flagged as a module value; being internal, it is visible only inside this assembly.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static FSharpRef<int> counterCell
    {
        get { return ObjectIndexNodeCounter.Cell; }
    }

    /// <summary>
    /// Hashes a search result from its case tag and its payload. comp is threaded into the payload
    /// hash, so nested values are hashed with the comparer the caller chose, which keeps this
    /// method consistent with SearchResultEquals when both get the same comparer. Every branch runs
    /// the same two steps and differs only in the case type it casts to and the node type it
    /// hashes.
    /// </summary>
    internal static int GetSearchResultHashCode<T>(System.Collections.IEqualityComparer comp, ObjectIndexSearchResult<T> @this, Unit unitVar)
    {
        // Starts at 0, but every branch overwrites it with its own tag before it is used.
        int hash = 0;
        // Tag selects the union case, and each branch casts to the case type that belongs to that
        // tag number.
        switch (@this.Tag)
        {
            case 1:
            {
                // The cast relies on tag 1 being the EventIndex case. If the tag numbers and case
                // types were ever reordered, this cast would throw InvalidCastException.
                var eventIndex = (ObjectIndexSearchResult<T>.EventIndex)@this;
                // Seeding with the tag gives each case its own offset, (tag << 6) + (tag >> 2),
                // which is added to the payload hash.
                hash = 1;
                // Worked for tag 1: the offset is (1 << 6) + (1 >> 2) = 64 + 0 = 64, so the result
                // is -1640531527 + payloadHash + 64. In C#'s default unchecked context these
                // additions wrap on overflow instead of throwing.
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<EventIndexNode<T>>(comp, eventIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 2:
            {
                var variableIndex = (ObjectIndexSearchResult<T>.VariableIndex)@this;
                hash = 2;
                // Tag 2 gives 128 + 0 = 128. The offset rises by at least 64 per tag, so a payload
                // hashing to h produces a different result under each case.
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<VariableIndexNode<T>>(comp, variableIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 3:
            {
                var propertyIndex = (ObjectIndexSearchResult<T>.PropertyIndex)@this;
                hash = 3;
                // Tag 3: 3 << 6 = 192 and 3 >> 2 = 0, so the offset is 192.
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<PropertyIndexNode<T>>(comp, propertyIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 4:
            {
                var triggerIndex = (ObjectIndexSearchResult<T>.TriggerIndex)@this;
                hash = 4;
                // Tag 4 is the first case where the right shift contributes: 256 + 1 = 257.
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TriggerIndexNode<T>>(comp, triggerIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 5:
            {
                var menuItemIndex = (ObjectIndexSearchResult<T>.MenuItemIndex)@this;
                hash = 5;
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<MenuItemIndexNode<T>>(comp, menuItemIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 6:
            {
                var fieldIndex = (ObjectIndexSearchResult<T>.FieldIndex)@this;
                hash = 6;
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FieldIndexNode<T>>(comp, fieldIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 7:
            {
                var keyIndex = (ObjectIndexSearchResult<T>.KeyIndex)@this;
                hash = 7;
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<KeyIndexNode<T>>(comp, keyIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 8:
            {
                var formControlIndex = (ObjectIndexSearchResult<T>.FormControlIndex)@this;
                hash = 8;
                // Tag 8: 512 + 2 = 514.
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FormControlIndexNode<T>>(comp, formControlIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 9:
            {
                var pageControlIndex = (ObjectIndexSearchResult<T>.PageControlIndex)@this;
                hash = 9;
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<PageControlIndexNode<T>>(comp, pageControlIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 10:
            {
                var dataItemIndex = (ObjectIndexSearchResult<T>.DataItemIndex)@this;
                hash = 10;
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DataItemIndexNode<T>>(comp, dataItemIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 11:
            {
                var sectionIndex = (ObjectIndexSearchResult<T>.SectionIndex)@this;
                hash = 11;
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<SectionIndexNode<T>>(comp, sectionIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 12:
            {
                var sectionControlIndex = (ObjectIndexSearchResult<T>.SectionControlIndex)@this;
                hash = 12;
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<SectionControlIndexNode<T>>(comp, sectionControlIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 13:
            {
                var requestFormIndex = (ObjectIndexSearchResult<T>.RequestFormIndex)@this;
                hash = 13;
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<RequestFormIndexNode<T>>(comp, requestFormIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 14:
            {
                var requestPageIndex = (ObjectIndexSearchResult<T>.RequestPageIndex)@this;
                hash = 14;
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<RequestPageIndexNode<T>>(comp, requestPageIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 15:
            {
                var dataSetItemIndex = (ObjectIndexSearchResult<T>.DataSetItemIndex)@this;
                hash = 15;
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DataSetItemIndexNode<T>>(comp, dataSetItemIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 16:
            {
                var labelItemIndex = (ObjectIndexSearchResult<T>.LabelItemIndex)@this;
                hash = 16;
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<LabelItemIndexNode<T>>(comp, labelItemIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 17:
            {
                var elementIndex = (ObjectIndexSearchResult<T>.ElementIndex)@this;
                hash = 17;
                // Tag 17: 1088 + 4 = 1092.
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ElementIndexNode<T>>(comp, elementIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 18:
            {
                var xmlPortElementIndex = (ObjectIndexSearchResult<T>.XmlPortElementIndex)@this;
                hash = 18;
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<XmlPortElementIndexNode<T>>(comp, xmlPortElementIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 19:
            {
                var xmlPortEventIndex = (ObjectIndexSearchResult<T>.XmlPortEventIndex)@this;
                hash = 19;
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<XmlPortEventIndexNode<T>>(comp, xmlPortEventIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 20:
            {
                var dataportDataItemIndex = (ObjectIndexSearchResult<T>.DataportDataItemIndex)@this;
                hash = 20;
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DataportDataItemIndexNode<T>>(comp, dataportDataItemIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 21:
            {
                var dataportFieldIndex = (ObjectIndexSearchResult<T>.DataportFieldIndex)@this;
                hash = 21;
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DataportFieldIndexNode<T>>(comp, dataportFieldIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 22:
            {
                var actionIndex = (ObjectIndexSearchResult<T>.ActionIndex)@this;
                hash = 22;
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ActionIndexNode<T>>(comp, actionIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 23:
            {
                var permissionIndex = (ObjectIndexSearchResult<T>.PermissionIndex)@this;
                hash = 23;
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<PermissionIndexNode<T>>(comp, permissionIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 24:
            {
                var menuNodeIndex = (ObjectIndexSearchResult<T>.MenuNodeIndex)@this;
                hash = 24;
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<MenuNodeIndexNode<T>>(comp, menuNodeIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            case 25:
            {
                var triggerHostIndex = (ObjectIndexSearchResult<T>.TriggerHostIndex)@this;
                hash = 25;
                // Tag 25 is the highest listed: 1600 + 6 = 1606, the largest offset this method
                // adds.
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TriggerHostIndexNode<T>>(comp, triggerHostIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            // Tag 0 and any tag not listed above share this branch, which treats the value as
            // ProcedureIndex.
            case 0:
            default:
            {
                var procedureIndex = (ObjectIndexSearchResult<T>.ProcedureIndex)@this;
                hash = 0;
                // With tag 0 the offset is (0 << 6) + (0 >> 2) = 0, so a procedure result hashes
                // to -1640531527 plus its payload hash alone.
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ProcedureIndexNode<T>>(comp, procedureIndex.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
        }
    }

    internal static bool SearchResultEquals<T>(
        ObjectIndexSearchResult<T> @this,
        ObjectIndexSearchResult<T> obj,
        System.Collections.IEqualityComparer comp,
        Unit unitVar)
    {
        // Only the tag of @this picks the branch; the tag of obj is never read here.
        switch (@this.Tag)
        {
            case 1:
                // Each branch casts both values to the same case and compares their item fields.
                // The result is exactly what the node type's equality returns under comp.
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<EventIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.EventIndex)@this).item, ((ObjectIndexSearchResult<T>.EventIndex)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<VariableIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.VariableIndex)@this).item, ((ObjectIndexSearchResult<T>.VariableIndex)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<PropertyIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.PropertyIndex)@this).item, ((ObjectIndexSearchResult<T>.PropertyIndex)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TriggerIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.TriggerIndex)@this).item, ((ObjectIndexSearchResult<T>.TriggerIndex)obj).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<MenuItemIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.MenuItemIndex)@this).item, ((ObjectIndexSearchResult<T>.MenuItemIndex)obj).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FieldIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.FieldIndex)@this).item, ((ObjectIndexSearchResult<T>.FieldIndex)obj).item);
            case 7:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<KeyIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.KeyIndex)@this).item, ((ObjectIndexSearchResult<T>.KeyIndex)obj).item);
            case 8:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FormControlIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.FormControlIndex)@this).item, ((ObjectIndexSearchResult<T>.FormControlIndex)obj).item);
            case 9:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<PageControlIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.PageControlIndex)@this).item, ((ObjectIndexSearchResult<T>.PageControlIndex)obj).item);
            case 10:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DataItemIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.DataItemIndex)@this).item, ((ObjectIndexSearchResult<T>.DataItemIndex)obj).item);
            case 11:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<SectionIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.SectionIndex)@this).item, ((ObjectIndexSearchResult<T>.SectionIndex)obj).item);
            case 12:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<SectionControlIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.SectionControlIndex)@this).item, ((ObjectIndexSearchResult<T>.SectionControlIndex)obj).item);
            case 13:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<RequestFormIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.RequestFormIndex)@this).item, ((ObjectIndexSearchResult<T>.RequestFormIndex)obj).item);
            case 14:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<RequestPageIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.RequestPageIndex)@this).item, ((ObjectIndexSearchResult<T>.RequestPageIndex)obj).item);
            case 15:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DataSetItemIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.DataSetItemIndex)@this).item, ((ObjectIndexSearchResult<T>.DataSetItemIndex)obj).item);
            case 16:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<LabelItemIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.LabelItemIndex)@this).item, ((ObjectIndexSearchResult<T>.LabelItemIndex)obj).item);
            case 17:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ElementIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.ElementIndex)@this).item, ((ObjectIndexSearchResult<T>.ElementIndex)obj).item);
            case 18:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<XmlPortElementIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.XmlPortElementIndex)@this).item, ((ObjectIndexSearchResult<T>.XmlPortElementIndex)obj).item);
            case 19:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<XmlPortEventIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.XmlPortEventIndex)@this).item, ((ObjectIndexSearchResult<T>.XmlPortEventIndex)obj).item);
            case 20:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DataportDataItemIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.DataportDataItemIndex)@this).item, ((ObjectIndexSearchResult<T>.DataportDataItemIndex)obj).item);
            case 21:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DataportFieldIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.DataportFieldIndex)@this).item, ((ObjectIndexSearchResult<T>.DataportFieldIndex)obj).item);
            case 22:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ActionIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.ActionIndex)@this).item, ((ObjectIndexSearchResult<T>.ActionIndex)obj).item);
            case 23:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<PermissionIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.PermissionIndex)@this).item, ((ObjectIndexSearchResult<T>.PermissionIndex)obj).item);
            case 24:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<MenuNodeIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.MenuNodeIndex)@this).item, ((ObjectIndexSearchResult<T>.MenuNodeIndex)obj).item);
            case 25:
                // Tag 25 is the last explicit case; any higher tag falls to the default branch
                // below.
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TriggerHostIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.TriggerHostIndex)@this).item, ((ObjectIndexSearchResult<T>.TriggerHostIndex)obj).item);
            // Tag 0 and any unlisted tag compare as ProcedureIndex, in line with the shared branch
            // in GetSearchResultHashCode, so both methods group the same tags together.
            case 0:
            default:
                // Both sides are cast to ProcedureIndex, so obj must also be a ProcedureIndex
                // whenever this branch is reached.
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ProcedureIndexNode<T>>(
                    comp, ((ObjectIndexSearchResult<T>.ProcedureIndex)@this).item, ((ObjectIndexSearchResult<T>.ProcedureIndex)obj).item);
        }
    }
}
