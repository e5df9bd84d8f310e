/*
 * Adapts the app's dialog service and app-level commands to the dialog, notification and Escape
 * contracts that the library's window view models take, and builds those view models. Each
 * instance wraps the app and one owner window and gets a dialog service bound to that window from
 * the app. The static factories (Activation, TrialLicenseRequest, ShowFeedback) first create an
 * instance for the target window and then pass that same instance into every service slot of the
 * new view model. ShowFeedback also gathers workspace summaries and changed settings into the
 * feedback view model before showing the window.
 */
extern alias Controls;

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using IxdaRio.Mvvm;
using IxdaRio.Mvvm.ViewModels;
using IxdaRio.Mvvm.ViewModels.Windows;
using Microsoft.FSharp.Core;
using Vallavan.License;

namespace IxdaRio;

/// <summary>
/// The app's dialog service and toasts, for the library's window view models (activation, trial
/// request, feedback), which ask for the library's dialog and notification contracts. Dialogs are
/// owned by the window the view model is shown in.
/// </summary>
public sealed class WindowViewModelDialogs : Controls::IxdaRio.IDialogService, INotificationService, IEscapeClosesWindow
{
    /// <summary>
    /// The app-level dialogs (settings, feedback, licence, workspaces) are forwarded to this app
    /// unchanged.
    /// </summary>
    private readonly IApp app;
    /// <summary>
    /// Content dialogs are shown over this window directly, while the other dialogs go through the
    /// window-bound service.
    /// </summary>
    private readonly Window owner;
    private readonly IDialogService dialogs;

    public WindowViewModelDialogs(IApp app, Window owner)
    {
        this.app = app;
        this.owner = owner;
        // Created once per instance, so file, folder, confirm, browse and toast calls are all tied
        // to the owner window.
        dialogs = app.DialogService.ForWindow(owner);
    }

    public bool ConfirmDialog(string caption, string message) => dialogs.ConfirmDialog(caption, message);

    public ContentDialogResult ContentDialog(string caption, string message, string detail, string primaryText, string secondaryText, string closeText) =>
        ContentDialogWindow.Show(owner, caption, message, detail, primaryText, secondaryText, closeText);

    /// <summary>
    /// When the folder dialog yields no option (nothing chosen), the result is null; otherwise the
    /// chosen path becomes a DirectoryInfo.
    /// </summary>
    public DirectoryInfo? DirectoryDialog(string caption) =>
        dialogs.OpenDirectoryDialog(caption) is { } path ? new DirectoryInfo(path.Value) : null;

    /// <summary>
    /// The null-conditional turns a missing option into a null result.
    /// </summary>
    public FileInfo? OpenFileDialog(string caption, string defaultExtension, string filter) =>
        dialogs.OpenFileDialog(caption, defaultExtension, filter)?.Value;

    /// <summary>
    /// Both optional flags of the save dialog are passed as None.
    /// </summary>
    public FileInfo? SaveFileDialog(string caption, string defaultExtension, string filter) =>
        dialogs.SaveFileDialog(caption, defaultExtension, filter, FSharpOption<bool>.None, FSharpOption<bool>.None)?.Value;

    /// Mirrors are opened from the mirror manager.
    public void OpenMirrorDialog() => MirrorManagerDialog();

    /// <summary>
    /// A new MirrorsViewModel is built on each call, and its mirror manager command runs with a
    /// null parameter; OpenMirrorDialog takes the same path.
    /// </summary>
    public void MirrorManagerDialog() => new ViewModel.MirrorsViewModel(app).MirrorManagerCommand.Execute(null);

    public void SettingsDialog() => app.SettingsDialog();

    public void FeedbackDialog() => app.FeedbackDialog();

    public void OpenActivationDialog() => app.OpenActivationDialog();

    public void OpenTrialLicenseRequestDialog() => app.OpenTrialLicenseRequestDialog();

    public void OpenObjectFileDialog() => app.OpenWorkspaceFileDialog();

    public void OpenObjectDirectoryDefaultDialog() => app.OpenWorkspaceDialog();

    /// <summary>
    /// The default, ReVision and Star directory requests all open the same workspace dialog.
    /// </summary>
    public void OpenObjectDirectoryReVisionDialog() => app.OpenWorkspaceDialog();

    public void OpenObjectDirectoryStarDialog() => app.OpenWorkspaceDialog();

    public void CloseAllStoresDialog() => app.CloseAllWorkspacesDialog();

    public void BrowseTo(Uri resource) => dialogs.BrowseTo(resource);

    public void Toast(string caption, string message, MessageBoxImage icon) => dialogs.Toast(caption, message, icon);

    public void ExceptionToast(string message, Exception error) => dialogs.ExceptionToast(message, error);

    /// <summary>
    /// Escape may close every window whose view model uses this instance, whatever the view model.
    /// </summary>
    public bool EscapeClosesWindow(WindowViewModel viewModel) => true;

    /// <summary>The activation window's view model: a key is taken only as the licence code accepts it.</summary>
    public static ActivationViewModel Activation(IApp app, Window window)
    {
        var services = new WindowViewModelDialogs(app, window);
        // The installed-licence line is computed once, from the licence status at the time the
        // view model is built.
        return new ActivationViewModel(app.Logger, LicenseManager.Instance, services, services,
            InstalledLine(LicenseManager.Instance.LicenseStatus), services);
    }

