/*
 * Sorts an ObservableCollection in place through Move calls, so observers get move notifications
 * instead of the list being replaced.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Vallavan.Controls;

public static class ObservableCollectionExtensions
{
    public static void Sort<T>(this ObservableCollection<T> collection, Comparison<T> comparison)
    {
        var sorted = new List<T>(collection);
        sorted.Sort(comparison);

        for (int i = 0; i < sorted.Count; i++)
        {
            int index = i;
            // Finds the first equal element from i onward, since earlier slots already hold sorted
            // items.
            while (!EqualityComparer<T>.Default.Equals(collection[index], sorted[i]))
                index++;
            collection.Move(index, i);
        }
    }
}
