/*
 * Lifetime of the main view model. The constructor builds its collections and default settings,
 * subscribes to application property changes and to saves of recent items, and fills the recent
 * list. Dispose undoes both subscriptions, disposes the open workspace view models and empties the
 * lists. Application property changes are routed by name to the refresh of the state they affect.
 * About and MirrorManagerCommand make a new object on every read.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using IxdaRio.Mvvm.ViewModels.Pages;
using Microsoft.FSharp.Core;
using Vallavan.License;

namespace IxdaRio.ViewModel;

public sealed partial class AppViewModel
{
    internal ObservablePageCollection pages;

    public AppViewModel(IApp context)
    {
        this.context = context;
        logger = context.Logger;
        // The logger is set first, since making the first log mark writes to it.
        logMark = NewLogMark();
        dialogService = context.DialogService;
        operations = context.Operations;
        openItems = new ObservableCollection<AppWorkspaceViewModel>();
        recentItems = new ObservableCollection<RecentItemViewModel>();
        recentItemsView = CollectionViewSource.GetDefaultView(recentItems);
        executionViewModel = new ExecutionViewModel();
        packageResolutionDepths = new ObservableCollection<PackageResolutionDepthViewModel>(PackageResolutionDepthViewModel.Items);
        packageResolutionDepth = PackageResolutionDepthViewModel.Workspace;
        // Licence warning thresholds in days: 30 for the first warning, 7 for the second.
        firstLicenseWarningDays = 30.0;
        secondLicenseWarningDays = 7.0;
        pages = PrismPageNavigationItemProvider.Instance.Collection(this,
            PrismPageKind.Home, PrismPageKind.Mirrors, PrismPageKind.McpServer, PrismPageKind.About, PrismPageKind.Settings);
        // Subscriptions come after every field exists and are undone in Dispose; UpdateRecentItems
        // then fills the recent list once.
        context.PropertyChanged += OnApplicationPropertyChanged;
        context.RecentItemManager.Saved += OnRecentItemsSaved;
        UpdateRecentItems();
    }

    /// The pages of the main window's navigation; Home is selected first.
    public ObservablePageCollection Pages => pages;

    /// The application this view model shows.
    public IApp Application => context;

    /// The About page: version, runtime, licence and build of this application; the release notes
    /// link is the one the version check found (none before it has run).
    public AboutPageViewModel About => new(
        uri => context.DialogService.BrowseTo(uri),
        Uri.TryCreate(ProductUpdateReleaseNotesLink, UriKind.Absolute, out var releaseNotes) ? releaseNotes : null,
        context.ShowTermsAndConditions,
        context.ShowThirdPartyLicensesDialog)
    {
        VersionText = typeof(AppViewModel).Assembly.GetName().Version?.ToString() ?? "",
        PackageText = $".NET {Environment.Version}, SDK {BuildMetadata.NetSdkVersion}",
        LicenseText = context.LicenseStatus?.ToString() ?? "",
        BuildYear = BuildMetadata.BuildDateTime.Year,
        BuildSha = BuildMetadata.Git.ShortSha,
        BuildTimestamp = BuildMetadata.BuildDateTime.ToString("u"),
        BuildExpirationTimestamp = BuildMetadata.SoftBuildExpirationDateTime.ToString("u"),
    };

    /// <summary>
    /// A new MirrorsViewModel is made on each read, so each read yields its command.
    /// </summary>
    public System.Windows.Input.ICommand MirrorManagerCommand => new MirrorsViewModel(context).MirrorManagerCommand;

    private void OnRecentItemsSaved(object sender, Unit e) => UpdateRecentItems();

    /// <summary>
    /// Licence status and active profile share one refresh; a property name not listed here is
    /// ignored.
    /// </summary>
    private void OnApplicationPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(IApp.LicenseStatus):
            case nameof(IApp.ActiveProfile):
                UpdateLicenseDependentProperties();
                break;
            case nameof(IApp.ProductVersionStatus):
                NotifyProductUpdateInformation();
                break;
            case nameof(IApp.Workspaces):
                UpdateRecentItems();
                break;
        }
    }

    /// <summary>
    /// Unsubscribes first, so the application no longer calls back into this view model while its
    /// lists are emptied. Each open workspace view model is cast to IDisposable and disposed.
    /// </summary>
    public void Dispose()
    {
        context.PropertyChanged -= OnApplicationPropertyChanged;
        context.RecentItemManager.Saved -= OnRecentItemsSaved;
        foreach (var item in openItems)
        {
            ((IDisposable)item).Dispose();
        }
        openItems.Clear();
        recentItems.Clear();
    }
}
