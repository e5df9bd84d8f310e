/*
 * Holds the state that the main window and every open workspace share: logging, dialogs, the
 * package cache (started once in the constructor), the licence and version status, and the list of
 * open workspaces. An open activates a workspace whose source is equal. Otherwise it waits for the
 * cache start, runs a startup agent behind a startup window, and on success puts a new
 * AppWorkspace at the front of the list and into the main view model's open items. Navigation and
 * report exports find an open workspace by comparing a URI's local path with its source path or
 * that path's folder. Dispose disposes every workspace first, then the cache, the graph supervisor
 * and the operations.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using IxdaRio.Mvvm.ViewModels.Pages;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.License;
using Vallavan.Workspace;
using LicenseManager = Vallavan.License.LicenseManager;

namespace IxdaRio;

/// <summary>
/// The application the start creates: the services every workspace shares, the licence state and
/// the application-wide dialogs of the main window.
/// </summary>
public sealed class PrismApplication : IApp, IDisposable
{
    /// <summary>
    /// Supplies the startup and dialog windows and moves the main window between its settings and
    /// about pages.
    /// </summary>
    private readonly PrismWindowService windowService;
    private readonly IPackageCacheAgent packageCache;
    /// <summary>
    /// The cache's start task, created once. Every workspace open awaits it before it builds an
    /// agent over the cache, so an open issued during startup waits instead of using an unstarted
    /// cache. If the start fails, every later open fails into its catch.
    /// </summary>
    private readonly Task<Unit> packageCacheStart;
    /// <summary>
    /// An immutable F# list that is replaced, never mutated. Opens cons onto the front, so the
    /// newest workspace comes first and lookups that take the first match prefer it.
    /// </summary>
    private FSharpList<IAppWorkspace> workspaces = FSharpList<IAppWorkspace>.Empty;
    /// <summary>
    /// Stays Unchecked until VersionCheck has finished its fetch.
    /// </summary>
    private ProductVersionStatus productVersionStatus = ProductVersionStatus.Unchecked;

    public PrismApplication(PrismWindowService windowService, Window window, LogService logService, Serilog.ILogger logger)
    {
        this.windowService = windowService;
        Window = window;
        LogService = logService;
        Logger = logger;
        XamlResources = new XamlResources { loader = XamlLoader.NewXamlLoader() };
        BusyCursor = new BusyCursorHandler { dispatcher = window.Dispatcher };
        DialogService = new DialogService(XamlResources, window, logger);
        // Captures the SynchronizationContext of the thread that constructs the application.
        Operations = new ViewModel.OperationsViewModel(SynchronizationContext.Current, logger);
        PackageCachePath = FilePath.New(PrismSettings.Instance.PackageCachePath);
        // Built synchronously here, so the cache folder exists once the constructor returns.
        packageCache = NewPackageCache(PackageCachePath.Name, logger);
        // The cache serves the workspaces' packages once started; each open waits for the start.
        packageCacheStart = FSharpAsync.StartAsTask(packageCache.StartAsync(), null, null);
        RecentItemManager = new RecentItemManager(new System.IO.FileInfo(Path.Combine(PrismEnv.LocalDataPath, "RecentItems.xml")));
        GraphServiceSupervisor = new Vallavan.Graph.Server.GraphServerSupervisor(logger);
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private void Changed(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

    public Serilog.ILogger Logger { get; }
    public LogService LogService { get; }
    public ViewModel.CodeStyle CodeStyle => ViewModel.CodeStyle.DefaultInstance;
    public XamlResources XamlResources { get; }
    public Window Window { get; }
    public BusyCursorHandler BusyCursor { get; }
    public IDialogService DialogService { get; }
    public FSharpOption<StartupPerformanceMetric> PerformanceMetrics { get; set; }
    public FilePath PackageCachePath { get; }
    public IPackageCacheAgent PackageCache => packageCache;

    /// The package cache of the settings' folder, which the app reads and fills.
    private static IPackageCacheAgent NewPackageCache(string directory, Serilog.ILogger logger)
    {
        // Creates nothing when the folder already exists. It must exist before the access token
        // and the provider are made over it.
        Directory.CreateDirectory(directory);
        // The token grants read, write, create and delete on this folder and is passed to the
        // provider below.
        var acl = AccessControlTokenSource.New(directory,
            ListModule.OfArray(new[] { AccessControl.Read, AccessControl.Write, AccessControl.Create, AccessControl.Delete }), logger);
        var provider = PhysicalFileProvider.New(new PhysicalFileProviderOptions(
            FilePath.New(directory), true, true, FileNameFilter.Accept, null, null, acl.Token, logger));
        // No per-module predicates are given (the map is empty), the reactor is Noop, and
        // PackageCacheModuleAgent.New builds one agent from each initial module state.
        return PackageCacheAgent.New(new PackageCacheAgentOptions(
            provider,
            MapModule.Empty<Guid, FSharpFunc<ModuleDefinition, bool>>(),
            FSharpFunc<InitialPackageCacheModuleState, IPackageCacheModuleAgent>.FromConverter(PackageCacheModuleAgent.New),
            logger,
            PrismReactors.Noop));
    }
    public RecentItemManager RecentItemManager { get; }
    public Vallavan.Graph.ICodeGraphServiceSupervisor GraphServiceSupervisor { get; }
    public ViewModel.OperationsViewModel Operations { get; }
    public FSharpList<IAppWorkspace> Workspaces => workspaces;

    public PrismLicenseStatus LicenseStatus => LicenseManager.Instance.LicenseStatus;
    public Vallavan.License.PrismApplicationProfile ActiveProfile => LicenseManager.Instance.ActiveProfile;
    public bool HasDeveloperFeature => LicenseManager.Instance.HasDeveloperFeatures;
    public ProductVersionStatus ProductVersionStatus => productVersionStatus;

    /// <summary>
    /// The manager is refreshed first so that each workspace reads the new status. Change
    /// notifications follow for LicenseStatus and ActiveProfile.
    /// </summary>
    public void UpdateLicenseStatus()
    {
        LicenseManager.Instance.UpdateLicenseStatus();
        foreach (var workspace in workspaces)
        {
            workspace.UpdateLicenseStatus();
        }
        Changed(nameof(LicenseStatus));
        Changed(nameof(ActiveProfile));
    }

    /// Reads the release document from the site (VallavanSite.ProductVersionService) off the UI thread and sets the
    /// status from ProductVersionClient.Check; a failed read is a CheckError. The status changes on the calling (UI) context.
    public async void VersionCheck()
    {
        var service = VallavanSite.Current.ProductVersionService;
        var client = new ProductVersionClient(Logger);
        // The lambda never throws. A failed client creation, or any exception from the request,
        // the XML parse or Check, becomes a CheckError, so the field is always assigned and
        // Changed is always raised.
        productVersionStatus = await Task.Run(async () =>
        {
            var http = client.tryCreateHttpClient();
            if (http.IsError)
                return ProductVersionStatus.NewCheckError(http.ErrorValue);
            try
            {
                // The client is disposed as soon as this request ends.
                using var httpClient = http.ResultValue;
                return client.Check(System.Xml.Linq.XDocument.Parse(await httpClient.GetStringAsync(service)), service);
            }
            catch (Exception e)
            {
                return ProductVersionStatus.NewCheckError(e);
            }
        });
        Logger.Information("Version check of {Service}: status {Status}", service, productVersionStatus);
        Changed(nameof(ProductVersionStatus));
    }

    public void ShutDown() => Window.Close();

    public void SetBusy() => BusyCursor.Cycle();

    /// Runs the process on the scheduler; its callbacks run on the calling (UI) context: OnStarting now,
    /// OnCompleted or OnInterrupted at the end, then OnDisposing. Error signals are logged, a failure is shown.
    public IDisposable StartProcess<T>(Window owner, IObservable<Vallavan.Process.Signal.Signal<T>> process, string title,
        ProcessLifetimeSemantics semantics, System.Reactive.Concurrency.IScheduler scheduler)
    {
        // With an owner, dialogs such as the failure toast belong to that window; otherwise they
        // use the main dialog service.
        var dialogs = owner != null ? DialogService.ForWindow(owner) : DialogService;
        // Taken at call time. OnUi posts to this context, or runs the action inline when the
        // caller has none.
        var ui = SynchronizationContext.Current;
        void OnUi(Action action) { if (ui != null) ui.Post(_ => action(), null); else action(); }
        // Runs synchronously before the subscription exists, so OnStarting always comes before any
        // other callback.
        semantics.OnStarting.Invoke(null);
        // Signals only go to the log: error signals as warnings, status signals as debug, and
        // every other kind is ignored. The end callbacks run in a fixed order: on failure the
        // toast, OnInterrupted, then OnDisposing; on completion OnCompleted, then OnDisposing.
        return System.ObservableExtensions.Subscribe(
            System.Reactive.Linq.Observable.SubscribeOn(process, scheduler),
            signal =>
            {
                if (signal is Vallavan.Process.Signal.Signal<T>.ErrorSignal error)
                    Logger.Warning(error.Item, "{Process}: error signal", title);
                else if (signal is Vallavan.Process.Signal.Signal<T>.StatusSignal status)
                    Logger.Debug("{Process}: {Status}", title, status.Item);
            },
            failure => OnUi(() =>
            {
                dialogs.ExceptionToast(title, failure);
                semantics.OnInterrupted.Invoke(null);
                semantics.OnDisposing.Invoke(null);
            }),
            () => OnUi(() =>
            {
                semantics.OnCompleted.Invoke(null);
                semantics.OnDisposing.Invoke(null);
            }));
    }

    public bool Restart()
    {
        try
        {
            // Starts the same executable again with the current arguments minus the first, which
            // is the program path. The main window closes only after that start succeeds; a failed
            // start is logged and returns false with the app still open.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(Environment.ProcessPath!, Environment.GetCommandLineArgs().Skip(1)));
        }
        catch (Exception e)
        {
            Logger.Warning(e, "Restart failed");
            return false;
        }
        ShutDown();
        return true;
    }

    /// <summary>
    /// Gives the file or folder path for each source kind. For Service and WorkspaceFile this is
    /// the first field of the case; any other kind gives null.
    /// </summary>
    private static FilePath? SourcePath(WorkspaceSourceRef source) => source switch
    {
        WorkspaceSourceRef.Directory d => d.Item,
        WorkspaceSourceRef.Service v => v.Item1,
        WorkspaceSourceRef.WorkspaceFile f => f.Item1,
        WorkspaceSourceRef.SinglePackage p => p.Item,
        WorkspaceSourceRef.SingleCompilationUnit c => c.modulePath,
        _ => null,
    };

    /// <summary>
    /// Makes both paths absolute, drops a trailing separator and ignores case, so "C:\Src\" and
    /// "c:\src" match. A null first path gives false.
    /// </summary>
    private static bool SamePath(string a, string b) =>
        a != null && string.Equals(Path.TrimEndingDirectorySeparator(Path.GetFullPath(a)),
            Path.TrimEndingDirectorySeparator(Path.GetFullPath(b)), StringComparison.OrdinalIgnoreCase);

    /// The open workspace whose source (or the folder of its workspace file) is the given path.
    private IAppWorkspace FindWorkspace(Uri workspaceUri) =>
        workspaces.FirstOrDefault(w => SourcePath(w.WorkspaceSource)?.Name is { } path
            && (SamePath(path, workspaceUri.LocalPath) || SamePath(Path.GetDirectoryName(path), workspaceUri.LocalPath)));

    /// <summary>
    /// NavigateTo and both exports let this exception propagate; TryNavigateTo catches it.
    /// </summary>
    private IAppWorkspace RequireWorkspace(Uri workspaceUri) =>
        FindWorkspace(workspaceUri) ?? throw new InvalidOperationException($"Workspace {workspaceUri} is not open");

    public void NavigateTo(Uri workspaceUri, Uri fileUri, int offset)
    {
        var workspace = RequireWorkspace(workspaceUri);
        workspace.NavigateTo(FilePath.New(fileUri.LocalPath), offset);
        workspace.Activate();
    }

    public bool TryNavigateTo(Uri workspaceUri, Uri fileUri, int offset, FSharpOption<int> timeout)
    {
        // Catches any failure of the lookup or the navigation, logs it and reports false instead.
        try
        {
            NavigateTo(workspaceUri, fileUri, offset);
            return true;
        }
        catch (Exception ex)
        {
            Logger.Warning(ex, "Could not navigate to {File} at {Offset}", fileUri, offset);
            return false;
        }
    }

    /// An open workspace of the same source is activated; otherwise the startup agent loads the
    /// workspace and its symbol index (its progress shown in the startup window) and the workspace
    /// window opens over the result.
    public void OpenWorkspace(WorkspaceSourceRef source)
    {
        // Compares the source values with Equals, not with the path comparison that FindWorkspace
        // uses.
        var open = workspaces.FirstOrDefault(w => w.WorkspaceSource.Equals(source));
        if (open != null)
        {
            open.Activate();
            return;
        }
        // The task is discarded; OpenWorkspaceAsync reports its own failures in its catch.
        _ = OpenWorkspaceAsync(source);
    }

    private async Task OpenWorkspaceAsync(WorkspaceSourceRef source)
    {
        // The window and error title: the path's name, or the source's text when it has no path.
        var title = SourcePath(source)?.Name ?? source.ToString();
        // Declared outside the try so that the catch can close or dispose whichever of them was
        // created before the failure.
        Vallavan.Index.IWorkspaceStartupAgent agent = null;
        Window startupWindow = null;
        try
        {
            // The agent below takes the cache, so it is created only after the cache has started.
            await packageCacheStart;
            agent = Vallavan.Index.WorkspaceStartupAgent.Create(source, packageCache, Logger, null, FSharpOption<bool>.Some(false),
                FSharpOption<Synchronicity>.Some(Synchronicity.Asynchronous), null, null, null, null,
                FSharpOption<IPackageCachePathSettingResolver>.Some(PackageCachePathSettingResolver.ForSource(source, Logger)), null);
            startupWindow = windowService.GetWindow(WindowKind.WorkspaceStartupWindow);
            startupWindow.Owner = Window;
            // Disposed when the open ends: its discovery, new-module and UI tick subscriptions end with it.
            using var startupViewModel = new WorkspaceStartupViewModel(title, agent, Logger);
            startupWindow.DataContext = startupViewModel;
            // Closing the window after a failure answers as OK does, so the open ends.
            startupWindow.Closed += (_, _) => startupViewModel.ok.TrySetResult(null);
            startupWindow.Show();
            // Started on the UI context, so the run sets its state and lists its diagnostics there.
            var index = await Microsoft.FSharp.Control.FSharpAsync.StartImmediateAsTask(startupViewModel.RunAsync(), null);
            // An F# None arrives here as null.
            if (index == null)
            {
                // Cancelled, or failed and the user has pressed OK under the diagnostics.
                startupWindow.Close();
                // On cancellation or failure the agent is disposed here. On success it is handed
                // to the AppWorkspace below instead.
                agent.Dispose();
                return;
            }
            // Closing raises the Closed handler, whose TrySetResult does nothing once ok has
            // already completed.
            startupWindow.Close();
            // Expects the AppViewModel that startup sets as the main window's DataContext. Any
            // other value throws, which the catch below turns into a toast.
            var appViewModel = (ViewModel.AppViewModel)Window.DataContext;
            var workspace = new AppWorkspace(this, windowService, agent, index.Value, appViewModel, false);
            // The newest workspace goes to the front.
            workspaces = FSharpList<IAppWorkspace>.Cons(workspace, workspaces);
            Changed(nameof(Workspaces));
            appViewModel.OpenItems.Add(workspace.ViewModel);
            appViewModel.UpdatedOpenItems();
            // Only sources with a path enter the recent items, and the list is saved at once.
            if (SourcePath(source) is { } path)
            {
                RecentItemManager.AddItem(new RecentItem(path, DateTime.Now));
                RecentItemManager.Save();
            }
            // Initialize runs before Show; the task from Show is discarded.
            workspace.Initialize();
            _ = workspace.Show();
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Opening workspace {Source} failed", source);
            startupWindow?.Close();
            agent?.Dispose();
            DialogService.ExceptionToast($"Cannot open {title}", ex);
        }
    }

    /// <summary>
    /// The token cancels the export's async run. Null is F# Unit's only value.
    /// </summary>
    public async Task<Unit> ExportUIAutomationReportAsync(Uri workspaceUri, Uri outputFile, bool inDepth, CancellationToken cancellationToken)
    {
        var workspace = RequireWorkspace(workspaceUri);
        await Microsoft.FSharp.Control.FSharpAsync.StartAsTask(workspace.ExportUIAutomationReportAsync(outputFile, inDepth), null, FSharpOption<CancellationToken>.Some(cancellationToken));
        return null;
    }

    public async Task<Unit> ExportFindUsagesReportAsync(Uri workspaceUri, Uri outputFile, Guid moduleId, Vallavan.Syntax.ObjectType objectType, string objectName, CancellationToken cancellationToken)
    {
        var workspace = RequireWorkspace(workspaceUri);
        await Microsoft.FSharp.Control.FSharpAsync.StartAsTask(workspace.ExportFindUsagesReportAsync(outputFile, moduleId, objectType, objectName), null, FSharpOption<CancellationToken>.Some(cancellationToken));
        return null;
    }

    /// <summary>
    /// Removes the workspace by reference and raises the change. Its view model leaves the open
    /// items only when it is an AppWorkspace and the main DataContext is an AppViewModel. Dispose
    /// is called in every case, even for an object that is not a workspace.
    /// </summary>
    public void DisposeWorkspace(IDisposable workspace)
    {
        if (workspace is IAppWorkspace w)
        {
            workspaces = ListModule.Filter(FuncConvert.FromFunc<IAppWorkspace, bool>(x => !ReferenceEquals(x, w)), workspaces);
            Changed(nameof(Workspaces));
            if (w is AppWorkspace aw && Window.DataContext is ViewModel.AppViewModel appViewModel)
            {
                appViewModel.OpenItems.Remove(aw.ViewModel);
                appViewModel.UpdatedOpenItems();
            }
        }
        workspace.Dispose();
    }

    /// <summary>
    /// The second collection frees objects that became unreachable only after their finalizers ran.
    /// </summary>
    public void GC()
    {
        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();
        System.GC.Collect();
    }

    public void GCDialog()
    {
        // Read without forcing a collection. Integer division by 1048576 gives whole megabytes, so
        // 52428800 bytes shows as 50 MB.
        var before = System.GC.GetTotalMemory(false);
        GC();
        DialogService.Toast("Garbage collection", $"Memory in use: {before / 1048576} MB before, {System.GC.GetTotalMemory(false) / 1048576} MB after.", MessageBoxImage.Information);
    }

    public void DocumentationDialog(string caption, Uri resource) => DialogService.BrowseTo(resource);

    public void OpenWorkspaceFileDialog()
    {
        // The dialog returns null (None) when it is cancelled, and nothing opens.
        var file = DialogService.OpenFileDialog("Open workspace file", ".code-workspace", "Workspace files (*.code-workspace)|*.code-workspace");
        if (file != null)
        {
            OpenWorkspace(WorkspaceSourceRef.NewWorkspaceFile(FilePath.New(file.Value.FullName), Strictness.Relaxed));
        }
    }

    public void OpenWorkspaceDialog()
    {
        var folder = DialogService.OpenDirectoryDialog("Open workspace folder");
        if (folder != null)
        {
            OpenWorkspace(WorkspaceSourceRef.NewDirectory(FilePath.New(folder.Value)));
        }
    }

    public void OpenPackageFileDialog()
    {
        var file = DialogService.OpenFileDialog("Open package", ".app", "Packages (*.app)|*.app");
        if (file != null)
        {
            OpenWorkspace(WorkspaceSourceRef.NewSinglePackage(FilePath.New(file.Value.FullName)));
        }
    }

    /// Splits a symbol reference file into one .prism-symbol file per object, as the package cache
    /// does for a package's SymbolReference.json, in the folder "<file name>.partition" beside it.
    public void PartitionSymbolReferenceFile()
    {
        var file = DialogService.OpenFileDialog("Partition symbol reference file", ".json", "Symbol reference files (*.json)|*.json");
        if (file == null) return;
        // The partitions are written beside the chosen file, so the provider is rooted at its
        // folder.
        var directory = FilePath.New(file.Value.DirectoryName!);
        // The provider is granted only read and write on that folder. The TryFinally below
        // disposes it whether the partition succeeds or fails.
        var provider = new PhysicalFileProvider(new PhysicalFileProviderOptions(directory, false, FileNameFilter.Accept, null, null,
            AccessControlToken.GrantAccessTo(directory.Name, new[] { AccessControl.Read, AccessControl.Write }), Logger));
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        // Runs as a monitored operation; the status callback ignores every caching status and
        // returns Zero.
        Operations.StartAndMonitor(FuncConvert.FromFunc<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel, Microsoft.FSharp.Control.FSharpAsync<Unit>>(op =>
        {
            op.GeneralTitle = $"Partitioning {file.Value.Name} into {file.Value.FullName}.partition";
            return builder.TryFinally(
                Packages.PartitionObjectsAsync(provider, directory, file.Value.Name, true,
                    FuncConvert.FromFunc<PackageCachingStatus, Microsoft.FSharp.Control.FSharpAsync<Unit>>(_ => builder.Zero()), Logger),
                FuncConvert.FromAction(() => provider.Dispose()));
        }), null, null, null);
    }

    public void OpenEnvironmentExplorerDialog() => DialogService.BrowseTo(new Uri(PrismEnv.LocalDataPath));

    /// Shows every glyph of the app's icon font with its code point.
    public void OpenIconDesignDialog()
    {
        // When the icon font resource is missing, the window falls back to Segoe Fluent Icons.
        var font = XamlResources.loader.TryGetResource<System.Windows.Media.FontFamily>("FluentSystemIcons-Regular");
        new IxdaRio.Windows.IconDesignWindow(font != null ? font.Value : new System.Windows.Media.FontFamily("Segoe Fluent Icons")) { Owner = Window }.Show();
    }

    public void PackageCacheDialog() => DialogService.BrowseTo(new Uri(PackageCachePath.Name));

    /// Puts a PowerShell line on the clipboard that excludes the installation and data folders
    /// from Windows Defender scanning.
    public void CopyWindowsDefenderScriptToClipboard()
    {
        // The installation path falls back to the app's base folder. The result looks like:
        // Add-MpPreference -ExclusionPath 'C:\a','C:\b','C:\c'.
        var folders = new[] { PrismEnv.InstallationPath?.Value ?? AppContext.BaseDirectory, PrismEnv.LocalDataPath, PackageCachePath.Name };
        Clipboard.SetText("Add-MpPreference -ExclusionPath " + string.Join(",", folders.Select(f => $"'{f}'")));
    }

    /// <summary>
    /// Does nothing when the service returns no window. The data context is built from the window
    /// itself, and ShowDialog blocks until the window closes.
    /// </summary>
    private void ShowDialogWindow(WindowKind kind, Func<Window, object> dataContext)
    {
        var window = windowService.GetWindow(kind);
        if (window != null)
        {
            window.Owner = Window;
            window.DataContext = dataContext(window);
            window.ShowDialog();
        }
    }

    public void OpenActivationDialog()
    {
        ShowDialogWindow(WindowKind.ActivationWindow, w => WindowViewModelDialogs.Activation(this, w));
        // Runs after the dialog has closed, whatever was done in it.
        UpdateLicenseStatus();
    }

    public void OpenTrialLicenseRequestDialog()
    {
        ShowDialogWindow(WindowKind.TrialLicenseRequestWindow, w => WindowViewModelDialogs.TrialLicenseRequest(this, w));
        UpdateLicenseStatus();
    }

    public void SettingsDialog() => windowService.NavigateMainWindowToPage((int)PrismPageKind.Settings);

    public void AboutDialog() => windowService.NavigateMainWindowToPage((int)PrismPageKind.About);

    public void FeedbackDialog() => WindowViewModelDialogs.ShowFeedback(this, windowService, nameof(Views.Windows.MainWindow));

    private void ShowLegal(string fileName) => DialogService.BrowseTo(new Uri(Path.Combine(PrismEnv.LegalPath, fileName)));

    public void ShowTermsAndConditions() => ShowLegal("TermsAndConditions.txt");

    public void ShowThirdPartyLicensesDialog() => ShowLegal("ThirdPartyLicenses.txt");

    public void ShowOpenJDKLicensesDialog() => ShowLegal("OpenJDK-Licenses.txt");

    public void ShowOpenJdkSourceDistributionOffer() => ShowLegal("OpenJDK-SourceDistributionOffer.txt");

    /// <summary>
    /// The loop goes over the list read at its start, so it still visits every workspace if a Close
    /// replaces the field.
    /// </summary>
    public void CloseAllWorkspacesDialog()
    {
        if (!workspaces.IsEmpty && DialogService.ConfirmDialog("Close workspaces", $"Close all {workspaces.Length} open workspaces?"))
        {
            foreach (var workspace in workspaces)
            {
                workspace.Close();
            }
        }
    }

    /// <summary>
    /// Raising CodeStyle makes bindings read DefaultInstance again.
    /// </summary>
    public void ApplySettings() => Changed(nameof(CodeStyle));

    /// <summary>
    /// Workspaces go first, then the list is emptied. The cache's DisposeAsync is started but not
    /// awaited.
    /// </summary>
    public void Dispose()
    {
        foreach (var workspace in workspaces)
        {
            workspace.Dispose();
        }
        workspaces = FSharpList<IAppWorkspace>.Empty;
        _ = packageCache.DisposeAsync();
        (GraphServiceSupervisor as IDisposable)?.Dispose();
        ((IDisposable)Operations).Dispose();
    }
}