    /// <summary>The trial request window's view model: it asks the configured site for a trial licence.</summary>
    public static TrialLicenseRequestViewModel TrialLicenseRequest(IApp app, Window window)
    {
        var services = new WindowViewModelDialogs(app, window);
        // The busy cursor handler runs on the dialog window's dispatcher, not on the owner of the
        // app.
        return new TrialLicenseRequestViewModel(app.Logger, LicenseManager.Instance, services, services,
            new Controls::IxdaRio.BusyCursorHandler(window.Dispatcher), services);
    }

    /// <summary>Opens the feedback window; origin names the window it was asked from.</summary>
    public static void ShowFeedback(IApp app, PrismWindowService windowService, string origin)
    {
        var window = windowService.GetWindow(WindowKind.FeedbackWindow);
        // When the service gives no feedback window, nothing is shown and no view model is built.
        if (window == null) return;
        var services = new WindowViewModelDialogs(app, window);
        // DataContext is set before Show, so the window binds to the complete view model from its
        // first display. The diagnostics callback goes to OpenDiagnostics on the same instance.
        window.DataContext = new FeedbackViewModel(app.Logger, LicenseManager.Instance, services, services, app.LogService,
            VallavanSite.Current.FeedbackService, new Controls::IxdaRio.BusyCursorHandler(window.Dispatcher), services,
            PrismSettings.Instance, origin, TimeProvider.System, ReportedFailures.LastError, ReportedFailures.LastLoadFailure,
            app.Workspaces.Select(Summary).ToList(), ChangedSettings(), diagnostics => services.OpenDiagnostics(diagnostics));
        window.Show();
    }

    /// <summary>The installed licence as the activation window describes it.</summary>
    internal static InstalledLicenseLine InstalledLine(PrismLicenseStatus status)
    {
        // Only a Licensed status carries a licence. Any other status leaves this null, which gives
        // an empty user, company and status line, and valid false.
        var license = status is PrismLicenseStatus.Licensed l ? l.Item : null;
        // A licence with IsValid true but IsExpired true counts as not valid.
        var valid = license is { IsValid: true, IsExpired: false };
        // For an expired licence, for example, the text is "Expired " followed by the formatted
        // expiration date.
        var statusLine = license == null ? ""
            : (license.IsExpired ? "Expired " : "Valid until ") + LicenseKeyPreview.formatDate(license.ExpirationDate);
        // In the neutral case the glyph is empty and the brush is gray, whatever valid is.
        // Otherwise glyph and brush follow valid: SeaGreen when it is true, Firebrick when it is
        // false.
        var neutral = LicenseKeyPreview.installedIsNeutral(status);
        return new InstalledLicenseLine(
            LicenseKeyPreview.installedTitle(status),
            license?.LicensedToUser ?? "",
            license?.LicensedToCompany ?? "",
            LicenseKeyPreview.installedStatus(status, statusLine),
            LicenseKeyPreview.rejectionReason(status)?.Value ?? statusLine,
            neutral ? "" : valid ? "\uE73E" : "\uE7BA",
            valid,
            neutral ? Brushes.Gray : valid ? Brushes.SeaGreen : Brushes.Firebrick);
    }

    private static WorkspaceSummary Summary(IAppWorkspace workspace)
    {
        // The keys of the compilation unit map stand for the objects, so each object counts once.
        var objects = workspace.Workspace.ObjectCompilationUnitMap.Keys;
        // Counts are grouped by object type name and sorted by that name. For example, three Table
        // keys and one Page key give [Page: 1, Table: 3] and a total of 4.
        var byType = objects.GroupBy(o => o.Object.ObjectType.ToString()).OrderBy(g => g.Key)
            .Select(g => new KeyValuePair<string, int>(g.Key, g.Count())).ToList();
        // The source is named by its runtime type name; the last argument is passed as null.
        return new WorkspaceSummary(workspace.WorkspaceSource.GetType().Name, objects.Count(), byType, null);
    }

    /// The settings the user changed from their defaults, without the remembered reply address.
    private static IReadOnlyList<KeyValuePair<string, string>> ChangedSettings() =>
        PrismSettings.Instance.PropertyValues.Cast<SettingsPropertyValue>()
            .Where(v => !v.UsingDefaultValue && v.Name != nameof(PrismSettings.FeedbackReplyEmail))
            .OrderBy(v => v.Name)
            .Select(v => new KeyValuePair<string, string>(v.Name, Convert.ToString(v.PropertyValue, CultureInfo.InvariantCulture) ?? ""))
            .ToList();

    /// Shows the diagnostics the feedback would carry, as a JSON file.
    private void OpenDiagnostics(byte[] diagnostics)
    {
        // The file name in the temp folder is fixed, so each call overwrites the previous
        // diagnostics file.
        var path = Path.Combine(Path.GetTempPath(), "feedback-diagnostics.json");
        File.WriteAllBytes(path, diagnostics);
        // The written file is handed to the window-bound browse call as a file URI.
        dialogs.BrowseTo(new Uri(path));
    }
}
