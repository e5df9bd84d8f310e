/*
 * Exposes application-wide state to WPF bindings: startup and package-cache status values, the
 * open and recent workspace collections, product version-check results and license status, plus a
 * set of ICommand properties that wrap actions. Most display properties are computed on every read
 * by pattern matching over context.ProductVersionStatus or context.LicenseStatus and keep no copy
 * of their own. Because of that, bindings only see a new status after
 * NotifyProductUpdateInformation or UpdateLicenseDependentProperties raises change notifications
 * for the dependent names. Each command property builds a new FuncCommand on every get, pairing a
 * can-execute function evaluated against current state with an execute function. UpdateRecentItems
 * rebuilds the recent items from the recent-item manager and checks each one against the open
 * workspaces.
 */
using String = System.String;
using System;
using System.Diagnostics;
using System.Windows;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.Win32;
using Serilog.Core;
using Serilog.Events;
using Vallavan.Basis;
using Vallavan.License;
using Unit = Microsoft.FSharp.Core.Unit;

namespace IxdaRio.ViewModel;

using System.Collections.ObjectModel;
using System.Linq;

// ---------------------------------------------------------------------    Prism Application View Model --- //

[Serializable]
[AllowNullLiteral]
public sealed partial class AppViewModel : ViewModel, IDisposable
{
    /// <summary>
    /// Supplies the version status, license status, recent-item manager, developer flag and several
    /// actions read by the properties below; nearly every computed getter dereferences it, so it
    /// has to be set before bindings read them.
    /// </summary>
    internal IApp context;

    /// <summary>
    /// Queried by the IsLogLevel properties for whether a given level is currently enabled.
    /// </summary>
    internal Serilog.ILogger logger;

    internal IDialogService dialogService;
        
    internal OperationsViewModel operations;

    /// <summary>
    /// Open workspaces. UpdateRecentItems reads it to mark recent items as open, and the close-all
    /// command is enabled only while it is non-empty. Its first entry's IsBusy gates the log-level
    /// and recent-item commands.
    /// </summary>
    internal ObservableCollection<AppWorkspaceViewModel> openItems;

    /// <summary>
    /// Cleared and refilled by UpdateRecentItems; its count drives RecentItemsVisibility.
    /// </summary>
    internal ObservableCollection<RecentItemViewModel> recentItems;

    internal System.ComponentModel.ICollectionView recentItemsView;

    internal ExecutionViewModel executionViewModel;

    internal ProgressIndex startupProgress;

    internal object startupStatus;

    internal bool isPackageCacheInitializationSlow;

    internal bool isMemoryCached;

    internal bool arePackagesMemoryCached;

    internal DataLengthViewModel packageMemoryCacheLength;

    internal int packageMemoryCacheEntryCount;

    internal PackageResolutionDepthViewModel packageResolutionDepth;

    internal bool isResolvingModulesUsingPackageCache;

    internal ObservableCollection<PackageResolutionDepthViewModel> packageResolutionDepths;

    /// <summary>
    /// Outer warning window in days. A valid license with at most this many days left makes
    /// ExpiresSoon true, and a non-trial one gets the 'soon up for renewal' texts in
    /// LicenseStatusAndTooltip.
    /// </summary>
    internal double firstLicenseWarningDays;

    /// <summary>
    /// Inner window in days. LicenseStatusAndTooltip tests it before the outer window, so a
    /// non-trial license inside it gets the renewal-invoice texts instead of the outer-window
    /// texts.
    /// </summary>
    internal double secondLicenseWarningDays;

    public PrismTargetEnvironment TargetEnvironment => PrismEnv.TargetEnvironment;
            
    public bool IsDebugTarget => PrismEnv.TargetEnvironment.Equals(PrismTargetEnvironment.Debug);
            
    public bool IsReleaseTarget => PrismEnv.TargetEnvironment.Equals(PrismTargetEnvironment.Release);
            
    public bool IsReleaseMilestoneTarget => PrismEnv.TargetEnvironment.Equals(PrismTargetEnvironment.ReleaseMilestone);

    public OperationsViewModel Operations => operations;

    public ProgressIndex StartupProgress
    {
        get => startupProgress;
        set => Set(ref startupProgress, value);
    }

    public object StartupStatus
    {
        get => startupStatus;
        set => Set(ref startupStatus, value);
    }

    public bool IsPackageCacheInitializationSlow
    {
        get => isPackageCacheInitializationSlow;
        set => Set(ref isPackageCacheInitializationSlow, value);
    }

    public bool IsMemoryCached
    {
        get => isMemoryCached;
        set => Set(ref isMemoryCached, value);
    }

    public bool ArePackagesMemoryCached
    {
        get => arePackagesMemoryCached;
        set => Set(ref arePackagesMemoryCached, value);
    }

    public DataLengthViewModel PackageMemoryCacheLength
    {
        get => packageMemoryCacheLength;
        set => Set(ref packageMemoryCacheLength, value);
    }

    public int PackageMemoryCacheEntryCount
    {
        get => packageMemoryCacheEntryCount;
        set => Set(ref packageMemoryCacheEntryCount, value);
    }

    public PackageResolutionDepthViewModel PackageResolutionDepth
    {
        get => packageResolutionDepth;
        set => Set(ref packageResolutionDepth, value);
    }

    public ObservableCollection<PackageResolutionDepthViewModel> PackageResolutionDepths => packageResolutionDepths;

    public bool IsResolvingModulesUsingPackageCache
    {
        get => isResolvingModulesUsingPackageCache;
        set => Set(ref isResolvingModulesUsingPackageCache, value);
    }

