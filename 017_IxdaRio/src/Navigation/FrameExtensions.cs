/*
 * Shows the page for a navigation item in a WPF Frame, and picks the selected item first when
 * given a list. Every path gets its page from PageFor, which reuses instances cached in a
 * per-frame attached dictionary, and ends in NavigateToPage(Frame, Page). That method skips a page
 * already shown, keeps one ClearBackStack handler on the frame, and navigates. After each
 * navigation the handler empties the journal, so the frame keeps no back history.
 */
namespace IxdaRio.Navigation;

using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using IxdaRio.Mvvm.ViewModels.Pages;

public static class FrameExtensions
{

  #region Private Fields

  /// <summary>
  /// Holds one dictionary per frame, created on first use by PageFor; it stores only pages whose
  /// attribute sets KeepAlive.
  /// </summary>
  private static readonly DependencyProperty PagesProperty =
    DependencyProperty.RegisterAttached(
      "Pages",
      typeof(Dictionary<PrismPageKind, Page>),
      typeof(FrameExtensions));
  #endregion

  #region Private Methods

  /// <summary>
  /// The instance to navigate for <paramref name="kind"/>: pages whose
  /// <see cref="PrismPageAttribute"/> sets KeepAlive are cached per frame, so switching back
  /// reuses the instance instead of recreating its whole control tree; all others are created
  /// fresh on every switch.
  /// </summary>
  private static Page PageFor(Frame frame, PrismPageKind kind)
  {
    var pages = frame.GetValue(PagesProperty) as Dictionary<PrismPageKind, Page>;
    // The first call for a frame stores an empty dictionary, so later calls find it.
    if (pages is null)
      frame.SetValue(PagesProperty, pages = []);

    if (pages.TryGetValue(kind, out Page? page))
      return page;

    page = PrismPages.CreatePage(kind);
    PrismPageAttribute? attribute = System.Attribute.GetCustomAttribute(page.GetType(), typeof(PrismPageAttribute)) as PrismPageAttribute;
    // A page type with no attribute, or with KeepAlive false, is not stored, so the next call
    // creates a new instance.
    if (attribute is { KeepAlive: true })
      pages[kind] = page;

    return page;
  }
  #endregion

  public static void NavigateToSelectedPage(this Frame frame, IEnumerable<PageNavigationItem> navigationItems)
  {
    foreach (PageNavigationItem pageItem in navigationItems)
      if (pageItem.IsSelected)
      {
        NavigateToPage(frame, pageItem);

        // Only the first selected item is navigated to; any later selected items are ignored.
        break;
      }
  }

  public static void NavigateToSelectedPage(this Frame frame, IEnumerable<PageNavigationItemViewModel> navigationItems)
  {
    PageNavigationItemViewModel? pageItem = navigationItems.FirstOrDefault(x => x.IsSelected);
    if (pageItem is not null)
      NavigateToPage(frame, pageItem);
  }

  public static void NavigateToPage(this Frame frame, PageNavigationItem pageItem) => NavigateToPage(frame, PageFor(frame, pageItem.PageKind));

  public static void NavigateToPage(this Frame frame, PageNavigationItemViewModel pageItem) => NavigateToPage(frame, PageFor(frame, pageItem.PageKind));

  public static void NavigateToPage(this Frame frame, PageNavigationItem pageItem, object dataContext)
  {
    Page page = PageFor(frame, pageItem.PageKind);
    // On a cached page this replaces the DataContext left by the previous visit.
    page.DataContext = dataContext;
    NavigateToPage(frame, page);
  }

  public static void NavigateToPage(this Frame frame, PageNavigationItemViewModel pageItem, object dataContext)
  {
    Page page = PageFor(frame, pageItem.PageKind);
    page.DataContext = dataContext;
    NavigateToPage(frame, page);
  }

  public static void NavigateToPage(Frame frame, Page newPage)
  {
    // A page that is already shown returns early, so no navigation runs and the journal is left as
    // it is.
    if (ReferenceEquals(frame.Content, newPage))
      return;

    // Removing the handler before adding it keeps exactly one ClearBackStack subscription per
    // frame, however many navigations run.
    frame.Navigated -= ClearBackStack;
    frame.Navigated += ClearBackStack;

    NavigationService? service = frame.NavigationService;
    if (service is not null)
      service.Navigate(newPage);
    else
      frame.Navigate(newPage);
  }

  private static void ClearBackStack(object sender, NavigationEventArgs e)
  {
    NavigationService service = ((Frame)sender).NavigationService;
    // RemoveBackEntry returns null once the journal is empty, so the loop removes every back
    // entry.
    while (service.RemoveBackEntry() != null)
    {
    }
  }


}
