/*
 * Immutable record pairing a group name with its read-only observable collection of filter items.
 */
using System.Collections.ObjectModel;

namespace IxdaRio.Mvvm.ViewModels.Cal;

public sealed record OutlineFilterGroup(
    string Name,
    ReadOnlyObservableCollection<OutlineFilterItemViewModel> Items);
