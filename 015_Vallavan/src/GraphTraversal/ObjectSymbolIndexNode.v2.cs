/*
 * Flattens a tree of query data items into lookup tables keyed by identifier name, and adds small
 * F# list and option helpers. IndexDataItem records the item, its columns and its filters, then
 * recurses into nested data items. A later entry with the same name replaces an earlier one.
 */
using System.Collections.Generic;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using Vallavan.Index;
using Vallavan.Syntax;

namespace GraphTraversal;

internal static partial class IndexSearchHelpers
{
    internal static void IndexDataItem (ObjectSymbolIndexNodeBuilderData temp, QueryDataItemIndexNode<SymbolContext> item)
    {
        temp.QueryDataItemNodes[item.identifier.Name] = item;

        var items = item.Columns;
        var tail = items.TailOrNull;
        // An empty F# list has a null TailOrNull, so the loop stops before reading the head of an
        // empty list.
        while (tail != null)
        {
            var v = items.HeadOrDefault;
            var oref = item.oref;
            // Each column gets its owning item's oref as its table.
            v.dataItemTable = FSharpOption<ObjectReference>.Some(oref);
            temp.QueryColumnNodes[v.identifier.Name] = v;

            items = tail;
            tail = items.TailOrNull;
        }

        var items2 = item.Filters;
        var tail2 = items2.TailOrNull;
        while (tail2 != null)
        {
            var v = items2.HeadOrDefault;
            temp.QueryFilterNodes[v.identifier.Name] = v;

            items2 = tail2;
            tail2 = items2.TailOrNull;
        }

        var items3 = item.DataItems;
        var tail3 = items3.TailOrNull;
        while (tail3 != null)
        {
            var v = items3.HeadOrDefault;
            // Recursion depth follows the nesting depth of data items.
            IndexDataItem(temp, v);

            items3 = tail3;
            tail3 = items3.TailOrNull;
        }
    }

    internal static IEnumerable<T> OptionToSeq<T> (FSharpOption<T> x)
    {
        // F# None is null at runtime, so it yields an empty sequence.
        if (x is not null)
        {
            return SeqModule.Singleton(x.Value);
        }

        return SeqModule.Empty<T>();
    }

    /// <summary>
    /// Returns true when xs is a prefix of ys: xs=[a;b] with ys=[a;b;c] is true, and an empty xs is
    /// always true.
    /// </summary>
    internal static bool ListStartsWith<T> (FSharpList<T> xs, FSharpList<T> ys)
    {
        while (xs.TailOrNull != null)
        {
            if (ys.TailOrNull == null)
            {
                return false;
            }

            // Compares using F# generic structural equality.
            if (!LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(xs.HeadOrDefault, ys.HeadOrDefault))
            {
                return false;
            }

            xs = xs.TailOrNull;
            ys = ys.TailOrNull;
        }

        return true;
    }
}
