using System.Windows.Controls;

using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.Views.Pages;

namespace IxdaRio.Navigation;

/// <summary>
/// Provides factory methods for creating Prism page instances based on their associated page kinds.
/// </summary>
/// <remarks>
/// This static class centralizes the creation of Prism pages, allowing for consistent instantiation and
/// potential future extensibility. It is not intended to be instantiated directly. All methods are static.
/// </remarks>
public static class PrismPages
{
    /// <summary>
    /// Creates a new instance of a page corresponding to the specified page kind.
    /// </summary>
    /// <remarks>
    /// This method provides a centralized way to instantiate pages based on their kind, which can help
    /// with navigation and organization in larger applications. If you add new page kinds in the future, you should
    /// update this method accordingly.
    /// </remarks>
    /// <param name="kind">The kind of page to create. This determines which page type is instantiated.</param>
    /// <returns>A new instance of the page associated with the specified kind.</returns>
    /// <exception cref="ArgumentOutOfRangeException">Thrown when the specified <paramref name="kind"/> value does not correspond to a defined page type.</exception>
    public static Page CreatePage(PrismPageKind kind)
    {
        // Every call builds a fresh page, so no page state survives between calls unless the
        // caller caches the page.
        return kind switch
        {
            PrismPageKind.Home => new HomePage(),
            PrismPageKind.About => new AboutPage(),
            PrismPageKind.Settings => new SettingsPage(),
            PrismPageKind.Mirrors => new MirrorsPage(),
            PrismPageKind.Solution => new SolutionPage(),
            PrismPageKind.Objects => new ObjectsPage(),
            PrismPageKind.Reports => new ReportsPage(),
            PrismPageKind.InteropReferences => new InteropReferencesPage(),
            PrismPageKind.Usages => new UsagesPage(),
            PrismPageKind.FindCodeLines => new FindCodeLinesPage(),
            PrismPageKind.FindTextConstants => new FindTextConstantsPage(),
            PrismPageKind.FindSystemFunctionUsages => new FindSystemFunctionUsagesPage(),
            PrismPageKind.SearchPalette => new SearchPalettePage(),
            PrismPageKind.McpServer => new McpServerPage(),
            _ => throw new ArgumentOutOfRangeException(nameof(kind), kind, null)
        };
    }
}
