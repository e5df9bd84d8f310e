using IxdaRio.Mvvm.ViewModels.Tree;
using Vallavan.FileSystem;
using Vallavan.License;
using Vallavan.Workspace;
using System;
using System.Linq;
using System.Reactive.Linq;

namespace IxdaRio.ViewModel
{
    using Vallavan.Syntax;

    public sealed partial class AppWorkspaceViewModel
        : TreeNodeViewModel, IDisposable
    {
        /// <summary>
        /// Gets the number of required modules that were unresolved during initial parsing.
        /// </summary>
        public int UnresolvedModuleCount => unresolvedModuleSummary.Count;

        /// <summary>
        /// Gets a filterable collection of all implicitly defined and explicitly defined
        /// agent modules available in the solution.
        /// </summary>
        public System.ComponentModel.ICollectionView ModuleSummary => moduleSummaryView;

        /// <summary>
        /// Gets unresolved modules.
        /// </summary>
        public System.ComponentModel.ICollectionView UnresolvedModuleSummary => unresolvedModuleSummaryView;

        /// <summary>
        /// Gets or sets a text search criteria for filtering module summary entries.
        /// </summary>
        public string ModuleSummarySearchExpression
        {
            get => moduleSummarySearchExpression;
            set
            {
                // The comparison ignores case, so changing only the letter case of the expression
                // neither re-evaluates the entries nor raises a change notification.
                if (string.Equals(value, moduleSummarySearchExpression, StringComparison.OrdinalIgnoreCase))
                    return;

                moduleSummarySearchExpression = value;
                // The IsInSearchCriteria flags are bound to the UI, so they are updated
                // synchronously on the window's dispatcher. The setter blocks until every entry in
                // moduleSummaryArray has been matched against the new expression.
                context.Window.Dispatcher.Invoke(() =>
                {
                    foreach (var x in moduleSummaryArray)
                        x.IsInSearchCriteria = x.MatchesText(moduleSummarySearchExpression);
                    moduleSummaryView.Refresh();
                    unresolvedModuleSummaryView.Refresh();
                });

                // This is raised only after all flags reflect the new expression, so listeners see
                // a consistent filter.
                OnPropertyChanged(nameof(ModuleSummarySearchExpression));
            }
        }

        /// <summary>
        /// Gets or sets the row details visibility mode used in module summary.
        /// </summary>
        public System.Collections.Generic.KeyValuePair<System.Windows.Controls.DataGridRowDetailsVisibilityMode, string> SelectedModuleSummaryRowDetailsMode
        {
            get => selectedModuleSummaryRowDetailsMode;
            set => Set(ref selectedModuleSummaryRowDetailsMode, value);
        }

        /// <summary>
        /// Gets or sets a single <see cref="WorkspaceModuleAgentViewModel"/> value that is
        /// currently selected in module summary.
        /// </summary>
        public WorkspaceModuleAgentViewModel SelectedModule
        {
            get => selectedModule;
            set => Set(ref selectedModule, value);
        }
        /// <summary>
        /// Gets or sets a single <see cref="UnresolvedModuleDependencyViewModel"/> value that
        /// is currently selected in module summary.
        /// </summary>
        public UnresolvedModuleDependencyViewModel SelectedUnresolvedModule
        {
            get => selectedUnresolvedModule;
            set => Set(ref selectedUnresolvedModule, value);
        }

        /// <summary>
        /// Selects the module with the given id.
        /// </summary>
        /// <param name="id">An <see cref="Guid"/> value that represents unique module id.</param>
        public void SelectModule(Guid id)
        {
            // Modules known to the symbol index are looked up in the resolved summary. Any other
            // id is matched against the base module of the unresolved dependencies. If neither
            // matches, nothing is selected, but the overview below is still opened.
            if (context.SymbolIndex.ContainsModule(id))
            {
                if (moduleSummary.TryFind(x => x.Agent.Id.Equals(id), out var moduleAgent))
                {
                    // Clearing first means that selecting the module that is already selected
                    // still produces a change that bound views react to.
                    SelectedModule = null;
                    SelectedModule = moduleAgent;
                }
            }
            else if (unresolvedModuleSummary.TryFind(x => x.BaseModule?.Id == id, out var unresolvedModule))
            {
                // This is reset to null for the same reason as SelectedModule above.
                SelectedUnresolvedModule = null;
                SelectedUnresolvedModule = unresolvedModule;
            }

            // The overview panel is always opened on the General view, whether or not a module
            // matched.
            IsSolutionOverviewVisible = true;
            SolutionViewChoice = SolutionViewChoice.General;
        }

        #region Runtime Packages

        public System.Collections.ObjectModel.ObservableCollection<WorkspaceDiscoveryViewModel2> Discoveries => discoveries;

        public System.ComponentModel.ICollectionView DiscoveriesView => discoveriesView;

        public WorkspaceDiscoveryViewModel2 SelectedDiscovery
        {
            get => selectedDiscovery;
            set => Set(ref selectedDiscovery, value);
        }

        /// <summary>
        /// This is false when there are no discoveries.
        /// </summary>
        public bool HasDiscoveryStatusMessages => discoveries.Any(x => x.HasStatusMessages);

        public Uri RuntimePackageDocumentationUri => new Uri(@"https://docs.microsoft.com/en-us/dynamics365/business-central/dev-itpro/developer/devenv-creating-runtime-packages");

        public System.Windows.Input.ICommand RuntimePackageDocumentationUriCommand =>
            FuncCommand.New<object>(p =>
            {
                // UseShellExecute makes the shell open the URI with its default handler. Without
                // it, .NET would try to start the URI as an executable file.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = RuntimePackageDocumentationUri.ToString(),
                    UseShellExecute = true,
                });
            });

        /// <summary>
        /// Scrolls discovery summary to bring selected discovery into view.
        /// </summary>
        /// <returns>A Task that represents the asynchronous operation.</returns>
        public System.Windows.Input.ICommand BringSelectedItemIntoViewCommand => FuncCommand.New<object>(async p =>
        {
            // The command does nothing unless its parameter is a DataGrid that has a selected
            // item.
            if (p is System.Windows.Controls.DataGrid grid && grid.SelectedItem is { } item)
            {
                // Scrolling is queued on the grid's dispatcher, so it runs on the UI thread.
                await grid.Dispatcher.InvokeAsync(() => grid.ScrollIntoView(item));
            }
        });

        #endregion

        #region Git Features

        public RepositoryViewModel CommonRepository
        {
            get => commonRepository;
            set => Set(ref commonRepository, value);
        }
        #endregion

        /// <summary>
        /// Gets the size of the memory cache used by the workspace file provider, if any.
        /// </summary>
        public IxdaRio.Mvvm.ViewModels.DataLengthViewModel MemoryCacheLength =>
            context.Workspace.Discovery.FileProvider is MemoryCachedFileProvider provider ?
                new IxdaRio.Mvvm.ViewModels.DataLengthViewModel(provider.CacheSize) : null;
    }
}