    public ExecutionViewModel Execution => executionViewModel;

    public ObservableCollection<AppWorkspaceViewModel> OpenItems => openItems;

    /// <summary>
    /// Raises a change for the command property rather than for the collection, so the binding
    /// fetches a fresh command whose can-execute re-reads openItems.Count.
    /// </summary>
    public void UpdatedOpenItems() => OnPropertiesChanged(nameof(CloseOpenWorkspacesCommand));

    public ObservableCollection<RecentItemViewModel> RecentItems => recentItems;

    public System.ComponentModel.ICollectionView RecentItemsView => recentItemsView;

    /// <summary>
    /// Collapsed when the list is empty. Being computed, it is only re-read after the notification
    /// raised at the end of UpdateRecentItems.
    /// </summary>
    public Visibility RecentItemsVisibility => recentItems.Count > 0 ? Visibility.Visible : Visibility.Collapsed;

    /// <summary>
    /// Rebuilds recentItems from the manager's visible items, numbered from 1 in list order. The
    /// loop walks an F# list: the tail of the terminating empty list is null, so the loop stops
    /// there and each non-empty node contributes its head once. A list of three items gives indices
    /// 1, 2 and 3.
    /// </summary>
    public void UpdateRecentItems()
    {
        // Clearing first means repeated calls never accumulate duplicate entries.
        this.recentItems.Clear();
        var i = 1;
        for (var rs = context.RecentItemManager.VisibleItems; rs.TailOrNull != null; i++, rs = rs.TailOrNull)
        {
            // The loop condition already excludes the empty node, so every head read here is a
            // real item.
            var item = rs.HeadOrDefault;
            var ivm = new RecentItemViewModel(context, item, i);
            // An item is marked open when any open workspace has the item's path as its source. This
            // reflects openItems only as it stands at the time of the call.
            ivm.IsOpen = openItems.Any(vm => vm.IsSourceOf(item));
            this.recentItems.Add(ivm);
        }

        // Both notifications are needed, because RecentItemsVisibility is computed from the
        // collection and nothing else announces it.
        OnPropertyChanged(nameof(RecentItems));
        OnPropertyChanged(nameof(RecentItemsVisibility));
    }
            
    /// <summary>
    /// Numeric code for the version-check result: 3 for up to date, 2 for out of date, 1 for a
    /// check error, and 0 when there is no result yet.
    /// </summary>
    public Int32 ProductUpdateStatusIndicator =>
        context.ProductVersionStatus switch
        {
            ProductVersionStatus.UpToDate t when t != null   => 3
          , ProductVersionStatus.OutOfDate t when t != null  => 2
          , ProductVersionStatus.CheckError t when t != null => 1
          , _                                                => 0,
        };

    /// <summary>
    /// A check error and a missing result both give an empty string, which
    /// ProductUpdateNewsMessageVisibility turns into Collapsed.
    /// </summary>
    public String ProductUpdateNewsStatus =>
        context.ProductVersionStatus switch
        {
            ProductVersionStatus.CheckError t when t != null   => ""
          , ProductVersionStatus.UpToDate t when t != null     => t.Item.Status
          , ProductVersionStatus.OutOfDate t when t != null    => t.Item.Status
          , _                                                  => "",
        };
            
    /// <summary>
    /// Colors the news status by the severity carried in the result: information is orange, warning
    /// and critical are crimson, and anything else is gray. A check error is orange and no result
    /// is gray.
    /// </summary>
    public System.Windows.Media.SolidColorBrush ProductUpdateNewsStatusColor =>
        context.ProductVersionStatus switch
        {
            ProductVersionStatus.CheckError t when t != null => System.Windows.Media.Brushes.Orange
          , ProductVersionStatus.UpToDate t when t != null =>
                   t.Item.StatusSeverity switch
                   {
                       { IsInformation: true } => System.Windows.Media.Brushes.Orange
                     , { IsWarning: true }     => System.Windows.Media.Brushes.Crimson
                     , { IsCritical: true }    => System.Windows.Media.Brushes.Crimson
                     , _                       => System.Windows.Media.Brushes.Gray,
                   }
          , ProductVersionStatus.OutOfDate t when t != null =>
                   t.Item.StatusSeverity switch
                   {
                       { IsInformation: true } => System.Windows.Media.Brushes.Orange
                     , { IsWarning: true }     => System.Windows.Media.Brushes.Crimson
                     , { IsCritical: true }    => System.Windows.Media.Brushes.Crimson
                     , _                       => System.Windows.Media.Brushes.Gray,
                   }
          , _                                     => System.Windows.Media.Brushes.Gray,
        };
            

    /// <summary>
    /// Fixed texts for the three results; an empty string until a result exists.
    /// </summary>
    public String ProductUpdateStatusMessage =>
        context.ProductVersionStatus switch
        {
            ProductVersionStatus.CheckError t when t != null => "<Failed to retrieve product status>"
          , ProductVersionStatus.OutOfDate t when t != null  => "Product is out of date"
          , ProductVersionStatus.UpToDate t when t != null   => "Product is up to date"
          , _                                                => "",
        };

