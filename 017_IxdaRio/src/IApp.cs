/*
 * Contract for the application object that workspaces and views reach through. It exposes shared
 * services (logging, dialogs, busy cursor, package cache, recent items, graph service supervisor,
 * license and profile state), the open workspaces, and commands that mostly open dialogs. Because
 * it extends INotifyPropertyChanged, bindings can follow its members.
 */
using System;
using Microsoft.FSharp.Core;
using System.ComponentModel;

namespace IxdaRio
{
    /// <summary>
    /// AllowNullLiteral lets F# code hold null for an IApp, so callers must allow for it.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::Microsoft.FSharp.Core.AllowNullLiteralAttribute]
    public interface IApp : INotifyPropertyChanged
    {
        global::Serilog.ILogger Logger { get; }
        global::Vallavan.Basis.LogService LogService { get; }
        global::IxdaRio.ViewModel.CodeStyle CodeStyle { get; }
        global::IxdaRio.XamlResources XamlResources { get; }
        global::System.Windows.Window Window { get; }
        global::IxdaRio.BusyCursorHandler BusyCursor { get; }
        global::IxdaRio.IDialogService DialogService { get; }
        /// <summary>
        /// Settable option; None is null at runtime, so a reader must not assume a value is
        /// present.
        /// </summary>
        global::Microsoft.FSharp.Core.FSharpOption<global::IxdaRio.StartupPerformanceMetric> PerformanceMetrics { get; set; }
        global::Vallavan.FileSystem.FilePath PackageCachePath { get; }
        global::Vallavan.Workspace.IPackageCacheAgent PackageCache { get; }
        global::IxdaRio.RecentItemManager RecentItemManager { get; }
        global::Vallavan.Graph.ICodeGraphServiceSupervisor GraphServiceSupervisor { get; }

        void ShutDown();
        /// <summary>Starts a new instance and closes this one; false when the new instance could not start.</summary>
        bool Restart();
        global::IxdaRio.ViewModel.OperationsViewModel Operations { get; }
        /// <summary>
        /// An F# list is immutable, so a list already read does not change when workspaces are
        /// opened or closed.
        /// </summary>
        global::Microsoft.FSharp.Collections.FSharpList<global::IxdaRio.IAppWorkspace> Workspaces { get; }
        global::Vallavan.License.PrismLicenseStatus LicenseStatus { get; }
        void UpdateLicenseStatus();
        global::Vallavan.License.PrismApplicationProfile ActiveProfile { get; }
        global::Vallavan.License.ProductVersionStatus ProductVersionStatus { get; }
        bool HasDeveloperFeature { get; }
        void VersionCheck();
        void NavigateTo(Uri workspaceUri, Uri fileUri, int offset);
        /// <summary>
        /// Like NavigateTo but returns a bool. Timeout is an F# optional argument: F# callers may
        /// leave it out, while C# callers pass null for None.
        /// </summary>
        bool TryNavigateTo(Uri workspaceUri, Uri fileUri, int offset, [global::Microsoft.FSharp.Core.OptionalArgumentAttribute] global::Microsoft.FSharp.Core.FSharpOption<int> timeout);
        void OpenWorkspace(global::Vallavan.Workspace.WorkspaceSourceRef p0);
        /// <summary>
        /// Task&lt;Unit&gt; is a task with no result; the workspace is named by URI, and the token
        /// lets the caller cancel the export.
        /// </summary>
        global::System.Threading.Tasks.Task<Unit> ExportUIAutomationReportAsync(Uri workspaceUri, Uri outputFile, bool inDepth, global::System.Threading.CancellationToken cancellationToken);
        global::System.Threading.Tasks.Task<Unit> ExportFindUsagesReportAsync(Uri workspaceUri, Uri outputFile, global::System.Guid moduleId, global::Vallavan.Syntax.ObjectType objectType, string objectName, global::System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Takes the workspace as a plain IDisposable.
        /// </summary>
        void DisposeWorkspace(IDisposable p0);
        void GC();
        void GCDialog();
        void DocumentationDialog(string caption, Uri resource);
        void OpenWorkspaceFileDialog();
        void OpenWorkspaceDialog();
        void OpenPackageFileDialog();
        void PartitionSymbolReferenceFile();
        void OpenEnvironmentExplorerDialog();
        void OpenIconDesignDialog();
        void PackageCacheDialog();
        void CopyWindowsDefenderScriptToClipboard();
        void OpenActivationDialog();
        void OpenTrialLicenseRequestDialog();
        void SettingsDialog();
        void AboutDialog();
        void FeedbackDialog();
        void ShowTermsAndConditions();
        void ShowThirdPartyLicensesDialog();
        void ShowOpenJDKLicensesDialog();
        void ShowOpenJdkSourceDistributionOffer();
        void CloseAllWorkspacesDialog();
        void ApplySettings();
        /// <summary>Shows the busy cursor until the UI thread is idle again.</summary>
        void SetBusy();
        /// <summary>Runs a signal process on the scheduler, calling the lifetime callbacks; errors are shown in the owner window.</summary>
        IDisposable StartProcess<T>(global::System.Windows.Window owner, IObservable<global::Vallavan.Process.Signal.Signal<T>> process, string title, global::IxdaRio.ProcessLifetimeSemantics semantics, global::System.Reactive.Concurrency.IScheduler scheduler);
    }
}
