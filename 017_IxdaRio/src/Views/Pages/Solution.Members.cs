using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Input;
using IxdaRio.ViewModel;

namespace IxdaRio.Views.Pages;

/// <summary>Share texts of the Solution dashboard: one decimal, invariant culture ("8.8 %").</summary>
public static class SolutionPercent
{
    public static string Format(double share) =>
        (share * 100d).ToString("0.0", CultureInfo.InvariantCulture) + " %";
}

/// <summary>Relative times of the Solution dashboard ("3 days ago").</summary>
public static class SolutionDateFormat
{
    public static string Relative(DateTime when) => Relative(when, DateTime.Now);

    public static string Relative(DateTime when, DateTime now)
    {
        var span = now - when;
        if (span < TimeSpan.Zero)
            return when.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        if (span.TotalMinutes < 1)
            return "just now";
        if (span.TotalHours < 1)
            return Unit((int)span.TotalMinutes, "minute");
        if (span.TotalDays < 1)
            return Unit((int)span.TotalHours, "hour");
        if (span.TotalDays < 31)
            return Unit((int)span.TotalDays, "day");
        if (span.TotalDays < 365)
            return Unit((int)(span.TotalDays / 30.44), "month");
        return Unit((int)(span.TotalDays / 365.25), "year");
    }

    private static string Unit(int count, string unit) => count == 1 ? $"1 {unit} ago" : $"{count} {unit}s ago";
}

public sealed partial class LargestObjectsRow
{
    private readonly ObjectReferenceViewModel _source;

    public string Type { get; }

    public int Id { get; }

    public string Name { get; }

    /// <summary>The source's length in bytes.</summary>
    public int SourceLength { get; }

    /// <summary>The share of the solution's source bytes, in [0, 1].</summary>
    public double Fraction { get; }

    public ICommand OpenCommand { get; }
}

public sealed partial class SolutionStatsGroup
{
    private readonly IReadOnlyList<SolutionStatItem> _all;
    private ReadOnlyObservableCollection<SolutionStatItem> _items;
}

public sealed partial class SolutionDesignAreas
{
    private readonly IReadOnlyList<SolutionDesignAreaItem> _all;
    private ReadOnlyObservableCollection<SolutionDesignAreaItem> _items;
}

public sealed partial class DashboardCardChip
{
    private readonly SolutionPageViewModel _owner;

    public DashboardCardDefinition Definition { get; }

    public ICommand RestoreCommand { get; }
}

public sealed partial class TranslationCoverageRow
{
    public string Language { get; }

    public int Count { get; }

    /// <summary>The coverage, in [0, 1].</summary>
    public double Fraction { get; }

    /// <summary>The objects to drill into; null makes the row plain text.</summary>
    public HealthIssueListViewModel MissingObjects { get; }
}

public sealed partial class SolutionVersionTagsByDesignArea
{
    /// <summary>The code of the row that holds the objects without a version tag.</summary>
    private const string Untagged = "Untagged";

    public ReadOnlyObservableCollection<VersionTagDesignAreaSection> Sections { get; }
}

public sealed partial class VersionTagCodeRow
{
    private readonly Lazy<HealthIssueListViewModel> _issues;

    public string Code { get; }

    public bool IsUntagged { get; }

    public int ObjectCount { get; }

    public int TagCount { get; }

    /// <summary>The row's share of its design area's objects.</summary>
    public double Share { get; }
}
