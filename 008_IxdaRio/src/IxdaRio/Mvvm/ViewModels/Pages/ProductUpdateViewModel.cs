using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media;
using CommunityToolkit.Mvvm.Input;
using Vallavan.Basis;
using Vallavan.License;

namespace IxdaRio.Mvvm.ViewModels.Pages;

using Vallavan.Basis;
using Vallavan.License;

using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media;


/// <summary>
/// What the update card shows for the product's release status, together with its lead 
/// action: open the page the status line links to.
/// 
/// The status line has a short label, a glyph, a brush key, a headline and the facts beneath 
/// it, and may link to one page: the release notes or the download page. While a check is in 
/// flight, or when it could not be made, the line links nowhere.
/// 
/// Below the line, a preview is offered when the installed version is up to date and a newer 
/// preview exists. Colors are theme brush keys resolved at access time.
/// </summary>
public sealed partial class ProductUpdateViewModel : ViewModel {
    /// <summary>
    /// Everything the card shows comes from the initial status, so the view is complete before any
    /// check finishes. An unchecked status starts the card in its checking state.
    /// </summary>
    public ProductUpdateViewModel(ProductVersionStatus initial, string installedVersion, PrismReleaseChannel channel, Action<Uri> browse) {
        InstalledVersion = installedVersion;
        this.channel = channel;
        this.browse = browse;
        this.line = Describe(initial);
        this.previewOffer = PreviewOfferOf(initial);
        this.isChecking = initial.IsUnchecked;
    }

    /// <summary>Shows the new status and says all of the view that can change with it.</summary>
    public void Update(ProductVersionStatus status) {
        // These three fields must be set before the notification below, because every listed
        // property reads them. PreviewOfferToolTipHint is not listed because it never changes.
        line = Describe(status);
        previewOffer = PreviewOfferOf(status);
        isChecking = status.IsUnchecked;
        OnPropertiesChanged(
            nameof(StatusText),
            nameof(StatusGlyph),
            nameof(StatusIsOk),
            nameof(IsChecking),
            nameof(StatusBrushKey),
            nameof(StatusBrush),
            nameof(StatusToolTipHeading),
            nameof(StatusToolTipBody),
            nameof(StatusToolTipHint),
            nameof(StatusLinkName),
            nameof(StatusLinkVisibility),
            nameof(PreviewOfferText),
            nameof(PreviewOfferToolTipHeading),
            nameof(PreviewOfferToolTipBody),
            nameof(PreviewOfferVisibility));
    }

    /// <summary>The version this install reports about itself.</summary>
    public string InstalledVersion { get; }
    public string StatusText => line.Label;
    public string StatusGlyph => line.Glyph;

    /// <summary>True only when the brush is the "version is current" green, so the glyph may be drawn green safely.</summary>
    public bool StatusIsOk => line.BrushKey == "SystemFillColorSuccessBrush";

    /// <summary>True while a check is in flight.</summary>
    public bool IsChecking => isChecking;
    public string StatusBrushKey => line.BrushKey;
    /// <summary>
    /// The key is looked up on every read, so a theme switch picks up the new brush. If the key is
    /// not found, this yields null rather than throwing.
    /// </summary>
    public Brush? StatusBrush => ApplicationResources.TryFindResource<Brush>(line.BrushKey, out var found) ? found : null;
    public string StatusToolTipHeading => line.Headline;
    public string StatusToolTipBody => line.Facts;

    /// <summary>Where the link goes, or "" when the line has no link and there is nothing said about one.</summary>
    public string StatusToolTipHint => line.Link?.Hint ?? "";

    /// <summary>The accessible name: label and headline, the words a reader takes the status from.</summary>
    public string StatusLinkName => line.Label.Length == 0 ? line.Headline : $"{line.Label}. {line.Headline}";
    /// <summary>Collapsed where the line has no link or no label.</summary>
    public Visibility StatusLinkVisibility => line.Link == null || line.Label.Length == 0 ? Visibility.Collapsed : Visibility.Visible;

    public string PreviewOfferText => previewOffer == null ? "" : $"Preview {previewOffer.Version} available";
    public string PreviewOfferToolTipHeading => previewOffer == null ? "" : $"{PrismEnv.ProductName} {previewOffer.Version} preview";

    public string PreviewOfferToolTipBody => previewOffer == null ? ""
        : $"Released {Released(previewOffer)}. A preview replaces your installed version. To return to stable, install the next stable release, or revert to the current stable release.";
    /// <summary>Where the link's button leads.</summary>
    public string PreviewOfferToolTipHint => "Click to read the preview's release notes.";

    public Visibility PreviewOfferVisibility => previewOffer == null ? Visibility.Collapsed : Visibility.Visible;

    [RelayCommand]
    private void OpenStatusLink() { if (line.Link is StatusLink link) Open(link.Page); }

    [RelayCommand]
    private void OpenPreviewOffer() { if (previewOffer != null) Open(previewOffer.ReleaseNotesLink); }

    /// <summary>
    /// A link that is not an absolute URI is ignored, so browse never receives a relative or
    /// malformed address.
    /// </summary>
    private void Open(string link) { if (Uri.TryCreate(link, UriKind.Absolute, out var uri)) browse(uri); }

