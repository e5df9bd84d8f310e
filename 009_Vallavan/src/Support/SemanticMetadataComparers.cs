/*
 * Compares, hashes and tests equality for IndexedSemanticMetadata<T> using F#'s generic structural
 * comparison and hashing over its collection fields. The two compare methods walk the same five
 * fields in the same order and stop at the first difference. Hashing and equality cover all eight
 * fields, so values that MetadataEquals accepts also hash alike under the same comparer.
 */
using Microsoft.FSharp.Core;
using System.Collections.Frozen;
using System.Collections.Generic;
using Vallavan.Graph;

namespace Support;

internal static class SemanticMetadataComparers
{
    /// <summary>
    /// Orders by LiteralSetItems, then LiteralMapItems, PropertyTypeSlots, ElementTypeSlots and
    /// SuperEdgeSlots, using LanguagePrimitives.GenericComparer throughout; it returns 0 only if
    /// all five compare equal.
    /// </summary>
    internal static int CompareMetadata<T>(Vallavan.Graph.IndexedSemanticMetadata<T> @this, IndexedSemanticMetadata<T> obj, Microsoft.FSharp.Core.Unit unitVar)
    {
        int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Collections.FSharpSet<string>>(LanguagePrimitives.GenericComparer, @this.LiteralSetItems, obj.LiteralSetItems);
        // Any nonzero result is returned unchanged, so callers should test its sign rather than
        // expect -1 or 1; only 0 falls through to the next field.
        if (num < 0)
        {
            return num;
        }
        if (num > 0)
        {
            return num;
        }
        int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Collections.FSharpMap<string, T>>(LanguagePrimitives.GenericComparer, @this.LiteralMapItems, obj.LiteralMapItems);
        if (num2 < 0)
        {
            return num2;
        }
        if (num2 > 0)
        {
            return num2;
        }
        // Slots are compared position by position, and in ValueOption the first case is ValueNone,
        // so an empty slot sorts before a filled one at the same position.
        int num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Microsoft.FSharp.Core.FSharpValueOption<PropertyType>>>(LanguagePrimitives.GenericComparer, @this.PropertyTypeSlots, obj.PropertyTypeSlots);
        if (num3 < 0)
        {
            return num3;
        }
        if (num3 > 0)
        {
            return num3;
        }
        int num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Microsoft.FSharp.Core.FSharpValueOption<PropertyType>>>(LanguagePrimitives.GenericComparer, @this.ElementTypeSlots, obj.ElementTypeSlots);
        if (num4 < 0)
        {
            return num4;
        }
        if (num4 > 0)
        {
            return num4;
        }
        // ValueSlots, RawConstantSlots and LiteralSlots are not compared here:
        // IndexedSemanticMetadata.CompareTo orders by them before it calls this.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Microsoft.FSharp.Core.FSharpValueOption<SuperEdge>>>(LanguagePrimitives.GenericComparer, @this.SuperEdgeSlots, obj.SuperEdgeSlots);
    }