    /// <summary>
    /// The out-of-date and up-to-date texts differ only in their first sentence. Both include the
    /// version, the release date in the current culture's short format, and the download link.
    /// Before any result arrives, the fallback text says the check is still pending.
    /// </summary>
    public String ProductUpdateStatusToolTip =>
        context.ProductVersionStatus switch
        {
            ProductVersionStatus.CheckError t when t != null => $"Error while checking latest version: {t.Item.Message}"
          , ProductVersionStatus.OutOfDate t when t != null  => $"Product is out of date. The latest version is {t.Item.Version} "+
                                                                $"which was released {t.Item.ReleaseDate.ToShortDateString()}."+
                                                                $"\n\nThis link will navigate to the download page:\n\n{t.Item.DownloadLink}"
          , ProductVersionStatus.UpToDate t when t != null => $"Product is up to date with version {t.Item.Version} "+
                                                              $"which was released {t.Item.ReleaseDate.ToShortDateString()}."+
                                                              $"\n\nThis link will navigate to the download page:\n\n{t.Item.DownloadLink}"
          , _                                           => "The version check has not completed yet.",
        };

    /// <summary>
    /// The release-notes and download links come from the result for both up-to-date and
    /// out-of-date cases; a check error or no result gives an empty link.
    /// </summary>
    public String ProductUpdateReleaseNotesLink =>
        context.ProductVersionStatus switch
        {
            ProductVersionStatus.CheckError t when t != null => ""
          , ProductVersionStatus.OutOfDate t when t != null  => t.Item.ReleaseNotesLink
          , ProductVersionStatus.UpToDate t when t != null   => t.Item.ReleaseNotesLink
          , _                                                => "",
        };

    /// <summary>
    /// Built from ProductUpdateReleaseNotesLink, so without a result the text ends with an empty
    /// link.
    /// </summary>
    public String ProductUpdateReleaseNotesToolTip => $"Browse product release notes.\n\nThis link will navigate to the release notes page:\n\n{ProductUpdateReleaseNotesLink}";

    public String ProductUpdateDownloadLink =>
        context.ProductVersionStatus switch
        {
            ProductVersionStatus.CheckError t when t != null => ""
          , ProductVersionStatus.OutOfDate t when t != null  => t.Item.DownloadLink
          , ProductVersionStatus.UpToDate t when t != null   => t.Item.DownloadLink
          , _                                                => "",
        };

    /// <summary>
    /// Colors the overall result rather than the news severity: green when up to date, crimson when
    /// out of date, orange on a check error and gray before any result.
    /// </summary>
    public System.Windows.Media.SolidColorBrush ProductUpdateStatusColor =>
        context.ProductVersionStatus switch
        {
            ProductVersionStatus.CheckError t when t != null => System.Windows.Media.Brushes.Orange
          , ProductVersionStatus.OutOfDate t when t != null  => System.Windows.Media.Brushes.Crimson
          , ProductVersionStatus.UpToDate t when t != null   => System.Windows.Media.Brushes.Green
          , _                                                => System.Windows.Media.Brushes.Gray,
        };

    /// <summary>
    /// Whitespace-only news text also counts as empty here.
    /// </summary>
    public Visibility ProductUpdateNewsMessageVisibility => string.IsNullOrWhiteSpace(ProductUpdateNewsStatus) ? Visibility.Collapsed : Visibility.Visible;

    /// <summary>
    /// LicenseVisibility and CommunityLicenseVisibility are always opposite, switched on the
    /// community flag alone.
    /// </summary>
    public Visibility LicenseVisibility => context.LicenseStatus.IsCommunity ? Visibility.Collapsed : Visibility.Visible;

    public Visibility CommunityLicenseVisibility => context.LicenseStatus.IsCommunity ? Visibility.Visible : Visibility.Collapsed;

    /// <summary>
    /// Only the Licensed case carries a user name. Every other status gives null, which
    /// LicensedToUserVisibility and LicensedToVisibility treat as blank.
    /// </summary>
    public String LicensedToUser => context.LicenseStatus switch
    {
        PrismLicenseStatus.Licensed t => t.Item.LicensedToUser,
        _                             => null,
    };

    public String LicensedToCompany => context.LicenseStatus switch
    {
        PrismLicenseStatus.Licensed t => t.Item.LicensedToCompany,
        _                             => null,
    };

    public bool Licensed => context.LicenseStatus.HasValidLicense;

