using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace IxdaRio.Mvvm.Helpers;

public static class ObservableCollectionExtensions
{
    /// <summary>
    /// Reorders with Move calls, so bound views get move notifications instead of a reset. The search
    /// inside the loop makes this quadratic, and List.Sort does not keep the order of equal items.
    /// </summary>
    public static void Sort<T>(this ObservableCollection<T> collection, Comparison<T> comparison)
    {
        var sorted = new List<T>(collection);

        sorted.Sort(comparison);

        for (var i = 0; i < sorted.Count; i++)
        {
            var index = i;
            while (!EqualityComparer<T>.Default.Equals(collection[index], sorted[i]))
                index++;
            collection.Move(index, i);
        }
    }

    public static void InsertSorted<T>(this ObservableCollection<T> collection, T newElement, Func<T, T, int> compare)
    {
        // Expects the collection to be sorted already. The new element goes before the first
        // element that compares >= to it. Inserting 3 into [1,3,5] gives index 1. If every element
        // is smaller, it is appended.
        var index = Enumerable
            .Index(collection)
            .Where(x => compare(x.Item, newElement) >= 0)
            .Select(x => x.Index)
            .FirstOrDefault(-1);

        if (index == -1)
        {
            collection.Add(newElement);
        }
        else
        {
            collection.Insert(index, newElement);
        }
    }
}