    /// <summary>
    /// Null and unknown cases throw instead of showing a blank line. Adding a new status kind
    /// without a case here fails loudly.
    /// </summary>
    private StatusLine Describe(ProductVersionStatus status) =>
        status switch {
            null => throw new UnreachableException($"No status line for {status}."),
            { IsUnchecked: true } => new StatusLine("", "", "TextFillColorTertiaryBrush", "Checking for updates…", "", null),
            ProductVersionStatus.Checked { product: var product, release: var release } => DescribeRelease(product, release),
            ProductVersionStatus.CheckError { Item: var error } => new StatusLine("", Glyph(0xE946), "TextFillColorTertiaryBrush", "Couldn't check for updates", error.Message, null),
            _ => throw new UnreachableException($"No status line for {status}."),
        };

    /// <summary>Describes the release as standing relative to installed version + channel.</summary>
    private StatusLine DescribeRelease(ProductStatus product, ReleaseState release) {
        var stable = product.Stable;
        var installed = $"You have {InstalledVersion}.";
        var preview = product.Preview?.Value;
        // A preview is mentioned only on a preview channel, and only when it is strictly newer
        // than stable. For example, preview 2.1 against stable 2.0 compares greater than zero and
        // is kept, while preview 2.0 against stable 2.0 is dropped.
        var availablePreview = channel.IsPreview && preview != null && ReleaseStateLogic.compareVersions(preview.Version, stable.Version) > 0 ? preview : null;
        // Case order matters. UpToDate and the stable-update test come before the preview cases,
        // and the pre-release test is last. Moving a guarded case above another could make it
        // catch states meant for a later case.
        switch (release) {
            case ReleaseState.UpToDate:
                return new StatusLine("", Glyph(0xE31B), "SystemFillColorSuccessBrush",
                    "You have the latest version",
                    $"Released {Released(stable)}. {installed}",
                    ReleaseNotes(stable));
            case ReleaseState r when r.IsStableUpdateAvailable:
                return new StatusLine("Update available", Glyph(0xE74A), "SystemFillColorCautionBrush",
                    $"{PrismEnv.ProductName} {stable.Version} is available",
                    availablePreview == null
                        ? $"Released {Released(stable)}. {installed}"
                        : $"Released {Released(stable)}. {installed} The latest preview is {availablePreview.Version}, released {Released(availablePreview)}.",
                    DownloadPage(stable));
            case ReleaseState.PreviewUpdateAvailable { preview: var latest }:
                return new StatusLine("Update available", Glyph(0xE74A), "SystemFillColorCautionBrush",
                    $"{PrismEnv.ProductName} {latest.Version} preview is available",
                    $"Released {Released(latest)}. {installed}",
                    DownloadPage(latest));
            case ReleaseState.LatestPreview { preview: var latest }:
                return new StatusLine("Latest preview", Glyph(0xE31B), "SystemFillColorSuccessBrush",
                    "You have the latest preview",
                    $"Released {Released(latest)}. {installed}",
                    ReleaseNotes(latest));
            // For a build that is newer than anything published, the link goes to the preview's
            // release notes when a newer preview is offered, and to stable's otherwise.
            case ReleaseState r when r.IsPreRelease:
                return new StatusLine("Pre-release", Glyph(0xF196), "AccentTextFillColorPrimaryBrush",
                    "This version has not been released yet",
                    availablePreview == null
                        ? $"The latest release is {stable.Version}, released {Released(stable)}. {installed}"
                        : $"The latest preview is {availablePreview.Version}, released {Released(availablePreview)}. {installed}",
                    ReleaseNotes(availablePreview ?? stable));
            default:
                throw new UnreachableException($"No status line for {release}.");
        }
    }

    /// <summary>The preview offered while the installed version is up to date, if any.</summary>
    private static PublishedRelease? PreviewOfferOf(ProductVersionStatus status) =>
        status is ProductVersionStatus.Checked { release: ReleaseState.UpToDate { previewOffer: { } o } } ? o.Value : null;

    /// <summary>
    /// ConvertFromUtf32 throws for surrogate or out-of-range code points, so only valid scalar
    /// values may be passed.
    /// </summary>
    private static string Glyph(int codepoint) => char.ConvertFromUtf32(codepoint);
    private static string Released(PublishedRelease release) => Text.ShortStripeInvoiceDateFormat(release.ReleaseDate);

    private static StatusLink DownloadPage(PublishedRelease release) => new(release.DownloadLink, "Click to open the download page.");
    private static StatusLink ReleaseNotes(PublishedRelease release) => new(release.ReleaseNotesLink, "Click to open the release notes.");

    /// <summary>A status line: short label, glyph and brush for the color, headline and facts for the text, and the page the line links to.</summary>
    private sealed record StatusLine(string Label, string Glyph, string BrushKey, string Headline, string Facts, StatusLink? Link);
    /// <summary>The page a status line links to and what its tooltip says about leading there.</summary>
    private sealed record StatusLink(string Page, string Hint);

    private readonly PrismReleaseChannel channel;
    private readonly Action<Uri> browse;
    private StatusLine line;
    private PublishedRelease? previewOffer;
    private bool isChecking;
}