    /// <summary>
    /// Returns the status label in Item1 and the tooltip text in Item2, testing cases in order.
    /// Community gives two empty strings, and Unlicensed shows the status's item in the tooltip. A
    /// trial license is tested for valid, then expired, then not valid on this machine, and falls
    /// back to 'Invalid trial license'. Only valid licenses are timed against DateTime.Now, so the
    /// same status can yield different texts as the clock moves.
    /// </summary>
    internal Tuple<string, string> LicenseStatusAndTooltip
    {
        get
        {
            // For a valid non-trial license, the days left are tested against
            // secondLicenseWarningDays first and firstLicenseWarningDays second. The user type
            // then picks the text: company-wide, MVP, Unknown (shown as 'Invalid.' with its
            // message) or any other. With fields of 7 and 30, for instance, 5 days left gives the
            // invoice texts, 20 days the 'soon up for renewal' texts, and 40 days 'Valid license'.
            // An expired non-trial license gives 'Expired'; any other invalid one gives 'Invalid'.
            return
                context.LicenseStatus switch
                {
                    { IsCommunity: true }                               => new Tuple<string, string>("", "")
                  , PrismLicenseStatus.Unlicensed t                     => new Tuple<string, string>("Unlicensed", $"Unlicensed: {t.Item}")
                  , PrismLicenseStatus.Licensed t when t.Item.IsTrial =>
                         t.Item switch
                         {
                             { IsValid            : true  } =>
                                 (t.Item.ExpirationDate - DateTime.Now).TotalDays switch
                                 {
                                     var days when days <= 1.0                   => "today"
                                   , var days when 1.0 < days && days <= 2.0     => "tomorrow"
                                   , var days                                    => $"in {Math.Round(days, 0):F0} days"
                                 }
                                     switch
                                     {
                                         // expiresWhen is the wording picked from the days left:
                                         // 0.5 or any negative value gives 'today', 1.5 gives
                                         // 'tomorrow', and 9.6 gives 'in 10 days'. Math.Round
                                         // rounds halves to even by default, so 2.5 days gives 'in
                                         // 2 days'.
                                         var expiresWhen => new Tuple<string, string>
                                                                ($"Your trial expires {expiresWhen}."
                                                               , "Visit licensing.example to buy a subscription.")
                                     }
                           , { IsExpired        : true  } => new Tuple<string, string>
                                                                 ("Your trial has expired"
                                                                , "Your trial license has expired; please visit licensing.example to buy a subscription.")
                           , { IsNotValidOnThisMachine: true  } => new Tuple<string, string>
                                                                       ("Not valid on this machine"
                                                                      , "This trial license can only be used on the machine from which you requested the license; please contact us.")
                           , _                                  => new Tuple<string, string>("Invalid trial license"
                                                                    , "Your trial license is invalid, please contact us.")
                         }
                  , PrismLicenseStatus.Licensed t when !t.Item.IsTrial =>
                         t.Item switch
                         {
                             { IsValid: true } =>
                                 new
                                 {
                                     expirationDate = t.Item.ExpirationDate
                                   , expiresWhen    = Vallavan.Basis.Stripe.ShortInvoiceDateFormat(t.Item.ExpirationDate)
                                   , timeToExpire   = t.Item.ExpirationDate - DateTime.Now,
                                 } switch
                                 {
                                     { } x when x.timeToExpire.TotalDays <=
                                                secondLicenseWarningDays =>
                                         t.Item.UserType switch
                                         {
                                             { IsCompanyWide: true } =>
                                                 new
                                                 {
                                                     expiresMessage
                                                         = $"Expires {x.timeToExpire.FormatInvoicePeriod()}.",
                                                     expiresReason
                                                         = $"Your subscription is up for renewal and we have emailed the renewal invoice to your company's contact person.",
                                                 } switch
                                                 {
                                                     { } y => new Tuple<string, string>(y.expiresMessage, y.expiresReason)
                                                 },
                                             { IsMVP: true } =>
                                                 new
                                                 {
                                                     expiresMessage
                                                         = $"Expires {x.timeToExpire.FormatInvoicePeriod()}.",
                                                     expiresReason = "Please await Vallavan to send you a new license key.",
                                                 } switch
                                                 {
                                                     { } y => new Tuple<string, string>(y.expiresMessage, y.expiresReason)
                                                 },
                                             LicenseUserType.Unknown u =>
                                                 new
                                                 {
                                                     expiresMessage = "Invalid.",
                                                     expiresReason  = u.message,
                                                 } switch
                                                 {
                                                     { } y => new Tuple<string, string>(y.expiresMessage, y.expiresReason)
                                                 },
                                             _ =>
                                                 new
                                                 {
                                                     expiresMessage
                                                         = $"Expires {x.timeToExpire.FormatInvoicePeriod()}. Please renew by paying the invoice.",
                                                     expiresReason
                                                         = $"Your subscription is up for renewal and we have sent (or will very soon send) the renewal invoice to your ",
                                                 } switch
                                                 {
                                                     { } y => new Tuple<string, string>(y.expiresMessage
                                                       , $"{y.expiresReason}invoicing email address. You can also find the invoice in self-care on licensing.example.")
                                                 }
                                         }
                               , { } x when x.timeToExpire.TotalDays <= firstLicenseWarningDays =>
                                     t.Item.UserType switch
                                     {
                                         { IsCompanyWide: true } =>
                                             new
                                             {
                                                 expiresMessage = "Your subscription is soon up for renewal.",
                                                 expiresReason  = $"We are (or will get) in touch with your company's contact person. "+
                                                                  $"Your licence key is valid until {x.expiresWhen}.",
                                             } switch
                                             {
                                                 { } y => new Tuple<string, string>(y.expiresMessage, y.expiresReason)
                                             }
                                       , { IsMVP: true } => new Tuple<string, string>("Valid license"
                                        , $"Your licence is valid until {x.expiresWhen}.")
                                       , LicenseUserType.Unknown u =>
                                             new
                                             {
                                                 expiresMessage = "Invalid.",
                                                 expiresReason  = u.message,
                                             } switch
                                             {
                                                 { } y => new Tuple<string, string>(y.expiresMessage, y.expiresReason)
                                             }
                                       , _ =>
                                             new
                                             {
                                                 expiresMessage = "Your subscription is soon up for renewal.",
                                                 expiresReason  = $"On your renewal date we will email the renewal invoice to your "+
                                                                  $"invoicing email address. Your licence key remains valid until "+
                                                                  $"{x.expiresWhen}.",
                                             } switch
                                             {
                                                 { } y => new Tuple<string, string>(y.expiresMessage, y.expiresReason)
                                             }
                                     }
                               , { } x => new Tuple<string, string>("Valid license", $"Your licence is valid until {x.expiresWhen}.")
                                 }
                           , { IsExpired        : true  } => new Tuple<string, string>("Expired",             "Your license has expired, please contact us.")
                           , _                            => new Tuple<string, string>("Invalid", "Your license is invalid, please contact us.")
                         }
                };
        }
    }

    /// <summary>
    /// Each of these two properties re-evaluates LicenseStatusAndTooltip in full, reading the clock
    /// again.
    /// </summary>
    public string LicenseStatus => LicenseStatusAndTooltip.Item1;

    public string LicenseStatusTooltipText => LicenseStatusAndTooltip.Item2;

