/*
 * Creation and a few queries of a workspace view model. The constructor takes its logger and
 * operations from the workspace context and builds the observable collections with their default
 * collection views. It also creates lookup maps keyed by object reference or file path, the view
 * settings and the page list, and attaches filters to the objects and module summary views. The
 * collections start empty; LoadWorkspace fills them later. The remaining members tell whether the
 * workspace is busy or is the source of a recent item, and refresh the shown object's lines when
 * their marks change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Data;
using IxdaRio.Mvvm.ViewModels.Pages;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel
{
    public sealed partial class AppWorkspaceViewModel
    {
        internal ObservablePageCollection pages;

        public AppWorkspaceViewModel(AppViewModel app, IAppWorkspace context)
        {
            this.app = app;
            this.context = context;
            logger = context.Application.Logger;
            @this = new FSharpRef<AppWorkspaceViewModel>(this);
            resources = new System.Reactive.Disposables.CompositeDisposable();
            operations = context.Operations;
            objectReferences = new ObservableCollection<ObjectReferenceViewModel>();
            objectReferencesView = CollectionViewSource.GetDefaultView(objectReferences);
            // The Objects page's filter box sets the expression; until then every object passes.
            objectReferencesFilter = new Vallavan.Syntax.ObjectFilterEvaluator(Vallavan.Syntax.ObjectFilter.NewAny);
            // Every item the objects view shows passes through a predicate object bound to this
            // view model.
            objectReferencesView.Filter = new Predicate<object>(new IxdaRio.Internal.Container.ObjectFilterPredicate { @this = this }.Invoke);
            // LoadWorkspace adds each loaded object here once and skips a reference already
            // present.
            objectReferenceMap = new Dictionary<QualifiedObjectReference, ObjectReferenceViewModel>();
            adHocObjectReferenceMap = new Dictionary<QualifiedObjectReference, ObjectReferenceViewModel>();
            navigator = new NavigatorViewModel(context);
            navigatorView = CollectionViewSource.GetDefaultView(navigator.History);
            // For each object, the numbers of its marked code lines; a set holds each line at most
            // once.
            markedCodeLines = new Dictionary<QualifiedObjectReference, HashSet<int>>();
            moduleDefinitions = new ObservableCollection<ModuleDefinitionViewModel>();
            compilationUnits = new ObservableCollection<CompilationUnitViewModel>();
            // Keyed by a compilation unit's file path; LoadWorkspace finds each object's unit here
            // by that path.
            compilationUnitByPath = new Dictionary<string, CompilationUnitViewModel>();
            moduleSummary = new ObservableCollection<WorkspaceModuleAgentViewModel>();
            moduleSummaryView = CollectionViewSource.GetDefaultView(moduleSummary);
            unresolvedModuleSummary = new ObservableCollection<UnresolvedModuleDependencyViewModel>();
            unresolvedModuleSummaryView = CollectionViewSource.GetDefaultView(unresolvedModuleSummary);
            // Runs only after both summary collection views have been made.
            new IxdaRio.Internal.Container.ModuleSummaryFiltersSetter { @this = this }.Invoke();
            // Empty until LoadWorkspace builds one agent view model per workspace module.
            moduleSummaryArray = Array.Empty<WorkspaceModuleAgentViewModel>();
            discoveries = new ObservableCollection<WorkspaceDiscoveryViewModel2>();
            discoveriesView = CollectionViewSource.GetDefaultView(discoveries);
            translationTargetLanguages = new ObservableCollection<SelectableTranslationLanguageViewModel>();
            objectViewSettings = ObjectViewSettingsViewModel.DefaultObjectSettings(context);
            dependencyViewSettings = new DependencyViewSettingsViewModel();
            // Both the current and the previous view choice start at the extended object view.
            prismViewChoice = PrismViewChoice.ExtendedObject;
            previousPrismViewChoice = PrismViewChoice.ExtendedObject;
            developer = new DeveloperToolsViewModel(context);
            pages = PrismPageNavigationItemProvider.Instance.Collection(this,
                PrismPageKind.Objects, PrismPageKind.Solution, PrismPageKind.Reports, PrismPageKind.InteropReferences,
                PrismPageKind.Usages, PrismPageKind.FindCodeLines, PrismPageKind.FindTextConstants,
                PrismPageKind.FindSystemFunctionUsages, PrismPageKind.SearchPalette, PrismPageKind.McpServer,
                PrismPageKind.Settings);
        }

        /// The pages of the workspace window's navigation; Objects is selected first.
        public ObservablePageCollection Pages => pages;

        public void ShowWorkspaceDetails() => context.WorkspaceDetails();

        /// The lines of the shown object read their marks through IsCodeLineMarked; a change of the
        /// marks of the shown object refreshes them.
        internal void UpdateMarkedCodeLines(QualifiedObjectReference oref, HashSet<int> markedLines)
        {
            // Nothing is refreshed when no object is shown or the marks belong to another object;
            // a null currentObjectLines also skips the refresh.
            if (context.CurrentObjectReference != null && context.CurrentObjectReference.Value.Equals(oref))
            {
                currentObjectLines?.Refresh();
            }
        }

        /// True while an operation of this workspace runs.
        public bool IsBusy => operations.processing.Count > 0;

        /// True when the recent item names this workspace's source.
        public bool IsSourceOf(IxdaRio.RecentItem item) => context.WorkspaceSource switch
        {
            WorkspaceSourceRef.Directory d => d.Item.Equals(item.Path),
            WorkspaceSourceRef.WorkspaceFile f => f.Item1.Equals(item.Path),
            WorkspaceSourceRef.SinglePackage p => p.Item.Equals(item.Path),
            WorkspaceSourceRef.Service v => v.Item1.Equals(item.Path),
            WorkspaceSourceRef.SingleCompilationUnit c => c.modulePath.Equals(item.Path),
            _ => false,
        };
    }
}
