/*
 * Collects the details for a trial license request, validates the name, email and company fields
 * as they change, and submits them through an F# async client while the busy cursor is shown. The
 * submit command is re-queried whenever one of the three required fields changes. It stays
 * disabled until all three are non-blank and validation reports no errors. A successful request or
 * an existing license shows a toast and closes the window. A failed request leaves the window open
 * so the user can try again.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.License;
using IxdaRio.Mvvm.Helpers;
using Vallavan.Services.Trial;
using System.Net.Mail;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace IxdaRio.Mvvm.ViewModels.Windows;

/// <summary>
/// A view model for the trial license request window.
/// </summary>
/// <param name="logger">A logger for reporting errors.</param>
/// <param name="licenseService">A license service.</param>
/// <param name="notificationService">A notification service.</param>
/// <param name="dialogService">A dialog service.</param>
/// <param name="busyCursor">Makes the mouse pointer busy.</param>
/// <param name="escapeClosesWindow">Escape key closes the window.</param>
public sealed partial class TrialLicenseRequestViewModel(
    ILogger logger, 
    ILicenseService licenseService, 
    INotificationService notificationService,
    IDialogService dialogService,
    BusyCursorHandler busyCursor, 
    IEscapeClosesWindow escapeClosesWindow)
    : WindowViewModel(escapeClosesWindow, "Trial license")
{
    private readonly ILogger _logger = logger;

    private readonly ILicenseService _licenseService = licenseService;

    private readonly INotificationService _notificationService = notificationService;

    private readonly IDialogService _dialogService = dialogService;

    private readonly BusyCursorHandler _busyCursor = busyCursor;

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(SubmitCommand))]
    private string _name = "";

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(SubmitCommand))]
    private string _email = "";

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(SubmitCommand))]
    private string _company = "";

    [ObservableProperty]
    private string _phone = "";

    [ObservableProperty]
    private string _howDidYouLearn = "";

    /// <summary>
    /// Phone and HowDidYouLearn never affect this check. An email such as "abc" passes the blank
    /// test, but its validation error sets HasErrors, which keeps the command disabled.
    /// </summary>
    private bool CanSubmit() =>
        !string.IsNullOrWhiteSpace(Name)
        && !string.IsNullOrWhiteSpace(Email)
        && !string.IsNullOrWhiteSpace(Company)
        && !HasErrors;

    [RelayCommand(CanExecute = nameof(CanSubmit))]
    private async Task SubmitAsync()
    {
        // The busy cursor scope is disposed when SendRequestAsync finishes or throws.
        using var _ = _busyCursor.Start();
        await SendRequestAsync();
    }

    private async Task SendRequestAsync()
    {
        // The F# async is started as a Task with no creation options and CancellationToken.None,
        // so the request cannot be cancelled from here. The arguments carry the form fields, the
        // product version and the local machine code.
        var x = await FSharpAsync.StartAsTask(
            TrialLicenseClient.requestAsync(
                new TrialLicenseClient.Arguments(Name, Email, Company, Phone, HowDidYouLearn, PrismEnv.ProductVersion, _licenseService.GetLocalMachineCode()),
                _logger),
            FSharpOption<TaskCreationOptions>.None,
            FSharpOption<CancellationToken>.Some(CancellationToken.None));
        if (x.IsOk)
        {
            _notificationService.Toast(
                "Your trial license has been issued",
                $"We have just emailed your trial license to {Email}. Please check your inbox.",
                MessageBoxImage.Information);
            CloseWindow();
        }
        else if (x.IsLicenseExists)
        {
            _notificationService.Toast(
                "A trial license was recently issued",
                "We have recently issued a trial license to you. Please email us at sales@vendor.example if you need a new trial license.",
                MessageBoxImage.Information);
            CloseWindow();
        }
        else if (x is TrialLicenseClient.Response.Failed x_failed)
        {
            var msg = x_failed.msg;
            // The error is logged only outside potential end-user environments. The toast below is
            // shown in either case.
            if (!PrismEnv.IsPotentialEndUserEnvironment)
            {
                _logger.Error($"Error requesting trial license: {msg}.");
            }
            _notificationService.Toast(
                "The trial license processing failed",
                "Ooops, something went wrong. Please try again or email us at sales@vendor.example to get a trial license.",
                MessageBoxImage.Information);
        }
    }

    [RelayCommand]
    private void PrivacyPolicy()
    {
        // Opens the privacy policy page through the dialog service.
        _dialogService.BrowseTo(VallavanSite.Current.PrivacyPolicy);
    }

    partial void OnNameChanged(string value)
    {
        // This runs after every change to Name, inside a validation scope keyed by the property
        // name that is disposed when the method ends.
        using var _ = DataErrorInfo.Validate<string>(nameof(Name));
        _.NotNullOrWhiteSpace(value, "Please enter your name");
    }

    partial void OnEmailChanged(string value)
    {
        using var _ = DataErrorInfo.Validate<string>(nameof(Email));
        _.NotNullOrWhiteSpace(value, "Please enter your work e-mail address");
        // Blank input is skipped here so that it gets only the "Please enter" message. Non-blank
        // text that MailAddress cannot parse, such as "abc", gets the format error.
        if (!string.IsNullOrWhiteSpace(value) && !MailAddress.TryCreate(value, out var _))
        {
            _.AddError("Please enter a valid e-mail address");
        }
    }

    partial void OnCompanyChanged(string value)
    {
        // Company, like Name, is only checked for being non-blank.
        using var _ = DataErrorInfo.Validate<string>(nameof(Company));
        _.NotNullOrWhiteSpace(value, "Please enter the name of the company you work for");
    }
}
