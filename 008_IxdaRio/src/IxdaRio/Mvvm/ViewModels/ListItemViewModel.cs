/*
 * Pairs an init-only value and title with a tool tip whose changes raise PropertyChanged.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace IxdaRio.Mvvm.ViewModels;

public sealed partial class ListItemViewModel<T> : ViewModel
{
    public required T Value { get; init; }

    public required string Title { get; init; }

    [ObservableProperty]
    public partial string? ToolTip { get; set; }
}
