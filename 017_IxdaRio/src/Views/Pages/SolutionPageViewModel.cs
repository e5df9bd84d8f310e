using System;
using System.Globalization;
using System.Windows.Input;
using IxdaRio.Mvvm.Messaging;
using IxdaRio.Mvvm.Messaging.Messages;
using IxdaRio.Mvvm.ViewModels;
using IxdaRio.ViewModel;
using Vallavan.Syntax;
using static Vallavan.Syntax.VersionList;

namespace IxdaRio.Views.Pages;

/// <summary>
/// A row of the <see cref="SolutionPageViewModel">Solution</see> page's <em>Recently
/// modified</em> block — an object with its modification time and whether its CAL flag is set.
/// </summary>
/// <param name="type">
/// The object's kind.
/// </param>
/// <param name="id">The identifier — <c>0</c> where there is no ID.</param>
/// <param name="name">The object's name.</param>
/// <param name="when">
/// The recorded modification time.
/// </param>
/// <param name="isCalModified">
/// Whether the record's CAL flag is set.
/// </param>
/// <param name="source">What selecting the row opens.</param>
public sealed class RecentlyModifiedRow(
    string type,
    int id,
    string name,
    DateTime when,
    bool isCalModified,
    ObjectReferenceViewModel source) : IUnchanging
{
    /// <summary>
    /// Null text inputs become empty, so the row's text columns never bind to null.
    /// </summary>
    public string Type { get; } = type ?? "";

    /// <summary>The ID as text — empty where there is no ID.</summary>
    public string IdText => Id == 0 ? "" : Id.ToString(CultureInfo.InvariantCulture);

    public int Id { get; } = id;
    public string Name { get; } = name ?? "";

    /// <summary>The recorded time, absolute, so that the hovering shows the exact one behind the
    /// relative time.</summary>
    public string WhenAbsolute => When.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);

    /// <summary>The recorded time, relative to now.</summary>
    public string WhenRelative => SolutionDateFormat.Relative(When);

    /// <summary>
    /// The relative and absolute texts both derive from this one value, so the tooltip always
    /// matches the relative time shown.
    /// </summary>
    public DateTime When { get; } = when;
    public bool IsCalModified { get; } = isCalModified;

    /// <summary>Opens the row's object by sending the workspace an
    /// <see cref="OpenObjectFromSolutionMessage"/>.</summary>
    public ICommand OpenCommand { get; } = new RelayCommand(_ =>
        PrismMessenger.Workspace(source.Context.WorkspaceId).Send(new OpenObjectFromSolutionMessage(source)));
}

/// <summary>
/// A row of the <em>Largest objects</em> block — an object with its source length and its share
/// of the solution's source.
/// </summary>
public sealed partial class LargestObjectsRow : IUnchanging
{
    /// <param name="type">The object's kind.</param>
    /// <param name="id">The identifier — <c>0</c> where there is no ID.</param>
    /// <param name="name">The object's name.</param>
    /// <param name="sourceLength">The source's length in <em>bytes</em>.</param>
    /// <param name="source">What selecting the row opens.</param>
    public LargestObjectsRow(string type, int id, string name, int sourceLength, ObjectReferenceViewModel source)
        : this(type, id, name, sourceLength, 0d, source)
    {
    }

    /// <param name="fraction">
    /// The share of the solution's source bytes — in <c>[0, 1]</c>, for the bar; set once
    /// all the rows are known.
    /// </param>
    private LargestObjectsRow(
        string type, int id, string name, int sourceLength, double fraction, ObjectReferenceViewModel source)
    {
        // Null text inputs become empty, so the tooltip and columns never show null.
        Type = type ?? "";
        Id = id;
        Name = name ?? "";
        SourceLength = sourceLength;
        // The public constructor starts at zero; the real share is only known once all rows exist,
        // and is set through WithFraction.
        Fraction = fraction;
        _source = source;
        // The message goes to the workspace of the row's own object, so opening reaches the
        // workspace the object belongs to.
        OpenCommand = new RelayCommand(_ =>
            PrismMessenger.Workspace(source.Context.WorkspaceId)
                .Send(new OpenObjectFromSolutionMessage(source)));
    }

    /// <summary>
    /// This row with its share filled in.
    /// </summary>
    public LargestObjectsRow WithFraction(double fraction) =>
        new(Type, Id, Name, SourceLength, fraction, _source);

    /// <summary>The row's object type.</summary>
    public ObjectType ObjectType => _source.ObjectReference.ObjectType;

    /// <summary>The row's rank among the object types — for sorting by the column.</summary>
    public int TypeSortOrder => _source.ObjectReference.TypeSortOrder;

    /// <summary>The row's design area; <c>null</c> where there is none.</summary>
    public DesignArea? DesignArea => _source.DesignArea?.Value;

    /// <summary>The row's classification.</summary>
    public string Classification => _source.Classification;

    /// <summary>The ID as text — empty where there is no ID.</summary>
    public string IdText => Id == 0 ? "" : Id.ToString(CultureInfo.InvariantCulture);

    /// <summary>The space the source takes, in kilobytes of 1024 bytes, rounded up.</summary>
    public string SizeText =>
        $"{Math.Ceiling(SourceLength / 1024d):N0} KB";

