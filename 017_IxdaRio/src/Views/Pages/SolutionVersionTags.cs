using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using IxdaRio.Mvvm.ViewModels;
using IxdaRio.ViewModel;
using Vallavan.Syntax;
using static Vallavan.Syntax.VersionList;

namespace IxdaRio.Views.Pages;

/// <summary>
/// The <em>Version tags</em> view: a project's objects in sections, and within each section by
/// version tag code, with every object that carries a tag with that code.
/// </summary>
public sealed partial class SolutionVersionTagsByDesignArea : IUnchanging
{
    /// <summary>This instance with no sections at all —
    /// what the block binds to before there are any.</summary>
    public static readonly SolutionVersionTagsByDesignArea Empty = new([]);

    private SolutionVersionTagsByDesignArea(
        IReadOnlyList<VersionTagDesignAreaSection> sections) =>
        Sections = ObservableList.Of(sections);

    /// <summary>
    /// Builds the <em>Version tags</em> grouping from the project's objects: one section per
    /// classification, the largest first and on a tie the one with the lowest ID, and in each of
    /// them one row per version tag <em>code</em> any of the section's objects carries, with the
    /// objects that carry a tag with that code, plus an <em>Untagged</em> row for the objects
    /// without any tag.
    /// </summary>
    /// <param name="storage">Every object of the project.</param>
    /// <param name="versionList">The version-list value of a project object.</param>
    public static SolutionVersionTagsByDesignArea Build(
        IReadOnlyCollection<ObjectReferenceViewModel> storage,
        System.Func<ObjectReferenceViewModel, string> versionList)
    {
        // With no objects there is no section to build, so every empty or missing input shares the
        // one empty instance.
        if (storage is null || storage.Count == 0)
        {
            return Empty;
        }

        // Sections with the most objects come first; on equal counts the section whose lowest ID
        // is smaller leads, so the order never depends on the grouping's own order.
        var sections = storage
            .GroupBy(o => o.Classification)
            .OrderByDescending(g => g.Count())
            .ThenBy(g => g.Min(o => o.Id))
            .Select(g => Section(
                g.Key,
                g.ToList(),
                versionList))
            .ToList();

        // Build only returns a non-empty instance when at least one object exists, so every
        // section holds at least one object.
        return new(sections);
    }

    /// <summary>The <em>Version tags</em> section of one group of objects.</summary>
    private static VersionTagDesignAreaSection Section(
        string designArea,
        IReadOnlyList<ObjectReferenceViewModel> objects,
        System.Func<ObjectReferenceViewModel, string> versionList)
    {
        // The section's objects, grouped by the code of each of their tags: each object once per
        // code, with the raw tags that merged under the code.
        var byCode = new Dictionary<string, (List<ObjectReferenceViewModel> Objects, HashSet<string> Tags)>(
            System.StringComparer.Ordinal);
        // An object with no tags lands only here; an object with tags never does, so the untagged
        // row and the code rows share no object.
        var untagged = new List<ObjectReferenceViewModel>();
        foreach (var o in objects)
        {
            var tags = SolutionPageViewModel.VersionTags(versionList(o));
            if (tags.Count == 0)
            {
                untagged.Add(o);
            }

            // Several tags of one object can share a code, for example two tags whose leading
            // letters agree; grouping per object first adds the object to that code once, not once
            // per tag.
            foreach (var tag in tags.GroupBy(tag => TagCode(tag), System.StringComparer.Ordinal))
            {
                if (!byCode.TryGetValue(tag.Key, out var entry))
                {
                    // Codes compare ordinally, so codes differing only in case get separate rows.
                    byCode[tag.Key] = entry = ([], new(System.StringComparer.Ordinal));
                }

                entry.Objects.Add(o);
                // The raw tags are a set, so the same raw tag seen on many objects counts once
                // toward the row's tag count.
                entry.Tags.UnionWith(tag.Select(tag => tag.Raw));
            }
        }

        var rows = byCode
            .Select(kv => new VersionTagCodeRow(kv.Key, false, kv.Value.Objects, kv.Value.Tags.Count, objects.Count, versionList))
            .ToList();

        // The untagged objects get a row of their own; the rows are ordered by their number of
        // objects, the untagged row after a tagged one of the same size, then by code.
        if (untagged.Count > 0)
        {
            // The untagged row gets a tag count of zero, which the row's text shows as empty.
            rows.Add(
                new VersionTagCodeRow(Untagged, true, untagged, 0, objects.Count, versionList));
        }

        // The design area is taken from the first object, which exists because sections are only
        // made from non-empty groups; the other objects' design areas are not consulted.
        return new VersionTagDesignAreaSection(
            designArea,
            objects.Count,
            ObservableList.Of(rows
                .OrderByDescending(r => r.ObjectCount)
                .ThenBy(r => r.IsUntagged)
                .ThenBy(r => r.Code, System.StringComparer.Ordinal)),
            objects[0].DesignArea?.Value);
    }