    public bool DoesntExpireSoon => !ExpiresSoon;

    /// <summary>
    /// True only for a valid Licensed status, trial or not, with at most firstLicenseWarningDays
    /// left; community and every other status give false. A past expiration date also counts, since
    /// its negative day count is below the threshold.
    /// </summary>
    public bool ExpiresSoon =>
        context.LicenseStatus switch
        {
            { IsCommunity: true }                             => false
          , PrismLicenseStatus.Licensed t when t.Item.IsValid =>
                (t.Item.ExpirationDate - DateTime.Now).TotalDays <= this.firstLicenseWarningDays
          , _ => false
        };


    /// <summary>
    /// Community and any status that is not a valid license are crimson. A valid license is colored
    /// by days left using fixed thresholds independent of the warning fields: 0.5 days is crimson,
    /// 10 days orange and 20 days green.
    /// </summary>
    public System.Windows.Media.SolidColorBrush LicenseStatusColor =>
        context.LicenseStatus switch
        {
            { IsCommunity: true } => System.Windows.Media.Brushes.Crimson
          , PrismLicenseStatus.Licensed t when t.Item.IsValid =>
                t.Item switch
                {
                    { } ts when ts.IsExpired => System.Windows.Media.Brushes.Crimson
                  , { } ts => (ts.ExpirationDate - DateTime.Now).TotalDays switch
                        {
                            var days when days <= 1.0  => System.Windows.Media.Brushes.Crimson
                          , var days when days <= 14.0 => System.Windows.Media.Brushes.Orange
                          , _                          => System.Windows.Media.Brushes.Green
                        }
                }
          , _ => System.Windows.Media.Brushes.Crimson
        };

    /// <summary>
    /// Adds a suffix only for a Licensed trial; any other status gives an empty string.
    /// </summary>
    public string TrialLicenseText =>
        context.LicenseStatus switch
        {
            PrismLicenseStatus.Licensed t when t.Item.IsTrial => " (Trial)"
          , _                                                 => "",
        };

    /// <summary>
    /// A null profile gives 'Unknown'; otherwise the edition name of its Value is shown.
    /// </summary>
    public string LicenseEditionText =>
        context.LicenseStatus.LicensedApplicationProfile switch
        {
            { } t => t.Value.Edition.Name
          , _     => "Unknown",
        };

    public Visibility LicensedToUserVisibility => string.IsNullOrWhiteSpace(LicensedToUser) ? Visibility.Collapsed : Visibility.Visible;

    public Visibility LicensedToCompanyVisibility => string.IsNullOrWhiteSpace(LicensedToCompany)
                                                         ? Visibility.Collapsed
                                                         : Visibility.Visible;

    /// <summary>
    /// Collapsed only when both user and company are blank; either one alone keeps the section
    /// visible.
    /// </summary>
    public Visibility LicensedToVisibility => string.IsNullOrWhiteSpace(LicensedToUser) &&
                                              string.IsNullOrWhiteSpace(LicensedToCompany)
                                                  ? Visibility.Collapsed
                                                  : Visibility.Visible;

    /// <summary>
    /// The license properties are computed with no backing fields, so call this after
    /// context.LicenseStatus changes for bindings to re-read them. It also re-announces the trial
    /// command, its visibility and IsDeveloperMode.
    /// </summary>
    public void UpdateLicenseDependentProperties()
    {
        OnPropertyChanged(nameof(LicensedToUser));
        OnPropertyChanged(nameof(LicensedToCompany));
        OnPropertyChanged(nameof(Licensed));
        OnPropertyChanged(nameof(LicenseStatus));
        OnPropertyChanged(nameof(LicenseStatusTooltipText));
        OnPropertyChanged(nameof(LicenseStatusColor));
        OnPropertyChanged(nameof(TrialLicenseText));
        OnPropertyChanged(nameof(LicenseEditionText));
        OnPropertyChanged(nameof(LicensedToUserVisibility));
        OnPropertyChanged(nameof(LicensedToCompanyVisibility));
        OnPropertyChanged(nameof(LicensedToVisibility));
        OnPropertyChanged(nameof(ExpiresSoon));
        OnPropertyChanged(nameof(DoesntExpireSoon));
        // Announcing the command property makes bindings fetch a new command whose can-execute
        // sees the new license status.
        OnPropertyChanged(nameof(RequestTrialLicenseCommand));
        OnPropertyChanged(nameof(RequestTrialLicenseCommandVisibility));
        OnPropertyChanged(nameof(IsDeveloperMode));
    }

    /// <summary>
    /// Counterpart for the version-check result: call it after context.ProductVersionStatus changes
    /// so every derived text, color and link, and both link commands, are re-read.
    /// </summary>
    public void NotifyProductUpdateInformation()
    {
        OnPropertyChanged(nameof(ProductUpdateStatusIndicator));
        OnPropertyChanged(nameof(ProductUpdateStatusMessage));
        OnPropertyChanged(nameof(ProductUpdateStatusToolTip));
        OnPropertyChanged(nameof(ProductUpdateReleaseNotesLink));
        OnPropertyChanged(nameof(ProductUpdateReleaseNotesToolTip));
        OnPropertyChanged(nameof(ProductUpdateDownloadLink));
        OnPropertyChanged(nameof(ProductUpdateNewsMessageVisibility));
        OnPropertyChanged(nameof(ProductUpdateNewsStatus));
        OnPropertyChanged(nameof(ProductUpdateNewsStatusColor));
        OnPropertyChanged(nameof(ProductUpdateStatusColor));
        OnPropertyChanged(nameof(ProductUpdateDownloadCommand));
        OnPropertyChanged(nameof(ProductReleaseNotesCommand));
    }
            
