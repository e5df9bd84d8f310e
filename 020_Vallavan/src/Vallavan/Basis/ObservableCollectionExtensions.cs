/*
 * Inserts an element into an ObservableCollection before the first item for which the curried
 * compare, called as compare item newElement, returns zero or more; when no item matches, the
 * element is appended.
 */
using System.Collections.ObjectModel;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Vallavan.Basis;

[AutoOpen]
public static class ObservableCollectionExtensions
{
    public static void InsertSortedObservable<T>(this ObservableCollection<T> @this, T newElement, FSharpFunc<T, FSharpFunc<T, int>> compare)
    {
        var position = SeqModule.TryFindIndex(
            FSharpFunc<T, bool>.FromConverter(item => FSharpFunc<T, T>.InvokeFast(compare, item, newElement) >= 0),
            @this);
        var index = position is null ? -1 : position.Value;
        if (index == -1) { @this.Add(newElement); }
        else { @this.Insert(index, newElement); }
    }
}
