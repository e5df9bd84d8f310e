/*
 * Describes the dashboard's cards and keeps them in a static catalog whose list gives the default
 * order; key lookups go through a dictionary built from that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxdaRio.Views.Pages;

/// <summary>
/// An identifiable dashboard card: a stable <see cref="Key"/>, the
/// display title, and whether the card is locked.
/// </summary>
public sealed record DashboardCardDefinition(string Key, string Title, bool IsLocked = false);

public static class DashboardCardCatalog
{
    /// <summary>
    /// A null or empty key returns null before the dictionary is touched, because a dictionary
    /// throws on a null key.
    /// </summary>
    public static DashboardCardDefinition? TryGet(string? key)
        => string.IsNullOrEmpty(key) ? null : ByKey.GetValueOrDefault(key);

    /// <summary>
    /// Unknown, null or empty keys count as unlocked. Keys match case-sensitively, so "Health" is
    /// locked but "health" is not.
    /// </summary>
    public static bool IsLocked(string? key)
        => TryGet(key)?.IsLocked ?? false;

    /// <summary>
    /// Default ordering of the dashboard's ten known cards.
    ///
    /// Locked: <c>Health</c>.
    /// </summary>
    public static readonly IReadOnlyList<DashboardCardDefinition> All = new[]
    {
        new DashboardCardDefinition("ObjectTypes",         "Object types"),
        new DashboardCardDefinition("DesignAreas",         "Design areas"),
        new DashboardCardDefinition("Health",              "Health", IsLocked: true),
        new DashboardCardDefinition("VersionTagList",      "Version tags"),
        new DashboardCardDefinition("VersionTags",         "Version tags by design area"),
        new DashboardCardDefinition("Source",              "Source"),
        new DashboardCardDefinition("RecentlyModified",    "Recently modified"),
        new DashboardCardDefinition("RecentChanges",       "Recent changes"),
        new DashboardCardDefinition("LargestObjects",      "Largest objects"),
        new DashboardCardDefinition("TranslationCoverage", "Translation coverage"),
    };

    /// <summary>
    /// This must stay below All, because static fields are initialized in text order. ToDictionary
    /// throws on duplicate keys, so keys in All must be unique.
    /// </summary>
    private static readonly Dictionary<string, DashboardCardDefinition> ByKey
        = All.ToDictionary(d => d.Key, StringComparer.Ordinal);
}
