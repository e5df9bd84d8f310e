namespace IxdaRio.Mvvm.ViewModels.Pages;

/// <summary>
/// Constructs page navigation entries from page kinds.
/// </summary>
public interface IPageNavigationItemProvider
{
    /// <summary>
    /// isSelected and dataContext are optional, so callers can pass only the page kind.
    /// </summary>
    PageNavigationItemViewModel Create(PrismPageKind kind, bool isSelected = false, object dataContext = null);
}
