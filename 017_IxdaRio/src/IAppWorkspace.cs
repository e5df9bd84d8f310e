/*
 * Declares the contracts between the application and one open workspace: IAppWorkspace for the
 * workspace itself, IDialogService for the dialogs and toasts it shows, and INavigator for its
 * back and forward history of links. A workspace points back to its IApp through Application and
 * reaches its dialogs and navigator through DialogService and Navigator. It is disposable, and
 * IsDisposed tells whether that has happened. Many actions come in pairs, a void form and an
 * FSharpAsync form, and an async form does no work until the caller runs it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Microsoft.FSharp.Core;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Control;

namespace IxdaRio
{
    /// <summary>
    /// AllowNullLiteral lets F# code pass null where an IAppWorkspace is expected.
    /// </summary>
    [global::Microsoft.FSharp.Core.AllowNullLiteralAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public interface IAppWorkspace : INotifyPropertyChanged, IDisposable
    {
        global::IxdaRio.IApp Application { get; }
        bool IsMemoryCached { get; }
        bool IsCurrentModuleSymbolSource { get; }
        global::System.Windows.Window Window { get; }
        global::IxdaRio.IDialogService DialogService { get; }
        /// <summary>
        /// A shared pool from Microsoft.Extensions.ObjectPool: take a builder with Get, hand it
        /// back with Return when done, and keep no reference to it afterwards.
        /// </summary>
        global::Microsoft.Extensions.ObjectPool.ObjectPool<global::Vallavan.Syntax.Xliff.TranslationIdBuilder> TranslationIdBuilderPool { get; }
        bool IsDisposed { get; }
        /// <summary>
        /// An F# event carrying Unit, so subscribers get only the notice and no data.
        /// </summary>
        event FSharpHandler<Unit> CheckRepositoryUpdate;
        global::Microsoft.FSharp.Core.FSharpOption<global::IxdaRio.StartupPerformanceMetric> PerformanceMetrics { get; set; }
        void Initialize();
        void NavigateTo(global::Vallavan.FileSystem.FilePath p0, int p1);
        void Activate();
        global::System.Threading.Tasks.Task Show();
        void Reopen();
        void Close();
        void ForceClose();
        void UpdateLicenseStatus();
        global::Vallavan.Basis.LanguageTag TranslationSourceLanguage { get; }
        /// <summary>
        /// A value option that holds ValueNone when there is no target language; as a struct it is
        /// never null itself.
        /// </summary>
        global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Basis.LanguageTag> TranslationTargetLanguage { get; }
        global::Vallavan.Index.Xliff.WorkspaceLanguageTranslationIndexAgent LanguageTranslationIndex { get; }
        /// <summary>
        /// Option that is None when there is no graph service.
        /// </summary>
        global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Graph.ICodeGraphService> GraphService { get; }
        void OnGraphServiceChanged();
        global::IxdaRio.ViewModel.OperationsViewModel Operations { get; }
        global::IxdaRio.INavigator Navigator { get; }
        global::IxdaRio.ViewModel.PrismViewChoice ViewChoice { get; set; }
        global::IxdaRio.ViewModel.SolutionViewChoice SolutionViewChoice { get; set; }
        bool IsSolutionViewVisible { get; set; }
        void Dereference(global::IxdaRio.NavigationOptions p0);
        /// <summary>
        /// Async twin of Dereference; nothing happens until the returned async is run.
        /// </summary>
        FSharpAsync<Unit> DereferenceAsync(global::IxdaRio.NavigationOptions p0);
        
        /// <summary>
        /// CompilationArgumentCounts {1, 1} marks this as an F# curried member with two argument
        /// groups of one argument each, so F# callers write RegisterLink link node; from C# it is
        /// an ordinary two-argument method.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 1 })]
        void RegisterLink(global::Vallavan.Semantics.SemanticAnalysis.Link p0, global::Vallavan.Controls.ITreeNode p1);
        /// <summary>
        /// Takes an option and returns an option, so callers must handle None in the result.
        /// </summary>
        global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Semantics.SemanticAnalysis.Link> TryGlobalize(global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Semantics.SemanticAnalysis.Link> p0);
        
        /// <summary>
        /// Registrations are keyed by the object reference and an int. IsCodeLineMarkRegistered
        /// checks the same pair, and ClearCodeLineMarkRegistrations takes an optional reference.
        /// </summary>
        void RegisterCodeLineMark(global::Vallavan.Workspace.QualifiedObjectReference p0, int p1, bool p2);
        bool IsCodeLineMarkRegistered(global::Vallavan.Workspace.QualifiedObjectReference p0, int p1);
        void ClearCodeLineMarkRegistrations(global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.QualifiedObjectReference> p0);
        bool HasLinkRegistrationErrors { get; }
        void ShowLinkRegistrationErrors();
        void GotoLineInVSCode(string filePath, int lineNo);
        void GoToPositionInSourceView(int position);
        void GoToRangeInSourceView(int position, int length);
        string Source { get; set; }
        global::Vallavan.Workspace.SourceFileInfo ObjectSource(global::Vallavan.Workspace.QualifiableObjectReference p0);
        global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.QualifiedObjectReference> CurrentObjectReference { get; }
        void SelectModule(global::System.Guid p0);
        global::Vallavan.Index.WorkspaceSymbolIndex SymbolIndex { get; }
        global::Vallavan.Workspace.IWorkspaceAgent Workspace { get; }
        global::Vallavan.Syntax.ObjectFilterEvaluator ObjectFilter { get; }
        /// <summary>
        /// These build WPF elements for nodes of the semantic analysis tree, addressed by NodePath;
        /// GetExpressionUI can return several elements for one expression.
        /// </summary>
        global::System.Windows.UIElement GetTypeDefinitionUI(global::Vallavan.Semantics.SemanticAnalysis.NodePath p0, global::Vallavan.Syntax.TypeDefinition p1);
        IEnumerable<global::System.Windows.UIElement> GetExpressionUI(global::Vallavan.Semantics.SemanticAnalysis.NodePath p0, global::Vallavan.Syntax.Expression p1, global::Vallavan.Syntax.Position p2);
        object GetVisualNodePath(global::Vallavan.Semantics.SemanticAnalysis.NodePath p0);
        /// <summary>
        /// Secondary is an F# optional argument; C# callers pass null for None.
        /// </summary>
        object GetToolTip(global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference primary, [global::Microsoft.FSharp.Core.OptionalArgumentAttribute] global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference> secondary);
        void UsagesWindow(global::Vallavan.Semantics.DeclarationReferenceSearchOptions p0);
        void FlowsWindow(global::Vallavan.Semantics.FlowSearchOptions p0);
        /// <summary>
        /// The shortest path is requested between two node ids given as longs, using the same
        /// options type as FlowsWindow.
        /// </summary>
        void ShortestPathWindow(long sourceId, long targetId, global::Vallavan.Semantics.FlowSearchOptions options);
        void SystemFunctionSearchWindow(global::Vallavan.Workspace.QualifiedObjectReference targetObjectRef);
        void OpenTransferFieldsDialog(global::Vallavan.Workspace.QualifiedObjectReference sourceTableRef, global::Vallavan.Workspace.QualifiedObjectReference targetTableRef);
        void GoToPositionDialog();
        void FreeTextSearchDialog(global::IxdaRio.ViewModel.SearchScopeEnum p0);
        void SearchFieldsDialog();
        void WorkspaceDiagnosticsDialog();
        void WorkspaceGraphDiagnosticsDialog();
        void WorkspaceExplorerDialog();
        void SearchProceduresDialog();
        void SearchPublishersDialog();
        void ExploreWorkspacePath();
        void ModuleDependencyGraph([global::Microsoft.FSharp.Core.OptionalArgumentAttribute] global::Microsoft.FSharp.Core.FSharpOption<global::System.Guid> moduleId);
        void WorkspaceDetails();
        void ExploreTableRelations(global::Vallavan.Workspace.QualifiedObjectReference tableRef);
        void ExploreOutline();
        void SaveObjectDependenciesDialog();
        void SaveUnreferencedObjectsDialog();
        void SaveOnPremProcedureUsagesDialog();
        void SaveModuleScopesDialog();
        void CodeFragmentWindow(global::Vallavan.Controls.ITreeNode[] p0, global::Vallavan.Controls.ITreeNode p1, string p2);
        void OpenDependencyWindow();
        void SaveDependenciesDialog();
        void SaveNameResolutionDialog();
        void SaveUnresolvedNamesDialog();
        void SaveObjectAstDialog();
        void SaveUsagesDialog();
        void DumpSymbolIndex();
        /// <summary>
        /// Returns the report itself, whereas ExportUIAutomationReportAsync writes one to
        /// outputFile.
        /// </summary>
        FSharpAsync<UIAutomationReport> GenerateUIAutomationReportAsync(bool internalNavigation, bool includeSystemInfo);
        void UIAutomation(bool internalNavigation);
        /// <summary>
        /// Unlike IApp's Task-based exports, these take no workspace URI or CancellationToken: they
        /// act on this workspace and get cancellation from the F# async they run in.
        /// </summary>
        FSharpAsync<Unit> ExportUIAutomationReportAsync(Uri outputFile, bool internalNavigation);
        FSharpAsync<Unit> ExportFindUsagesReportAsync(Uri outputFile, Guid moduleId, global::Vallavan.Syntax.ObjectType objectType, string objectName);
        global::Vallavan.Workspace.WorkspaceSourceRef WorkspaceSource { get; }
        /// <summary>
        /// Names the workspace's message channel; unique for each opened workspace.
        /// </summary>
        global::Vallavan.Workspace.WorkspaceId WorkspaceId { get; }
        /// <summary>Shows the code graph on the solution view, with the module selected when one is given.</summary>
        void ShowCodeGraphSolutionView(global::Microsoft.FSharp.Core.FSharpOption<Guid> moduleId);
        /// <summary>Reloads the shown object (after the graph service went away) and restores the view choices.</summary>
        FSharpAsync<Unit> ClearPrismViewAsync(global::IxdaRio.ViewModel.PrismViewChoice viewChoice, bool showCodeGraphPanel);
        /// <summary>
        /// Starting and stopping the graph service are both asyncs that do nothing until run.
        /// </summary>
        FSharpAsync<Unit> StartGraphServiceAsync();
        FSharpAsync<Unit> StopGraphServiceAsync();
        /// <summary>The token source of the workspace's running work; replaced when the work is cancelled, cancelled on dispose.</summary>
        global::Microsoft.FSharp.Core.FSharpRef<global::System.Threading.CancellationTokenSource> CancellationTokenRef { get; }
        /// <summary>Asks the code graph view to open the graph node; NodeOpenRequested tells the views.</summary>
        void RequestOpenNode(int nodeId);
        event FSharpHandler<int> NodeOpenRequested;
        /// <summary>The graph service when it was made with full flow detail, else null.</summary>
        global::Vallavan.Graph.ICodeGraphService GetFullFeaturedGraphService();
        /// <summary>Opens text documents (logs, outputs) of the workspace in an outside editor.</summary>
        global::IxdaRio.IWorkspaceDocumentView View { get; }

    }
    /// <summary>
    /// Dialogs, toasts, sounds and browsing. ForWindow returns another IDialogService tied to the
    /// given window.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public interface IDialogService
    {
        global::IxdaRio.IDialogService ForWindow(global::System.Windows.Window window);
        void Toast(string caption, string message, global::System.Windows.MessageBoxImage icon);
        /// <summary>
        /// Two Toast overloads: a plain string with a MessageBoxImage icon, or a ToastMessage with
        /// a ToastKind.
        /// </summary>
        void Toast(string caption, global::IxdaRio.ToastMessage message, global::IxdaRio.ViewModel.ToastKind kind);
        void RegisterEventHandlers(global::System.Windows.Window window, string resourcePath);
        void PlaySound(IxdaRio.PrismSound p0);
        void ExceptionToast(string message, global::System.Exception error);
        bool ConfirmDialog(string caption, string message);
        /// <summary>
        /// Pickers return F# options rather than plain strings or FileInfo; None is null at
        /// runtime, so callers must check for it.
        /// </summary>
        global::Microsoft.FSharp.Core.FSharpOption<string> OpenDirectoryDialog(string caption);
        global::Microsoft.FSharp.Core.FSharpOption<global::System.IO.FileInfo> OpenFileDialog(string caption, string defaultExtension, string filter);

        /// <summary>
        /// OverwritePrompt and checkExists are F# optional arguments; from C#, pass null for None.
        /// </summary>
        global::Microsoft.FSharp.Core.FSharpOption<global::System.IO.FileInfo> SaveFileDialog(string caption, string defaultExtension, string filter, [global::Microsoft.FSharp.Core.OptionalArgumentAttribute] global::Microsoft.FSharp.Core.FSharpOption<bool> overwritePrompt, [global::Microsoft.FSharp.Core.OptionalArgumentAttribute] global::Microsoft.FSharp.Core.FSharpOption<bool> checkExists);
        void BrowseTo(Uri p0);
    }
    /// <summary>
    /// Back and forward history of HistoryLink entries. It raises change notices for both its
    /// properties and its collection, so a bound list and bound buttons can follow it.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::Microsoft.FSharp.Core.AllowNullLiteralAttribute]
    public interface INavigator : INotifyPropertyChanged, INotifyCollectionChanged
    {
        int Count { get; }
        int Index { get; set; }
        /// <summary>
        /// Option; callers must allow for None.
        /// </summary>
        global::Microsoft.FSharp.Core.FSharpOption<global::IxdaRio.HistoryLink> Current { get; }
        global::Microsoft.FSharp.Collections.FSharpList<global::IxdaRio.HistoryLink> History { get; }
        bool CanGoBack { get; }
        bool CanGoForward { get; }
        bool CanGoCurrent { get; }
        void GoBack();
        void GoForward();
        void GoToCurrent(global::IxdaRio.ReloadPolicy p0);
        global::Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> GoToCurrentAsync(global::IxdaRio.ReloadPolicy p0);
        global::Vallavan.Semantics.SemanticAnalysis.Link AddHistoryLink(global::Vallavan.Semantics.SemanticAnalysis.Link p0);
        void GoTo(global::IxdaRio.NavigatorOptions p0);
        /// <summary>
        /// GoTo and GoToAsync take NavigatorOptions, while IAppWorkspace.Dereference takes
        /// NavigationOptions, a different type.
        /// </summary>
        global::Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> GoToAsync(global::IxdaRio.NavigatorOptions p0);
        void GoToId(Guid p0);
        void Clear();
        /// <summary>
        /// Both lookups return options, so callers must handle None.
        /// </summary>
        global::Microsoft.FSharp.Core.FSharpOption<global::IxdaRio.HistoryLink> GetByIndex(int p0);
        global::Microsoft.FSharp.Core.FSharpOption<global::IxdaRio.HistoryLink> GetById(Guid p0);
    }
}