    /// <summary>
    /// ActivateLicense returns a callable that may be null; the null-conditional Invoke then does
    /// nothing.
    /// </summary>
    public System.Windows.Input.ICommand ActivateLicenseCommand => FuncCommand.New(_ => ActivateLicense(NamingKey.S(new {application = new {name = "AppViewModel", method = "ActivateLicenseCommand"}}))?.Invoke());

    /// <summary>
    /// Visible under the same condition the trial command's can-execute uses: unlicensed, or a
    /// trial that has expired.
    /// </summary>
    public Visibility RequestTrialLicenseCommandVisibility =>
        context.LicenseStatus switch
        {
            PrismLicenseStatus.Unlicensed _ => Visibility.Visible
          , _ when context.LicenseStatus.IsTrial && context.LicenseStatus.IsExpired => Visibility.Visible
          , _ => Visibility.Collapsed,
        };
            
    /// <summary>
    /// RequestTrial is called when this getter runs, not when the command executes. The function it
    /// returns is captured and called with a fresh key on each execution.
    /// </summary>
    public System.Windows.Input.ICommand RequestTrialLicenseCommand
    {
        get
        {
            // Evaluated whenever can-execute is queried, so it reflects the license status current
            // at that moment.
            var canRequestTrial = FSharpFunc<object, bool>.FromConverter
                                  (_ => context.LicenseStatus is PrismLicenseStatus.Unlicensed ||
                                        (context.LicenseStatus.IsTrial && context.LicenseStatus.IsExpired));
            var requestTrial    = this.RequestTrial();
            var requestTrial1 = FSharpFunc<object, Unit>.FromConverter
                          (_ => requestTrial(NamingKey.New(giveUpOnIdentification:true,
                                                           "Using Request trial license command "+
                                                           "where identifier comes from a type.")));
            var command = new FuncCommand(canRequestTrial, requestTrial1);

            return command;
        }
    }

    /// <summary>
    /// The key passed to each action here is built inside the lambda, so a new key is made on every
    /// execution, and each read of the property yields a new command.
    /// </summary>
    public System.Windows.Input.ICommand ExitApplicationCommand => FuncCommand.New(_ => ExitApplication(NamingKey.S(new {application = new {name = "AppViewModel", method = "ExitApplicationCommand"}})));

    public System.Windows.Input.ICommand CloseApplicationCommand => FuncCommand.New(_ => CloseApplication(NamingKey.S(new {application = new {name = "AppViewModel", method = "CloseApplicationCommand"}})));

    public System.Windows.Input.ICommand MinimizeWindowCommand => FuncCommand.New(_ => MinimizeWindow(NamingKey.New()));

    public System.Windows.Input.ICommand AboutDialogCommand => FuncCommand.New(_ => OpenAboutDialog(NamingKey.S(new {application = new {name = "AppViewModel", method = "AboutDialogCommand"}})));

    public System.Windows.Input.ICommand HelpDialogCommand => FuncCommand.New(_ => OpenHelpDialog(NamingKey.S(new {application = new {name = "AppViewModel", method = "HelpDialogCommand"}})));

    public System.Windows.Input.ICommand FeedbackDialogCommand => FuncCommand.New(_ => OpenFeedbackDialog(NamingKey.S(new {application = new {name = "AppViewModel", method = "FeedbackDialogCommand"}})));

    public System.Windows.Input.ICommand SettingsCommand => FuncCommand.New(_ => EditSettings(NamingKey.New()));

    public System.Windows.Input.ICommand OpenWorkspaceFileDialogCommand => FuncCommand.New(_ => OpenWorkspaceFileDialog(NamingKey.New()));

    public System.Windows.Input.ICommand OpenWorkspaceDialogCommand => FuncCommand.New(_ => OpenWorkspaceDialog(NamingKey.New()));

    public System.Windows.Input.ICommand OpenPackageFileDialogCommand => FuncCommand.New(_ => OpenPackageFileDialog(NamingKey.New()));

    public System.Windows.Input.ICommand PackageCacheCommand => FuncCommand.New(_ => ShowPackageCache(NamingKey.New()));

    public System.Windows.Input.ICommand ExploreEnvironmentCommand => FuncCommand.New(_ => ExploreEnvironment(NamingKey.S(new {application = new {name = "AppViewModel", method = "ExploreEnvironmentCommand"}})));

    public System.Windows.Input.ICommand OpenLogCommand => FuncCommand.New(_ => OpenLog(NamingKey.New()));

    public System.Windows.Input.ICommand OpenInMemoryLogCommand => FuncCommand.New(_ => OpenInMemoryLog(NamingKey.S(new {application = new {name = "AppViewModel", method = "OpenInMemoryLogCommand"}}, identifier: "AppViewModel_MenuItemDevelopmentShowLog")));

    public System.Windows.Input.ICommand OpenInMemoryLogSinceEventCommand => FuncCommand.New(_ => OpenInMemoryLogSinceEvent(NamingKey.New()));

    public System.Windows.Input.ICommand VersionCheckCommand => FuncCommand.New(_ => RetrieveVersionInformation(NamingKey.New()));

    public System.Windows.Input.ICommand WipeLogFileCommand => FuncCommand.New(_ => WipeLogFile(NamingKey.S(new {application = new {name = "AppViewModel", method = "WipeLogFileCommand"}})));

    public System.Windows.Input.ICommand ShowLogDirectoryCommand => FuncCommand.New(_ => ShowLogDirectory(NamingKey.New()));

