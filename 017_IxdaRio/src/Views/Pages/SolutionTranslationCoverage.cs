using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using IxdaRio.Mvvm.ViewModels;
using IxdaRio.ViewModel;
using Vallavan.Syntax;
using static Vallavan.Syntax.VersionList;

namespace IxdaRio.Views.Pages;

/// <summary>
/// The translation coverage for the <see cref="SolutionPage">Solution</see> page's
/// <em>Translation</em> area: the number of translatable sites and one row per language.
/// </summary>
public sealed class SolutionTranslationCoverage : IUnchanging
{
    /// <summary>The translation coverage with no rows — before the analysis runs, and so to
    /// bind to from the start.</summary>
    public static readonly SolutionTranslationCoverage Empty =
        new([], 0, "");

    /// <param name="items">
    /// One row per language.
    /// </param>
    /// <param name="totalSites">The number of translatable sites.</param>
    /// <param name="baseLanguage">
    /// The project's base language.
    /// </param>
    public SolutionTranslationCoverage(
        IReadOnlyList<TranslationCoverageRow> items, int totalSites, string baseLanguage)
    {
        Items = ObservableList.Of(items);
        TotalSites = totalSites;
        // A null base language becomes empty, so bindings never see null.
        BaseLanguage = baseLanguage ?? "";
    }

    public ReadOnlyObservableCollection<TranslationCoverageRow> Items { get; }
    public int TotalSites { get; }
    public string BaseLanguage { get; }
    /// <summary>
    /// Empty also covers the state before analysis runs, when there are no rows.
    /// </summary>
    public bool HasItems => Items.Count > 0;

    /// <summary>"3 translatable sites · 1 language" — the scale of it. <c>""</c> if there are
    /// no sites.</summary>
    public string SummaryText =>
        TotalSites == 0
            ? ""
            : string.Format(
                CultureInfo.InvariantCulture,
                "{0:N0} translatable site{1} · {2} language{3}",
                TotalSites, TotalSites == 1 ? "" : "s",
                Items.Count, Items.Count == 1 ? "" : "s");
}

/// <summary>
/// One of the <see cref="SolutionTranslationCoverage">translation coverage</see>'s rows.
/// </summary>
public sealed partial class TranslationCoverageRow : IUnchanging
{
    /// <param name="language">This row's language.</param>
    /// <param name="count">The row's count of translatable sites.</param>
    /// <param name="fraction">The row's coverage, in <c>[0, 1]</c>.</param>
    public TranslationCoverageRow(string language, int count, double fraction)
        : this(language, count, fraction, null)
    {
    }

    /// <param name="language">This row's language.</param>
    /// <param name="count">The row's count of translatable sites.</param>
    /// <param name="fraction">The row's coverage, in <c>[0, 1]</c>, for the bar's width.</param>
    /// <param name="missingObjects">
    /// The objects to drill into for this language; <c>null</c> makes the row plain text.
    /// </param>
    public TranslationCoverageRow(
        string language, int count, double fraction, HealthIssueListViewModel missingObjects)
    {
        Language = language;
        Count = count;
        Fraction = fraction;
        MissingObjects = missingObjects;
    }

    /// <summary>Whether the row is a link — it has objects to list.</summary>
    public bool HasDrillDown => MissingObjects is { HasItems: true };

    /// <summary>The count as the row shows it.</summary>
    public string CountText => Count.ToString("N0", CultureInfo.InvariantCulture);

    /// <summary>The coverage as a percentage: "100 %" once it is complete, otherwise rounded
    /// <em>down</em> so that 99.9 % shows as "99 %", never below "0 %".</summary>
    public string CoverageText
    {
        get
        {
            // Any fraction of 1 or above shows as complete, so a fraction above 1 never shows more
            // than "100 %".
            if (Fraction >= 1d)
            {
                return "100 %";
            }

            // Flooring keeps an incomplete language from reading "100 %": 0.999 gives 99. A
            // negative fraction is clamped to 0 rather than shown below zero.
            var percent = (int)Math.Floor(Fraction * 100d);
            return (percent < 0 ? 0 : percent).ToString(CultureInfo.InvariantCulture) + " %";
        }
    }
}
