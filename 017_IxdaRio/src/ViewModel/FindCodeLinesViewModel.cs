/*
 * Drives a code-line search window. Search clears earlier output, marks the view model as
 * searching and starts a background process. Each signal from that process goes through a result
 * collector, and the completion handler gets the same result list at the end. The searching flag
 * and the search text together decide whether input and submit are allowed. UpdateBindings
 * re-raises the command and flag properties so the view re-reads them after each change. Results
 * appear through a collection view grouped in two levels, Level1 then Level2, and this grouping is
 * added on the first search only.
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
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;

    [Serializable]
    public partial class FindCodeLinesViewModel : TreeNodeViewModel
    {
        internal string windowTitle;

        internal IAppWorkspace context;

        internal ILogger logger;

        /// <summary>
        /// Backing list for SearchResults; Search and CancelSearch both empty it before anything
        /// else is shown.
        /// </summary>
        internal ObservableCollection<UsageViewModel> results;

        /// <summary>
        /// View over the results that the window binds to. Search adds its group descriptions once.
        /// </summary>
        internal ICollectionView resultsView;

        internal string searchText;

        /// <summary>
        /// Set to true at the start of Search. While it is true, CanInputSearchText and
        /// CanSubmitSearch both report false.
        /// </summary>
        internal bool searching;

        /// <summary>
        /// Guards the grouping setup in Search. Without it, each later search would add another
        /// Level1 and Level2 description, stacking duplicate grouping levels.
        /// </summary>
        internal bool groupingEstablished;

        internal SearchScopeEnum searchScope;

        /// <summary>
        /// Raises PropertyChanged for the commands and the can-flags so bound controls read them
        /// again. Each command getter builds a new FuncCommand, so re-reading is what lets a button
        /// see the current searching state and text.
        /// </summary>
        internal void UpdateBindings()
        {
            FindCodeLinesViewModel findCodeLinesViewModel = this;
            findCodeLinesViewModel.OnPropertyChanged("SearchCommand");
            findCodeLinesViewModel.OnPropertyChanged("CancelCommand");
            findCodeLinesViewModel.OnPropertyChanged("CanInputSearchText");
            findCodeLinesViewModel.OnPropertyChanged("CanSubmitSearch");
            findCodeLinesViewModel.OnPropertyChanged("SearchCommand");
            findCodeLinesViewModel.OnPropertyChanged("CopyToClipboardCommand");
        }

        public string WindowTitle
        {
            get
            {
                return this.windowTitle;
            }
        }

        /// <summary>
        /// Read from the settings on every access, with true passed to GetOrDefault as the
        /// fallback.
        /// </summary>
        public bool EscapeClosesWindow
        {
            get
            {
                return PrismSettings.Instance.GetOrDefault<bool>(true, "EscapeClosesWindow");
            }
        }

        public ObservableCollection<UsageViewModel> SearchResults
        {
            get
            {
                return this.results;
            }
        }

        public ICollectionView SearchResultsView
        {
            get
            {
                return this.resultsView;
            }
        }

        public string SearchText
        {
            get
            {
                return this.searchText;
            }
            // Assigning an equal value does nothing. A change calls UpdateBindings, so submit
            // enablement follows the text: going from "" to "foo" turns CanSubmitSearch from false
            // to true.
            set
            {
                FindCodeLinesViewModel findCodeLinesViewModel = this;
                if (!object.Equals(value, this.searchText))
                {
                    this.searchText = value;
                    findCodeLinesViewModel.UpdateBindings();
                }
            }
        }

        public SearchScopeEnum SearchScope
        {
            get
            {
                return this.searchScope;
            }
            set
            {
                FindCodeLinesViewModel findCodeLinesViewModel = this;
                if (value != this.searchScope)
                {
                    this.searchScope = value;
                    findCodeLinesViewModel.OnPropertyChanged("SearchScope");
                }
            }
        }

        public bool CanInputSearchText
        {
            get
            {
                return !this.searching;
            }
        }

        /// <summary>
        /// Example: with searching false, null, "" and "   " all give false, while " a " gives
        /// true. During a search the result is false whatever the text.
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
            FindCodeLinesViewModel findCodeLinesViewModel = this;
            TaskPoolScheduler scheduler = TaskPoolScheduler.Default;
            // Old results and tree roots are cleared and the view refreshed before the flag is
            // raised, so the window shows an empty list when the new run starts.
            this.results.Clear();
            this.forest.Roots.Clear();
            this.resultsView.Refresh();
            this.searching = true;
            findCodeLinesViewModel.UpdateBindings();
            this.context.Application.SetBusy();
            if (!this.groupingEstablished)
            {
                ICollectionView level1View = this.resultsView;
                level1View.GroupDescriptions.Add(new PropertyGroupDescription("Level1"));
                ICollectionView level2View = this.resultsView;
                level2View.GroupDescriptions.Add(new PropertyGroupDescription("Level2"));
                this.groupingEstablished = true;
            }
            // The search text is copied into the criteria now. The scope lambda captures this, so
            // it reads searchScope and context each time the process tests a reference.
            FindCode.CodeSearch criteria = new FindCode.CodeSearch(this.searchText, FSharpFunc<Vallavan.Workspace.QualifiedObjectReference, bool>.FromConverter(reference => SearchScopePredicate.CheckCommon(this.searchScope, this.context, reference)));
            // show, highlighters and sources are created fresh for each search. show is the same
            // list instance given to ResultCollector and to SearchCompleted, so whatever the
            // collector adds during the run is what the completion handler receives.
            List<UsageViewModel> show = new List<UsageViewModel>();
            Dictionary<string, UIElement> highlighters = new Dictionary<string, UIElement>();
            FindCode.SourceCache sources = new FindCode.SourceCache(findCodeLinesViewModel.Context.Workspace);
            // Observable.Do runs the collector as a side effect on every signal, without changing
            // the stream that StartProcess receives.
            IObservable<Vallavan.Process.Signal.Signal<Vallavan.Semantics.SemanticAnalysis.Link>> proc = Observable.Do<Vallavan.Process.Signal.Signal<Vallavan.Semantics.SemanticAnalysis.Link>>(FindCode.FindCodeLinesProcess(criteria, findCodeLinesViewModel.Context.Workspace, findCodeLinesViewModel.Context.SymbolIndex, scheduler), new Action<Vallavan.Process.Signal.Signal<Vallavan.Semantics.SemanticAnalysis.Link>>(new CodeLineSearchHandlers.ResultCollector(this, show, highlighters, sources).Invoke));
            ProcessLifetimeSemantics semantics = new ProcessLifetimeSemantics(ProcessLifetimeSemanticsModule.DefaultProcessLifetimeSemantics.Prepare, CodeLineSearchHandlers.OnStartHandler.Instance, CodeLineSearchHandlers.OnStopHandler.Instance, new CodeLineSearchHandlers.SearchCompleted(this, show));
            // Runs on the task pool scheduler, owned by the context window and shown with the
            // given progress title; the returned handle is kept in process.
            this.process = this.context.Application.StartProcess<Vallavan.Semantics.SemanticAnalysis.Link>(this.context.Window, proc, "Searching for code lines", semantics, scheduler);
        }

        public void CancelSearch()
        {
            FindCodeLinesViewModel findCodeLinesViewModel = this;
            // Bindings are refreshed first, then the result list and the tree roots are emptied.
            findCodeLinesViewModel.UpdateBindings();
            this.results.Clear();
            this.forest.Roots.Clear();
        }

        /// <summary>
        /// Each read builds a new command. Its parameter is ignored, execution returns null as the
        /// F# unit value, and enablement comes from CanSubmitSearch.
        /// </summary>
        public FuncCommand SearchCommand
        {
            get
            {
                return new FuncCommand(FSharpFunc<object, Unit>.FromConverter(file => { this.Search(); return null; }), FSharpFunc<object, bool>.FromConverter(file => this.CanSubmitSearch));
            }
        }

        /// <summary>
        /// Built anew on each read; execute calls Cancel and enablement comes from CanCancel.
        /// </summary>
        public FuncCommand CancelCommand
        {
            get
            {
                return new FuncCommand(FSharpFunc<object, Unit>.FromConverter(file => { this.Cancel(); return null; }), FSharpFunc<object, bool>.FromConverter(file => this.CanCancel()));
            }
        }

        /// <summary>
        /// Built anew on each read; it runs CopyToClipboard and is enabled by CanCopyToClipboard.
        /// </summary>
        public ICommand CopyToClipboardCommand
        {
            get
            {
                return new FuncCommand(FSharpFunc<object, Unit>.FromConverter(file => { this.CopyToClipboard(); return null; }), FSharpFunc<object, bool>.FromConverter(file => this.CanCopyToClipboard()));
            }
        }
    }
}
