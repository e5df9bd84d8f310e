using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace IxdaRio.Mvvm.ViewModels;

/// <summary>
/// The source items are copied once. Later changes to the input enumerable are not reflected, and
/// no caller holds the inner collection, so the result never changes.
/// </summary>
public static class ObservableList
{       
    /// <summary>
    /// Creates a read-only observable list from an enumerable by wrapping it in an <see cref="ObservableCollection{T}"/>.
    /// </summary>
    /// <typeparam name="T">Element type.</typeparam>
    /// <param name="items">The enumerable items to copy into a new observable collection.</param>
    /// <returns>A <see cref="ReadOnlyObservableCollection{T}"/> wrapper around an observable collection having the same items.</returns>
    /// <remarks>
    /// The returned wrapper exposes change notifications from the inner <see cref="ObservableCollection{T}"/>.
    /// Mutating the underlying collection via the returned wrapper is not possible (read-only projection).
    /// </remarks>
    public static ReadOnlyObservableCollection<T> Of<T>(IEnumerable<T> items)
    {
        return new ReadOnlyObservableCollection<T>(new ObservableCollection<T>(items));
    }
}
