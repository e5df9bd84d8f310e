/*
 * Handlers behind the main view model's commands, all going through Run, which logs the command
 * key at Debug level and then runs the action. The variants returning Func wrap RunUnit, so they
 * fit where an F# function returning unit is expected. Most act on the application context or its
 * dialogs; some then raise property changes so bound views refresh. The in-memory log handler
 * keeps a moving mark in logMark between calls.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime;
using System.Windows;
using Microsoft.FSharp.Core;
using Serilog.Events;
using Vallavan.Basis;

namespace IxdaRio.ViewModel;

/// The actions behind AppViewModel's commands; each logs the command that started it.
public sealed partial class AppViewModel
{
    /// <summary>
    /// Where the next "since event" view of the in-memory log begins; set in the constructor and
    /// replaced on each such view.
    /// </summary>
    private Ulid logMark;

    /// A new mark, logged as it is made, so that the in-memory log shown since it starts at its entry.
    private Ulid NewLogMark()
    {
        var mark = Ulid.NewUlid();
        logger.Information("Log mark {LogMark}", mark);
        return mark;
    }

    /// <summary>
    /// The key is logged before the action runs, so an action that throws still leaves its command
    /// in the log.
    /// </summary>
    private void Run(NamingKey key, Action action)
    {
        logger.Debug("Command {Command}", key);
        action();
    }

    private Unit RunUnit(NamingKey key, Action action)
    {
        Run(key, action);
        // F# unit is represented as null in .NET, so null is the unit value returned.
        return null;
    }

    /// <summary>
    /// Returns the handler rather than running it; the licence-dependent properties are refreshed
    /// after the dialog call returns.
    /// </summary>
    private Action ActivateLicense(NamingKey key) => () => Run(key, () =>
    {
        context.OpenActivationDialog();
        UpdateLicenseDependentProperties();
    });

    private Func<NamingKey, Unit> RequestTrial() => key => RunUnit(key, () =>
    {
        context.OpenTrialLicenseRequestDialog();
        UpdateLicenseDependentProperties();
    });

    /// <summary>
    /// Exit code 0; this shuts down the whole application, while CloseApplication only closes the
    /// main window.
    /// </summary>
    private void ExitApplication(NamingKey key) => Run(key, () => System.Windows.Application.Current.Shutdown(0));

    private void CloseApplication(NamingKey key) => Run(key, () => context.Window.Close());

    private void MinimizeWindow(NamingKey key) => Run(key, () => context.Window.WindowState = WindowState.Minimized);

    private void OpenAboutDialog(NamingKey key) => Run(key, context.AboutDialog);

    /// <summary>
    /// The help location is the Help directory beside the application binaries, given as a file
    /// URI.
    /// </summary>
    private void OpenHelpDialog(NamingKey key) =>
        Run(key, () => context.DocumentationDialog("Help", new Uri(Path.Combine(AppContext.BaseDirectory, "Help"))));

    private void OpenFeedbackDialog(NamingKey key) => Run(key, context.FeedbackDialog);

    private void EditSettings(NamingKey key) => Run(key, context.SettingsDialog);

    private void OpenWorkspaceFileDialog(NamingKey key) => Run(key, context.OpenWorkspaceFileDialog);

    private void OpenWorkspaceDialog(NamingKey key) => Run(key, context.OpenWorkspaceDialog);

    private void OpenPackageFileDialog(NamingKey key) => Run(key, context.OpenPackageFileDialog);

    private void ShowPackageCache(NamingKey key) => Run(key, context.PackageCacheDialog);

    private void ExploreEnvironment(NamingKey key) => Run(key, context.OpenEnvironmentExplorerDialog);

    private void OpenLog(NamingKey key) => Run(key, context.LogService.OpenLog);

    private void OpenInMemoryLog(NamingKey key) => Run(key, () => context.LogService.OpenInMemoryLog(null));

    /// Shows the events logged since the previous call (or since the start), then moves the mark.
    private void OpenInMemoryLogSinceEvent(NamingKey key) => Run(key, () =>
    {
        // The old mark is read before the new one replaces it, so this view runs from the previous
        // call's mark. The new mark's own log entry falls inside this view, and the next call
        // starts from it.
        var mark = logMark;
        logMark = NewLogMark();
        context.LogService.OpenInMemoryLog(FSharpOption<Ulid>.Some(mark));
    });

    private void RetrieveVersionInformation(NamingKey key) => Run(key, () =>
    {
        context.VersionCheck();
        NotifyProductUpdateInformation();
    });

    private void WipeLogFile(NamingKey key) => Run(key, context.LogService.WipeLogFile);

    /// <summary>
    /// Opens the folder holding the log file; the ! asserts that GetDirectoryName yields a path for
    /// the log file.
    /// </summary>
    private void ShowLogDirectory(NamingKey key) =>
        Run(key, () => dialogService.BrowseTo(new Uri(Path.GetDirectoryName(context.LogService.LogFilePath)!)));

    private void AddPowershellExclusion(NamingKey key) => Run(key, context.CopyWindowsDefenderScriptToClipboard);

    private void OpenTermsAndConditions(NamingKey key) => Run(key, context.ShowTermsAndConditions);

    private void OpenThirdPartyLicenses(NamingKey key) => Run(key, context.ShowThirdPartyLicensesDialog);

    private void OpenOpenJdkLicenses(NamingKey key) => Run(key, context.ShowOpenJDKLicensesDialog);

    private void OpenOpenJdkSourceDistributionOffer(NamingKey key) => Run(key, context.ShowOpenJdkSourceDistributionOffer);

    /// Steps the log level Information -> Debug -> Verbose -> Information.
    private Func<NamingKey, Unit> SetLoggingLevel() => key => RunUnit(key, () =>
    {
        // Any level other than Information or Debug, such as Verbose or Warning, returns to
        // Information; Debug gives Verbose.
        var next = context.LogService.MinimumLevel switch
        {
            LogEventLevel.Information => LogEventLevel.Debug,
            LogEventLevel.Debug => LogEventLevel.Verbose,
            _ => LogEventLevel.Information,
        };
        context.LogService.UpdateEventLevel(next);
        // All three level flags are raised together, since one step changes two of them.
        OnPropertiesChanged(nameof(IsLogLevelInformation), nameof(IsLogLevelDebug), nameof(IsLogLevelVerbose));
    });

    private Func<NamingKey, Unit> CloseOpenWorkspaces() => key => RunUnit(key, () =>
    {
        context.CloseAllWorkspacesDialog();
        UpdatedOpenItems();
    });

    private void GarbageCollect(NamingKey key) => Run(key, context.GCDialog);

    private void CleanWipePackageCache(NamingKey key) => Run(key, () =>
    {
        if (dialogService.ConfirmDialog("Package cache", "Delete every package in the package cache?"))
        {
            // The wipe is started as a task that is not awaited, so the command returns while the
            // cache is still being cleaned.
            Microsoft.FSharp.Control.FSharpAsync.StartAsTask(context.PackageCache.WipeCleanAsync(), null, null);
        }
    });

    /// The latency mode is the first one flagged, from the longest pauses allowed to the shortest.
    private Action<NamingKey> ConfigureGCLatencyMode(bool batch, bool interactive, bool sustainedLowLatency, bool lowLatency, bool log, NamingKey key) =>
        commandKey => Run(commandKey, () =>
        {
            // For example, batch false, interactive true and lowLatency true give Interactive;
            // with all four false the current mode is kept.
            GCSettings.LatencyMode =
                batch ? GCLatencyMode.Batch
                : interactive ? GCLatencyMode.Interactive
                : sustainedLowLatency ? GCLatencyMode.SustainedLowLatency
                : lowLatency ? GCLatencyMode.LowLatency
                : GCSettings.LatencyMode;
            // The logged key is the one given when the action was built, which can differ from the
            // key of the command that runs it.
            if (log)
            {
                logger.Information("GC latency mode {Mode} ({Key})", GCSettings.LatencyMode, key);
            }
        });

    private void OnInformationToast(NamingKey key, string message) =>
        Run(key, () => dialogService.Toast("Information", message, MessageBoxImage.Information));

    private void OnWarningToast(NamingKey key, string message) =>
        Run(key, () => dialogService.Toast("Warning", message, MessageBoxImage.Warning));

    private void OnErrorToast(NamingKey key, string message, Exception error) => Run(key, () =>
    {
        // With an exception the toast shows its details; a null error gives a plain error toast
        // instead.
        if (error != null)
        {
            dialogService.ExceptionToast(message, error);
        }
        else
        {
            dialogService.Toast("Error", message, MessageBoxImage.Error);
        }
    });

    /// Starts the Windows screen capture tool.
    private void OpenScreenRecordingSoftware(NamingKey key) =>
        Run(key, () => Process.Start(new ProcessStartInfo("ms-screenclip:") { UseShellExecute = true }));

    /// <summary>
    /// Both link handlers go through BrowseToLink, so a missing link gives a toast rather than an
    /// invalid URI.
    /// </summary>
    private Func<Unit> OpenProductDownload(NamingKey key) => () => RunUnit(key, () => BrowseToLink(ProductUpdateDownloadLink));

    private Func<Unit> OpenProductReleaseNotes(NamingKey key) => () => RunUnit(key, () => BrowseToLink(ProductUpdateReleaseNotesLink));

    /// The download link comes with the product status of a version check.
    private void OpenCommunityEdition(NamingKey key) => Run(key, () => BrowseToLink(ProductUpdateDownloadLink));

    private void BrowseToLink(string link)
    {
        // Links are empty until a version check has supplied them; the toast then says to check
        // for a new version first.
        if (string.IsNullOrWhiteSpace(link))
        {
            dialogService.Toast("Download", "No link is known yet: check for a new version first.", MessageBoxImage.Information);
            return;
        }
        dialogService.BrowseTo(new Uri(link));
    }

    /// <summary>
    /// Acts only when the view's current item is a recent item whose open command can run;
    /// otherwise nothing happens.
    /// </summary>
    private Func<Unit> OpenRecentItem(NamingKey key) => () => RunUnit(key, () =>
    {
        if (recentItemsView.CurrentItem is RecentItemViewModel item && item.OpenCommand.CanExecute(null))
        {
            item.OpenCommand.Execute(null);
        }
    });
}
