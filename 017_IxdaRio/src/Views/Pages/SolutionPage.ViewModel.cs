using System.ComponentModel;
using System.Globalization;
using System.Windows;

using Microsoft.Win32;

using IxdaRio.Mvvm.Messaging.Messages;
using IxdaRio.Mvvm.ViewModels;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.ViewModel;
using Vallavan.Services;
using Vallavan.Syntax;

namespace IxdaRio.Views.Pages;

/// <summary>
/// One breakdown row of the solution overview: a synchronous label, a count, and its
/// <paramref name="Fraction"/> of all objects in the solution. The Objects -> kind and
/// Processes -> lifecycle rows carry a lazily built <paramref name="LazyIssues"/> items
/// source; the design-area rows carry their <see cref="Vallavan.Syntax.DesignArea"/> plus its lazily
/// built health items source. Only rows with a non-null source offer into-place drill-down.
/// </summary>
public sealed record SolutionStatItem(string Label, int Count, double Fraction)
    : IUnchanging, INotifyPropertyChanged
{
    /// <summary>
    /// Gets the issue items source of this row, or null for rows without drill-down. Built on
    /// first access on the UI thread, where the health snapshot lives.
    /// </summary>
    public Lazy<HealthIssueListViewModel>? LazyIssues { get; init; }

    /// <summary>
    /// Reading this forces the lazy build, so the first bind must be on the UI thread; it stays
    /// null when LazyIssues was not given.
    /// </summary>
    public HealthIssueListViewModel? Issues => LazyIssues?.Value;

    /// <summary>
    /// Gets whether the row can drill into its matching objects; false for an empty bucket.
    /// </summary>
    public bool HasDrillDown { get; init; }
}

/// <summary>
/// A pinned console card's button in the Overview tile-row toolbar. Clicking the button restores the
/// card; the settings window offers the same restore action per card. The restore action lives in
/// <see cref="SolutionPageViewModel.RestoreCardCommand"/>.
/// </summary>
public sealed partial class DashboardCardChip : IUnchanging, INotifyPropertyChanged
{
    /// <summary>
    /// Holds its owning view model so the chip's own command can restore the card without a lookup.
    /// </summary>
    public DashboardCardChip(DashboardCardDefinition def, SolutionPageViewModel owner)
    {
        Definition = def;
        _owner = owner;
        RestoreCommand = new RelayCommand(
            _ =>
            {
                // Captures def rather than reading Definition, so the command restores the key
                // given at construction.
                _owner.RestoreCard(def.Key);
            });
    }

    /// <summary>
    /// Key and Title pass through from the definition and do not change for the chip's lifetime.
    /// </summary>
    public string Key => Definition.Key;
    public string Title => Definition.Title;
}

/// <summary>
/// One design-area breakdown row of the overview: its area plus the matching object count
/// and its share of all objects, span displayed live from the message-loss setting. Only
/// rows with a non-null issues source (a non-empty bucket) offer into-place drill-down.
/// </summary>
public sealed record SolutionDesignAreaItem(string Label, int Count, double Share)
    : IUnchanging, INotifyPropertyChanged
{
    /// <summary>
    /// Gets the Vallavan count text of this row, in the invariant culture with group
    /// separators (e.g. "5,550").
    /// </summary>
    public string CountText => Count.ToString("N0", CultureInfo.InvariantCulture);

    /// <summary>
    /// Gets the share text of this row, in the invariant culture to one decimal place
    /// (e.g. "8.8 %").
    /// </summary>
    public string ShareText => SolutionPercent.Format(Share);

    /// <summary>
    /// Gets the design area identifying this row.
    /// </summary>
    public DesignArea Area { get; init; }

    /// <summary>
    /// Gets the compact span of this row's configured area in spaces; empty when unknown.
    /// Bound to the AdditionalData cell's Span tool-tip, so it shows the numbers rather
    /// than only the area name.
    /// </summary>
    public string RangeText => DesignAreaRanges.Text(Area);

    /// <summary>
    /// Gets the explanation of <see cref="RangeText"/> for the cell's Span tool-tip.
    /// </summary>
    public string RangeToolTip => DesignAreaRanges.ToolTip(Area);

    /// <summary>
    /// Gets whether this row's span cell has a tool-tip, i.e. the spans are known.
    /// </summary>
    public bool HasRange => RangeText.Length > 0;

    /// <summary>
    /// Gets the issue items source of this row, or null for rows without drill-down. Built on
    /// first access on the UI thread, where the health snapshot lives.
    /// </summary>
    public Lazy<HealthIssueListViewModel>? LazyIssues { get; init; }

    /// <summary>
    /// Forces the lazy build on first read, so it must happen on the UI thread; null for rows built
    /// without LazyIssues.
    /// </summary>
    public HealthIssueListViewModel? Issues => LazyIssues?.Value;

    /// <summary>
    /// Gets whether this row can drill into its matching objects; false for an empty bucket.
    /// </summary>
    public bool HasDrillDown { get; init; }
}
