using System.Globalization;
using IxdaRio.ViewModel;

namespace IxdaRio.Views.Pages;

/// <summary>One calendar month and the number of objects changed in it.</summary>
public sealed record SolutionMonthBucket(DateTime Month, int Count, double Fraction)
{
  /// <summary>2026-04</summary>
  public string MonthLabel => Month.ToString("yyyy-MM", CultureInfo.InvariantCulture);

  /// <summary>Apr</summary>
  public string ShortLabel => Month.ToString("MMM", CultureInfo.CurrentCulture);

  /// <summary>2026</summary>
  public string YearLabel => Month.ToString("yyyy", CultureInfo.InvariantCulture);

  /// <summary>"1,234"</summary>
  public string CountText => Count.ToString("N0", CultureInfo.InvariantCulture);

  /// <summary>"April 2026: 123 objects"</summary>
  public string Tooltip => $"{Month:MMMM yyyy}: {Count:N0} object{(Count == 1 ? "" : "s")}";
}

/// <summary>
/// How many Vallavan <b>items</b> — Methods, Rules, Types, Tests and the other top-level
/// declarations — were modified each month, bucketed from each item's timestamp.
/// The timestamp is carried by the item itself, so this measures the same unit as the
/// item counts beside it; counting files instead would be computable but meaningless.
/// A file can hold several such items, so the per-month sum may legitimately exceed the
/// number of files that changed.
/// </summary>
public sealed class SolutionMonthlyChanges
{
  public static readonly SolutionMonthlyChanges Empty = new(Array.Empty<SolutionMonthBucket>());

  public SolutionMonthlyChanges(IReadOnlyList<SolutionMonthBucket> items)
  {
    Items = items;
  }

  public IReadOnlyList<SolutionMonthBucket> Items { get; }

  public bool HasItems => Items.Count > 0;

  public int TotalCount => Items.Sum(b => b.Count);

  /// <summary>"123 objects changed across Apr 2024 – Mar 2026"</summary>
  public string SummaryText
  {
    get
    {
      // Items[0] and Items[^1] below need at least one bucket.
      if (Items.Count == 0) return "";
      return string.Format(CultureInfo.InvariantCulture,
        "{0:N0} object{1} changed across {2:MMM yyyy} – {3:MMM yyyy}",
        TotalCount, TotalCount == 1 ? "" : "s",
        Items[0].Month, Items[^1].Month);
    }
  }

  /// <summary>
  /// Buckets the items by modified month, newest <paramref name="windowMonths"/> months.
  /// The window ends at the newest modified date, not at today's date: a solution last
  /// touched a year ago would otherwise show a wall of empty bars with one pile at the
  /// far end.
  /// </summary>
  public static SolutionMonthlyChanges Build(IReadOnlyCollection<ObjectReferenceViewModel>? storage, int windowMonths = 24)
  {
    if (storage is null || storage.Count == 0) return Empty;

    var culture = CultureInfo.CurrentCulture;
    var byMonth = new Dictionary<DateTime, int>();
    foreach (var item in storage)
    {
      var when = SolutionRecentlyModified.ReadCalTimestamp(item, culture).When;
      if (when is null) continue;

      // Day 1 of the month is the dictionary key; the time of day is dropped because the DateTime
      // constructor with three arguments gives midnight.
      var month = new DateTime(when.Value.Year, when.Value.Month, 1);
      byMonth[month] = byMonth.TryGetValue(month, out var n) ? n + 1 : 1;
    }
    if (byMonth.Count == 0) return Empty;

    var newest = byMonth.Keys.Max();
    var first = newest.AddMonths(-(windowMonths - 1));
    var oldest = byMonth.Keys.Min();
    // When the data covers less than windowMonths, the window starts at the oldest month with
    // data, so no empty leading bars appear.
    if (first < oldest) first = new DateTime(oldest.Year, oldest.Month, 1);

    var months = new List<DateTime>();
    // Months with no changes still get a bucket, so bars keep an even spacing in time.
    for (var m = first; m <= newest; m = m.AddMonths(1)) months.Add(m);
    if (months.Count == 0) return Empty;

    var max = byMonth.Values.Max();
    return new SolutionMonthlyChanges(months.Select(m =>
    {
      byMonth.TryGetValue(m, out var count);
      // Fraction is relative to the busiest month: with a peak of 40, a month with 10 gives 0.25.
      // max is at least 1 here, because every key was counted at least once.
      return new SolutionMonthBucket(m, count, max == 0 ? 0 : (double)count / max);
    }).ToList());
  }
}