    public System.Windows.Input.ICommand AddPowershellExclusionCommand => FuncCommand.New(_ => AddPowershellExclusion(NamingKey.New()));

    public System.Windows.Input.ICommand TermsAndConditionsCommand => FuncCommand.New(_ => OpenTermsAndConditions(NamingKey.New()));

    public System.Windows.Input.ICommand ThirdPartyLicensesCommand => FuncCommand.New(_ => OpenThirdPartyLicenses(NamingKey.S(new {application = new {name = "AppViewModel", method = "ThirdPartyLicensesCommand"}})));

    public System.Windows.Input.ICommand OpenJdkLicensesCommand => FuncCommand.New(_ => OpenOpenJdkLicenses(NamingKey.New()));

    public System.Windows.Input.ICommand OpenJdkSourceDistributionOfferCommand => FuncCommand.New(_ => OpenOpenJdkSourceDistributionOffer(NamingKey.New()));

    /// <summary>
    /// Each of these reports whether that level is enabled in the logger at the moment of reading.
    /// </summary>
    public bool IsLogLevelInformation => logger.IsEnabled(LogEventLevel.Information);

    public bool IsLogLevelVerbose => logger.IsEnabled(LogEventLevel.Verbose);

    public bool IsLogLevelDebug => logger.IsEnabled(LogEventLevel.Debug);

    /// <summary>
    /// Enabled unless the first open workspace is busy. With no open workspace, FirstOrDefault
    /// gives null, and null != true holds, so the command is enabled. Workspaces after the first
    /// are not checked.
    /// </summary>
    public System.Windows.Input.ICommand SetLogLevelCommand 
    { get {
        var canSetLoggingLevel = FSharpFunc<object, bool>.FromConverter(thisArgParam => 
          {
              var canRunNow = openItems.FirstOrDefault()?.IsBusy != true;
              return canRunNow;
          });

        // SetLoggingLevel is called once per read of this property; its result is reused for every
        // execution of that command instance.
        var setLoggingLevel = this.SetLoggingLevel();
        var setLoggingLevel1 = FSharpFunc<object, Unit>.FromConverter
                      (_ => setLoggingLevel(NamingKey.New(giveUpOnIdentification:true,
                                                       "Using Set logging level command "+
                                                       "where identifier comes from a type.")));
        var command = new FuncCommand(canSetLoggingLevel, setLoggingLevel1);

        return command;
    }}
    
    /// <summary>
    /// Enabled only while at least one workspace is open; UpdatedOpenItems re-announces this
    /// property so the enabled state follows the collection.
    /// </summary>
    public System.Windows.Input.ICommand CloseOpenWorkspacesCommand
    { get {
        var canCloseOpenWorkspaces = FSharpFunc<object, bool>.FromConverter(thisArgParam => 
          {
              var canRunNow = openItems.Count > 0;
              return canRunNow;
          });

        var closeOpenWorkspaces = this.CloseOpenWorkspaces();
        var closeOpenWorkspaces1 = FSharpFunc<object, Unit>.FromConverter
            (_ => closeOpenWorkspaces(NamingKey.New(giveUpOnIdentification:true,
                                                        "Using Close Open Workspaces command "+
                                                        "where identifier comes from a type.")));
        var command = new FuncCommand(canCloseOpenWorkspaces, closeOpenWorkspaces1);

        return command;
    }}
    
    /// <summary>
    /// Enabled only once the version check has produced a result, whether success or error; before
    /// that, the status matches none of the cases.
    /// </summary>
    public System.Windows.Input.ICommand ProductUpdateDownloadCommand
    { get {
        var canOpenProductDownload = FSharpFunc<object, bool>.FromConverter(thisArgParam => 
          {
              var canRunNow = context.ProductVersionStatus switch
              {
                  ProductVersionStatus.CheckError t when t != null => true
                , ProductVersionStatus.OutOfDate t when t != null => true
                , ProductVersionStatus.UpToDate t when t != null => true
                , _ => false,
              };
              return canRunNow;
          });

        // OpenProductDownload runs here in the getter and returns a parameterless function, which
        // each execution invokes.
        var openProductDownload = OpenProductDownload(NamingKey.S
                                         (new { application = new { name = "AppViewModel", method = "ProductUpdateDownloadCommand" } }
                                        , "AppViewModelCommand"));
        var openProductDownload1 = FSharpFunc<object, Unit>.FromConverter
            (_ => openProductDownload());
        var command = new FuncCommand(canOpenProductDownload, openProductDownload1);

        return command;
    }}
    
    /// <summary>
    /// Uses the same enabling rule as the download command; the action opens the release notes
    /// instead.
    /// </summary>
    public System.Windows.Input.ICommand ProductReleaseNotesCommand
    { get {
        var canOpenProductDownload = FSharpFunc<object, bool>.FromConverter(thisArgParam => 
          {
              var canRunNow = context.ProductVersionStatus switch
              {
                  ProductVersionStatus.CheckError t when t != null => true
                , ProductVersionStatus.OutOfDate t when t != null => true
                , ProductVersionStatus.UpToDate t when t != null => true
                , _ => false,
              };
              return canRunNow;
          });

        // OpenProductReleaseNotes is likewise called once per getter read, and its returned
        // function runs on each execution.
        var openProductDownload = OpenProductReleaseNotes(NamingKey.S
                                         (new { application = new { name = "AppViewModel", method = "ProductReleaseNotesCommand" } }
                                        , "AppViewModelCommand"));
        var openProductDownload1 = FSharpFunc<object, Unit>.FromConverter
            (_ => openProductDownload());
        var command = new FuncCommand(canOpenProductDownload, openProductDownload1);

        return command;
    }}
    
