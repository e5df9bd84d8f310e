/*
 * Inserts a value before the first existing item whose selected key compares greater than or equal
 * to its own, so a collection already sorted by that comparer stays sorted; InsertSorted uses each
 * value itself as its key.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

[AutoOpen]
public static class CollectionExtensions
{
    public static void InsertSortedBy<T, U>(this Collection<T> @this,
                                            T                  newValue,
                                            IComparer<U>       comparer,
                                            FSharpFunc<T, U>   selector)
    {
        var index = 0;
        var found = false;
        var key   = selector.Invoke(newValue);

        // The new value goes before any equal keys; if no item qualifies, index ends at Count and
        // the value is appended, which is also what happens when the collection is empty.
        while (index < @this.Count && !found)
        {
            var item = selector.Invoke(@this[index]);
            if (comparer.Compare(item, key) >= 0) { found = true; }
            else                                  { index++;      }
        }

        @this.Insert(index, newValue);
    }

    public static void InsertSorted<T>(this Collection<T>  @this,
                                       T                   newValue,
                                       IComparer<T>        comparer)
    {
        @this.InsertSortedBy(newValue, comparer, FSharpFunc<T, T>.FromConverter(x => x));
    }
}