    /// <summary>The <em>Tag</em> column's code for a tag: product and country joined where the
    /// tag has both, otherwise the leading letters of <see cref="VersionTag.Raw"/>, or the whole
    /// raw tag where it starts with none.
    /// </summary>
    public static string TagCode(VersionTag tag)
    {
        // Only these two shapes may use product and country; any other shape, or one missing
        // either part, falls back to the leading letters.
        if (tag.Shape.Equals(TagShape.Base) || tag.Shape.Equals(TagShape.OtherProduct))
        {
            var product = tag.Product;
            var country = tag.Country;
            if (product is not null && country is not null)
            {
                return product.Value + country.Value;
            }
        }

        int i = 0;
        while (i < tag.Raw.Length && char.IsLetter(tag.Raw[i]))
        {
            i++;
        }

        // A raw tag starting with a digit or other non-letter, or an empty one, is its own code as
        // a whole; "NA12" gives "NA", "12" gives "12".
        return i > 0 ? tag.Raw[..i] : tag.Raw;
    }
}

/// <summary>
/// One <em>Version tags</em> section: its name, the number of objects in it, its version tag code
/// rows including the <em>Untagged</em> row, and the design area of its objects.
/// </summary>
public sealed record VersionTagDesignAreaSection(string DesignArea, int ObjectCount, ReadOnlyObservableCollection<VersionTagCodeRow> Rows, DesignArea? Area) : IUnchanging
{
    /// <summary>The range line under the section's banner.</summary>
    public string RangeText => DesignAreaRanges.Text(Area);

    /// <summary>The range line's tooltip.</summary>
    public string RangeToolTip => DesignAreaRanges.ToolTip(Area);

    public bool HasRange => RangeText.Length > 0;
}

/// <summary>
/// One row of a <see cref="VersionTagDesignAreaSection"/>: a version tag code, the share of the
/// section's objects that carry a tag with that code, and those objects as a
/// <see cref="HealthIssueListViewModel"/> list. Or the <em>Untagged</em> row: the section's
/// objects with no version tag.
/// </summary>
public sealed partial class VersionTagCodeRow : IUnchanging
{
    internal VersionTagCodeRow(string code, bool isUntagged, IReadOnlyList<ObjectReferenceViewModel> objects, int tagCount, int designAreaObjectCount, System.Func<ObjectReferenceViewModel, string> versionList)
    {
        Code = code;
        IsUntagged = isUntagged;
        ObjectCount = objects.Count;
        TagCount = tagCount;
        // The section count is never zero here, since each row holds objects of a non-empty
        // section; 3 of 12 objects give a share of 0.25.
        Share = (double)objects.Count / designAreaObjectCount;
        // The list is built on first access only, so sections that are never opened never build
        // their rows.
        _issues = new(() => new HealthIssueListViewModel([.. objects
            .Select(o => new HealthIssueRow(o.Type ?? "", o.Id, o.Name ?? "", versionList(o) ?? "", o.Type ?? "Other", o))], $"No objects in {code}.", "Category"));
    }

    /// <summary>The code's share for display.</summary>
    public string ShareText => SolutionPercent.Format(Share);

    /// <summary>"3 tags" — the distinct version tags that make the code; the
    /// <em>Untagged</em> row has none.</summary>
    public string TagCountText => IsUntagged
        ? ""
        : TagCount.ToString("N0") + (TagCount == 1 ? " tag" : " tags");

    public HealthIssueListViewModel Issues => _issues.Value;
}
