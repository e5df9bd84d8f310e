using IxdaRio.Mvvm.ViewModels.Tree;
using Enumerable = System.Linq.Enumerable;
using S = System.String;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Workspace;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FileDialog = Microsoft.Win32.FileDialog;
#pragma warning disable CS8981 // type name only contains lower-cased ascii characters. 

namespace IxdaRio.ViewModel
{
    public sealed partial class AppWorkspaceViewModel
        : TreeNodeViewModel, IDisposable
    {
        internal IAppWorkspace context;

        internal AppViewModel app;

        internal FSharpRef<AppWorkspaceViewModel> @this;

        /// <summary>
        /// These are disposed with this instance, and the navigator is added to them at that point.
        /// </summary>
        internal System.Reactive.Disposables.CompositeDisposable resources;

        internal DeveloperToolsViewModel developer;

        internal OperationsViewModel operations;

        internal ObservableCollection<ObjectReferenceViewModel> objectReferences;

        internal ICollectionView objectReferencesView;

        /// <summary>
        /// This holds objects of the loaded workspace, keyed by qualified reference. Only these can
        /// be selected through Select and found through FindObjectReference.
        /// </summary>
        internal Dictionary<QualifiedObjectReference, ObjectReferenceViewModel> objectReferenceMap;

        /// <summary>
        /// This holds references created on demand by FindOrCreateObjectReference that are not part
        /// of objectReferenceMap.
        /// </summary>
        internal Dictionary<QualifiedObjectReference, ObjectReferenceViewModel> adHocObjectReferenceMap;

        internal string objectReferencesFilterExpression;

        internal ObjectFilterEvaluator objectReferencesFilter;

        internal ObjectViewSettingsViewModel objectViewSettings;

        internal NavigatorViewModel navigator;

        internal ICollectionView navigatorView;

        internal WorkspaceCodeGraphViewModel workspaceCodeGraph;

        internal ObjectReferenceViewModel currentObjectReference;

        internal ObjectViewModel currentObjectView;

        internal Vallavan.Controls.ITreeNode selectedNode;

        internal Vallavan.Controls.ITreeNode selectedIndexNode;

        internal ListCollectionView currentObjectLines;

        internal DependencyViewSettingsViewModel dependencyViewSettings;

        internal PrismViewChoice prismViewChoice;

        /// <summary>
        /// EnsureObjectContentView restores this choice, and SetViewChoice records it on every real
        /// change.
        /// </summary>
        internal PrismViewChoice previousPrismViewChoice;

        internal bool isSolutionOverviewVisible;

        internal bool isSolutionOverviewEnabled;

        internal SolutionViewChoice solutionViewChoice;

        internal TranslationLanguagePickerViewModel languagePicker;

        /// <summary>
        /// This stands in for "no translation". After any assignment, SelectedTranslationLanguage
        /// holds this rather than null.
        /// </summary>
        internal SelectableTranslationLanguageViewModel blankTranslationLanguage;

        internal SelectableTranslationLanguageViewModel selectedTranslationLanguage;

        /// <summary>
        /// Only the SelectedTranslationLanguage setter writes this value.
        /// </summary>
        internal SelectableTranslationLanguageViewModel oldSelectedTranslationLanguage;

        internal ObservableCollection<SelectableTranslationLanguageViewModel> translationTargetLanguages;

        /// <summary>
        /// This holds the marked line start indices per object. MarkCodeLine creates the sets
        /// lazily.
        /// </summary>
        internal Dictionary<QualifiedObjectReference, HashSet<int>> markedCodeLines;

        internal ObservableCollection<ModuleDefinitionViewModel> moduleDefinitions;

        internal ObservableCollection<CompilationUnitViewModel> compilationUnits;

        /// <summary>
        /// AddCompilationUnit fills this with each view model's Path. TryExactlyOneCompilationUnit
        /// looks up by the file stamp's path name, so both sides use the same key form.
        /// </summary>
        internal Dictionary<string, CompilationUnitViewModel> compilationUnitByPath;

        internal KeyValuePair<DataGridRowDetailsVisibilityMode, string>[] dataGridRowDetailsVisibilityModes;

        internal KeyValuePair<DataGridRowDetailsVisibilityMode, string> selectedModuleSummaryRowDetailsMode;

        internal WorkspaceModuleAgentViewModel selectedModule;

        internal UnresolvedModuleDependencyViewModel selectedUnresolvedModule;

        internal RepositoryViewModel commonRepository;

        internal ObservableCollection<WorkspaceDiscoveryViewModel2> discoveries;

        internal WorkspaceDiscoveryViewModel2 selectedDiscovery;

        internal ICollectionView discoveriesView;

        internal string moduleSummarySearchExpression;

        internal ObservableCollection<WorkspaceModuleAgentViewModel> moduleSummary;

        internal ObservableCollection<UnresolvedModuleDependencyViewModel> unresolvedModuleSummary;

        internal ICollectionView moduleSummaryView;

        internal ICollectionView unresolvedModuleSummaryView;

        /// <summary>
        /// This is walked in full each time ModuleSummarySearchExpression changes.
        /// </summary>
        internal WorkspaceModuleAgentViewModel[] moduleSummaryArray;

        internal IndexViewSettingsViewModel indexViewSettings;

        /// <summary>
        /// Gets the <see cref="IAppWorkspace"/> instance directly referred by this instance.
        /// </summary>
        public IAppWorkspace Context => context;

        /// <summary>
        /// Gets the <see cref="AppViewModel"/> that contains all workspaces.
        /// </summary>
        public AppViewModel App => app;

        /// <summary>
        /// Retrieves a string that identifies where the current workspace is stored.
        /// If the path does not exist, a default message is returned instead of the path.
        /// </summary>
        public string WorkspacePath => getWorkspacePath(false, true);

        /// <summary>
        /// Gets the workspace path without any manipulation.
        /// </summary>
        public string RawWorkspacePath => getWorkspacePath(false, false);

        /// <summary>
        /// Gets an UI string that identifies the current workspace.
        /// </summary>
        public string WindowTitle => getWorkspacePath(true, true);

        /// <summary>
        /// Gets a collection of references to all objects in the current workspace.
        /// </summary>
        public ObservableCollection<ObjectReferenceViewModel> ObjectReferences => objectReferences;

        /// <summary>
        /// Gets a collection view over the object references that is shown in the object
        /// explorer.
        /// </summary>
        public ICollectionView ObjectReferencesView => objectReferencesView;

        /// <summary>
        /// Gets all object filtering options for the object explorer.
        /// </summary>
        public ObjectViewSettingsViewModel ObjectViewSettings => objectViewSettings;

        /// <summary>
        /// Gets or sets the filter expression used by <see cref="ObjectReferencesView"/>
        /// in order to access individual values of the loaded workspace.
        /// </summary>
        public string ObjectReferencesFilterExpression
        {
            get => objectReferencesFilterExpression;
            set
            {
                // The filter is rebuilt and the view refreshed only when the expression changed.
                // The final notification is raised even when it did not.
                if (SetAndThen(ref objectReferencesFilterExpression, value,
                    nameof(ObjectReferencesFilterExpression)))
                {
                    // The new evaluator is in place before Refresh, so the view filters with it.
                    objectReferencesFilter = new ObjectFilterEvaluator(
                        ObjectFilter.Parse(objectReferencesFilterExpression));

                    // The view may still be null while the instance is being set up.
                    this.objectReferencesView?.Refresh();
                }

                OnPropertyChanged(nameof(ObjectReferencesFilterExpression));
            }
        }

        /// <summary>
        /// Gets an instance of the filter used by <see cref="ObjectReferencesView"/>.
        /// </summary>
        public ObjectFilterEvaluator ObjectReferencesFilter => objectReferencesFilter;

        /// <summary>
        /// Gets the dependency resolution depth from context.
        /// </summary>
        public PackageResolutionDepthViewModel PackageResolutionDepth =>
            PackageResolutionDepthViewModel.Lookup(context.Workspace.Discovery.PackageResolutionDepth);

        /// <summary>
        /// Gets a value that indicates whether modules are to be resolved using package cache data.
        /// </summary>
        public bool IsResolvingModulesUsingPackageCache => context.Workspace.Discovery.IsResolvingModulesUsingPackageCache;

        /// <summary>
        /// Gets a filterable representation of all code available.
        /// </summary>
        public NavigatorViewModel Navigator => navigator;

        /// <summary>
        /// Gets a filterable representation of all code lines available.
        /// </summary>
        public ICollectionView NavigatorView => navigatorView;

        /// <summary>
        /// Gets the graph model of this workspace.
        /// </summary>
        public WorkspaceCodeGraphViewModel WorkspaceCodeGraph => workspaceCodeGraph;

        /// <summary>
        /// Gets an object that exposes the application background operation framework.
        /// </summary>
        public OperationsViewModel Operations => operations;

        /// <summary>
        /// This is called when the licence state changes. Some notifications use string names
        /// because those properties are not declared in these files. The code graph is then asked
        /// to update as well.
        /// </summary>
        public void UpdateLicenseDependentProperties()
        {
            OnPropertiesChanged(nameof(IsEndUserFeatureLimited), "EnabledFeatures",
                "DisabledFeatures", nameof(ExploreOutlineCommand),
                nameof(ShowModuleRelationsCommand), nameof(CurrentObject), nameof(CurrentObjectLines),
                nameof(IsDeveloperMode), nameof(ObjectReferencesView), nameof(CurrentObjectLines));

            // The code graph view model exists only once a graph is made for the workspace.
            workspaceCodeGraph?.UpdateLicenseDependentProperties();
        }
    }
}
