using IxdaRio.ViewModel;

namespace IxdaRio.Views.Pages;

/// <summary>
/// One row of a drill-down list: an object (type, id, name), a detail text, and the group the row
/// is listed under.
/// </summary>
public sealed record HealthIssueRow(string Type, int Id, string Name, string Detail, string Group, ObjectReferenceViewModel Object);

/// <summary>
/// The objects a dashboard row drills into. <see cref="EmptyText"/> is shown when there are none;
/// <see cref="GroupHeader"/> names the column the rows are grouped by.
/// </summary>
public sealed class HealthIssueListViewModel(IReadOnlyList<HealthIssueRow> rows, string emptyText, string groupHeader) : IxdaRio.ViewModel.ViewModel
{
    public static HealthIssueListViewModel Empty { get; } = new HealthIssueListViewModel([], "", "");

    public IReadOnlyList<HealthIssueRow> Rows { get; } = rows;

    public string EmptyText { get; } = emptyText;

    public string GroupHeader { get; } = groupHeader;

    public bool HasItems => Rows.Count > 0;
}