    /// <summary>
    /// Uses the same five fields, order and early return as CompareMetadata, but every field goes
    /// through the comparer passed in instead of GenericComparer, so the caller decides how nested
    /// values compare. Any change to the field order must be made in both methods to keep them
    /// agreeing.
    /// </summary>
    internal static int CompareMetadataWithComparer<T>(System.Collections.IComparer comp, IndexedSemanticMetadata<T> @this, IndexedSemanticMetadata<T> objTemp, Microsoft.FSharp.Core.Unit unitVar)
    {
        int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Collections.FSharpSet<string>>(comp, @this.LiteralSetItems, objTemp.LiteralSetItems);
        if (num < 0)
        {
            return num;
        }
        if (num > 0)
        {
            return num;
        }
        int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Collections.FSharpMap<string, T>>(comp, @this.LiteralMapItems, objTemp.LiteralMapItems);
        if (num2 < 0)
        {
            return num2;
        }
        if (num2 > 0)
        {
            return num2;
        }
        int num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Microsoft.FSharp.Core.FSharpValueOption<PropertyType>>>(comp, @this.PropertyTypeSlots, objTemp.PropertyTypeSlots);
        if (num3 < 0)
        {
            return num3;
        }
        if (num3 > 0)
        {
            return num3;
        }
        int num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Microsoft.FSharp.Core.FSharpValueOption<PropertyType>>>(comp, @this.ElementTypeSlots, objTemp.ElementTypeSlots);
        if (num4 < 0)
        {
            return num4;
        }
        if (num4 > 0)
        {
            return num4;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Microsoft.FSharp.Core.FSharpValueOption<SuperEdge>>>(comp, @this.SuperEdgeSlots, objTemp.SuperEdgeSlots);
    }

    /// <summary>
    /// Folds the hashes of all eight fields into one int, SuperEdgeSlots first and ValueSlots last.
    /// Each step adds the field's hash to the running value shifted left by 6 plus the running
    /// value shifted right by 2, then adds the constant. Because each step mixes in the previous
    /// value, swapping the order of two fields changes the result.
    /// </summary>
    internal static int GetMetadataHash<T>(System.Collections.IEqualityComparer comp, IndexedSemanticMetadata<T> @this, Microsoft.FSharp.Core.Unit unitVar)
    {
        int num = 0;
        // Worked example: num starts at 0, so the shifts add nothing, and a SuperEdgeSlots hash of
        // 5 gives -1640531527 + 5 = -1640531522. The next line shifts that value, and the
        // additions wrap silently on overflow because C# arithmetic is unchecked by default.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Microsoft.FSharp.Core.FSharpValueOption<SuperEdge>>>(comp, @this.SuperEdgeSlots) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Microsoft.FSharp.Core.FSharpValueOption<PropertyType>>>(comp, @this.ElementTypeSlots) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Microsoft.FSharp.Core.FSharpValueOption<PropertyType>>>(comp, @this.PropertyTypeSlots) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Collections.FSharpMap<string, T>>(comp, @this.LiteralMapItems) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Collections.FSharpSet<string>>(comp, @this.LiteralSetItems) + ((num << 6) + (num >> 2)));
        // LiteralSlots, RawConstantSlots and ValueSlots are hashed although the compare methods
        // skip them. MetadataEquals tests them too, so two values that differ only there are
        // unequal and usually hash differently.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Microsoft.FSharp.Core.FSharpValueOption<string>>>(comp, @this.LiteralSlots) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Microsoft.FSharp.Core.FSharpValueOption<int>>>(comp, @this.RawConstantSlots) + ((num << 6) + (num >> 2)));
        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Microsoft.FSharp.Core.FSharpValueOption<T>>>(comp, @this.ValueSlots) + ((num << 6) + (num >> 2)));
    }

    /// <summary>
    /// Returns true only if all eight fields are equal under comp. The &amp;&amp; chain checks
    /// ValueSlots first and stops at the first unequal field, taking the fields in the reverse of
    /// the hash's order.
    /// </summary>
    internal static bool MetadataEquals<T>(IndexedSemanticMetadata<T> @this, IndexedSemanticMetadata<T> obj, System.Collections.IEqualityComparer comp, Microsoft.FSharp.Core.Unit unitVar)
    {
        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Microsoft.FSharp.Core.FSharpValueOption<T>>>(comp, @this.ValueSlots, obj.ValueSlots) && (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Microsoft.FSharp.Core.FSharpValueOption<int>>>(comp, @this.RawConstantSlots, obj.RawConstantSlots) && (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Microsoft.FSharp.Core.FSharpValueOption<string>>>(comp, @this.LiteralSlots, obj.LiteralSlots) && (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Collections.FSharpSet<string>>(comp, @this.LiteralSetItems, obj.LiteralSetItems) && (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Collections.FSharpMap<string, T>>(comp, @this.LiteralMapItems, obj.LiteralMapItems) && (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Microsoft.FSharp.Core.FSharpValueOption<PropertyType>>>(comp, @this.PropertyTypeSlots, obj.PropertyTypeSlots) && (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Microsoft.FSharp.Core.FSharpValueOption<PropertyType>>>(comp, @this.ElementTypeSlots, obj.ElementTypeSlots) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Microsoft.FSharp.Core.FSharpValueOption<SuperEdge>>>(comp, @this.SuperEdgeSlots, obj.SuperEdgeSlots)))))));
    }
}
