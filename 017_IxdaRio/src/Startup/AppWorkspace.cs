/*
 * Manages one loaded workspace and its window. The constructor builds the services and the view
 * model and hooks window closing; Initialize fills the view model; Show returns a task that
 * completes when the window closes. Navigation runs through DereferenceTask, where OpenObject
 * resets the link table, rebuilds the shown object's view and then selects the node registered for
 * the link. Menu actions open owned windows, or write reports through SaveReport as monitored
 * operations. Closing asks for confirmation while operations run, after which the app disposes the
 * workspace; Dispose cancels the shared token and disposes what the workspace holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.ViewModel;
using Microsoft.Extensions.ObjectPool;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Syntax.Xliff;
using Vallavan.Workspace;
using Link = Vallavan.Semantics.SemanticAnalysis.Link;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;
using DeclarationReference = Vallavan.Semantics.SemanticAnalysis.DeclarationReference;
using ITreeNode = Vallavan.Controls.ITreeNode;
using OperationViewModel = IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel;
using ReportOutput = IxdaRio.Developer.Reports.ReportOutput;

namespace IxdaRio;

/// <summary>
/// One open workspace: the startup agent's workspace and symbol index, the workspace window and its
/// view model, the navigation history and the links and marks of the shown object.
/// </summary>
public sealed class AppWorkspace : IAppWorkspace
{
    private readonly IApp application;
    private readonly PrismWindowService windowService;
    private readonly IWorkspaceStartupAgent startup;
    private readonly WorkspaceSymbolIndex symbolIndex;
    private readonly Serilog.ILogger logger;
    /// <summary>
    /// Maps each link to the tree node it opens in the shown object. OpenObject empties it whenever
    /// it loads an object, and the first registration of a link wins.
    /// </summary>
    private readonly Dictionary<Link, ITreeNode> links = new();
    /// <summary>
    /// Messages about links registered twice for the shown object; OpenObject clears them with the
    /// links.
    /// </summary>
    private readonly List<string> linkErrors = new();
    /// <summary>
    /// Marked lines as (object, line) pairs. As a set, marking a line twice is the same as marking
    /// it once.
    /// </summary>
    private readonly HashSet<(QualifiedObjectReference, int)> codeLineMarks = new();
    /// <summary>
    /// Completed by the window's Closed event; Show hands out its task.
    /// </summary>
    private readonly TaskCompletionSource closed = new();
    /// <summary>
    /// Null (F# None) until OpenObject has loaded an object.
    /// </summary>
    private FSharpOption<QualifiedObjectReference> currentObjectReference;
    /// <summary>
    /// Null until OnGraphServiceChanged finds a running service in the code graph view model.
    /// </summary>
    private FSharpOption<Vallavan.Graph.ICodeGraphService> graphService;
    private bool isSolutionViewVisible;
    private string source;
    private bool isDisposed;
    /// <summary>
    /// Set only by ForceClose, so that OnWindowClosing skips the confirmation.
    /// </summary>
    private bool forceClosing;
    private readonly bool memoryCached;

    public AppWorkspace(IApp application, PrismWindowService windowService, IWorkspaceStartupAgent startup,
        WorkspaceSymbolIndex symbolIndex, AppViewModel appViewModel, bool memoryCached)
    {
        this.memoryCached = memoryCached;
        this.application = application;
        this.windowService = windowService;
        this.startup = startup;
        this.symbolIndex = symbolIndex;
        logger = application.Logger;
        // The translation index works over the same symbol index and logger as the rest of the
        // workspace.
        LanguageTranslationIndex = new Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent(symbolIndex, logger);
        Window = windowService.GetWindow(WindowKind.WorkspaceWindow);
        DialogService = application.DialogService.ForWindow(Window);
        // Operations capture the SynchronizationContext that is current while the constructor
        // runs.
        Operations = new OperationsViewModel(SynchronizationContext.Current, logger);
        Navigator = new WorkspaceNavigator(this);
        TranslationIdBuilderPool = new DefaultObjectPool<TranslationIdBuilder>(new TranslationIdBuilderPoolPolicy());
        // The object filter starts as the parse of empty filter text.
        ObjectFilter = new ObjectFilterEvaluator(Vallavan.Syntax.ObjectFilter.Parse(""));
        ViewModel = new AppWorkspaceViewModel(appViewModel, this);
        // The code graph view model gets a reference back to this workspace.
        ViewModel.workspaceCodeGraph = new WorkspaceCodeGraphViewModel { workspace = this, logger = logger };
        Window.Closing += OnWindowClosing;
        // TrySetResult does nothing if the task is already complete, so a second Closed event is
        // harmless.
        Window.Closed += (_, _) => closed.TrySetResult();
    }

    public event PropertyChangedEventHandler PropertyChanged;
    public event FSharpHandler<Unit> CheckRepositoryUpdate;

    private void Changed(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

    /// The view model the workspace window shows.
    public AppWorkspaceViewModel ViewModel { get; }

    public IApp Application => application;
    public bool IsMemoryCached => memoryCached;
    public bool IsCurrentModuleSymbolSource => ViewModel.IsCurrentModuleSymbolSource;
    public Window Window { get; }
    public IDialogService DialogService { get; }
    public ObjectPool<TranslationIdBuilder> TranslationIdBuilderPool { get; }
    public bool IsDisposed => isDisposed;
    public FSharpOption<StartupPerformanceMetric> PerformanceMetrics { get; set; }
    public OperationsViewModel Operations { get; }
    public INavigator Navigator { get; }
    public WorkspaceSymbolIndex SymbolIndex => symbolIndex;
    public IWorkspaceAgent Workspace => startup.Workspace;
    public WorkspaceSourceRef WorkspaceSource => startup.SourceRef;
    /// <summary>
    /// Each instance draws a new Ulid, so reopening the same source gives a different id.
    /// </summary>
    public WorkspaceId WorkspaceId { get; } = WorkspaceId.NewWorkspaceId(Ulid.NewUlid());
    public ObjectFilterEvaluator ObjectFilter { get; private set; }
    public FSharpOption<QualifiedObjectReference> CurrentObjectReference => currentObjectReference;

    /// Fills the view model with the modules, compilation units and objects of the loaded workspace.
    public void Initialize()
    {
        // The view model is loaded before it becomes the DataContext, so bindings first see it
        // filled, and the title is read only after loading.
        ViewModel.LoadWorkspace();
        Window.DataContext = ViewModel;
        Window.Title = ViewModel.WindowTitle;
        // Subscribers receive null as event arguments.
        CheckRepositoryUpdate?.Invoke(this, null);
    }

    public Task Show()
    {
        Window.Show();
        // The returned task does not complete when the window is shown, only when it closes.
        return closed.Task;
    }

    public void Activate()
    {
        // A minimized window is restored first, since activation alone leaves it minimized.
        if (Window.WindowState == WindowState.Minimized) Window.WindowState = WindowState.Normal;
        Window.Activate();
    }

    public void NavigateTo(FilePath path, int offset)
    {
        // Every object whose compilation unit file equals the path is collected, and only the
        // first one is opened.
        var unit = Workspace.ObjectCompilationUnitMap.Where(p => p.Value.Filestamp.Path.Equals(path)).Select(p => p.Key).ToList();
        if (unit.Count == 0)
        {
            DialogService.Toast("Navigate", $"{path.Name} holds no object of this workspace.", MessageBoxImage.Warning);
            return;
        }
        Navigator.GoTo(new NavigatorOptions(Link.NewExternalObjectLink(unit[0], FSharpValueOption<Vallavan.Semantics.SemanticAnalysis.ObjectUsageMetadata>.ValueNone),
            null, ReloadPolicy.Load, NavigationErrorPolicy.Dialog));
        // The offset is then selected in the source view, as a position with zero length.
        GoToPositionInSourceView(offset);
    }

    /// Opens the same source again in a new workspace and closes this one.
    public void Reopen()
    {
        // The source is read before closing, because the close leads to the app's DisposeWorkspace
        // for this workspace.
        var source = WorkspaceSource;
        ForceClose();
        application.OpenWorkspace(source);
    }

    public void Close() => Window.Close();

    public void ForceClose()
    {
        // The flag makes OnWindowClosing close without asking.
        forceClosing = true;
        Window.Close();
    }

    private void OnWindowClosing(object sender, CancelEventArgs e)
    {
        // The user is asked only when the close is not forced and operations are still being
        // processed; answering no cancels the close and the workspace stays as it was.
        if (!forceClosing && Operations.processing.Count > 0
            && !DialogService.ConfirmDialog("Close workspace", "Operations are still running. Close the workspace anyway?"))
        {
            e.Cancel = true;
            return;
        }
        // Disposal is requested while the window is closing, before its Closed event completes the
        // Show task.
        application.DisposeWorkspace(this);
    }

    public void UpdateLicenseStatus() => ViewModel.UpdateLicenseDependentProperties();

    public LanguageTag TranslationSourceLanguage => LanguageTagModule.DefaultXliffSourceLanguage;

    public FSharpValueOption<LanguageTag> TranslationTargetLanguage => ViewModel.SelectedTranslationLanguageTag;

    /// The translation index of the loaded workspace: object translation indexes are built on demand.
    public Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent LanguageTranslationIndex { get; }

    public FSharpOption<Vallavan.Graph.ICodeGraphService> GraphService => graphService;

    /// The graph service is the one the code graph view model runs; it tells of every change.
    public void OnGraphServiceChanged()
    {
        // The service is null unless the code graph view model, its service holder and the service
        // are all present. The change is raised in either case.
        graphService = ViewModel.WorkspaceCodeGraph?.Service?.Service is { } service ? FSharpOption<Vallavan.Graph.ICodeGraphService>.Some(service) : null;
        Changed(nameof(GraphService));
    }

    public FSharpAsync<Unit> StartGraphServiceAsync() => IxdaRio.Startup.CodeGraph.StartAsync(ViewModel.WorkspaceCodeGraph);

    public FSharpAsync<Unit> StopGraphServiceAsync() => IxdaRio.Startup.CodeGraph.StopAsync(ViewModel.WorkspaceCodeGraph);

    /// The graph service when it was made with full flow detail (every start of this build is), else null.
    public Vallavan.Graph.ICodeGraphService GetFullFeaturedGraphService() =>
        graphService != null && graphService.Value.Configuration.FlowDetail.Equals(Vallavan.Graph.FlowDetail.Full) ? graphService.Value : null;

    /// <summary>
    /// One token source shared with the workspace's work; Dispose cancels it.
    /// </summary>
    public FSharpRef<CancellationTokenSource> CancellationTokenRef { get; } = new(new CancellationTokenSource());

    public event FSharpHandler<int> NodeOpenRequested;

    public IWorkspaceDocumentView View { get; } = new WorkspaceDocumentView();

    /// Shows the code graph view and asks it to open the node.
    public void RequestOpenNode(int nodeId)
    {
        // The solution view is switched to the code graph, made visible and the window activated,
        // before NodeOpenRequested asks subscribers to open the node.
        ShowCodeGraphSolutionView(null);
        NodeOpenRequested?.Invoke(this, nodeId);
    }

    public void ShowCodeGraphSolutionView(FSharpOption<Guid> moduleId)
    {
        ModuleDependencyGraph(moduleId);
        Activate();
    }

    /// Reloads the shown object, so nothing of a gone graph service stays on the view, and puts the
    /// view choices back.
    public FSharpAsync<Unit> ClearPrismViewAsync(PrismViewChoice viewChoice, bool showCodeGraphPanel) =>
        ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(Navigator.GoToCurrentAsync(ReloadPolicy.Reload),
            FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ =>
            {
                // The view choices are set only after the reload has finished.
                ViewChoice = viewChoice;
                IsSolutionViewVisible = showCodeGraphPanel;
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }));


    // The view choices are the view model's, which the workspace window shows.
    public PrismViewChoice ViewChoice
    {
        get => ViewModel.ViewChoice;
        set
        {
            // The value is written through to the view model, and then this object raises its own
            // change.
            ViewModel.ViewChoice = value;
            Changed(nameof(ViewChoice));
        }
    }

    public SolutionViewChoice SolutionViewChoice
    {
        get => ViewModel.SolutionViewChoice;
        set
        {
            ViewModel.SolutionViewChoice = value;
            Changed(nameof(SolutionViewChoice));
        }
    }

    public bool IsSolutionViewVisible
    {
        get => isSolutionViewVisible;
        set
        {
            isSolutionViewVisible = value;
            Changed(nameof(IsSolutionViewVisible));
        }
    }

    public string Source
    {
        get => source;
        set
        {
            source = value;
            Changed(nameof(Source));
        }
    }

    /// <summary>
    /// The navigation starts on the calling thread and is not awaited.
    /// </summary>
    public void Dereference(NavigationOptions options) =>
        FSharpAsync.StartImmediate(DereferenceAsync(options), null);

    /// <summary>
    /// Wrapped in Cold, so DereferenceTask starts only when the returned async runs, and each run
    /// starts a new task.
    /// </summary>
    public FSharpAsync<Unit> DereferenceAsync(NavigationOptions options) =>
        Cold(() => FSharpAsync.AwaitTask(DereferenceTask(options)));

    /// An async that starts the task only when the async itself is started.
    private static FSharpAsync<T> Cold<T>(Func<FSharpAsync<T>> start) =>
        ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<T>>(_ => start()));

    /// Opens the object the link is in (unless it is shown already and no reload is asked for) and
    /// selects the node registered for the link's local part.
    private async Task DereferenceTask(NavigationOptions options)
    {
        var target = options.Target;
        try
        {
            var objectRef = target.Object;
            // The object is opened when the link names one and a reload is asked for, nothing is
            // shown yet, or a different object is shown. A link without an object stays within the
            // object shown now.
            if (objectRef != null && (options.ReloadPolicy.IsReload || currentObjectReference == null || !currentObjectReference.Value.Equals(objectRef.Value)))
            {
                await OpenObject(objectRef.Value);
            }
            // The link is tried first in its local form, without the object, and then as given.
            if (links.TryGetValue(target.Localize, out var node) || links.TryGetValue(target, out node))
            {
                ViewModel.SelectedNode = node;
            }
        }
        catch (Exception e)
        {
            // Every failure is logged. The Dialog policy adds a toast, the Fail policy rethrows,
            // and any other policy ends the navigation quietly.
            logger.Warning(e, "Navigation to {Link} failed", target);
            if (options.ErrorPolicy.IsDialog)
                DialogService.ExceptionToast($"Cannot navigate to {target.Group}", e);
            else if (options.ErrorPolicy.IsFail)
                throw;
        }
    }

    private async Task OpenObject(QualifiedObjectReference objectRef)
    {
        // If finding or parsing the object throws, nothing below runs, so the previous links and
        // source stay in place.
        var item = await FSharpAsync.StartAsTask(
            SymbolIndex.Workspace.FindOrParseObjectAsync(objectRef, SymbolIndex.ObjectLookupAction(objectRef)), null, null);
        var no = item.Item;
        // Cleared before the new view is built, so the new projection registers its links into an
        // empty table.
        links.Clear();
        linkErrors.Clear();
        // The reference is set before the projection is built, so that TryGlobalize called during
        // the build uses the new object.
        currentObjectReference = FSharpOption<QualifiedObjectReference>.Some(objectRef);
        // The source is null when the object has no compilation unit or its file no longer exists
        // on disk.
        Source = Workspace.ObjectCompilationUnitMap.TryGetValue(objectRef, out var unit) && File.Exists(unit.Filestamp.Path.Name)
            ? await File.ReadAllTextAsync(unit.Filestamp.Path.Name)
            : null;
        var extended = ViewModel.IsExtendedObjectViewShown;
        // The projection cache is shared by both contexts built below.
        var projectionCache = new Dictionary<Vallavan.Index.IIndexNode<NodePath>, IxdaRio.Mvvm.ViewModels.Tree.TreeNodeViewModel>();
        // Local factory for contexts that differ only in extensions, customizations and metadata;
        // object, node path, cache and settings are the same for all.
        ProjectionContextViewModel Context(IEnumerable<QualifiedObjectReference> extensions, IEnumerable<QualifiedObjectReference> customizations, FSharpList<ExtensionObjectMetadata> metadata) =>
            new ProjectionContextViewModel(this, ViewModel, objectRef, ListModule.OfSeq(extensions), ListModule.OfSeq(customizations),
                NodePath.NewObjectStep(new Vallavan.Semantics.SemanticAnalysis.Step<AlObject>(no, NodePath.NewTop(new Vallavan.Semantics.SemanticAnalysis.ObjectMetadataStep(objectRef.Module, 0)))),
                metadata, extended, extended, projectionCache, ViewModel.ObjectViewSettings, new FSharpRef<int>(0));
        // The base context, without extensions. It is also the one that builds the extensions'
        // snapshot indexes below.
        var context = Context([], [], FSharpList<ExtensionObjectMetadata>.Empty);
        var symbol = SymbolIndex.TryExactlyOneObjectSymbol(objectRef);
        if (extended && symbol.IsSome)
        {
            // The extended view: the object's extensions and customizations, and each extension's
            // object with its snapshot, in module order.
            var extensions = SymbolIndex.FindObjectExtensions(symbol.Value).Select(SymbolIndex.QualifiedObjectReference).ToList();
            // Customizations are passed to the context, but no object is loaded for them.
            var customizations = SymbolIndex.FindObjectCustomizations(symbol.Value).Select(SymbolIndex.QualifiedObjectReference).ToList();
            var metadata = new List<ExtensionObjectMetadata>();
            // The extensions are loaded one after another, in the order the symbol index gives;
            // they are sorted only afterwards.
            foreach (var extensionRef in extensions)
            {
                var extension = await FSharpAsync.StartAsTask(
                    SymbolIndex.Workspace.FindOrParseObjectAsync(extensionRef, SymbolIndex.ObjectLookupAction(extensionRef)), null, null);
                metadata.Add(new ExtensionObjectMetadata(extension.Item, context.CreateSnapshotIndex(extensionRef.Module, extension.Item)));
            }
            // The context is rebuilt with the metadata sorted by the symbol index's module order.
            context = Context(extensions, customizations,
                ListModule.SortBy(new IxdaRio.ViewModel.Internal.Container.SortExtensionObjectMetadata(SymbolIndex), ListModule.OfSeq(metadata)));
        }
        // The view object is built from whichever context applies, replacing what the view showed.
        ViewModel.CurrentObject = ViewModelProjection.ViewObject(context, no);
        Changed(nameof(CurrentObjectReference));
        // Conflicts are only logged at debug level here; ShowLinkRegistrationErrors lists them on
        // demand.
        if (linkErrors.Count > 0)
            logger.Debug("{Count} link registration conflicts in {Object}", linkErrors.Count, objectRef);
    }

    /// The projection registers every node that a link can point at; a link registered twice keeps
    /// its first node and is recorded as an error.
    public void RegisterLink(Link link, ITreeNode node)
    {
        // TryAdd leaves the first node in place, so a duplicate registration changes no navigation
        // target.
        if (!links.TryAdd(link, node))
            linkErrors.Add($"{link.Group} link registered twice: {link}");
    }

    /// A local link is made global with the object shown now; a link that already names an object
    /// stays as it is, and without a shown object nothing can be globalized.
    public FSharpOption<Link> TryGlobalize(FSharpOption<Link> link)
    {
        // Three cases: no link gives null, a link naming an object is returned unchanged, and a
        // local link gets the shown object, or null when nothing is shown.
        if (link == null) return null;
        if (link.Value.Object != null) return link;
        return currentObjectReference == null ? null : FSharpOption<Link>.Some(link.Value.WithObject(currentObjectReference.Value));
    }

    public void RegisterCodeLineMark(QualifiedObjectReference objectRef, int line, bool mark)
    {
        // Marking adds the pair and unmarking removes it; removing a pair that is not marked does
        // nothing.
        if (mark) codeLineMarks.Add((objectRef, line));
        else codeLineMarks.Remove((objectRef, line));
    }

    public bool IsCodeLineMarkRegistered(QualifiedObjectReference objectRef, int line) => codeLineMarks.Contains((objectRef, line));

    public void ClearCodeLineMarkRegistrations(FSharpOption<QualifiedObjectReference> objectRef)
    {
        // A None option clears the marks of every object; otherwise only the given object's marks
        // are removed.
        if (objectRef == null) codeLineMarks.Clear();
        else codeLineMarks.RemoveWhere(m => m.Item1.Equals(objectRef.Value));
    }

    public bool HasLinkRegistrationErrors => linkErrors.Count > 0;

    public void ShowLinkRegistrationErrors() =>
        DialogService.Toast("Link registration", string.Join(Environment.NewLine, linkErrors), MessageBoxImage.Warning);

    public void GotoLineInVSCode(string filePath, int lineNo)
    {
        try
        {
            var codeCmdPath = PrismSettings.Instance.CodeCmdPath;
            // With no configured path, "code" is started through the shell, which finds it on the
            // PATH. The argument has the form --goto "file:line". A failure to start only shows a
            // toast.
            Process.Start(new ProcessStartInfo(string.IsNullOrEmpty(codeCmdPath) ? "code" : codeCmdPath, $"--goto \"{filePath}:{lineNo}\"") { UseShellExecute = true });
        }
        catch (Exception e)
        {
            DialogService.ExceptionToast("Cannot start Visual Studio Code", e);
        }
    }

    public void GoToPositionInSourceView(int position) => GoToRangeInSourceView(position, 0);

    /// Shows the source view and selects the range in its text box.
    public void GoToRangeInSourceView(int position, int length)
    {
        ViewModel.SetViewChoice(PrismViewChoice.Source);
        // The text box is looked up by name in the window. Nothing is selected when it is missing
        // or the position lies beyond its text.
        if (Window.FindName("SourceTextBox") is System.Windows.Controls.TextBox box && position <= box.Text.Length)
        {
            box.Focus();
            // The length is clamped to the text: position 10 with length 5 in a 12-character text
            // selects 2 characters.
            box.Select(position, Math.Min(length, box.Text.Length - position));
        }
    }

    /// The source file of the object, read through the workspace's file provider.
    public SourceFileInfo ObjectSource(QualifiableObjectReference objectRef)
    {
        // First throws when the reference matches no object, and the map indexer throws when the
        // object has no compilation unit.
        var qualified = SymbolIndex.FindQualified(objectRef).First();
        var unit = Workspace.ObjectCompilationUnitMap[qualified];
        // The file is read synchronously; the position is 0 and no symbol is given.
        return new SourceFileInfo(unit.Filestamp, Vallavan.Workspace.Source.NewText(File.ReadAllText(unit.Filestamp.Path.Name)), 0,
            FSharpValueOption<SymbolRef>.ValueNone, unit.ModuleId);
    }

    public void SelectModule(Guid moduleId) => ViewModel.SelectModule(moduleId);

    public UIElement GetTypeDefinitionUI(NodePath nodePath, TypeDefinition typeDefinition) =>
        new System.Windows.Controls.TextBlock { Text = typeDefinition.ToString() };

    public IEnumerable<UIElement> GetExpressionUI(NodePath nodePath, Vallavan.Syntax.Expression expression, Position position) =>
        new UIElement[] { new System.Windows.Controls.TextBlock { Text = expression.ToString() } };

    public object GetVisualNodePath(NodePath nodePath) => nodePath.ToString();

    public object GetToolTip(DeclarationReference primary, FSharpOption<DeclarationReference> secondary) =>
        secondary == null ? primary.ToString() : $"{primary}{Environment.NewLine}{secondary.Value}";

    /// Runs the usage search and shows its results in their own window.
    public void UsagesWindow(Vallavan.Semantics.DeclarationReferenceSearchOptions options) =>
        ShowResultsWindow("Usages", new IxdaRio.Views.UserControls.UsageResultsDataView(), new UsageSearchResultsViewModel(this, options));

    public void FlowsWindow(Vallavan.Semantics.FlowSearchOptions options) => ShowFlowsWindow(options, null);

    public void ShortestPathWindow(long sourceId, long targetId, Vallavan.Semantics.FlowSearchOptions options) =>
        ShowFlowsWindow(options, FSharpOption<Tuple<long, long>>.Some(Tuple.Create(sourceId, targetId)));

    /// The flows from or to a declaration, or the shortest path between two graph nodes.
    private void ShowFlowsWindow(Vallavan.Semantics.FlowSearchOptions options, FSharpOption<Tuple<long, long>> shortestPath)
    {
        // Only the title tells a flow search from a shortest-path search; both use the same view
        // model type.
        var window = new IxdaRio.Views.Windows.FlowsWindow { Owner = Window, Title = shortestPath == null ? "Flows" : "Shortest path" };
        window.DataContext = new FlowSearchResultsViewModel(this, options, shortestPath);
        window.Show();
    }

    /// A plain window around a results view whose data context is the view model.
    private void ShowResultsWindow(string title, System.Windows.Controls.UserControl view, object viewModel) =>
        new Window { Owner = Window, Title = title, Width = 1000, Height = 700, Content = view, DataContext = viewModel }.Show();

    /// <summary>
    /// Created at the first use of SearchPalette and then kept for the life of the workspace.
    /// </summary>
    private WorkspaceSearchPalette searchPalette;

    /// The workspace's search palette; its index is built once, at the first search.
    internal WorkspaceSearchPalette SearchPalette => searchPalette ??= new WorkspaceSearchPalette(this);

    /// Opens the search palette over the workspace window; pinning it moves it to the window's Search page.
    public void SearchPaletteDialog()
    {
        var palette = SearchPalette;
        var window = windowService.GetWindow(WindowKind.SearchPaletteWindow);
        window.Owner = Window;
        // The palette's view model gets a callback. When it is called with a state, the workspace
        // window, if it is a WorkspaceWindow, shows a second view model made from the same palette
        // with no callback and that state.
        window.DataContext = palette.ViewModel(state => (Window as IxdaRio.Views.Windows.WorkspaceWindow)?.ShowSearchPalette(palette.ViewModel(null, state)));
        window.Show();
    }

    /// Lists the system functions the object calls; the chosen ones open in a usages window.
    public void SystemFunctionSearchWindow(QualifiedObjectReference targetObjectRef)
    {
        // A reference unknown to the view model gives only a warning toast.
        var target = ViewModel.FindObjectReference(targetObjectRef);
        if (target == null)
        {
            DialogService.Toast("System function search", $"{targetObjectRef.FormatQuoted} is not an object of this workspace.", MessageBoxImage.Warning);
            return;
        }
        new IxdaRio.Views.Windows.FindSystemFunctionUsagesWindow
        {
            Owner = Window,
            Title = $"System functions of {targetObjectRef.FormatQuoted}",
            DataContext = new SystemFunctionSearchViewModel(target.Value, this),
        }.Show();
    }

    /// Shows which fields TransferFields copies from the source table to the target table: the
    /// fields of equal number (from the tables' own field sections).
    public void OpenTransferFieldsDialog(QualifiedObjectReference sourceTableRef, QualifiedObjectReference targetTableRef)
    {
        var source = TableFields(sourceTableRef);
        var target = TableFields(targetTableRef);
        // Describes a field as "Name: Type", or as empty text when the table has no field of that
        // number.
        string describe(Dictionary<int, (Vallavan.Syntax.Identifier Name, TypeDefinition Type)> fields, int number) =>
            fields.TryGetValue(number, out var f) ? $"{f.Name.Name}: {f.Type}" : "";
        // Builds one row per field number in either table, in ascending order. For example, source
        // numbers {1, 2} and target numbers {2, 3} give rows 1 No, 2 Yes, 3 No.
        var rows = source.Keys.Union(target.Keys).OrderBy(n => n).Select(n => new TransferFieldRow(n, describe(source, n), describe(target, n),
            source.ContainsKey(n) && target.ContainsKey(n) ? "Yes" : "No")).ToList();
        var window = windowService.GetWindow(WindowKind.TransferFieldsWindow);
        window.Owner = Window;
        window.Title = $"Transfer fields from {sourceTableRef.FormatQuoted} to {targetTableRef.FormatQuoted}";
        window.DataContext = new TransferFieldRows(rows);
        window.Show();
    }

    public sealed record TransferFieldRow(int Number, string Source, string Target, string Transferred);

    public sealed record TransferFieldRows(IReadOnlyList<TransferFieldRow> Rows);

    /// The fields of a table object's fields section by number (empty for an object that is no table).
    private Dictionary<int, (Vallavan.Syntax.Identifier Name, TypeDefinition Type)> TableFields(QualifiedObjectReference tableRef)
    {
        var fields = new Dictionary<int, (Vallavan.Syntax.Identifier, TypeDefinition)>();
        // The object is found or parsed synchronously, blocking the calling thread.
        var item = FSharpAsync.RunSynchronously(SymbolIndex.Workspace.FindOrParseObjectAsync(tableRef, SymbolIndex.ObjectLookupAction(tableRef)), null, null);
        // Walks the tree of field sequences depth first; when a number appears twice, the later
        // field replaces the earlier one.
        void collect(Field field)
        {
            switch (field)
            {
                case Field.FieldSequence sequence:
                    collect(sequence.Item.Item1);
                    collect(sequence.Item.Item2);
                    break;
                case Field._Field f:
                    // Item1 of the field's tuple is used as the number, Item3 as the name and
                    // Item4 as the type.
                    fields[f.Item.Item1.Item1] = (f.Item.Item1.Item3, f.Item.Item1.Item4);
                    break;
            }
        }
        // Any object that is not a table gives an empty dictionary.
        if (item.Item is AlObject.Table table)
            collect(table.Item3.Item2.Item.Item1);
        return fields;
    }

    /// Asks for a source position of the shown object and goes there in the source view.
    public void GoToPositionDialog()
    {
        var window = windowService.GetWindow(WindowKind.GoToPositionWindow);
        window.Owner = Window;
        // The dialog starts at the current caret position of the source text box, or 0 without
        // one.
        var start = Window.FindName("SourceTextBox") is System.Windows.Controls.TextBox box ? box.SelectionStart : 0;
        window.DataContext = new IxdaRio.Mvvm.ViewModels.Windows.GoToPositionViewModel(start, position =>
        {
            // Positions from 0 to Source.Length inclusive are accepted. Without source text every
            // position is rejected and the dialog is told so by false.
            if (Source == null || position < 0 || position > Source.Length) return false;
            GoToPositionInSourceView(position);
            return true;
        }, EscapeCloses.Instance);
        // Shown modally, so this call returns only when the dialog closes.
        window.ShowDialog();
    }

    /// Escape closes the workspace's dialogs.
    internal sealed class EscapeCloses : IxdaRio.Mvvm.ViewModels.Windows.IEscapeClosesWindow
    {
        /// <summary>
        /// One shared instance for every dialog of the workspace.
        /// </summary>
        internal static readonly EscapeCloses Instance = new();

        public bool EscapeClosesWindow(IxdaRio.Mvvm.ViewModels.Windows.WindowViewModel viewModel) => true;
    }

    public void FreeTextSearchDialog(SearchScopeEnum scope) =>
        ShowResultsWindow("Free text search", new IxdaRio.Views.UserControls.FreeTextResultsDataView(), new IxdaRio.ViewModel.FreeTextSearch.FreeTextSearchViewModel(this, scope));

    /// <summary>
    /// Field searches include no procedures of any kind; event publisher searches include only
    /// publishers.
    /// </summary>
    public void SearchFieldsDialog() => DeclarationSearchDialog("Search fields", DeclarationSearchKind.Field, false, false, false);

    public void SearchProceduresDialog() => DeclarationSearchDialog("Search procedures", DeclarationSearchKind.Procedure, true, true, true);

    public void SearchPublishersDialog() => DeclarationSearchDialog("Search event publishers", DeclarationSearchKind.Publisher, true, false, false);

    /// Opens a declaration search window of the kind over the whole workspace; the search runs when
    /// the text is submitted.
    private void DeclarationSearchDialog(string title, DeclarationSearchKind kind, bool publishers, bool subscribers, bool normalProcedures)
    {
        // The same collection feeds the view model and its default collection view.
        var results = new System.Collections.ObjectModel.ObservableCollection<DeclarationLinkViewModel2>();
        new IxdaRio.Views.Windows.DeclarationSearchWindow
        {
            Owner = Window,
            Title = title,
            DataContext = new DeclarationSearchViewModel
            {
                windowTitle = title,
                searchKind = kind,
                context = this,
                results = results,
                resultsView = System.Windows.Data.CollectionViewSource.GetDefaultView(results),
                searchText = "",
                searchScope = SearchScopeEnum.AllObjects,
                includePublishers = publishers,
                includeSubscribers = subscribers,
                includeNormalProcedures = normalProcedures,
            },
        }.Show();
    }

    /// Lists the compilation units whose parse or conversion failed, filterable by name.
    public void WorkspaceDiagnosticsDialog()
    {
        // Only units that carry an exception are listed, and the count is fixed when the window
        // opens.
        var units = ViewModel.compilationUnits.Where(u => u.HasException).ToList();
        var view = new System.Windows.Data.ListCollectionView(units);
        var model = new WorkspaceDiagnosticsWindowViewModel { errorCount = units.Count, diagnosticCompilationUnitsView = view };
        // The filter reads model.filter each time the view filters, so a filter set later applies
        // at the next refresh. A null filter shows every unit.
        view.Filter = o => model.filter == null || model.filter((CompilationUnitViewModel)o);
        new IxdaRio.Windows.FilteredListWindow(model.WindowTitle, nameof(model.FilterExpression), nameof(model.DiagnosticCompilationUnitsView),
            nameof(model.SelectedNode), (nameof(CompilationUnitViewModel.Name), "Unit"), (nameof(CompilationUnitViewModel.DiagnosticError), "Error"))
        {
            Owner = Window,
            DataContext = model,
        }.Show();
    }

    /// Lists the objects the code graph could not translate (syntax or name resolution errors).
    public void WorkspaceGraphDiagnosticsDialog()
    {
        // Without a running graph service there is no index to read, so only an information toast
        // is shown.
        if (graphService == null)
        {
            DialogService.Toast("Code graph diagnostics", "The code graph of this workspace is not running.", MessageBoxImage.Information);
            return;
        }
        var index = graphService.Value.Configuration.WorkspaceGraphIndex;
        // Maps each object key of the error map to a view model object reference; keys that the
        // view model cannot find are dropped.
        IEnumerable<WorkspaceGraphTranslationError> errors(System.Collections.Frozen.FrozenDictionary<int, Exception> map, WorkspaceGraphTranslationErrorKind kind) =>
            map.Select(p => (objectRef: ViewModel.FindObjectReference(SymbolIndex.QualifiedObjectReference(p.Key)), error: p.Value))
                .Where(e => e.objectRef != null)
                .Select(e => new WorkspaceGraphTranslationError(this, e.objectRef.Value, kind, e.error));
        // Syntax errors come first, then name resolution errors.
        var model = new WorkspaceGraphDiagnosticsWindowViewModel(this,
            errors(index.SyntaxTranslationErrors, WorkspaceGraphTranslationErrorKind.Syntax)
                .Concat(errors(index.NameResolutionTranslationErrors, WorkspaceGraphTranslationErrorKind.NameResolution)));
        new IxdaRio.Windows.FilteredListWindow(model.WindowTitle, null, nameof(model.ErrorsView), nameof(model.SelectedItem),
            (nameof(WorkspaceGraphTranslationError.DiagnosticText), "Error"))
        {
            Owner = Window,
            DataContext = model,
        }.Show();
    }

    public void WorkspaceExplorerDialog() => ExploreWorkspacePath();

    /// <summary>
    /// A directory source gives its own path, file and package sources give their folder, and a
    /// service source gives its name. Any other kind gives null.
    /// </summary>
    private string WorkspacePath => WorkspaceSource switch
    {
        WorkspaceSourceRef.Directory d => d.Item.Name,
        WorkspaceSourceRef.WorkspaceFile f => Path.GetDirectoryName(f.Item1.Name),
        WorkspaceSourceRef.SinglePackage p => Path.GetDirectoryName(p.Item.Name),
        WorkspaceSourceRef.Service v => v.Item1.Name,
        WorkspaceSourceRef.SingleCompilationUnit c => Path.GetDirectoryName(c.modulePath.Name),
        _ => null,
    };

    public void ExploreWorkspacePath()
    {
        // Nothing happens when there is no path or the folder does not exist.
        if (WorkspacePath is { } path && Directory.Exists(path))
            DialogService.BrowseTo(new Uri(path));
    }

    public void ModuleDependencyGraph(FSharpOption<Guid> moduleId)
    {
        // A None module leaves the module selection as it is.
        if (moduleId != null) SelectModule(moduleId.Value);
        ViewModel.SolutionViewChoice = SolutionViewChoice.CodeGraph;
        IsSolutionViewVisible = true;
    }

    /// Selects the Solution page of the workspace window, which shows the workspace's details.
    public void WorkspaceDetails()
    {
        // The page is selected only if it exists; the window is activated either way.
        if (ViewModel.Pages.TryFindPageByKind(PrismPageKind.Solution, out var page))
            page.IsSelected = true;
        Activate();
    }

    /// Shows the table's relations graph in its own window.
    public void ExploreTableRelations(QualifiedObjectReference tableRef)
    {
        var window = new IxdaRio.Views.Windows.ExploreTableRelationsWindow { Owner = Window, Title = $"Table relations of {tableRef.FormatQuoted}" };
        // The callback given to the view model brings this window to the front.
        window.DataContext = new ExploreTableRelationsViewModel(this, tableRef, window.GraphCtrl.GraphViewer, FuncConvert.FromAction(() => { window.Activate(); }));
        window.Show();
    }

    /// Shows the outline of the shown object in its own window.
    public void ExploreOutline()
    {
        // Both the shown view object and its reference are needed; otherwise nothing opens.
        if (ViewModel.CurrentObject is not { } current || currentObjectReference == null) return;
        var title = $"Outline of {currentObjectReference.Value.FormatQuoted}";
        new IxdaRio.Views.Windows.ExploreOutlineWindow
        {
            Owner = Window,
            Title = title,
            DataContext = current.CreateExploreOutlineViewModel(title, ViewModel.ObjectViewSettings),
        }.Show();
    }

    public void CodeFragmentWindow(ITreeNode[] nodes, ITreeNode selected, string title)
    {
        var window = new IxdaRio.Views.Windows.CodeFragmentWindow { Owner = Window, Title = title };
        window.CodeLinesListView.ItemsSource = nodes;
        window.CodeLinesListView.SelectedItem = selected;
        window.Show();
    }

    public void OpenDependencyWindow() => ModuleDependencyGraph(null);

    /// Asks for the report file and runs the report as a monitored operation of this workspace.
    private void SaveReport(string caption, string extension, string filter,
        Func<ReportOutput, FSharpOption<OperationViewModel>, FSharpAsync<Unit>> report)
    {
        // A cancelled file dialog returns None, and then no report runs.
        var file = DialogService.SaveFileDialog(caption, extension, filter, FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
        if (file == null) return;
        var name = file.Value.FullName;
        // The output kind follows the chosen extension, compared case-insensitively. Any extension
        // other than .csv or .xml, for example ".TXT" or none, gives text output.
        var output = Path.GetExtension(name).ToLowerInvariant() switch
        {
            ".csv" => ReportOutput.NewCsv(name),
            ".xml" => ReportOutput.NewXml(name),
            _ => ReportOutput.NewTxt(name),
        };
        // The report runs as a monitored operation and receives that operation, wrapped in Some.
        Operations.StartAndMonitor(FuncConvert.FromFunc<OperationViewModel, FSharpAsync<Unit>>(
            op => report(output, FSharpOption<OperationViewModel>.Some(op))), null, null, null);
    }


    /// <summary>
    /// File dialog filter of description and pattern pairs for CSV and XML.
    /// </summary>
    private const string ReportFilter = "CSV files (*.csv)|*.csv|XML files (*.xml)|*.xml";

    public void SaveObjectDependenciesDialog() =>
        SaveReport("Save object dependencies", ".csv", ReportFilter, (o, op) => Developer.Reports.SaveObjectDependenciesAsync(this, o, op));

    /// <summary>
    /// Same dialog as SaveObjectDependenciesDialog.
    /// </summary>
    public void SaveDependenciesDialog() => SaveObjectDependenciesDialog();

    /// Writes the workspace's own (AL source) objects that no other object depends on (one line
    /// each: module, object type, object), by the dependents the symbol index's object graph records.
    public void SaveUnreferencedObjectsDialog() =>
        SaveReport("Save unreferenced objects", ".csv", ReportFilter, (o, op) => Developer.Reports.SaveUnreferencedObjectsAsync(this, o, op));

    /// Runs the on-premises usages report over the code graph (started first when it is not running).
    public void SaveOnPremProcedureUsagesDialog() =>
        SaveReport("Save on-premises procedure usages", ".csv", "CSV files (*.csv)|*.csv", (o, op) => Developer.Reports.SaveOnPremUsagesAsync(this, o, op));

    public void SaveModuleScopesDialog() =>
        SaveReport("Save module scopes", ".xml", "XML files (*.xml)|*.xml", (o, op) => Developer.Reports.SaveModuleScopesAsync(this, o, op));

    /// <summary>
    /// A null filter passes every reference to the report.
    /// </summary>
    public void SaveNameResolutionDialog() =>
        SaveReport("Save name resolution", ".csv", ReportFilter, (o, op) => Developer.Reports.SaveNameResolutionAsync(this, null, o, SuspendResumeTokenSource.ResumedToken, op));

    /// Only references that did not resolve to any declaration.
    public void SaveUnresolvedNamesDialog() =>
        SaveReport("Save unresolved names", ".csv", ReportFilter, (o, op) => Developer.Reports.SaveNameResolutionAsync(this,
            FSharpOption<FSharpFunc<DeclarationReference, bool>>.Some(FuncConvert.FromFunc<DeclarationReference, bool>(d => !d.IsResolvable)), o, SuspendResumeTokenSource.ResumedToken, op));

    public void SaveUsagesDialog() =>
        SaveReport("Save declaration usages", ".csv", ReportFilter, (o, op) => Developer.Reports.SaveDeclarationUsagesAsync(this, o, SuspendResumeTokenSource.ResumedToken, op));

    /// Writes the syntax tree of the shown object as text.
    public void SaveObjectAstDialog()
    {
        // Without a shown object nothing is asked or written.
        if (currentObjectReference == null) return;
        var file = DialogService.SaveFileDialog("Save object syntax tree", ".txt", "Text files (*.txt)|*.txt", FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
        if (file == null) return;
        var objectRef = currentObjectReference.Value;
        // The object is parsed again synchronously, and its syntax tree's ToString text is written
        // to the file.
        var item = FSharpAsync.RunSynchronously(SymbolIndex.Workspace.FindOrParseObjectAsync(objectRef, SymbolIndex.ObjectLookupAction(objectRef)), null, null);
        File.WriteAllText(file.Value.FullName, item.Item.ToString());
    }

    /// Writes every object of the symbol index with its module, one line each.
    public void DumpSymbolIndex()
    {
        var file = DialogService.SaveFileDialog("Dump symbol index", ".txt", "Text files (*.txt)|*.txt", FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
        if (file == null) return;
        // One tab-separated line per object, sorted ordinally for a stable order.
        File.WriteAllLines(file.Value.FullName, Workspace.ObjectCompilationUnitMap.Keys
            .Select(r => $"{r.Module}\t{r.FormatQuoted}").OrderBy(l => l, StringComparer.Ordinal));
    }

    /// Navigates to every object of the workspace in turn and times it; failures are collected.
    public FSharpAsync<UIAutomationReport> GenerateUIAutomationReportAsync(bool internalNavigation, bool includeSystemInfo) =>
        Cold(() => FSharpAsync.AwaitTask(GenerateUIAutomationReport(internalNavigation)));

    private async Task<UIAutomationReport> GenerateUIAutomationReport(bool internalNavigation)
    {
        var start = DateTimeOffset.Now;
        var clock = Stopwatch.StartNew();
        var errors = MultiMap<string, Exception>.New();
        // The keys are copied before the loop, which opens objects one after another.
        var objects = Workspace.ObjectCompilationUnitMap.Keys.ToList();
        foreach (var objectRef in objects)
        {
            try
            {
                // Each object replaces the shown one, so the last object opened stays shown after
                // the run. A failure is recorded under the object's quoted name, and the run goes
                // on.
                await OpenObject(objectRef);
            }
            catch (Exception e)
            {
                errors.Add(objectRef.FormatQuoted, e);
            }
        }
        clock.Stop();
        // The average time per object is the elapsed time divided by the count, or zero when there
        // are no objects.
        return new UIAutomationReport(WorkspaceSource, null, null, Environment.Is64BitProcess, null, start, DateTimeOffset.Now,
            clock.Elapsed, objects.Count == 0 ? TimeSpan.Zero : clock.Elapsed / objects.Count, (uint)objects.Count, ObjectFilter.Filter.ToString(),
            internalNavigation, startup.Progress, application.PerformanceMetrics?.Value, PerformanceMetrics?.Value,
            (IReadOnlyMultiMap<string, Exception>)errors, System.Collections.Immutable.ImmutableArray<ProcessDataLine>.Empty,
            System.Collections.Immutable.ImmutableArray<string>.Empty);
    }

    /// <summary>
    /// The continuation runs on the current synchronization context, so the toast shows on the UI
    /// thread. It shows the exception message when the run failed.
    /// </summary>
    public void UIAutomation(bool internalNavigation) =>
        Operations.StartAndMonitor(FuncConvert.FromFunc<OperationViewModel, FSharpAsync<Unit>>(
            _ => FSharpAsync.AwaitTask(GenerateUIAutomationReport(internalNavigation).ContinueWith(t =>
                DialogService.Toast("UI automation", t.IsFaulted ? t.Exception.Message : t.Result.ToString(), MessageBoxImage.Information),
                TaskScheduler.FromCurrentSynchronizationContext()))), null, null, null);

    public FSharpAsync<Unit> ExportUIAutomationReportAsync(Uri outputFile, bool internalNavigation) =>
        Cold(() => FSharpAsync.AwaitTask(ExportUIAutomationReport(outputFile, internalNavigation)));

    private async Task ExportUIAutomationReport(Uri outputFile, bool internalNavigation)
    {
        var report = await GenerateUIAutomationReport(internalNavigation);
        // File.Create replaces an existing file at the output path.
        await using var stream = File.Create(outputFile.LocalPath);
        await FSharpAsync.StartAsTask(report.WriteJsonAsync(stream, true, logger), null, null);
    }

    /// Writes the declaration usages report of the workspace to the output file; the named object
    /// must be one of the workspace's objects.
    public FSharpAsync<Unit> ExportFindUsagesReportAsync(Uri outputFile, Guid moduleId, ObjectType objectType, string objectName)
    {
        // Checks module, object type and name (case-insensitive) against the workspace's objects.
        // This method is not wrapped in Cold, so the ArgumentException is thrown when the async is
        // built, not when it runs.
        if (!Workspace.ObjectCompilationUnitMap.Keys.Any(r => r.Module == moduleId && r.Object.Type.Equals(objectType)
                && string.Equals(r.Object.Reference.ObjectName(), objectName, StringComparison.OrdinalIgnoreCase)))
            throw new ArgumentException($"{objectType} \"{objectName}\" is not an object of module {moduleId}");
        // The report is written as CSV, whatever the output file's extension.
        return Developer.Reports.SaveDeclarationUsagesAsync(this, ReportOutput.NewCsv(outputFile.LocalPath), SuspendResumeTokenSource.ResumedToken, null);
    }

    public void Dispose()
    {
        // Repeated calls do nothing after the first.
        if (isDisposed) return;
        isDisposed = true;
        // Cancellation comes first, so running work sees it before the objects it uses are
        // disposed.
        CancellationTokenRef.Value.Cancel();
        ((IDisposable)ViewModel.WorkspaceCodeGraph)?.Dispose();
        ((IDisposable)ViewModel).Dispose();
        ViewModel.DisposeMcpHostService();
        ((IDisposable)Operations).Dispose();
        LanguageTranslationIndex.Dispose();
        // The startup agent owns the workspace, its agents and the symbol index.
        startup.Dispose();
        // The change lets listeners react to the disposed workspace.
        Changed(nameof(IsDisposed));
    }
}
