using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using IxdaRio.Mvvm.ViewModels;

namespace IxdaRio.Views.Pages;

/// <summary>
/// One collapsible group of stat cards. Show only the top
/// <see cref="_topN"/> by default with a "+N more" toggle that reveals
/// the rest — prevents big solutions from looking like a wall of cards.
/// </summary>
public sealed partial class SolutionStatsGroup : ObservableObject
{
    /// <summary>
    /// Shared instance with no cards; MoreCount is 0, so the toggle can never execute.
    /// </summary>
    public static readonly SolutionStatsGroup Empty = new(Array.Empty<SolutionStatItem>(), 0);

    private readonly int _topN;
    private bool _isExpanded;

    public SolutionStatsGroup(IReadOnlyList<SolutionStatItem> all, int topN)
    {
        _all = all;
        // Negative sizes clamp to zero, so a negative topN hides every card until expanded.
        _topN = Math.Max(0, topN);
        _items = Visible();
        // CanExecute depends on HasMore, which is fixed by the list size, so the button stays
        // enabled or disabled for the group's lifetime.
        ToggleCommand = new RelayCommand(_ => IsExpanded = !IsExpanded, _ => HasMore);
    }


    public ReadOnlyObservableCollection<SolutionStatItem> Items => _items;
    /// <summary>
    /// Rebuilt on every toggle rather than filtered in place; collapsed with 10 items and topN 4
    /// yields the first 4, expanded yields all 10.
    /// </summary>
    private ReadOnlyObservableCollection<SolutionStatItem> Visible() =>
        ObservableList.Of(!_isExpanded && _all.Count > _topN ? _all.Take(_topN) : _all);

    public int TotalCount => _all.Count;
    public int VisibleCount => Items.Count;
    /// <summary>
    /// Example: 10 items and topN 4 gives 6; fewer items than topN gives 0, not a negative count.
    /// </summary>
    public int MoreCount => Math.Max(0, _all.Count - _topN);
    public bool HasMore => MoreCount > 0;

    public bool IsExpanded
    {
        get => _isExpanded;
        set
        {
            // Skipping unchanged values avoids rebuilding the collection and raising redundant
            // notifications.
            if (_isExpanded == value) return;
            _isExpanded = value;
            // The field must be replaced before the notifications so bindings read the new
            // collection.
            _items = Visible();
            OnPropertyChanged(nameof(IsExpanded));
            OnPropertyChanged(nameof(Items));
            OnPropertyChanged(nameof(VisibleCount));
            OnPropertyChanged(nameof(ToggleLabel));
        }
    }

    /// <summary>
    /// Expanded offers to collapse back to the top count; collapsed shows how many are hidden, e.g.
    /// "+6 more".
    /// </summary>
    public string ToggleLabel => _isExpanded
        ? $"Show top {_topN:N0}"
        : $"+{MoreCount:N0} more";

    public ICommand ToggleCommand { get; }
}

/// <summary>Minimal delegate-backed <see cref="ICommand"/>. The
/// framework's <c>CommandManager.RequerySuggested</c> is wired through
/// so the command's <c>CanExecute</c> is re-evaluated when WPF
/// requeries commands.</summary>
internal sealed class RelayCommand : ICommand
{
    private readonly Action<object?> _execute;
    private readonly Predicate<object?>? _canExecute;
    public RelayCommand(Action<object?> execute, Predicate<object?>? canExecute = null)
    {
        _execute = execute;
        _canExecute = canExecute;
    }
    public bool CanExecute(object? parameter) => _canExecute?.Invoke(parameter) ?? true;
    public void Execute(object? parameter) => _execute(parameter);
    public event EventHandler? CanExecuteChanged
    {
        // Forwarding to RequerySuggested lets WPF re-query CanExecute without the command raising
        // the event itself.
        add => CommandManager.RequerySuggested += value;
        remove => CommandManager.RequerySuggested -= value;
    }
}