    /// <summary>
    /// Uses the same first-workspace busy check as SetLogLevelCommand, so recent items cannot be
    /// opened while that workspace is busy.
    /// </summary>
    public System.Windows.Input.ICommand OpenRecentItemCommand 
    { get {
        var canOpenStatusMessage = FSharpFunc<object, bool>.FromConverter(thisArgParam => 
          {
              var canRunNow = openItems.FirstOrDefault()?.IsBusy != true;
              return canRunNow;
          });

        // Opens the current item of the recent items view.
        var openStatusMessage = OpenRecentItem(NamingKey.S(new { application="AppViewModel"}, "AppViewModelOpenRecentItemCommand"));
        var openStatusMessage1 = FSharpFunc<object,Unit>.FromConverter(_ => openStatusMessage());
        var command = new FuncCommand(canOpenStatusMessage, openStatusMessage1);

        return command;
    }}

    public System.Windows.Input.ICommand DownloadPrismSECommand =>
        FuncCommand.New(_ => OpenCommunityEdition(NamingKey.S(
                                                                                      new
                                                                                      {
                                                                                          application = new
                                                                                          {
                                                                                              name   = "AppViewModel"
                                                                                            , method = "DownloadPrismSECommand"
                                                                                          },
                                                                                      }, nameof(DownloadPrismSECommand))));
            
    /// <summary>
    /// Read from context on each get; UpdateLicenseDependentProperties re-announces it.
    /// </summary>
    public bool IsDeveloperMode => context.HasDeveloperFeature;
            
    /// <summary>
    /// This and the following developer commands are built with FuncCommand.Developer rather than
    /// FuncCommand.New; the key is still constructed inside the action, once per execution.
    /// </summary>
    public System.Windows.Input.ICommand GarbageCollectCommand => FuncCommand.Developer
                                                        (_ =>
                                                         {
                                                             var parameter = NamingKey.S(new {application = new {name = "AppViewModel", method = "GarbageCollectCommand"}});
                                                             GarbageCollect(parameter);
                                                         });

    public System.Windows.Input.ICommand WipeCleanPackageCacheCommand => FuncCommand.Developer
                                                                (m => CleanWipePackageCache(NamingKey.New()));

    /// <summary>
    /// Run receives the key together with a member of context to perform.
    /// </summary>
    public System.Windows.Input.ICommand
        PartitionSymbolReferenceFileCommand =>
        FuncCommand.Developer(_ => Run(NamingKey.S(new { application = new { name = "AppViewModel", method = "PartitionSymbolReferenceFileCommand" } }), context.PartitionSymbolReferenceFile));
    
    public System.Windows.Input.ICommand OpenIconDesignWindowCommand => FuncCommand.Developer(_ =>
                                                                                              {
                                                                                                  Run(NamingKey.S(new { application = new { name = "AppViewModel", method = "OpenIconDesignWindowCommand" } }), context.OpenIconDesignDialog);
                                                                                              });

    /// <summary>
    /// This overload takes an explicit can-execute that returns true for any argument. On each
    /// execution, ConfigureGCLatencyMode is called with its flags and a new key, and the callable
    /// it returns is applied to a second key.
    /// </summary>
    public System.Windows.Input.ICommand SetGCLatencyModeCommand =>
        FuncCommand.Developer<object>(_ => true
                             , _ => ConfigureGCLatencyMode(false
                                                    , true
                                                    , true
                                                    , true
                                                    , true
                                                    , NamingKey.New())
                                                       (NamingKey.S(new
                                                                    {
                                                                        application = new
                                                                        {
                                                                            name   = "AppViewModel"
                                                                            , method = "SetGCLatencyModeCommand"
                                                                        },
                                                                    })));

    /// <summary>
    /// Fixed text passed as the message of the three toast commands below.
    /// </summary>
    internal string LirumLarum
    {
        get
        {
            const string s =
                "Lorem ipsum dolor sit amet, consectetur adipiscing elit, sed do eiusmod tempor "+
                "incididunt ut labore et dolore magna aliqua. Ut enim ad minim veniam, quis nostrud "+
                "exercitation ullamco laboris nisi ut aliquip ex ea commodo consequat. Duis aute irure "+
                "dolor in reprehenderit in voluptate velit esse cillum dolore eu fugiat nulla pariatur. "+
                "Excepteur sint occaecat cupidatat non proident, sunt in culpa qui officia deserunt "+
                "mollit anim id est laborum.";

            return s;
        }
    }

    public System.Windows.Input.ICommand InformationToastCommand => FuncCommand.New(_ => OnInformationToast(NamingKey.S(new {application = new {name = "AppViewModel", method = "InformationToastCommand"}}), LirumLarum));

    public System.Windows.Input.ICommand WarningToastCommand => FuncCommand.New(_ => OnWarningToast(NamingKey.S(new {application = new {name = "AppViewModel", method = "WarningToastCommand"}}), LirumLarum));

    /// <summary>
    /// Unlike the other two toast commands, the error toast also receives null as a third argument.
    /// </summary>
    public System.Windows.Input.ICommand ErrorToastCommand => FuncCommand.New(_ => OnErrorToast(NamingKey.S(new {application = new {name = "AppViewModel", method = "ErrorToastCommand"}}), LirumLarum, null));

    public System.Windows.Input.ICommand ScreenRecordingCommand => FuncCommand.New(_ => OpenScreenRecordingSoftware(NamingKey.S(new {application = new {name = "AppViewModel", method = "ScreenRecordingCommand"}})));
    
}
