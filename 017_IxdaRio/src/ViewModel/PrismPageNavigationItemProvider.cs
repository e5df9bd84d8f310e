/*
 * Maps each page kind to its page type, title, icon glyph, footer placement and automation id, and
 * builds navigation items from these through one shared instance. Create hands the PageType method
 * itself to each item, so the kind-to-type mapping is kept in one place. Collection calls Create
 * for each kind in the order given and marks only the first as selected.
 */
using System;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.Views.Pages;

namespace IxdaRio.ViewModel;

/// <summary>
/// Makes the navigation items of the main and workspace windows; each item's page type is the
/// type PrismPages.CreatePage makes for its kind.
/// </summary>
public sealed class PrismPageNavigationItemProvider : IPageNavigationItemProvider
{
    /// <summary>
    /// The class declares no instance fields, so this one instance holds no state and can be
    /// shared.
    /// </summary>
    public static PrismPageNavigationItemProvider Instance { get; } = new PrismPageNavigationItemProvider();

    /// <summary>
    /// Each kind listed maps to a page type; any other value, such as a number cast to the enum,
    /// throws ArgumentOutOfRangeException rather than giving no type.
    /// </summary>
    public static Type PageType(PrismPageKind kind) => kind switch
    {
        PrismPageKind.Home => typeof(HomePage),
        PrismPageKind.About => typeof(AboutPage),
        PrismPageKind.Settings => typeof(SettingsPage),
        PrismPageKind.Mirrors => typeof(MirrorsPage),
        PrismPageKind.Solution => typeof(SolutionPage),
        PrismPageKind.Objects => typeof(ObjectsPage),
        PrismPageKind.Reports => typeof(ReportsPage),
        PrismPageKind.InteropReferences => typeof(InteropReferencesPage),
        PrismPageKind.Usages => typeof(UsagesPage),
        PrismPageKind.FindCodeLines => typeof(FindCodeLinesPage),
        PrismPageKind.FindTextConstants => typeof(FindTextConstantsPage),
        PrismPageKind.FindSystemFunctionUsages => typeof(FindSystemFunctionUsagesPage),
        PrismPageKind.SearchPalette => typeof(SearchPalettePage),
        PrismPageKind.McpServer => typeof(McpServerPage),
        _ => throw new ArgumentOutOfRangeException(nameof(kind), kind, null)
    };

    /// Segoe Fluent Icons glyph of each kind.
    private static string Glyph(PrismPageKind kind) => kind switch
    {
        PrismPageKind.Home => "\uE80F",
        PrismPageKind.About => "\uE946",
        PrismPageKind.Settings => "\uE713",
        PrismPageKind.Mirrors => "\uE8F1",
        PrismPageKind.Solution => "\uE8B7",
        PrismPageKind.Objects => "\uE8FD",
        PrismPageKind.Reports => "\uE9F9",
        PrismPageKind.InteropReferences => "\uE71B",
        PrismPageKind.Usages => "\uE71D",
        PrismPageKind.McpServer => "\uE968",
        _ => "\uE721",
    };

    /// <summary>
    /// Kinds not listed here use their enum name, so Home shows as "Home" and Settings as
    /// "Settings".
    /// </summary>
    private static string Title(PrismPageKind kind) => kind switch
    {
        PrismPageKind.InteropReferences => "Interop references",
        PrismPageKind.FindCodeLines => "Find code lines",
        PrismPageKind.FindTextConstants => "Find text constants",
        PrismPageKind.FindSystemFunctionUsages => "Find system function usages",
        PrismPageKind.SearchPalette => "Search",
        PrismPageKind.McpServer => "MCP server",
        _ => kind.ToString(),
    };

    /// <summary>
    /// Example: Create(PrismPageKind.About) gives the title "About", a footer item and the
    /// automation id "Page_About"; kinds missing from Glyph, such as FindCodeLines or
    /// SearchPalette, all get the fallback glyph.
    /// </summary>
    public PageNavigationItemViewModel Create(PrismPageKind kind, bool isSelected = false, object dataContext = null) =>
        new PageNavigationItemViewModel(PageType)
        {
            PageKind = kind,
            Title = Title(kind),
            DefaultIconGlyph = Glyph(kind),
            IsSelected = isSelected,
            IsFooterItem = kind is PrismPageKind.Settings or PrismPageKind.About,
            DataContext = dataContext,
            AutomationId = "Page_" + kind,
        };

    /// A collection of the given kinds, the first one selected.
    public ObservablePageCollection Collection(object dataContext, params PrismPageKind[] kinds)
    {
        var pages = new ObservablePageCollection(this);
        // An empty kinds array gives an empty collection with nothing selected.
        for (var i = 0; i < kinds.Length; i++)
        {
            // Only index 0 is passed true; a kind given twice adds two items.
            pages.Add(Create(kinds[i], i == 0, dataContext));
        }
        return pages;
    }
}
