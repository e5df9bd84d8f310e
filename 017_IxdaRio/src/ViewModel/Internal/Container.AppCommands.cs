/*
 * Wraps individual view-model actions as F# function objects, mostly command bodies that ignore
 * their argument and return null as Unit, and predicates that decide whether those commands can
 * run. Each closure keeps the view model it acts on in a public field. Classes with no constructor
 * must have that field assigned before Invoke is called, or the call fails on a null reference.
 * Application commands forward to AppViewModel.context, its dialogService or its log service. The
 * remaining classes resolve symbol references through a workspace index, give a topological sort
 * key, split curried string functions into one-argument steps and open a recent workspace by
 * position.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Serilog.Events;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Index;
using Vallavan.License;
using IxdaRio;
using IxdaRio.ViewModel;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel.Internal;

internal static partial class Container
{
    /// <summary>
    /// Ignores its argument and reapplies the outline view model's options; the F# Unit result is
    /// returned as null.
    /// </summary>
    internal sealed class ApplyOutlineOptions : FSharpFunc<object, Unit>
    {
        public ExploreOutlineViewModel @this;

        public override Unit Invoke(object _arg3)
        {
            @this.ApplyOptions();
            return null;
        }
    }

    /// <summary>
    /// Resolves a qualified reference through the projection context's symbol index. It returns the
    /// index's single match, or the input itself when the index does not yield exactly one.
    /// </summary>
    internal sealed class ProjectIdReference : FSharpFunc<QualifiedObjectReference, QualifiedObjectReference>
    {
        public ProjectionContextViewModel @this;

        public override QualifiedObjectReference Invoke(QualifiedObjectReference qoref)
        {
            // SymbolIndex is read on each call rather than captured, so a lookup always uses
            // whatever index the context holds at that moment.
            WorkspaceSymbolIndex index = @this.SymbolIndex;
            ReferenceBias bias = ReferenceBias.Name;
            FSharpOption<QualifiedObjectReference> found = bias.IsName
                ? index.TryExactlyOneNameReference(qoref)
                : index.TryExactlyOneIdReference(qoref);
            // An F# None option is null at runtime, so this null check tells "no unique match"
            // apart from a found reference.
            return found != null ? found.Value : qoref;
        }
    }

    /// <summary>
    /// Does the same lookup as ProjectIdReference, with the same fall-back to the unchanged input
    /// when no single match is found.
    /// </summary>
    internal sealed class ProjectNameReference : FSharpFunc<QualifiedObjectReference, QualifiedObjectReference>
    {
        public ProjectionContextViewModel @this;

        public override QualifiedObjectReference Invoke(QualifiedObjectReference qoref)
        {
            WorkspaceSymbolIndex index = @this.SymbolIndex;
            ReferenceBias bias = ReferenceBias.Name;
            FSharpOption<QualifiedObjectReference> found = bias.IsName
                ? index.TryExactlyOneNameReference(qoref)
                : index.TryExactlyOneIdReference(qoref);
            return found != null ? found.Value : qoref;
        }
    }

    /// <summary>
    /// Gives a sort key for extension metadata: the position of its module in the index's
    /// topological order. Sorting by this key lines items up in the same order as their modules in
    /// the index.
    /// </summary>
    internal sealed class SortExtensionObjectMetadata : FSharpFunc<ExtensionObjectMetadata, int>
    {
        public WorkspaceSymbolIndex index;

        internal SortExtensionObjectMetadata(WorkspaceSymbolIndex index)
        {
            this.index = index;
        }

        public override int Invoke(ExtensionObjectMetadata eom)
        {
            // Top-down is the index's default order: dependencies first.
            return index.TopologicalSortOrder(eom.IndexNode.ModuleId, Vallavan.Index.TopologicalDirection.TopDown);
        }
    }

    /// <summary>
    /// Last step of a two-argument curried chain; it passes the second string straight to the
    /// function that the first step produced.
    /// </summary>
    internal sealed class PartialFunc2Step2 : FSharpFunc<string, string>
    {
        public FSharpFunc<string, string> clo2;

        internal PartialFunc2Step2(FSharpFunc<string, string> clo2)
        {
            this.clo2 = clo2;
        }

        public override string Invoke(string arg20)
        {
            return clo2.Invoke(arg20);
        }
    }

    /// <summary>
    /// Applies the first argument to a curried two-string function and wraps the partial result.
    /// For f = a =&gt; b =&gt; a + b, Invoke("x") gives a step whose Invoke("y") returns "xy".
    /// </summary>
    internal sealed class PartialFunc2Step1 : FSharpFunc<string, FSharpFunc<string, string>>
    {
        public FSharpFunc<string, FSharpFunc<string, string>> clo1;

        internal PartialFunc2Step1(FSharpFunc<string, FSharpFunc<string, string>> clo1)
        {
            this.clo1 = clo1;
        }

        public override FSharpFunc<string, string> Invoke(string arg10)
        {
            FSharpFunc<string, string> next = clo1.Invoke(arg10);
            return new PartialFunc2Step2(next);
        }
    }

    /// <summary>
    /// Tests whether an open workspace is the one a recent item points to by comparing the raw
    /// workspace path with the item's eye.Name. string.Equals on two strings is ordinal and
    /// case-sensitive, so paths that differ only in case do not match, while two nulls do.
    /// </summary>
    internal sealed class MatchesRecentItem
    {
        public RecentItem recent;

        public MatchesRecentItem(RecentItem recent)
        {
            this.recent = recent;
        }

        internal bool Invoke(AppWorkspaceViewModel openWorkspace)
        {
            return string.Equals(openWorkspace.RawWorkspacePath, recent.eye.Name);
        }
    }

    /// <summary>
    /// Final step of the three-argument curried chain; it applies the third string to the function
    /// left after the first two arguments.
    /// </summary>
    internal sealed class PartialFunc3Step3 : FSharpFunc<string, string>
    {
        public FSharpFunc<string, string> clo3;

        internal PartialFunc3Step3(FSharpFunc<string, string> clo3)
        {
            this.clo3 = clo3;
        }

        public override string Invoke(string arg30)
        {
            return clo3.Invoke(arg30);
        }
    }

    /// <summary>
    /// Middle step: applies the second string to the partial result of step one and wraps what
    /// comes back for the third argument.
    /// </summary>
    internal sealed class PartialFunc3Step2 : FSharpFunc<string, FSharpFunc<string, string>>
    {
        public FSharpFunc<string, FSharpFunc<string, string>> clo2;

        internal PartialFunc3Step2(FSharpFunc<string, FSharpFunc<string, string>> clo2)
        {
            this.clo2 = clo2;
        }

        public override FSharpFunc<string, string> Invoke(string arg20)
        {
            FSharpFunc<string, string> next = clo2.Invoke(arg20);
            return new PartialFunc3Step3(next);
        }
    }

    /// <summary>
    /// Entry point of a three-step curried wrapper. For f = a =&gt; b =&gt; c =&gt; a + b + c,
    /// Invoke("a") then Invoke("b") then Invoke("c") runs PartialFunc3Step1, Step2 and Step3 in
    /// turn and returns "abc". Each step forwards one argument.
    /// </summary>
    internal sealed class PartialFunc3Step1 : FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>
    {
        public FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> clo1;

        internal PartialFunc3Step1(FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> clo1)
        {
            this.clo1 = clo1;
        }

        public override FSharpFunc<string, FSharpFunc<string, string>> Invoke(string arg10)
        {
            FSharpFunc<string, FSharpFunc<string, string>> next = clo1.Invoke(arg10);
            return new PartialFunc3Step2(next);
        }
    }

    /// <summary>
    /// Behaves exactly like PartialFunc3Step3, but as its own type it forms a separate chain with
    /// OtherPartialFunc3Step1 and Step2.
    /// </summary>
    internal sealed class OtherPartialFunc3Step3 : FSharpFunc<string, string>
    {
        public FSharpFunc<string, string> clo3;

        internal OtherPartialFunc3Step3(FSharpFunc<string, string> clo3)
        {
            this.clo3 = clo3;
        }

        public override string Invoke(string arg30)
        {
            return clo3.Invoke(arg30);
        }
    }

    internal sealed class OtherPartialFunc3Step2 : FSharpFunc<string, FSharpFunc<string, string>>
    {
        public FSharpFunc<string, FSharpFunc<string, string>> clo2;

        internal OtherPartialFunc3Step2(FSharpFunc<string, FSharpFunc<string, string>> clo2)
        {
            this.clo2 = clo2;
        }

        public override FSharpFunc<string, string> Invoke(string arg20)
        {
            FSharpFunc<string, string> next = clo2.Invoke(arg20);
            return new OtherPartialFunc3Step3(next);
        }
    }

    /// <summary>
    /// Starts a three-step curried chain that works just like PartialFunc3Step1, but returns
    /// OtherPartialFunc3Step2 and then OtherPartialFunc3Step3.
    /// </summary>
    internal sealed class OtherPartialFunc3Step1 : FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>
    {
        public FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> clo1;

        internal OtherPartialFunc3Step1(FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> clo1)
        {
            this.clo1 = clo1;
        }

        public override FSharpFunc<string, FSharpFunc<string, string>> Invoke(string arg10)
        {
            FSharpFunc<string, FSharpFunc<string, string>> next = clo1.Invoke(arg10);
            return new OtherPartialFunc3Step2(next);
        }
    }

    internal sealed class OpenActivationDialogCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg4)
        {
            @this.context.OpenActivationDialog();
            return null;
        }
    }

    /// <summary>
    /// Makes the trial-license command available exactly when its menu entry is Visible, so the
    /// command's enabled state follows RequestTrialLicenseCommandVisibility.
    /// </summary>
    internal sealed class CanRequestTrialLicense : FSharpFunc<object, bool>
    {
        public AppViewModel @this;

        public override bool Invoke(object _arg5)
        {
            return @this.RequestTrialLicenseCommandVisibility == Visibility.Visible;
        }
    }

    internal sealed class OpenTrialLicenseRequestCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg6)
        {
            @this.context.OpenTrialLicenseRequestDialog();
            return null;
        }
    }

    /// <summary>
    /// Asks the application context to shut down. This is separate from CloseWindowCommand, which
    /// only closes the context's window.
    /// </summary>
    internal sealed class ShutDownCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg7)
        {
            @this.context.ShutDown();
            return null;
        }
    }

    internal sealed class CloseWindowCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg8)
        {
            @this.context.Window.Close();
            return null;
        }
    }

    /// <summary>
    /// Minimizes by setting WindowState on the context's window; restoring the window is left to
    /// the window itself.
    /// </summary>
    internal sealed class MinimizeWindowCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg9)
        {
            @this.context.Window.WindowState = WindowState.Minimized;
            return null;
        }
    }

    internal sealed class AboutCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg10)
        {
            @this.context.AboutDialog();
            return null;
        }
    }

    /// <summary>
    /// Opens the Learn address of the current site through the dialog service instead of the
    /// context.
    /// </summary>
    internal sealed class BrowseToLearnCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg11)
        {
            @this.dialogService.BrowseTo(VallavanSite.Current.Learn);
            return null;
        }
    }

    internal sealed class FeedbackCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg12)
        {
            @this.context.FeedbackDialog();
            return null;
        }
    }

    internal sealed class SettingsCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg13)
        {
            @this.context.SettingsDialog();
            return null;
        }
    }

    internal sealed class OpenWorkspaceFileCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg14)
        {
            @this.context.OpenWorkspaceFileDialog();
            return null;
        }
    }

    internal sealed class OpenWorkspaceCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg15)
        {
            @this.context.OpenWorkspaceDialog();
            return null;
        }
    }

    internal sealed class OpenPackageFileCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg16)
        {
            @this.context.OpenPackageFileDialog();
            return null;
        }
    }

    internal sealed class PackageCacheCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg17)
        {
            @this.context.PackageCacheDialog();
            return null;
        }
    }

    internal sealed class OpenEnvironmentExplorerCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg18)
        {
            @this.context.OpenEnvironmentExplorerDialog();
            return null;
        }
    }

    /// <summary>
    /// Any exception from opening the log file is caught and reported through icb with a title and
    /// message, so a failed open never propagates to the command binding.
    /// </summary>
    internal sealed class OpenLogCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg19)
        {
            try
            {
                @this.context.LogService.OpenLog();
            }
            catch (Exception)
            {
                IDialogServiceExtensions.icb(@this.dialogService, "Error", "Could not open log file.");
            }

            return null;
        }
    }

    /// <summary>
    /// Opens the in-memory log without an entry id (None); any failure, including having no
    /// entries, is caught and reported through icb.
    /// </summary>
    internal sealed class OpenInMemoryLogCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg20)
        {
            try
            {
                @this.context.LogService.OpenInMemoryLog(FSharpOption<Ulid>.None);
            }
            catch (Exception)
            {
                IDialogServiceExtensions.icb(@this.dialogService, "Error", "No in-memory log entries.");
            }

            return null;
        }
    }

    /// <summary>
    /// When FeatureCommand.LastEvent holds a stopped feature event, its exj id is passed so the
    /// in-memory log can open at that event; otherwise it opens with None, like
    /// OpenInMemoryLogCommand.
    /// </summary>
    internal sealed class OpenLastEventLogCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg21)
        {
            try
            {
                FSharpOption<StoppedFeatureExecutionEvent> stoppedFeatureEvent = FeatureCommand.LastEvent;
                if (stoppedFeatureEvent != null)
                {
                    StoppedFeatureExecutionEvent stoppedFeatureEvent2 = stoppedFeatureEvent.Value;
                    @this.context.LogService.OpenInMemoryLog(FSharpOption<Ulid>.Some(stoppedFeatureEvent2.exj));
                }
                else
                {
                    @this.context.LogService.OpenInMemoryLog(FSharpOption<Ulid>.None);
                }
            }
            catch (Exception)
            {
                IDialogServiceExtensions.icb(@this.dialogService, "Error", "No in-memory log entries.");
            }

            return null;
        }
    }

    internal sealed class VersionCheckCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg22)
        {
            @this.context.VersionCheck();
            return null;
        }
    }

    /// <summary>
    /// Wipes the log file only when ConfirmDialog returns true; declining leaves the file
    /// untouched, and both paths return Unit as null.
    /// </summary>
    internal sealed class WipeLogFileCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg23)
        {
            if (@this.dialogService.ConfirmDialog("Wipe clean log file?", "Are you sure you wish to wipe clean the current log file?"))
            {
                @this.context.LogService.WipeLogFile();
                return null;
            }
            else
            {
                return null;
            }
        }
    }

    internal sealed class RevealLocalDataCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg24)
        {
            Shell.RevealInFileExplorer(PrismEnv.LocalDataPath);
            return null;
        }
    }

    internal sealed class CopyWindowsDefenderScriptCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg25)
        {
            @this.context.CopyWindowsDefenderScriptToClipboard();
            return null;
        }
    }

    internal sealed class ShowTermsAndConditionsCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg26)
        {
            @this.context.ShowTermsAndConditions();
            return null;
        }
    }

    internal sealed class ShowThirdPartyLicensesCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg27)
        {
            @this.context.ShowThirdPartyLicensesDialog();
            return null;
        }
    }

    internal sealed class ShowOpenJDKLicensesCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg28)
        {
            @this.context.ShowOpenJDKLicensesDialog();
            return null;
        }
    }

    internal sealed class ShowOpenJdkSourceOfferCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg29)
        {
            @this.context.ShowOpenJdkSourceDistributionOffer();
            return null;
        }
    }

    /// <summary>
    /// The command parameter is turned into a log level by gtt. The command stays enabled only
    /// while that level is not already the minimum, so the currently selected level cannot be
    /// chosen again.
    /// </summary>
    internal sealed class CanSetLogLevel : FSharpFunc<object, bool>
    {
        public AppViewModel @this;

        public override bool Invoke(object levelName)
        {
            LogEventLevel logLevel = gtt<object>(levelName);
            return !@this.context.LogService.IsMinimumLevel(logLevel);
        }
    }

    internal sealed class SetLogLevelCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object levelName)
        {
            LogEventLevel logLevel = gtt<object>(levelName);
            @this.context.LogService.UpdateEventLevel(logLevel);
            // After the level changes, these notifications make bindings re-read the command and
            // the three IsLogLevel flags, so the displayed selection and enabled states follow the
            // new level.
            @this.OnPropertyChanged("SetLogLevelCommand");
            @this.OnPropertyChanged("IsLogLevelInformation");
            @this.OnPropertyChanged("IsLogLevelVerbose");
            @this.OnPropertyChanged("IsLogLevelDebug");
            return null;
        }
    }

    /// <summary>
    /// Close-all is available only while at least one workspace is open; an empty openItems list
    /// disables it.
    /// </summary>
    internal sealed class CanCloseAllWorkspaces : FSharpFunc<object, bool>
    {
        public AppViewModel @this;

        public override bool Invoke(object _arg30)
        {
            return Enumerable.Any<AppWorkspaceViewModel>(@this.openItems);
        }
    }

    internal sealed class CloseAllWorkspacesCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object _arg31)
        {
            @this.context.CloseAllWorkspacesDialog();
            return null;
        }
    }

    /// <summary>
    /// Version browsing is possible only when the version check reports UpToDate or OutOfDate, the
    /// two cases that carry a ProductStatus with links; any other status disables the command.
    /// </summary>
    internal sealed class CanBrowseToVersion<T> : FSharpFunc<T, bool>
    {
        public AppViewModel @this;

        public override bool Invoke(T _arg1)
        {
            ProductVersionStatus status = @this.context.ProductVersionStatus;
            return status is ProductVersionStatus.UpToDate || status is ProductVersionStatus.OutOfDate;
        }
    }

    /// <summary>
    /// Takes the ProductStatus from UpToDate or OutOfDate and browses to its download link; any
    /// other status returns without action. The Uri constructor throws on a null or malformed link,
    /// and nothing here catches that.
    /// </summary>
    internal sealed class GoToVersionCommand<T> : FSharpFunc<T, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(T _arg2)
        {
            ProductVersionStatus status = @this.context.ProductVersionStatus;
            ProductStatus productStatus;
            if (status is ProductVersionStatus.UpToDate upToDate)
            {
                productStatus = upToDate.Item;
            }
            else if (status is ProductVersionStatus.OutOfDate outOfDate)
            {
                productStatus = outOfDate.Item;
            }
            else
            {
                return null;
            }

            @this.dialogService.BrowseTo(new Uri(productStatus.DownloadLink));
            return null;
        }
    }

    internal sealed class CanBrowseToReleaseNotes<T> : FSharpFunc<T, bool>
    {
        public AppViewModel @this;

        public override bool Invoke(T _arg3)
        {
            ProductVersionStatus status = @this.context.ProductVersionStatus;
            return status is ProductVersionStatus.UpToDate || status is ProductVersionStatus.OutOfDate;
        }
    }

    /// <summary>
    /// Same case split as GoToVersionCommand, but browses to the release notes link of the
    /// ProductStatus.
    /// </summary>
    internal sealed class GoToReleaseNotesCommand<T> : FSharpFunc<T, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(T _arg4)
        {
            ProductVersionStatus status = @this.context.ProductVersionStatus;
            ProductStatus productStatus;
            if (status is ProductVersionStatus.UpToDate upToDate)
            {
                productStatus = upToDate.Item;
            }
            else if (status is ProductVersionStatus.OutOfDate outOfDate)
            {
                productStatus = outOfDate.Item;
            }
            else
            {
                return null;
            }

            @this.dialogService.BrowseTo(new Uri(productStatus.ReleaseNotesLink));
            return null;
        }
    }

    /// <summary>
    /// Enables recent-item commands only while the view model's recentItems collection is
    /// non-empty.
    /// </summary>
    internal sealed class HasRecentItems : FSharpFunc<object, bool>
    {
        public AppViewModel @this;

        public override bool Invoke(object _arg32)
        {
            return Enumerable.Any<RecentItemViewModel>(@this.recentItems);
        }
    }

    /// <summary>
    /// Opens one of the first three visible recent items, chosen by a parameter of 1 to 3. Any
    /// exception, such as a parameter that is not an integer, is swallowed, so a bad parameter or a
    /// failed open does nothing.
    /// </summary>
    internal sealed class OpenRecentItemCommand : FSharpFunc<object, Unit>
    {
        public AppViewModel @this;

        public override Unit Invoke(object e)
        {
            try
            {
                // SafeOut turns the parameter into a string before parsing. A non-numeric value
                // makes int.Parse throw, which the empty catch below absorbs.
                int e2 = int.Parse(StringTypeExtensions.SafeOut(e));
                if (e2 >= 1 && e2 <= 3)
                {
                    FSharpList<RecentItem> recentItems = @this.context.RecentItemManager.VisibleItems;
                    int numRecentItems = Enumerable.Count(recentItems);
                    // The parameter is one-based. For "2", i is 1, which needs at least two
                    // visible items; with only one item the i < numRecentItems check skips the
                    // open.
                    int i = e2 - 1;
                    if (numRecentItems > 0 && i < numRecentItems)
                    {
                        RecentItem recent = recentItems[i];
                        // A path that exists as a file opens as a workspace file with relaxed
                        // strictness. Any other path, including one that no longer exists, is
                        // opened as a directory workspace.
                        if (File.Exists(recent.eye.Name))
                        {
                            WorkspaceSourceRef workspaceToOpen = WorkspaceSourceRef.NewWorkspaceFile(recent.eye, Strictness.Relaxed);
                            @this.context.OpenWorkspace(workspaceToOpen);
                        }
                        else
                        {
                            WorkspaceSourceRef workspaceToOpen2 = WorkspaceSourceRef.NewDirectory(recent.eye);
                            @this.context.OpenWorkspace(workspaceToOpen2);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return null;
        }
    }
}
