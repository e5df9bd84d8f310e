/*
 * Backs an about page: it holds display text for the version, package, license and build details,
 * and it exposes commands that open pages or license views. The commands do no navigation
 * themselves. Link commands pass a URI to the injected browse delegate, and the two license
 * commands invoke the delegates supplied at construction.
 */
using System;

using CommunityToolkit.Mvvm.Input;


namespace IxdaRio.Mvvm.ViewModels.Pages;

public sealed partial class AboutPageViewModel : ViewModel
{
    private readonly Action<Uri> browse;
    private readonly Uri releaseNotes;
    private readonly Action openEula;
    private readonly Action openThirdPartyLicenses;

    /// <summary>
    /// Nothing here is null-checked. The release-notes URI may be null, and HasReleaseNotes uses
    /// that to keep the ReleaseNotes command disabled.
    /// </summary>
    public AboutPageViewModel(Action<Uri> browse, Uri releaseNotes, Action openEula, Action openThirdPartyLicenses)
    {
        this.browse = browse;
        this.releaseNotes = releaseNotes;
        this.openEula = openEula;
        this.openThirdPartyLicenses = openThirdPartyLicenses;
    }

    public required string VersionText { get; init; }

    public required string PackageText { get; init; }

    public required string LicenseText { get; init; }

    public required int BuildYear { get; init; }

    public required string BuildSha { get; init; }

    public required string BuildTimestamp { get; init; }

    public required string BuildExpirationTimestamp { get; init; }

    /// <summary>
    /// Rebuilt from BuildYear on every read, so it always matches the initialized year.
    /// </summary>
    public string CopyrightMessage => $"Copyright © {BuildYear} Vallavan ApS";

    [RelayCommand]
    private void HomePage() => browse.Invoke(VallavanSite.Current.Environment.Root());

    [RelayCommand]
    private void BrowseLearn() => browse.Invoke(VallavanSite.Current.Learn);

    /// <summary>
    /// The field is readonly, so whether this command can execute is fixed once the object is
    /// constructed.
    /// </summary>
    [RelayCommand(CanExecute = nameof(HasReleaseNotes))]
    private void ReleaseNotes() => browse.Invoke(releaseNotes);

    private bool HasReleaseNotes() => releaseNotes is not null;

    [RelayCommand]
    private void BrowsePrivacyPolicy() => browse.Invoke(VallavanSite.Current.PrivacyPolicy);

    [RelayCommand]
    private void EndUserLicenseAgreement() => openEula.Invoke();

    [RelayCommand]
    private void ThirdPartyLicenses() => openThirdPartyLicenses.Invoke();
}
