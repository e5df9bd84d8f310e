/*
 * Computes hash codes for the two dispatch index types and checks the page index for equality, by
 * walking their frozen dictionaries one field at a time. Both hash functions fold each
 * dictionary's hash, taken through the supplied IEqualityComparer, into one running int with the
 * same shift-and-add step, so each field's position in the sequence affects the result. The two
 * equality helpers each cover a subset of the page index's maps, one under a caller's comparer and
 * one under F# ER semantics. Each returns false as soon as one map differs.
 */
namespace Support;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using __ = Microsoft.FSharp.Core.Unit;

using Vallavan.Graph;

/// <summary>
/// Static helpers with no state of their own; every method reads only the fields of the index
/// objects passed in.
/// </summary>
internal static class DispatchIndexOperations
{
  /// <summary>
  /// Hashes all seven dictionaries of a TableDispatchIndex in a fixed order: field events, events,
  /// field validation, manipulation, rename, read and init. comp is passed to every nested hash
  /// call, so one comparer governs the whole computation.
  /// </summary>
  internal static int /* Int32 */ HashTableDispatchIndex(System.Collections.IEqualityComparer comp, global::Vallavan.Graph.TableDispatchIndex /* TableDispatchIndex */ @this, __ __unitVar)
  {
    // Starting at zero makes the first step reduce to -1640531527 plus the first dictionary's
    // hash; later steps also mix in the previous value.
    int /* Int32 */ combinedHash = 0;
    // Each step computes constant + fieldHash + (prev << 6) + (prev >> 2) in C#'s default
    // unchecked arithmetic, so sums wrap on overflow instead of throwing, and the right shift
    // keeps the sign of a negative value. Example with prev = 4: 4 << 6 = 256 and 4 >> 2 = 1, so
    // 257 is added to the constant and the field hash.
    combinedHash = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.TableFieldEvent, long /* Int64 */>>(comp, @this.fieldEventDictionary) + ((combinedHash << 6) + (combinedHash >> 2))));
    // Because every step depends on the value before it, reordering these lines changes every
    // resulting hash, so hashes computed under two different orders cannot be compared.
    combinedHash = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.TableEvent, long /* Int64 */>>(comp, @this.eventDictionary) + ((combinedHash << 6) + (combinedHash >> 2))));
    combinedHash = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.TableFieldDispatch, long /* Int64 */>>(comp, @this.fieldValidationDictionary) + ((combinedHash << 6) + (combinedHash >> 2))));
    combinedHash = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.TableManipulationDispatch, long /* Int64 */>>(comp, @this.manipulationDictionary) + ((combinedHash << 6) + (combinedHash >> 2))));
    // The three Int32-keyed dictionaries come last, after the four keyed by event and dispatch
    // types.
    combinedHash = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<System.Int32, long /* Int64 */>>(comp, @this.renameDictionary) + ((combinedHash << 6) + (combinedHash >> 2))));
    combinedHash = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<System.Int32, long /* Int64 */>>(comp, @this.readDictionary) + ((combinedHash << 6) + (combinedHash >> 2))));
    combinedHash = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<System.Int32, long /* Int64 */>>(comp, @this.initDictionary) + ((combinedHash << 6) + (combinedHash >> 2))));
    // The result can be negative, because the additions wrap and the constant itself is negative.
    return combinedHash;
  }

  /// <summary>
  /// Hashes all thirteen maps of a PageDispatchIndex with the same fold as the table version: the
  /// two event maps, then the four keyed by DeclarationNameDispatchKey, then the seven keyed by
  /// Int32. A map added to equality must also be added here, or two indexes that compare equal
  /// could hash differently.
  /// </summary>
  internal static int /* Int32 */ HashPageDispatchIndex(System.Collections.IEqualityComparer comp, global::Vallavan.Graph.PageDispatchIndex /* PageDispatchIndex */ @this, __ __unitVar)
  {
    int /* Int32 */ combinedHash = 0;
    // fieldEventMap goes first, so with combinedHash still zero its step is just the constant plus
    // that map's hash.
    combinedHash = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.PageFieldEvent, long /* Int64 */>>(comp, @this.fieldEventMap) + ((combinedHash << 6) + (combinedHash >> 2))));
    combinedHash = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.PageEvent, long /* Int64 */>>(comp, @this.eventMap) + ((combinedHash << 6) + (combinedHash >> 2))));
    combinedHash = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.DeclarationNameDispatchKey, long /* Int64 */>>(comp, @this.actionMap) + ((combinedHash << 6) + (combinedHash >> 2))));
    combinedHash = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.DeclarationNameDispatchKey, long /* Int64 */>>(comp, @this.fieldValidationMap) + ((combinedHash << 6) + (combinedHash >> 2))));
    combinedHash = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.DeclarationNameDispatchKey, long /* Int64 */>>(comp, @this.fieldDrillDownMap) + ((combinedHash << 6) + (combinedHash >> 2))));
    combinedHash = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.DeclarationNameDispatchKey, long /* Int64 */>>(comp, @this.fieldLookupMap) + ((combinedHash << 6) + (combinedHash >> 2))));
    // From here the seven Int32-keyed maps are folded in. Swapping two of them changes the result
    // even though they share one type, because each step uses the value before it.
    combinedHash = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<System.Int32, long /* Int64 */>>(comp, @this.afterGetRecordMap) + ((combinedHash << 6) + (combinedHash >> 2))));
    combinedHash = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<System.Int32, long /* Int64 */>>(comp, @this.newRecordMap) + ((combinedHash << 6) + (combinedHash >> 2))));
    combinedHash = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<System.Int32, long /* Int64 */>>(comp, @this.deleteRecordMap) + ((combinedHash << 6) + (combinedHash >> 2))));
    combinedHash = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<System.Int32, long /* Int64 */>>(comp, @this.modifyRecordMap) + ((combinedHash << 6) + (combinedHash >> 2))));
    combinedHash = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<System.Int32, long /* Int64 */>>(comp, @this.insertRecordMap) + ((combinedHash << 6) + (combinedHash >> 2))));
    combinedHash = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<System.Int32, long /* Int64 */>>(comp, @this.closePageMap) + ((combinedHash << 6) + (combinedHash >> 2))));
    combinedHash = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<System.Int32, long /* Int64 */>>(comp, @this.runMap) + ((combinedHash << 6) + (combinedHash >> 2))));
    // As with the table hash, this value is only comparable with other hashes computed in the same
    // order and with the same comp.
    return combinedHash;
  }

  /// <summary>
  /// Equality under the supplied comparer. Only eight of the thirteen maps are compared here:
  /// PageDispatchIndex.Equals checks deleteRecordMap, modifyRecordMap, insertRecordMap, closePageMap
  /// and runMap itself before it calls this.
  /// Each nested if stops at the first map that differs and returns false.
  /// </summary>
  internal static bool /* Boolean */ PageDispatchIndexEquals(global::Vallavan.Graph.PageDispatchIndex /* PageDispatchIndex */ @this, global::Vallavan.Graph.PageDispatchIndex /* PageDispatchIndex */ obj, System.Collections.IEqualityComparer comp, __ __unitVar)
  {
    // These eight maps are checked in the reverse of their hash order, newRecordMap first and
    // fieldEventMap last. The order only decides which comparison runs first; the result is true
    // only when all eight are equal. Both indexes must be non-null, since obj's fields are read
    // without a check.
    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<System.Int32, long /* Int64 */>>(comp, @this.newRecordMap, obj.newRecordMap))
      if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<System.Int32, long /* Int64 */>>(comp, @this.afterGetRecordMap, obj.afterGetRecordMap))
        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.DeclarationNameDispatchKey, long /* Int64 */>>(comp, @this.fieldLookupMap, obj.fieldLookupMap))
          if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.DeclarationNameDispatchKey, long /* Int64 */>>(comp, @this.fieldDrillDownMap, obj.fieldDrillDownMap))
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.DeclarationNameDispatchKey, long /* Int64 */>>(comp, @this.fieldValidationMap, obj.fieldValidationMap))
              if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.DeclarationNameDispatchKey, long /* Int64 */>>(comp, @this.actionMap, obj.actionMap))
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.PageEvent, long /* Int64 */>>(comp, @this.eventMap, obj.eventMap))
                  return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.PageFieldEvent, long /* Int64 */>>(comp, @this.fieldEventMap, obj.fieldEventMap);
                else
                  return false;
              else
                return false;
            else
              return false;
          else
            return false;
        else
          return false;
      else
        return false;
    else
      return false;
  }

  /// <summary>
  /// Equality without an external comparer, using F# ER semantics, under which NaN equals NaN. Ten
  /// maps are compared here. PageDispatchIndex.Equals checks insertRecordMap, closePageMap and
  /// runMap itself before it calls this.
  /// </summary>
  internal static bool /* Boolean */ PageDispatchIndexEqualsDefault(global::Vallavan.Graph.PageDispatchIndex /* PageDispatchIndex */ @this, global::Vallavan.Graph.PageDispatchIndex /* PageDispatchIndex */ obj, __ __unitVar)
  {
    // Starts with modifyRecordMap and deleteRecordMap, then follows the same sequence as
    // PageDispatchIndexEquals, so the two helpers differ in those two extra maps and in the
    // equality used. A null obj throws when its first field is read.
    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Collections.Frozen.FrozenDictionary<System.Int32, long /* Int64 */>>(@this.modifyRecordMap, obj.modifyRecordMap))
      if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Collections.Frozen.FrozenDictionary<System.Int32, long /* Int64 */>>(@this.deleteRecordMap, obj.deleteRecordMap))
        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Collections.Frozen.FrozenDictionary<System.Int32, long /* Int64 */>>(@this.newRecordMap, obj.newRecordMap))
          if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Collections.Frozen.FrozenDictionary<System.Int32, long /* Int64 */>>(@this.afterGetRecordMap, obj.afterGetRecordMap))
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.DeclarationNameDispatchKey, long /* Int64 */>>(@this.fieldLookupMap, obj.fieldLookupMap))
              if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.DeclarationNameDispatchKey, long /* Int64 */>>(@this.fieldDrillDownMap, obj.fieldDrillDownMap))
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.DeclarationNameDispatchKey, long /* Int64 */>>(@this.fieldValidationMap, obj.fieldValidationMap))
                  if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.DeclarationNameDispatchKey, long /* Int64 */>>(@this.actionMap, obj.actionMap))
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.PageEvent, long /* Int64 */>>(@this.eventMap, obj.eventMap))
                      return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Collections.Frozen.FrozenDictionary<global::Vallavan.Graph.PageFieldEvent, long /* Int64 */>>(@this.fieldEventMap, obj.fieldEventMap);
                    else
                      return false;
                  else
                    return false;
                else
                  return false;
              else
                return false;
            else
              return false;
          else
            return false;
        else
          return false;
      else
        return false;
    else
      return false;
  }
}
