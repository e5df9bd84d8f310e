namespace IxdaRio.Views;

/// <summary>
/// A setting as the settings search sees it: the heading it is under, its group (expander), its
/// title and its description.
/// </summary>
public sealed record SettingEntry(string Heading, string? Group, string Title, string? Description)
{
    /// <summary>
    /// True when the query occurs (ignoring case) in the title, description, group or heading.
    /// </summary>
    public bool Matches(string query) =>
        Title.Contains(query, StringComparison.OrdinalIgnoreCase)
        || (Description?.Contains(query, StringComparison.OrdinalIgnoreCase) ?? false)
        || (Group?.Contains(query, StringComparison.OrdinalIgnoreCase) ?? false)
        || Heading.Contains(query, StringComparison.OrdinalIgnoreCase);
}

/// <summary>
/// A page that lists the settings shown on it, for the settings search.
/// </summary>
public interface ISettingsCatalog
{
    IReadOnlyList<SettingEntry> Settings { get; }
}
