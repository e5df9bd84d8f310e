using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using IxdaRio.Mvvm.ViewModels;
using Vallavan.Syntax;
using IxdaRio.ViewModel;

namespace IxdaRio.Views.Pages;

/// <summary>Pair of a display label and its value.</summary>
public sealed record SolutionLabelValue(string Label, string Value);

/// <summary>
/// Distribution of objects across classifications. Powers the
/// dashboard's &quot;Design areas&quot; tile with a
/// <c>Top-N + Show-All</c> toggle; a row can drill into the list of
/// its objects.
/// </summary>
public sealed partial class SolutionDesignAreas : ObservableObject
{
    public static readonly SolutionDesignAreas Empty = new(Array.Empty<SolutionDesignAreaItem>(), 0);

    private const int DefaultTopN = 6;

    private readonly int _topN;
    private bool _isExpanded;

    /// <summary>
    /// Private so instances come only from Build or Empty.
    /// </summary>
    private SolutionDesignAreas(IReadOnlyList<SolutionDesignAreaItem> all, int topN)
    {
        _all = all;
        _topN = Math.Max(0, topN);
        _items = Visible();
        ToggleCommand = new RelayCommand(_ => IsExpanded = !IsExpanded, _ => HasMore);
    }

    public ReadOnlyObservableCollection<SolutionDesignAreaItem> Items => _items;
    private ReadOnlyObservableCollection<SolutionDesignAreaItem> Visible() =>
        ObservableList.Of(!_isExpanded && _all.Count > _topN ? _all.Take(_topN) : _all);

    /// <summary>
    /// Based on the full list, so a collapsed tile with hidden rows still reports items.
    /// </summary>
    public bool HasItems => _all.Count > 0;

    public int MoreCount => Math.Max(0, _all.Count - _topN);
    public bool HasMore => MoreCount > 0;

    public bool IsExpanded
    {
        get => _isExpanded;
        set
        {
            // Unchanged values return early so the collection is not rebuilt.
            if (_isExpanded == value) return;
            _isExpanded = value;
            _items = Visible();
            OnPropertyChanged(nameof(IsExpanded));
            OnPropertyChanged(nameof(Items));
            // Unlike SolutionStatsGroup, no count property is raised here because none is exposed.
            OnPropertyChanged(nameof(ToggleLabel));
        }
    }

    public string ToggleLabel => _isExpanded
        ? $"Show top {_topN:N0}"
        : $"+{MoreCount:N0} more";

    public ICommand ToggleCommand { get; }

    /// <summary>
    /// Walk the storage snapshot once, count objects per classification
    /// label, sort by count descending (then by label), and project into
    /// rows.
    ///
    /// Label naming: when an object has no classification (null, empty
    /// or whitespace), it is grouped under <c>"(unclassified)"</c>
    /// rather than dropped.
    ///
    /// <paramref name="rowsByLabel"/> supplies the per-label objects the
    /// drilldown lists; a row only drills down when its label has at
    /// least one entry there.
    /// </summary>
    public static SolutionDesignAreas Build(
        IReadOnlyCollection<ObjectReferenceViewModel> storage,
        IReadOnlyDictionary<string, IReadOnlyList<ObjectReferenceViewModel>>? rowsByLabel = null)
    {
        // Null or empty input returns the shared Empty instance, which also avoids dividing by a
        // zero count below.
        if (storage is null || storage.Count == 0) return Empty;
        // Blank classifications collapse into one "(unclassified)" group. Area comes from the
        // first object in each group only, so objects in one group with differing design areas
        // show just that first value.
        var areas = storage
            .GroupBy(o => string.IsNullOrWhiteSpace(o.Classification) ? "(unclassified)" : o.Classification)
            .Select(g => (Label: g.Key,
                        Count: g.Count(),
                        Area: g.First().DesignArea?.Value))
            .Where(g => g.Count > 0)
            .ToList();
        // Grouping a non-empty input always yields at least one group, so this is only a guard.
        if (areas.Count == 0) return Empty;

        var items = areas
            .OrderByDescending(g => g.Count)
            .ThenBy(g => g.Label, StringComparer.Ordinal)
            .Select(g =>
            {
                // Drill-down needs a matching label with at least one row; labels are matched
                // exactly, including "(unclassified)".
                bool canDrill = rowsByLabel is not null
                    && rowsByLabel.TryGetValue(g.Label, out var rows)
                    && rows.Count > 0;
                Lazy<HealthIssueListViewModel>? lazy = null;
                if (canDrill)
                {
                    var rowsRef = rowsByLabel![g.Label];
                    // Deferred so the drill-down list is built only when a row is first opened.
                    lazy = new Lazy<HealthIssueListViewModel>(
                        () => BuildObjectIssuesForDesignArea(rowsRef, g.Label));
                }
                // Share is relative to the whole snapshot: 3 of 12 objects gives 0.25.
                return new SolutionDesignAreaItem(g.Label, g.Count, (double)g.Count / storage.Count)
                {
                    Area = g.Area,
                    LazyIssues = lazy,
                    HasDrillDown = canDrill,
                };
            })
            .ToList();
        return new SolutionDesignAreas(items, DefaultTopN);
    }

    /// <summary>
    /// Adapter from a label's <see cref="ObjectReferenceViewModel"/>
    /// slice to the <see cref="HealthIssueListViewModel"/> the standard
    /// drilldown rendering expects; each row carries its object.
    /// </summary>
    private static HealthIssueListViewModel BuildObjectIssuesForDesignArea(
        IReadOnlyCollection<ObjectReferenceViewModel> rows, string label)
    {
        // A null Type becomes an empty string in the first column but "Other" in the grouping
        // column.
        var issues = new List<HealthIssueRow>(rows.Count);
        foreach (var vm in rows)
            issues.Add(new HealthIssueRow(vm.Type ?? "", vm.Id, vm.Name ?? "", "",
                vm.Type ?? "Other", vm));
        return new HealthIssueListViewModel(issues,
            $"No objects in {label}.",
            "Category");
    }
}
