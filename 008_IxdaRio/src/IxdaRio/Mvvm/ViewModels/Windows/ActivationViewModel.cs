/*
 * Drives a license activation window: every edit to the typed code strips whitespace, checks it
 * through the license service and turns the result into a KeyPreview. That preview feeds every
 * preview, message and button property. The installed status and a restorable earlier key are read
 * once in the constructor, and later display choices compare against that snapshot. Ok and Restore
 * both go through Activate, which saves the code, reloads it and closes the window only when the
 * reload is licensed with no rejection reason. Otherwise the window stays open with an error.
 * SetPreview is the one place that changes the preview or error and raises the matching
 * notifications.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.FSharp.Collections;
using Serilog;
using Vallavan.License;
using System.Linq;
using System.Text.Json;
using System.Windows;

namespace IxdaRio.Mvvm.ViewModels.Windows
{
    public sealed partial class ActivationViewModel : WindowViewModel
    {
        private readonly ILogger _logger;
        private readonly ILicenseService _licenseService;
        private readonly INotificationService _notificationService;
        private readonly IDialogService _dialogService;

        /// <summary>
        /// Snapshot of the license status taken in the constructor and never refreshed; Check
        /// builds every preview against it.
        /// </summary>
        private readonly PrismLicenseStatus _installed;
        /// <summary>
        /// True only for a Licensed status whose license is valid and not expired, so an expired
        /// install counts as not valid: titles say "Activates" and the earlier key shows as a card.
        /// </summary>
        private readonly bool _installedIsValid;
        /// <summary>
        /// The first stored earlier code that passes Check, with its license and step-down notes;
        /// null when none passes or reading them throws.
        /// </summary>
        private readonly (string Code, PrismLicense License, FSharpList<string> StepDowns)? _previous;

        private KeyPreview _preview = KeyPreview.Empty;
        /// <summary>
        /// Error from the last failed activation or removal; while set it replaces the preview's
        /// own message in Message.
        /// </summary>
        private string? _activationError;

        public ActivationViewModel(
            ILogger logger,
            ILicenseService licenseService,
            INotificationService notificationService,
            IDialogService dialogService,
            InstalledLicenseLine installedLicense,
            IEscapeClosesWindow escapeClosesWindow)
            : base(escapeClosesWindow, "Activate license")
        {
            _logger = logger;
            _licenseService = licenseService;
            _notificationService = notificationService;
            _dialogService = dialogService;
            InstalledLicense = installedLicense;

            _installed = licenseService.LicenseStatus;
            _installedIsValid = _installed is PrismLicenseStatus.Licensed l && l.Item is { IsValid: true, IsExpired: false };
            // Must run after _installed is set, because ReadPrevious calls Check, which compares
            // each code against _installed.
            _previous = ReadPrevious();
        }

        [ObservableProperty]
        private string licenseCode = "";

        partial void OnLicenseCodeChanged(string value)
        {
            // Passing null drops any earlier activation or removal error as soon as the user edits
            // the code.
            SetPreview(Check(NormalizedCode()), null);
        }

        public InstalledLicenseLine InstalledLicense { get; }

        public KeyPreview Preview => _preview;

        /// <summary>
        /// Maps the preview to a state name, e.g. Accepted with an empty step-down list gives
        /// "Accepted", with notes gives "StepDown", and a blank code gives "Empty".
        /// </summary>
        public string PreviewKind => _preview is KeyPreview.Accepted a
            ? (a.stepDowns.IsEmpty ? "Accepted" : "StepDown")
            : _preview is KeyPreview.Rejected ? "Rejected"
            : _preview.IsAlreadyInstalled ? "AlreadyInstalled"
            : "Empty";

        public string? PreviewTitle => _preview is KeyPreview.Accepted a
            ? (_installedIsValid ? "Replaces it with " : "Activates ") + LicenseKeyPreview.inSentence(a.license)
            : null;

        public string? PreviewHolder => _preview is KeyPreview.Accepted a ? LicenseKeyPreview.holder(a.license) : null;

        public string? PreviewExpiry => _preview is KeyPreview.Accepted a
            ? "Valid until " + LicenseKeyPreview.formatDate(a.license.ExpirationDate)
            : null;

        public string? StepDownText => _preview is KeyPreview.Accepted { stepDowns: { IsEmpty: false } stepDowns }
            ? string.Join(System.Environment.NewLine, stepDowns)
            : null;

        /// <summary>
        /// Precedence: activation error first, then a rejection reason, then the already-installed
        /// note; null for Empty and Accepted previews without an error.
        /// </summary>
        public string? Message => _activationError
            ?? (_preview is KeyPreview.Rejected r ? r.reason : (_preview.IsAlreadyInstalled ? "This key is already installed." : null));

        public bool HasMessage => !string.IsNullOrEmpty(Message);

        public bool CanActivate => _preview.IsAccepted;

        /// <summary>
        /// A key that needs step-downs is still activatable, so the button wording signals that the
        /// user accepts them.
        /// </summary>
        public string ActivateText => _preview is KeyPreview.Accepted { stepDowns: { IsEmpty: false } }
            ? "Activate anyway"
            : "Activate";

        /// <summary>
        /// Uses IsLicensed rather than _installedIsValid, so an expired or invalid installed
        /// license can still be removed.
        /// </summary>
        public bool CanRemove => _installed.IsLicensed;

        /// <summary>Whether a stored earlier key checked as one that can be restored.</summary>
        public bool HasPrevious => _previous is not null;

        /// <summary>
        /// The card and the menu entry are mutually exclusive: the card shows when there is no
        /// valid install, the menu entry when there is one.
        /// </summary>
        public bool ShowPreviousCard => HasPrevious && !_installedIsValid;

        public bool ShowRestoreInMenu => HasPrevious && _installedIsValid;

        public bool HasMoreOptions => CanRemove || ShowRestoreInMenu;

        public string? RestoreMenuText => _previous is not { License: var license }
            ? null
            : $"""Restore the previous {LicenseKeyPreview.title(license).ToLowerInvariant()} (until {LicenseKeyPreview.formatDate(license.ExpirationDate)})…""";

        public string? PreviousTitle => _previous is not { License: var license } ? null : LicenseKeyPreview.title(license);

        /// <summary>
        /// e.g. without a holder this reads "Valid until &lt;date&gt;", with one "&lt;holder&gt; ·
        /// valid until &lt;date&gt;".
        /// </summary>
        public string? PreviousDetails => _previous is not { License: var license }
            ? null
            : $"{(string.IsNullOrEmpty(LicenseKeyPreview.holder(license)) ? "Valid until " : LicenseKeyPreview.holder(license) + " · valid until ")}{LicenseKeyPreview.formatDate(license.ExpirationDate)}";

        public string? PreviousStepDownText => _previous is { StepDowns: { IsEmpty: false } stepDowns }
            ? string.Join(System.Environment.NewLine, stepDowns)
            : null;

        [RelayCommand(CanExecute = nameof(CanActivate))]
        private void Ok()
        {
            // The pattern both guards and extracts the candidate license; the code saved is the
            // whitespace-stripped one that produced this preview.
            if (_preview is KeyPreview.Accepted a)
            {
                Activate(NormalizedCode(), a.license);
            }
        }

        [RelayCommand]
        private void Cancel()
        {
            CloseWindow();
        }

        [RelayCommand]
        private void Remove()
        {
            // Anything but the primary "Remove" button, including dismissing the dialog, leaves
            // the license untouched.
            if (_dialogService.ContentDialog(
                    "Remove the license?",
                    "Prism runs with limited features until you activate a license key. You can restore this license from this window afterwards.",
                    null,
                    "Remove",
                    null,
                    "Cancel") != ContentDialogResult.Primary)
            {
                return;
            }

            _logger.Information("Removing license");

            try
            {
                _licenseService.RemoveLicense();
                // Status is refreshed only after removal succeeds; if either call throws, the
                // window stays open with the error.
                _licenseService.UpdateLicenseStatus();

                CloseWindow();
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "Error removing license");
                // Keeps the current preview so only the message changes.
                SetPreview(_preview, "Couldn't remove the license: " + ex.Message);
            }
        }

        [RelayCommand]
        private void Restore()
        {
            if (_previous is not { } p)
            {
                return;
            }

            // Short-circuits: with no valid install, restoring replaces nothing, so it runs
            // without asking; otherwise the confirmation must return Primary.
            if (!_installedIsValid || _dialogService.ContentDialog(
                    "Restore the previous license?",
                    PreviousTitle + System.Environment.NewLine + PreviousDetails,
                    PreviousStepDownText,
                    "Restore",
                    null,
                    "Cancel") == ContentDialogResult.Primary)
            {
                Activate(p.Code, p.License);
            }
        }

        private void Activate(string code, PrismLicense candidate)
        {
            _logger.Information("Starting license activation");

            try
            {
                _licenseService.SaveLicense(code);

                // Reloads after saving so success is judged on what the service actually stored,
                // not on the earlier check.
                var status = _licenseService.LoadLicense();

                var rejection = LicenseKeyPreview.rejectionReason(status);

                // Success needs both no rejection reason and a Licensed status; either failing
                // goes to the else branch.
                if (rejection == null && status is PrismLicenseStatus.Licensed l)
                {
                    _licenseService.UpdateLicenseStatus();

                    CloseWindow();

                    _notificationService.Toast("Activation", LicenseKeyPreview.title(l.Item) + " activated.", MessageBoxImage.Information);

                    _logger.Information("Completed license activation");
                }
                else
                {
                    // Fallback text covers a status that isn't Licensed yet yields no rejection
                    // reason.
                    Reject(rejection?.Value ?? "The saved license key wasn't accepted.");
                }
            }
            catch (System.UnauthorizedAccessException e)
            {
                _logger.Error(e, "Error saving license");
                Reject("Couldn't save the license: " + e.Message);
            }
            catch (System.Exception e)
            {
                _logger.Error(e, "Error activating license");
                Reject("Couldn't activate the license: " + e.Message);
            }
        }

        private void Reject(string message)
        {
            _logger.Warning("Completed license activation with error {Error}", message);
            // Keeps the accepted preview, so the candidate stays visible and Ok stays enabled for
            // a retry.
            SetPreview(_preview, message);
        }

        private void SetPreview(KeyPreview preview, string? activationError)
        {
            _preview = preview;
            _activationError = activationError;

            // Only preview-dependent properties are raised; the previous-key and remove properties
            // depend on fields fixed at construction.
            OnPropertyChanged(nameof(PreviewKind));
            OnPropertyChanged(nameof(PreviewTitle));
            OnPropertyChanged(nameof(PreviewHolder));
            OnPropertyChanged(nameof(PreviewExpiry));
            OnPropertyChanged(nameof(StepDownText));
            OnPropertyChanged(nameof(Message));
            OnPropertyChanged(nameof(HasMessage));
            OnPropertyChanged(nameof(ActivateText));
            OnPropertyChanged(nameof(CanActivate));

            // Re-evaluates CanActivate so the generated Ok command enables or disables with the
            // new preview.
            OkCommand.NotifyCanExecuteChanged();
        }

        private string NormalizedCode()
        {
            // e.g. " AB-12 \n CD " becomes "AB-12CD"; all whitespace is removed, not just the
            // ends.
            return new string(LicenseCode.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        private KeyPreview Check(string code)
        {
            // A blank or whitespace-only entry becomes Empty without calling the service.
            if (code.Length == 0)
            {
                return KeyPreview.Empty;
            }

            try
            {
                return LicenseKeyPreview.create(_installed, _licenseService.CheckLicense(code));
            }
            catch (System.Exception e)
            {
                _logger.Warning(e, "Checking a license key failed");
                // Failures become a Rejected preview so editing the code or opening the window
                // never throws.
                return KeyPreview.NewRejected("Couldn't check this key: " + e.Message);
            }
        }

        private (string Code, PrismLicense License, FSharpList<string> StepDowns)? ReadPrevious()
        {
            try
            {
                // Codes are tried in the order the service returns them, and the first Accepted
                // one wins; Rejected and already-installed ones are skipped.
                foreach (var code in _licenseService.PreviousLicenseCodes)
                {
                    if (Check(code) is KeyPreview.Accepted accepted)
                    {
                        return (code, accepted.license, accepted.stepDowns);
                    }
                }

                return null;
            }
            catch (System.Exception e)
            {
                _logger.Warning(e, "Reading the previous license failed");
                return null;
            }
        }
    }
}
