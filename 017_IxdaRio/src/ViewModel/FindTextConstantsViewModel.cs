/*
 * Runs a search for text constants. Search clears earlier output and marks the view model busy,
 * then builds a TextConstantSearch from the text and a scope predicate. That search runs as a
 * background process over the workspace and symbol index, and a collector receives each signal.
 * The same result list is handed to the completion handler. Results are shown grouped by a Group
 * property that is added on the first search only. The searching flag and the text decide whether
 * submit is enabled.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
namespace IxdaRio.ViewModel
{
    using AttributeFilters;
    using Microsoft.FSharp.Core;
    using IxdaRio.ViewModel;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Reactive.Concurrency;
    using System.Reactive.Linq;
    using System.Runtime.CompilerServices;
    using Serilog;
    using System.Windows.Data;
    using System.Windows.Input;

    [Serializable]
    public partial class FindTextConstantsViewModel : TreeNodeViewModel
    {
        internal string windowTitle;

        internal IAppWorkspace context;

        internal ILogger logger;

        /// <summary>
        /// Backing list for results, cleared at the start of each Search.
        /// </summary>
        internal ObservableCollection<TextConstantSearchResultViewModel> results;

        internal ICollectionView resultsView;

        internal string searchText;

        /// <summary>
        /// Set by Search; while true, CanSubmitSearch reports false.
        /// </summary>
        internal bool searching;

        /// <summary>
        /// Stops Search from adding the Group description more than once across runs.
        /// </summary>
        internal bool groupingEstablished;

        internal SearchScopeEnum searchScope;

        public string SearchText
        {
            get
            {
                return this.searchText;
            }
            // Unchanged values are ignored. A change calls UpdateBindings so submit enablement
            // tracks the text.
            set
            {
                FindTextConstantsViewModel findTextConstantsViewModel = this;
                if (!object.Equals(value, this.searchText))
                {
                    this.searchText = value;
                    findTextConstantsViewModel.UpdateBindings();
                }
            }
        }

        /// <summary>
        /// Example: null or whitespace text gives false; "Error" gives true unless a search is
        /// running.
        /// </summary>
        public bool CanSubmitSearch
        {
            get
            {
                if (!this.searching)
                {
                    return !string.IsNullOrWhiteSpace(this.searchText);
                }
                return false;
            }
        }

        public void Search()
        {
            FindTextConstantsViewModel findTextConstantsViewModel = this;
            TaskPoolScheduler scheduler = TaskPoolScheduler.Default;
            // The result list, the tree roots and the view are reset before searching is set, so
            // the window starts the run empty.
            this.results.Clear();
            this.forest.Roots.Clear();
            this.resultsView.Refresh();
            this.searching = true;
            findTextConstantsViewModel.UpdateBindings();
            this.context.Application.SetBusy();
            // Grouping is added on the first run only; a second Group description would add a
            // duplicate nesting level.
            if (!this.groupingEstablished)
            {
                ICollectionView view = this.resultsView;
                view.GroupDescriptions.Add(new PropertyGroupDescription("Group"));
                this.groupingEstablished = true;
            }
            // The text is copied now. The scope lambda captures this and checks searchScope
            // against context for each reference as the process reaches it.
            TextConstantSearch criteria = new TextConstantSearch(this.searchText, FSharpFunc<Vallavan.Workspace.QualifiedObjectReference, bool>.FromConverter(reference => SearchScopePredicate.CheckCommon(this.searchScope, this.context, reference)));
            // show is created per run and shared by ResultCollector and SearchCompleted, so the
            // completion handler sees exactly what was collected.
            List<TextConstantSearchResultViewModel> show = new List<TextConstantSearchResultViewModel>();
            // Observable.Do hands every signal of the text-constant process to the collector
            // without changing the stream that StartProcess runs.
            IObservable<Vallavan.Process.Signal.Signal<Vallavan.Semantics.SemanticAnalysis.Link>> proc = Observable.Do<Vallavan.Process.Signal.Signal<Vallavan.Semantics.SemanticAnalysis.Link>>(FindDeclarations.FindTextConstantProcess(criteria, findTextConstantsViewModel.Context.Workspace, findTextConstantsViewModel.Context.SymbolIndex, scheduler), new Action<Vallavan.Process.Signal.Signal<Vallavan.Semantics.SemanticAnalysis.Link>>(new TextConstantSearchHandlers.ResultCollector(this, show).Invoke));
            ProcessLifetimeSemantics semantics = new ProcessLifetimeSemantics(ProcessLifetimeSemanticsModule.DefaultProcessLifetimeSemantics.Prepare, TextConstantSearchHandlers.OnStartHandler.Instance, TextConstantSearchHandlers.OnStopHandler.Instance, new TextConstantSearchHandlers.SearchCompleted(this, show));
            // Runs on the task pool scheduler under the context window; the returned handle is
            // stored in process.
            this.process = this.context.Application.StartProcess<Vallavan.Semantics.SemanticAnalysis.Link>(this.context.Window, proc, "Searching for text constants", semantics, scheduler);
        }

        public FuncCommand SearchCommand
        {
            get
            {
                // New command per read: the parameter is ignored, execution returns null as F#
                // unit, and enablement is CanSubmitSearch.
                return new FuncCommand(FSharpFunc<object, Unit>.FromConverter(file => { this.Search(); return null; }), FSharpFunc<object, bool>.FromConverter(file => this.CanSubmitSearch));
            }
        }

        public FuncCommand CancelCommand
        {
            get
            {
                // New command per read; execute calls Cancel, enablement is CanCancel.
                return new FuncCommand(FSharpFunc<object, Unit>.FromConverter(file => { this.Cancel(); return null; }), FSharpFunc<object, bool>.FromConverter(file => this.CanCancel()));
            }
        }

        public ICommand CopyToClipboardCommand
        {
            get
            {
                return new FuncCommand(FSharpFunc<object, Unit>.FromConverter(file => { this.CopyToClipboard(); return null; }), FSharpFunc<object, bool>.FromConverter(file => this.CanCopyToClipboard()));
            }
        }
    }
}
