/*
 * Code-behind for the main WPF window. It routes navigation-list selections to pages in
 * RootContentFrame, to the settings and mirror-manager commands of the AppViewModel held in
 * DataContext, or to an MCP server page whose view model it caches per workspace.
 * NavigateToPageKind lets other code select a page by kind, and it keeps the list's selection in
 * step. Once the native window exists, the window refreshes its theme state and hooks system theme
 * changes. With the handler kind fixed at WarnNotSupported, it prompts the user about a change
 * rather than switching themes.
 */
using Microsoft.Extensions.Logging;
using Serilog;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CommunityToolkit.Mvvm.Input;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.Navigation;
using IxdaRio.Theming;
using IxdaRio.Views.Pages;
using IxdaRio.ViewModel;
using IxdaRio.Views.UserControls;
#pragma warning disable CS8618

namespace IxdaRio.Views.Windows;

/// <summary>
/// Interaction logic for MainWindow.xaml
/// </summary>
public partial class MainWindow : Window
{
    /// <summary>
    /// This is fixed at WarnNotSupported, so HandleThemeChanged takes the prompt path and
    /// ChangeOnHandleSystemThemeChanged is not reached unless this value changes.
    /// </summary>
    private readonly ThemeChangeHandlerKind ThemeChangeHandlerKind = ThemeChangeHandlerKind.WarnNotSupported;

    public MainWindow()
    {
        InitializeComponent();
    }
    
    /// <summary>
    /// Assumes DataContext is an AppViewModel. Any other object makes the cast throw on use.
    /// </summary>
    private AppViewModel Vm => (AppViewModel)DataContext;

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        // Shows the page already marked in Vm.Pages. Selections raised before this point are
        // skipped by the IsLoaded guard below, so this call covers the initial page.
        RootContentFrame.NavigateToSelectedPage(Vm.Pages);
    }

    private void NavigationListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (!IsLoaded)
        {
            return;
        }

        switch (sender)
        {
            // Only a NavigationView whose selected item is a PageNavigationItemViewModel is
            // handled. A null selection or another sender falls through and does nothing.
            case NavigationView { SelectedItem: PageNavigationItemViewModel navigationItem }:
                switch (navigationItem.PageKind)
                {
                    // Settings and mirror manager go through the view model's commands instead of
                    // the frame. The inner if picks which of the two commands runs.
                    case PrismPageKind.Settings
                         or PrismPageKind.MirrorManager:
                        if (navigationItem.PageKind == PrismPageKind.Settings)
                        {
                            Vm.SettingsCommand.Execute(null);
                            break;
                        }
                        
                        Vm.MirrorManagerCommand.Execute(null);
                        break;
                        
                    case PrismPageKind.McpServer:
                        NavigateToMcpServer(navigationItem);
                        break;

                    default:
                        RootContentFrame.NavigateToPage(navigationItem);
                        break;
                }

                break;
        }
    }

    private McpHostServiceViewModel? mcpHostServiceViewModel;
    private AppWorkspaceViewModel? mcpWorkspace;

    /// <summary>
    /// The MCP server page reads its view model from its DataContext: it is handed the MCP host of the
    /// workspace opened last, made as WorkspaceWindow makes it, and made again when that workspace changes.
    /// With no workspace open the page has no host to show.
    /// </summary>
    private void NavigateToMcpServer(PageNavigationItemViewModel navigationItem)
    {
        var workspace = Vm.OpenItems.LastOrDefault();
        if (workspace is null)
        {
            RootContentFrame.NavigateToPage(navigationItem);
            return;
        }

        // The view model is rebuilt only when the workspace differs by reference, so returning to
        // the page for the same workspace reuses the same view model. The previous one is disposed
        // before it is replaced.
        if (!ReferenceEquals(workspace, mcpWorkspace))
        {
            mcpHostServiceViewModel?.Dispose();
            mcpHostServiceViewModel = new(
                workspace.McpHostService,
                workspace.StoragePath,
                workspace.IsMirror,
                new PrismSettingsMcpServerPreferences());
            mcpWorkspace = workspace;
        }

        RootContentFrame.NavigateToPage(navigationItem, mcpHostServiceViewModel);
    }
    
    /// <summary>
    /// Uses the first page whose kind matches and marks it as the only selected item. An unknown
    /// kind returns without navigating. The frame is navigated before the list's SelectedItem is
    /// set.
    /// </summary>
    public void NavigateToPageKind(PrismPageKind kind, object? dataContext = null)
    {
        var items = Vm.Pages;
        var item = items.FirstOrDefault(p => p.PageKind == kind);
        if (item is null)
        {
            return;
        }

        foreach (var navItem in items)
        {
            navItem.IsSelected = navItem.PageKind == kind;
        }

        if (dataContext is not null)
        {
            RootContentFrame.NavigateToPage(item, dataContext);
        }
        else
        {
            RootContentFrame.NavigateToPage(item);
        }

        NavigationListView.SelectedItem = item;
    }

    private void Window_SourceInitialized(object? sender, EventArgs e)
    {
        // Theme state is refreshed before the hook is added, so later theme notifications are
        // handled against the current theme.
        ThemeHelper.update();
        NativeWindows.AddThemeChangedHook(this, HandleThemeChanged);
    }

    private void HandleThemeChanged()
    {
        // Theme state is refreshed on every notification before the handler kind decides what to
        // do.
        ThemeHelper.update();
        switch (ThemeChangeHandlerKind)
        {
            case ThemeChangeHandlerKind.ChangeTheme:
                ChangeOnHandleSystemThemeChanged();
                break;
            
            case ThemeChangeHandlerKind.WarnNotSupported:
                if (App.IsThemeChanged)
                {
                    WarnNotSupported();
                }
                break;
        }

        void WarnNotSupported()
        {
            ThemeChangePrompt.Show(this, Vm.Application);
        }
    }

    private static void ChangeOnHandleSystemThemeChanged()
    {
        // Compares the theme App stored with the one ThemeHelper now reports, and switches only
        // when they differ. Repeated notifications with no real change therefore do nothing.
        var themeStored = App.CurrentTheme;
        var themeCurrent = ThemeHelper.theme();
        if (!themeStored.Equals(themeCurrent))
        {
            App.ChangeTheme(themeCurrent);
        }
    }
}
