/*
 * Navigates a Frame to pages described by navigation item view models, creating each page by its
 * kind and caching only those whose PrismPage attribute sets KeepAlive. The cache is a dictionary
 * stored on each frame through a private attached property, so separate frames keep separate page
 * instances. NavigateToSelectedPage picks the first selected item, the item overload resolves or
 * builds the page and sets its data context, and the Page overload performs the navigation itself.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.ViewModel;

namespace IxdaRio.Helpers
{
    public static class FrameExtensions
    {
        /// <summary>
        /// Per-frame map from page kind to kept-alive page; created lazily on the first navigation
        /// of that frame.
        /// </summary>
        private static readonly DependencyProperty PagesProperty =
            DependencyProperty.RegisterAttached("Pages", typeof(Dictionary<PrismPageKind, Page>), typeof(FrameExtensions));

        public static void NavigateToSelectedPage(this Frame frame, IEnumerable<PageNavigationItemViewModel> navigationItems)
        {
            foreach (PageNavigationItemViewModel item in navigationItems)
            {
                if (item.IsSelected)
                {
                    NavigateToPage(frame, item);
                    break;
                }
            }
        }

        public static void NavigateToPage(this Frame frame, PageNavigationItemViewModel pageItem)
        {
            if (frame.GetValue(PagesProperty) is not Dictionary<PrismPageKind, Page> pages)
            {
                frame.SetValue(PagesProperty, pages = []);
            }
            if (pages.TryGetValue(pageItem.PageKind, out Page? page))
            {
                if (pageItem.DataContext is { } dataContext)
                {
                    page.DataContext = dataContext;
                }
                // When the cached page is already shown, only its data context is refreshed and no
                // new navigation is issued.
                if (frame.Content == page)
                {
                    return;
                }
            }
            else
            {
                page = IxdaRio.Navigation.PrismPages.CreatePage(pageItem.PageKind);
                if (pageItem.DataContext is { } dataContext)
                {
                    page.DataContext = dataContext;
                }
                else if (page is Interfaces.ISolutionPage)
                {
                    page.DataContext = null;
                }
                // Pages without the attribute, or with KeepAlive false, are created again on every
                // navigation.
                if (page.GetType().GetCustomAttribute<PrismPageAttribute>() is { } pageAttribute
                    && pageAttribute.KeepAlive)
                {
                    pages[pageItem.PageKind] = page;
                }
            }
            NavigateToPage(frame, page);
        }

        public static void NavigateToPage(this Frame frame, Page newPage)
        {
            // Falls back to Frame.Navigate when the frame has no NavigationService.
            if (frame.NavigationService is { } navigationService)
            {
                navigationService.Navigate(newPage);
            }
            else
            {
                frame.Navigate(newPage);
            }
        }
    }
}
