/*
 * Keeps an observable list of page navigation items that the methods here treat as unique per
 * PageKind. EvaluateConditionalPageByKind is the main entry point. When a condition holds and no
 * page of that kind exists, it creates the page through the provider and inserts it in sorted
 * order. When the condition is false, it removes the page. All lookups are linear scans by
 * PageKind.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using IxdaRio.Mvvm.Helpers;

namespace IxdaRio.Mvvm.ViewModels.Pages;

public sealed class ObservablePageCollection(IPageNavigationItemProvider provider) : ObservableCollection<PageNavigationItemViewModel>
{
    #region Fields

    private readonly IPageNavigationItemProvider provider = provider;

    #endregion

    #region Public Methods

    public bool HasPageLike(PrismPageKind kind) => this.Any(x => x.PageKind == kind);

    /// <summary>
    /// Returns the first match in collection order. The loop exits on its first iteration if any
    /// page matches.
    /// </summary>
    public bool TryFindPageByKind(PrismPageKind kind, [NotNullWhen(true)] out PageNavigationItemViewModel result)
    {
        foreach (var page in this.Where(x => x.PageKind == kind))
        {
            result = page;
            return true;
        }

        result = null;

        return false;
    }

    /// <summary>
    /// Removes only the first page of that kind, if there is one.
    /// </summary>
    public void RemovePageByKind(PrismPageKind kind)
    {
        if(TryFindPageByKind(kind, out var result))
        {
            Remove(result);
        }
    }

    /// <summary>
    /// If a page of this kind already exists, nothing changes and dataContext is ignored. Without a
    /// comparer, new pages are ordered by DefaultCompare.
    /// </summary>
    public void EvaluateConditionalPageByKind(PrismPageKind kind, bool isPresent, object dataContext = default, System.Func<PageNavigationItemViewModel, PageNavigationItemViewModel, int> compare = default)
    {
        if(isPresent)
        {
            if(!HasPageLike(kind))
            {
                var n = provider.Create(kind, false, dataContext);
                this.InsertSorted(n, compare ?? DefaultCompare);
            }
        }
        else
        {
            RemovePageByKind(kind);
        }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Compares PageKind values, so pages sort by the enum's underlying values.
    /// </summary>
    private int DefaultCompare(PageNavigationItemViewModel left, PageNavigationItemViewModel right) => left.PageKind.CompareTo(right.PageKind);

    #endregion
}
