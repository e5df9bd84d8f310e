/*
 * A secondary window that shows one primary page plus a settings entry. NavigateToPage stores the
 * page kind and an optional data context, rebuilds the two-item navigation list and shows a new
 * page. Selecting the primary entry later builds another new page from those stored values. The
 * settings entry builds a SettingsViewModel from the owner window's workspace.
 */
using Microsoft.Msagl.WpfGraphControl;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.Mvvm.ViewModels.Windows;
using IxdaRio.Navigation;
using IxdaRio.ViewModel;
using IxdaRio.Views.UserControls;

namespace IxdaRio.Views.Windows;

public partial class NavigationWindow
{
    public ObservableCollection<PageNavigationItemViewModel> Pages { get; } = [];

    #region Properties

    /// <summary>
    /// These are kept so that leaving settings can recreate the primary page with the same kind and
    /// data context.
    /// </summary>
    private PrismPageKind _primaryPageKind;
    private object? _primaryDataContext;

    #endregion

    public NavigationWindow()
    {
        InitializeComponent();
    }
    
    public void NavigateToPage(PrismPageKind pageKind, object? dataContext = null)
    {
        _primaryPageKind = pageKind;
        _primaryDataContext = dataContext;
        
        Pages.Clear();
        Pages.Add(PrismPageNavigationItemProvider.Instance.Create(pageKind, true));
        Pages.Add(PrismPageNavigationItemProvider.Instance.Create(PrismPageKind.Settings, false));

        Page primaryPage = PrismPages.CreatePage(pageKind);
        if (dataContext is not null)
        {
            primaryPage.DataContext = dataContext;
        }
        FrameExtensions.NavigateToPage(RootContentFrame, primaryPage);
    }
    
    private void NavigationListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Skips selections raised before the window has loaded.
        if (IsLoaded is false)
        {
            return;
        }

        if (sender is NavigationView { SelectedItem: PageNavigationItemViewModel navigationItem })
        {
            if (navigationItem.PageKind == PrismPageKind.Settings)
            {
                NavigateToSettings();
            }
            else
            {
                // A new page instance is created on each return, so the page keeps no state from
                // its last visit except the stored data context.
                Page page = PrismPages.CreatePage(_primaryPageKind);
                if (_primaryDataContext is not null)
                {
                    page.DataContext = _primaryDataContext;
                }
                FrameExtensions.NavigateToPage(RootContentFrame, page);
            }
        }
    }
    
    private void NavigateToSettings()
    {
        // Does nothing unless the owner's DataContext is an AppWorkspaceViewModel. First would
        // throw without a settings item, and NavigateToPage always adds one.
        if (Owner?.DataContext is AppWorkspaceViewModel vm)
        {
            SettingsViewModel settingsViewModel = new(vm.Context.Application, this);
            PageNavigationItemViewModel settingsPage = Pages.First(p => p.PageKind == PrismPageKind.Settings);
            RootContentFrame.NavigateToPage(settingsPage, settingsViewModel);
        }
    }
}
