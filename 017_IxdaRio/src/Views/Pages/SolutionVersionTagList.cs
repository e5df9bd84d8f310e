namespace IxdaRio.Views.Pages;

using IxdaRio.ViewModel;
using static Vallavan.Syntax.VersionList;

/// <summary>
/// Builds the flat tag listing of the tracked objects: each object's <c>VersionList</c> is split into tags,
/// kept as the <b>full tag</b> or collapsed to its <b>tag code</b>, with one row per tag and a drill-down
/// of the objects carrying each tag.
/// </summary>
public sealed class SolutionVersionTagList
{
	/// <summary>No versioned object at all, so the drill-down is empty too.</summary>
	public static readonly SolutionVersionTagList Empty = new(SolutionStatsGroup.Empty, 0, () => HealthIssueListViewModel.Empty);

	/// <summary>
	/// Lazy so the per-tag drill-down rows, one per object and tag, are only built when the
	/// drill-down is first shown.
	/// </summary>
	private readonly Lazy<HealthIssueListViewModel> _objectsByTag;

	private SolutionVersionTagList(SolutionStatsGroup rows, int tagCount, Func<HealthIssueListViewModel> objectsByTag)
	{
		Rows = rows;
		TagCount = tagCount;
		_objectsByTag = new Lazy<HealthIssueListViewModel>(objectsByTag);
	}

	/// <summary>Rows, one per tag.</summary>
	public SolutionStatsGroup Rows { get; }

	/// <summary>Distinct real tags — «(untagged)» excluded.</summary>
	public int TagCount { get; }

	/// <summary>The objects carrying each tag, built on first use.</summary>
	public HealthIssueListViewModel ObjectsByTag => _objectsByTag.Value;

	/// <summary>
	/// One pass over the tracked objects, one tag list each. <paramref name="versionList"/> fetches an object's
	/// <c>VersionList</c> text. <paramref name="fullTags"/> keeps the raw tag; otherwise it is collapsed to the tag's code.
	/// </summary>
	public static SolutionVersionTagList Build(
		IReadOnlyCollection<ObjectReferenceViewModel> storage, Func<ObjectReferenceViewModel, string> versionList, bool fullTags)
	{
		// With no objects there is nothing to group, so the shared empty instance is returned.
		if (storage.Count == 0)
		{
			return Empty;
		}

		// Ordinal keys: tags differing only in case stay separate rows.
		var byTag = new Dictionary<string, List<ObjectReferenceViewModel>>(StringComparer.Ordinal);
		foreach (var o in storage)
		{
			// An object lands in every tag it carries, so row counts can add up to more than the
			// number of objects; an untagged object counts once under «(untagged)».
			foreach (var tag in Tags(versionList(o), fullTags))
			{
				if (!byTag.TryGetValue(tag, out var objs))
				{
					byTag[tag] = objs = [];
				}
				objs.Add(o);
			}
		}
		var rows = SolutionPageViewModel.BuildStats(
			byTag.Select(kv => (kv.Key, kv.Value.Count)), null, byTag.ToDictionary(kv => kv.Key, kv => (IReadOnlyList<ObjectReferenceViewModel>)kv.Value, StringComparer.Ordinal), null, o => versionList(o) ?? "");

		// «(untagged)» gets a row but is not a real tag, so it is left out of the count.
		return new SolutionVersionTagList(rows, byTag.Keys.Count(tag => tag != "(untagged)"), ObjectsByTag);

		HealthIssueListViewModel ObjectsByTag()
		{
			// The version list is fetched again here rather than kept from the first pass.
			var rows = storage.SelectMany(o => Tags(versionList(o), fullTags).Select(tag => new HealthIssueRow(o.Type ?? "", o.Id, o.Name ?? "", versionList(o) ?? "", tag, o))).ToList();
			return new HealthIssueListViewModel(rows, "No version tags.", fullTags ? "Version tag" : "Tag code");
		}
	}

	/// <summary>The tags of a list: their raw form, or their distinct codes; a list without tags yields «(untagged)».</summary>
	private static IEnumerable<string> Tags(string? versionList, bool fullTags)
	{
		var tags = SolutionPageViewModel.VersionTags(versionList);
		if (tags.Count == 0)
		{
			return ["(untagged)"];
		}
		// Codes are made distinct so two tags with the same code count the object once; raw tags
		// are kept as they come.
		return fullTags ? tags.Select(tag => tag.Raw) : tags.Select(SolutionVersionTagsByDesignArea.TagCode).Distinct(StringComparer.Ordinal);
	}
}