    /// <summary>The row's tooltip — its object, with the space it takes.</summary>
    public string TooltipText => Id == 0
        ? $"{Type} {Name} — {SizeText}".Trim()
        : $"{Type} {Id.ToString(CultureInfo.InvariantCulture)} {Name} — {SizeText}".Trim();
}

/// <summary>
/// The Solution page: the dashboard cards over the workspace's objects, which cards show, and whether
/// the page is in edit mode (where cards can be closed and restored).
/// </summary>
public sealed class SolutionPageViewModel : IxdaRio.ViewModel.ViewModel
{
    /// <summary>How many rows a breakdown group shows before its "+N more" toggle.</summary>
    private const int TopStatCount = 8;

    private readonly AppWorkspaceViewModel workspace;
    private readonly HashSet<string> hiddenCards = new(StringComparer.Ordinal);
    private readonly Lazy<SolutionLargestObjects> largestObjects;
    private bool isEditMode;
    private int cardVisibilityVersion;

    public SolutionPageViewModel(AppWorkspaceViewModel workspace)
    {
        this.workspace = workspace;
        largestObjects = new Lazy<SolutionLargestObjects>(MeasureLargestObjects);
        RestoreCardCommand = new RelayCommand(p => RestoreCard(p as string), p => p is string key && hiddenCards.Contains(key));
    }

    public bool IsEditMode
    {
        get => isEditMode;
        set => Set(ref isEditMode, value);
    }

    /// <summary>Changes each time a card is hidden or restored, so card hosts re-read <see cref="IsCardVisible"/>.</summary>
    public int CardVisibilityVersion
    {
        get => cardVisibilityVersion;
        private set => Set(ref cardVisibilityVersion, value);
    }

    public ICommand RestoreCardCommand { get; }

    /// <summary>The largest objects of the workspace by source length, measured on first use.</summary>
    public SolutionLargestObjects LargestObjects => largestObjects.Value;

    public bool IsCardVisible(string key) => string.IsNullOrEmpty(key) || !hiddenCards.Contains(key);

    /// <summary>Hides a card; a locked card stays.</summary>
    public void HideCard(string key)
    {
        if (!string.IsNullOrEmpty(key) && !DashboardCardCatalog.IsLocked(key) && hiddenCards.Add(key))
        {
            CardVisibilityVersion++;
        }
    }

    public void RestoreCard(string? key)
    {
        if (key != null && hiddenCards.Remove(key))
        {
            CardVisibilityVersion++;
        }
    }

    private SolutionLargestObjects MeasureLargestObjects()
    {
        var objects = workspace.ObjectReferences.ToList();
        if (objects.Count == 0)
        {
            return SolutionLargestObjects.Empty;
        }
        // One read per source file; an object whose file cannot be read measures 0.
        var lengths = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        var rows = new List<LargestObjectsRow>(objects.Count);
        foreach (var o in objects)
        {
            string? path = o.compilationUnit?.cuf.Filestamp.Path.Name;
            int length = 0;
            if (path != null && !lengths.TryGetValue(path, out length))
            {
                length = System.IO.File.Exists(path) ? SolutionLargestObjects.MeasureWithoutLayouts(System.IO.File.ReadAllText(path)) : 0;
                lengths[path] = length;
            }
            rows.Add(new LargestObjectsRow(o.Type, o.Id, o.Name, length, o));
        }
        return new SolutionLargestObjects(rows);
    }

    /// <summary>
    /// A breakdown group: one row per label with its count and its share of <paramref name="total"/> (the sum of
    /// the counts when null). A label with objects in <paramref name="objectsByLabel"/> drills down into them, each
    /// shown with <paramref name="detail"/> under the <paramref name="groupHeader"/> column.
    /// </summary>
    public static SolutionStatsGroup BuildStats(
        IEnumerable<(string Label, int Count)> counts,
        int? total,
        IReadOnlyDictionary<string, IReadOnlyList<ObjectReferenceViewModel>>? objectsByLabel,
        string? groupHeader,
        Func<ObjectReferenceViewModel, string> detail)
    {
        var list = counts.OrderByDescending(c => c.Count).ThenBy(c => c.Label, StringComparer.Ordinal).ToList();
        int all = total ?? list.Sum(c => c.Count);
        var items = list.Select(c =>
        {
            IReadOnlyList<ObjectReferenceViewModel>? objects = null;
            bool drills = objectsByLabel != null && objectsByLabel.TryGetValue(c.Label, out objects) && objects.Count > 0;
            return new SolutionStatItem(c.Label, c.Count, all == 0 ? 0d : (double)c.Count / all)
            {
                HasDrillDown = drills,
                LazyIssues = drills
                    ? new Lazy<HealthIssueListViewModel>(() => new HealthIssueListViewModel(
                        objects!.Select(o => new HealthIssueRow(o.Type ?? "", o.Id, o.Name ?? "", detail(o) ?? "", c.Label, o)).ToList(),
                        "No objects.", groupHeader ?? ""))
                    : null
            };
        }).ToList();
        return new SolutionStatsGroup(items, TopStatCount);
    }

    /// <summary>The tags of a Version List text, in their order; none for a null or blank text.</summary>
    public static IReadOnlyList<VersionTag> VersionTags(string? versionList) =>
        string.IsNullOrWhiteSpace(versionList) ? Array.Empty<VersionTag>() : tokenize(versionList).Tags.ToList();
}
