/*
 * Backs the feedback window. The client picks a kind, writes a description, gives a reply address
 * and chooses which extras go along: a log tail, one attached file, a pasted screenshot and a
 * diagnostics JSON. The constructor gathers the context once: the log tail, the licence
 * description and the diagnostics bytes. Observable properties notify their dependent hint, size
 * and validation properties and re-evaluate the send command's CanSend, and every size read
 * rebuilds the composed message. Sending and saving as .eml both build the same Feedback through
 * GetFeedback, and on success save the reply address, close the window and show a toast.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Serilog;
using Vallavan.Basis;
using Vallavan.License;
using Vallavan.Services.Feedback;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace IxdaRio.Mvvm.ViewModels.Windows;

/// <summary>
/// Feedback to us, with version and system context attached.
/// </summary>
public sealed partial class FeedbackViewModel : WindowViewModel
{
    private readonly ILogger _logger;
    private readonly ILicenseService _licenseService;
    /// <summary>
    /// Read once in the constructor; empty when there is no licence or the licence has no address,
    /// which switches the placeholder and the e-mail note to their no-licence wording.
    /// </summary>
    private readonly string _licensedEmail;
    private readonly INotificationService _notificationService;
    private readonly IDialogService _dialogService;
    private readonly LogService? _logService;
    private readonly Uri _feedbackService;
    private readonly BusyCursorHandler _busyCursor;
    private readonly IFeedbackSettings _settings;
    private readonly string _origin;
    private readonly TimeProvider _clock;
    private readonly RecordedFailure? _lastError;
    private readonly IReadOnlyList<WorkspaceSummary> _workspaces;
    private readonly Action<byte[]> _openDiagnostics;
    /// <summary>
    /// Built once in the constructor, so toggling IncludeDiagnostics only decides whether these
    /// bytes are sent, never what they contain.
    /// </summary>
    private readonly byte[] _diagnostics;
    /// <summary>
    /// First read in the constructor so the size display has a value, then replaced in GetFeedback
    /// with a fresh read just before sending.
    /// </summary>
    private byte[] _logTail;
    /// <summary>
    /// The pasted PNG bytes kept beside the thumbnail; null means no screenshot, and it then counts
    /// as zero in every size sum.
    /// </summary>
    private byte[]? _screenshot;
    /// <summary>
    /// Cached size of the attached file, 0 when the path is empty or names no existing file.
    /// </summary>
    private long _attachmentFileBytes;
    private static readonly long AttachmentCapacityBytes = 1_874_232L;

    private const int LogTailBytes = 500_000;
    private const string NoClipboardImage = "There's no image on the clipboard. Take a screenshot with Win+Shift+S, then paste it here.";

    /// <summary>
    /// Each option carries its kind, a title used in the message header, an icon glyph, and the
    /// label and placeholder that replace the generic description prompts once it is selected.
    /// </summary>
    public IReadOnlyList<FeedbackKindOption> Kinds { get; } = new[]
    {
        new FeedbackKindOption(FeedbackKind.Problem, "Problem", "\uEBE8",
            "What happened?",
            "What you did, what you expected, and what you saw instead. Steps to reproduce help most."),
        new FeedbackKindOption(FeedbackKind.Idea, "Idea", "\uEA80",
            "What would you like Prism to do?",
            "The task you're trying to get done, and how Prism could help with it."),
        new FeedbackKindOption(FeedbackKind.Question, "Question", "\uE897",
            "What would you like to know?",
            "Ask about a feature, a result you didn't expect, or how to get something done."),
        new FeedbackKindOption(FeedbackKind.Praise, "Praise", "\uEB51",
            "What's working well for you?",
            "Tell us what you like, so we keep it that way.")
    };

    /// <summary>
    /// The fields must be assigned before ReadLogTail and LicensedEmailAddress run, because those
    /// read _logService and _licenseService; lastLoadFailure and changedSettings are used only for
    /// the diagnostics JSON.
    /// </summary>
    public FeedbackViewModel(ILogger logger, ILicenseService licenseService,
        INotificationService notificationService, IDialogService dialogService,
        LogService? logService,
        Uri feedbackService,
        BusyCursorHandler busyCursor, IEscapeClosesWindow escapeClosesWindow,
        IFeedbackSettings settings, string origin, TimeProvider clock,
        RecordedFailure? lastError, RecordedFailure? lastLoadFailure,
        IReadOnlyList<WorkspaceSummary> workspaces,
        IReadOnlyList<KeyValuePair<string, string>> changedSettings,
        Action<byte[]> openDiagnostics)
        : base(escapeClosesWindow, "Feedback")
    {
        _clock = clock;
        _lastError = lastError;
        _workspaces = workspaces;
        _openDiagnostics = openDiagnostics;
        _logger = logger;
        _licenseService = licenseService;
        _notificationService = notificationService;
        _dialogService = dialogService;
        _logService = logService;
        _feedbackService = feedbackService;
        _busyCursor = busyCursor;
        _settings = settings;
        _origin = origin;

        _logTail = ReadLogTail();

        // RememberEmail is set before FromEmail because it decides whether the saved address is
        // restored at all.
        RememberEmail = settings.RememberFeedbackReplyEmail;
        _licensedEmail = LicensedEmailAddress();
        // The saved reply address where the client chose to remember it; otherwise empty, and
        // the licensee's own address is shown as the placeholder.
        FromEmail = RememberEmail ? settings.FeedbackReplyEmail : "";

        // The version and licence are not optional: without them a report cannot be acted on,
        // because they decide which release can reproduce what is being reported, and which
        // licence receives a feature request.
        var context = new List<KeyValuePair<string, string>>
        {
            new("product", ProductName),
            new("version", ProductVersion),
            new("os", $"{RuntimeInformation.OSDescription} ({RuntimeInformation.OSArchitecture})"),
            new("dotnet", RuntimeInformation.FrameworkDescription),
            new("licence", LicenceDescription())
        };
        // Where the form was opened from.
        if (!string.IsNullOrWhiteSpace(origin)) context.Add(new("openedFrom", origin));

        // The context pairs go into the JSON together with the workspace summaries, the last
        // error, the last load failure and the changed settings.
        _diagnostics = FeedbackDiagnostics.Json(context, workspaces, lastError, lastLoadFailure,
            changedSettings);
    }

    /// <summary>A problem, an idea, a question, or praise.</summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(DescriptionLabel), nameof(DescriptionPlaceholder))]
    public partial FeedbackKindOption? SelectedKind { get; set; }

    /// <summary>
    /// SelectedKind starts null, so the generic prompt shows until the client picks a kind.
    /// </summary>
    public string DescriptionLabel => SelectedKind?.Label ?? "What's on your mind?";

    public string DescriptionPlaceholder => SelectedKind?.Placeholder
        ?? "A problem, an idea, a question, or something you like. For a problem, say what you did and what you expected.";

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(SendCommand))]
    [NotifyPropertyChangedFor(nameof(DescriptionHint), nameof(HasDescriptionHint),
        nameof(PayloadFraction), nameof(SizeText), nameof(IsOverSizeLimit))]
    public partial string Description { get; set; } = "";

    /// <summary>
    /// A whitespace-only description does not count, so SendCommand stays disabled until there is
    /// real text.
    /// </summary>
    private bool IsDescriptionComplete => !string.IsNullOrWhiteSpace(Description);

    private const int SentenceLength = 30;

    /// <summary>
    /// Example: "It crashes" trims to 10 characters, which is under 30, so the hint shows; an empty
    /// description shows no hint because it is not complete, and 30 or more characters hide it.
    /// </summary>
    public bool HasDescriptionHint => IsDescriptionComplete && Description.Trim().Length < SentenceLength;

    public string DescriptionHint => HasDescriptionHint
        ? "A sentence or two of context helps us act on it."
        : "";

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(SendCommand))]
    [NotifyPropertyChangedFor(nameof(EmailNote), nameof(IsEmailInvalid))]
    public partial string FromEmail { get; set; } = "";

    [ObservableProperty]
    public partial bool RememberEmail { get; set; }

    public string EmailPlaceholder => _licensedEmail == "" ? "name@company.com" : _licensedEmail;

    /// <summary>Where the reply will go: the address typed here, or the licensee's own.</summary>
    public string ReplyAddress
    {
        get
        {
            string typed = FromEmail.Trim();
            // The typed address wins after trimming; when nothing is typed the licensee's address
            // is used, which may itself be empty and then leaves no way to reply.
            return typed == "" ? _licensedEmail : typed;
        }
    }

    public bool IsEmailInvalid
    {
        get
        {
            string typed = FromEmail.Trim();
            // Only checks for an '@': "bob" is invalid and "a@b" passes; an empty field is not
            // invalid because the address is optional.
            return typed != "" && !typed.Contains('@');
        }
    }

    public string EmailNote
    {
        get
        {
            // Three cases: nothing typed with or without a licensed address, a typed address
            // lacking '@', and a typed address that passes.
            if (FromEmail.Trim() == "")
            {
                return _licensedEmail == ""
                    ? "Optional. Leave it empty and we can't reply."
                    : "We reply to your licence's address unless you enter another.";
            }
            return IsEmailInvalid
                ? "Enter a full e-mail address, such as name@company.com."
                : "We only use it to reply to you.";
        }
    }

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(SendCommand))]
    [NotifyPropertyChangedFor(nameof(IsLogExcluded), nameof(PayloadFraction),
        nameof(SizeText), nameof(IsOverSizeLimit))]
    public partial bool IncludeLogFile { get; set; } = true;

    public bool IsLogExcluded => !IncludeLogFile;

    public string LogSizeText => FormatBytes(_logTail.Length);

    [RelayCommand] private void RemoveLog() => IncludeLogFile = false;
    [RelayCommand] private void IncludeLog() => IncludeLogFile = true;

    /// <summary>
    /// Does nothing when the view model was created without a log service.
    /// </summary>
    [RelayCommand] private void OpenLog() => _logService?.OpenLog();

    /// <summary>
    /// A generated changing hook measures the file from the incoming path before the value is
    /// stored, so the size properties notified by this change already see the new size; a path to a
    /// missing file measures as 0, and IsAttachmentMissing then blocks sending.
    /// </summary>
    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(SendCommand))]
    [NotifyPropertyChangedFor(nameof(HasAttachmentFile), nameof(AttachmentFileName),
        nameof(AttachmentSizeText), nameof(IsAttachmentMissing),
        nameof(PayloadFraction), nameof(SizeText), nameof(IsOverSizeLimit))]
    public partial string AttachmentFilePath { get; set; } = "";

    // The file is measured once, when the path changes.
    partial void OnAttachmentFilePathChanging(string value) =>
        _attachmentFileBytes = File.Exists(value) ? new FileInfo(value).Length : 0;

    [RelayCommand] private void Attach()
    {
        // The dialog returns null when cancelled, and the current attachment then stays as it was.
        var file = _dialogService.OpenFileDialog("Attach a file to your feedback", "", "All files (*.*)|*.*");
        if (file is not null) AttachmentFilePath = file.FullName;
    }

    public void AttachDroppedFiles(IEnumerable<string> paths)
    {
        // Takes the first dropped path that is an existing file, so directories are skipped; if
        // none exists the current attachment is kept.
        var path = paths.FirstOrDefault(File.Exists);
        if (path is not null) AttachmentFilePath = path;
    }

    public bool HasAttachmentFile => AttachmentFilePath != "";

    /// <summary>
    /// Checked again on every read, because the file can be deleted after attaching even though its
    /// cached size stays.
    /// </summary>
    public bool IsAttachmentMissing => HasAttachmentFile && !File.Exists(AttachmentFilePath);

    public string AttachmentFileName => Path.GetFileName(AttachmentFilePath);

    public string AttachmentSizeText => IsAttachmentMissing ? "File not found" : FormatBytes(_attachmentFileBytes);

    [RelayCommand]
    private void RemoveAttachment() => AttachmentFilePath = "";

    /// <summary>
    /// Setting this raises the size and CanSend notifications, so SetScreenshot and
    /// RemoveScreenshot update _screenshot before assigning it.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasScreenshot), nameof(PayloadFraction),
        nameof(SizeText), nameof(IsOverSizeLimit))]
    [NotifyCanExecuteChangedFor(nameof(SendCommand))]
    public partial ImageSource? ScreenshotThumbnail { get; private set; }

    [ObservableProperty]
    public partial string ScreenshotDescription { get; private set; } = "";

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasClipboardNote))]
    public partial string ClipboardNote { get; private set; } = "";

    public bool HasClipboardNote => ClipboardNote != "";

    public bool HasScreenshot => ScreenshotThumbnail is not null;

    /// <summary>
    /// True when the clipboard holds an image and no text.
    /// </summary>
    public static bool ClipboardHasOnlyImage()
    {
        try
        {
            // Clipboard calls throw COMException while another process holds the clipboard; that
            // case is reported as no image.
            return Clipboard.ContainsImage() && !Clipboard.ContainsText();
        }
        catch (COMException)
        {
            return false;
        }
    }

    [RelayCommand]
    private void PasteScreenshot()
    {
        byte[]? png;
        try
        {
            // When ContainsImage is false no PNG is read, and both that and a null result from the
            // helper show the same note.
            png = Clipboard.ContainsImage() ? ClipboardHelper.GetClipboardPng() : null;
        }
        catch (COMException)
        {
            ClipboardNote = "Another application is using the clipboard. Try pasting again.";
            return;
        }
        if (png is null)
        {
            ClipboardNote = NoClipboardImage;
            return;
        }
        SetScreenshot(png);
    }

    /// <summary>
    /// Takes a PNG as the screenshot to send, and shows it as a preview.
    /// </summary>
    public void SetScreenshot(byte[] png)
    {
        // With OnLoad caching the image is fully decoded during EndInit, so the stream is not
        // needed afterwards, and Freeze makes the bitmap immutable and usable from other threads.
        // Bytes that cannot be decoded throw before any field changes, so the previous screenshot
        // stays.
        var bitmap = new BitmapImage();
        bitmap.BeginInit();
        bitmap.StreamSource = new MemoryStream(png);
        bitmap.CacheOption = BitmapCacheOption.OnLoad;
        bitmap.EndInit();
        bitmap.Freeze();

        // Bytes first, thumbnail last: assigning the thumbnail triggers the size notifications,
        // which read _screenshot.
        _screenshot = png;
        ClipboardNote = "";
        // Example: a 1920 by 1080 PNG of 1,572,864 bytes reads "1920×1080 · 1.5 MB".
        ScreenshotDescription = $"{bitmap.PixelWidth}×{bitmap.PixelHeight} · {FormatBytes(png.Length)}";
        ScreenshotThumbnail = bitmap;
    }

    [RelayCommand]
    private void RemoveScreenshot()
    {
        // Clears the bytes before the thumbnail for the same reason as in SetScreenshot.
        _screenshot = null;
        ScreenshotDescription = "";
        ScreenshotThumbnail = null;
    }

    public bool HasLastError => _lastError is not null;

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(SendCommand))]
    [NotifyPropertyChangedFor(nameof(IsDiagnosticsExcluded), nameof(WhatGetsSent),
        nameof(PayloadFraction), nameof(SizeText), nameof(IsOverSizeLimit))]
    public partial bool IncludeDiagnostics { get; set; } = true;

    public bool IsDiagnosticsExcluded => !IncludeDiagnostics;

    /// <summary>
    /// The byte count is fixed for the window's lifetime; the last-error note only says whether the
    /// constructor was given an error.
    /// </summary>
    public string DiagnosticsDescription => HasLastError
        ? $"{FormatBytes(_diagnostics.Length)} · includes the last error"
        : FormatBytes(_diagnostics.Length);

    [RelayCommand] private void OpenDiagnostics() => _openDiagnostics(_diagnostics);

    [RelayCommand] private void RemoveDiagnostics() => IncludeDiagnostics = false;
    [RelayCommand] private void AddDiagnostics() => IncludeDiagnostics = true;

    /// <summary>
    /// Shared by the displayed total and the size estimate so that both agree on whether
    /// diagnostics count.
    /// </summary>
    private long DiagnosticsBytes => IncludeDiagnostics ? (long)_diagnostics.Length : 0;

    /// <summary>
    /// Sums only the included parts, without the message text. Example: a 500,000-byte log, no
    /// file, a 300,000-byte screenshot and 20,000 bytes of diagnostics add up to 820,000, shown as
    /// "801 KB".
    /// </summary>
    private long AttachedBytes =>
        (IncludeLogFile ? (long)_logTail.Length : 0) + _attachmentFileBytes + (long)(_screenshot?.Length ?? 0) + DiagnosticsBytes;

    /// <summary>
    /// The size of the whole request, estimated by the feedback client rather than summed
    /// from its parts here.
    /// </summary>
    private long EstimatedPayloadLength => FeedbackClient.estimatePayloadLength(
        ComposeMessage().Length,
        IncludeLogFile ? (long)_logTail.Length : 0,
        _attachmentFileBytes,
        _screenshot?.Length ?? 0,
        DiagnosticsBytes);

    /// <summary>
    /// Clamped to 1 for the progress bar: an estimate of 1,250,000 gives 0.5, and 3,000,000 gives
    /// 1. Each read composes the whole message again to measure it.
    /// </summary>
    public double PayloadFraction =>
        Math.Min(1, EstimatedPayloadLength / 2_500_000d);
    /// <summary>
    /// Strictly greater, so an estimate of exactly 2,500,000 may still be sent; being over the
    /// limit disables SendCommand through CanSend.
    /// </summary>
    public bool IsOverSizeLimit => EstimatedPayloadLength > 2_500_000L;

    /// <summary>
    /// Built from AttachedBytes rather than from the request estimate, so the message text is left
    /// out of this figure.
    /// </summary>
    public string SizeText => $"{FormatBytes(AttachedBytes)} of {FormatBytes(AttachmentCapacityBytes)}";

    private string ProductName => _licenseService.ActiveProfile.Version.Name;

    private string ProductVersion => PrismEnv.FullProductVersion.ToString();

    /// <summary>
    /// The facts someone needs in order to reproduce what is being reported, shown to the client
    /// one by one so they know what accompanies the message.
    /// </summary>
    public IReadOnlyList<string> ContextLines
    {
        get
        {
            // Rebuilt on every read. It repeats the constructor's context pairs in readable form,
            // then adds one line per workspace and, only when diagnostics are included, a line for
            // the last error, so removing diagnostics also removes that line from the message.
            var lines = new List<string>
            {
                $"{ProductName} {ProductVersion}",
                $"OS: {RuntimeInformation.OSDescription} ({RuntimeInformation.OSArchitecture})",
                $".NET: {RuntimeInformation.FrameworkDescription}",
                $"Licence: {LicenceDescription()}"
            };
            if (!string.IsNullOrWhiteSpace(_origin)) lines.Add($"Opened from: {_origin}");
            // This is what lets a report be acted on at all: someone triaging it sees the one
            // workspace that fails and which of its operations it fails on.
            lines.AddRange(_workspaces.Select(FeedbackDiagnostics.WorkspaceLine));
            if (_lastError is not null && IncludeDiagnostics)
                lines.Add(ReportedFailures.ErrorLine(_clock, _lastError));
            return lines;
        }
    }

    /// <summary>
    /// Raised again only when IncludeDiagnostics changes, which is the only input here that can
    /// change after construction besides ContextLines.
    /// </summary>
    public string WhatGetsSent => string.Join(Environment.NewLine, ContextLines)
        + (IncludeDiagnostics
            ? $"{Environment.NewLine}diagnostics.json: workspace detail, the last error and its stack trace, a failed workspace load and changed settings"
            : "")
        + $"{Environment.NewLine}Machine ID, which identifies this installation"
        + $"{Environment.NewLine}Your message, reply address and the attachments listed above";

    /// <summary>What is delivered as the body, and what the client reads before removing anything.</summary>
    public string ComposeMessage()
    {
        // Example with a kind: "Feedback type: Problem", a blank line, the trimmed description, a
        // blank line, "--", then the context lines; without a kind the first two lines are
        // omitted.
        var builder = new StringBuilder();
        if (SelectedKind is { } kind)
        {
            builder.Append("Feedback type: ").AppendLine(kind.Title);
            builder.AppendLine();
        }
        builder.AppendLine(Description.Trim());
        builder.AppendLine();
        builder.AppendLine("--");
        foreach (var line in ContextLines) builder.AppendLine(line);
        return builder.ToString();
    }

    private string LicenceDescription()
    {
        // Validity is checked first, so a licence that is invalid and expired reads "(expired)"
        // and one that is invalid for another reason reads "(not valid)". Example: "Named user
        // trial (expired)" with no company; with no licence the result is "None".
        if (_licenseService.LicenseStatus is PrismLicenseStatus.Licensed licensed)
        {
            var license = licensed.Item;
            var kind = license.UserType.IsMVP ? "MVP" :
                license.UserType.IsCompanyWide ? "Company-wide" :
                license.UserType.IsNamedUser ? "Named user" : "Unknown user type";
            var trial = license.IsTrial ? " trial" : "";
            var validity = license.IsValid ? "" : license.IsExpired ? " (expired)" : " (not valid)";
            var company = string.IsNullOrWhiteSpace(license.LicensedToCompany) ? ""
                : $" · {license.LicensedToCompany}";
            return $"{kind}{trial}{validity}{company}";
        }
        return "None";
    }

    private string LicensedEmailAddress()
    {
        if (_licenseService.LicenseStatus is not PrismLicenseStatus.Licensed licensed)
            return "";
        return licensed.Item.UserEmailAddress ?? "";
    }

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasSendError))]
    public partial string SendError { get; private set; } = "";

    public bool HasSendError => SendError != "";

    [RelayCommand]
    private void EmailUs()
    {
        _dialogService.BrowseTo(new Uri("mailto:feedback@support.example"));
    }

    [RelayCommand(CanExecute = nameof(CanSend))]
    private async Task SendAsync()
    {
        // Cleared first so that an earlier error does not stay visible during a retry.
        SendError = "";
        try
        {
            // Built before the busy cursor starts; if building fails, the general catch reports it
            // like a failed send.
            var feedback = GetFeedback();
            // The cursor handle is disposed when the send completes or throws.
            using (_busyCursor.Start())
            {
                // The F# async runs as a Task with no creation options and no cancellation token,
                // so nothing here can cancel a send once it has started.
                await FSharpAsync.StartAsTask(
                    FeedbackClient.sendAsync(feedback, _feedbackService, _logger),
                    FSharpOption<TaskCreationOptions>.None, FSharpOption<CancellationToken>.None);
            }
            // Settings are saved and the window closed only after success; on any failure the
            // window stays open with the text intact.
            SaveReplyAddress();
            CloseWindow();
            _notificationService.Toast("Feedback sent", "Thanks for your feedback.");
        }
        catch (FeedbackSizeExceededException)
        {
            // A size rejection is shown to the client but not logged, unlike the other failures.
            SendError = "Your feedback is larger than the service accepts. Remove the file or the screenshot, then send again.";
        }
        catch (Exception error)
        {
            _logger.Error(error, "Error sending feedback");
            SendError = "Couldn't send your feedback. Your text is kept: try again, or save it as an e-mail "
                + "and send it yourself.";
        }
    }

    /// <summary>
    /// Re-evaluated whenever a property marked with NotifyCanExecuteChangedFor changes; all four
    /// conditions must hold.
    /// </summary>
    private bool CanSend() => IsDescriptionComplete && !IsEmailInvalid && !IsAttachmentMissing && !IsOverSizeLimit;

    /// <summary>
    /// The same feedback, saved as an .eml the client sends from their own mail program.
    /// </summary>
    [RelayCommand]
    private async Task SaveEmlAsync()
    {
        // This command has no CanExecute, so an .eml can be saved even when sending is disabled; a
        // cancelled dialog does nothing.
        var file = _dialogService.SaveFileDialog("Save feedback as an e-mail", ".eml", "E-mail message (*.eml)|*.eml");
        if (file is null) return;
        try
        {
            // FileMode.Create overwrites an existing file, and the stream is disposed before the
            // reply address is saved and the window closes.
            await using (var stream = file.Open(FileMode.Create, FileAccess.Write))
            {
                await FeedbackEml.WriteAsync(GetFeedback(), stream);
            }
            SaveReplyAddress();
            CloseWindow();
            _notificationService.Toast("Feedback saved",
                $"Open {file.Name} in your mail client and send it to {FeedbackEml.FeedbackAddress}.");
        }
        catch (Exception error)
        {
            _logger.Error(error, "Error saving feedback as an e-mail");
            // Failures leave the window open and show the exception's message next to the file
            // name.
            SendError = $"Couldn't save {file.Name}. {error.Message}";
        }
    }

    private Feedback GetFeedback()
    {
        // The log grows while the form is open, so its tail is read again when it is sent.
        if (IncludeLogFile) _logTail = ReadLogTail();
        // Excluded parts become empty arrays, and ImmutableArray.Create copies the included byte
        // arrays; the attachment travels as a path, not as bytes.
        return new Feedback(
            ProductName,
            ProductVersion,
            ComposeMessage(),
            IncludeLogFile ? ImmutableArray.Create(_logTail) : ImmutableArray<byte>.Empty,
            AttachmentFilePath,
            _screenshot is null ? ImmutableArray<byte>.Empty : ImmutableArray.Create(_screenshot),
            IncludeDiagnostics ? ImmutableArray.Create(_diagnostics) : ImmutableArray<byte>.Empty,
            ReplyAddress);
    }

    private void SaveReplyAddress()
    {
        _settings.RememberFeedbackReplyEmail = RememberEmail;
        // Turning off remembering also clears any stored address, so the next window opens with
        // the field empty.
        _settings.FeedbackReplyEmail = RememberEmail ? FromEmail.Trim() : "";
        _settings.SaveFeedbackSettings();
    }

    /// <summary>None when there is no log file yet, rather than an error: a fresh installation must still be able to send feedback.</summary>
    private byte[] ReadLogTail() => _logService?.LogTail(LogTailBytes) ?? System.Array.Empty<byte>();

    /// <summary>
    /// Binary units: megabytes with one decimal, kilobytes rounded, otherwise bytes.
    /// </summary>
    internal static string FormatBytes(long bytes)
    {
        // Examples: 1,572,864 gives "1.5 MB"; 1,536 gives "2 KB", and 2,560 also gives "2 KB"
        // because Math.Round rounds halves to even; 1,023 gives "1023 bytes".
        if (bytes >= 1024L * 1024L) return $"{bytes / (1024d * 1024d):0.0} MB";
        if (bytes >= 1024L) return $"{Math.Round(bytes / 1024d)} KB";
        return $"{bytes} bytes";
    }
}
