/*
 * Runs a declaration search. The text, the scope and five include flags are packed into an
 * IdentifierSearch, and the search runs as a background process over the symbol index. Each result
 * signal passes through a collector that fills a list shared with the completion handler. The
 * searching flag and the text decide whether a search may be submitted. Results are shown through
 * a collection view grouped by one Group property, which is added on the first search only.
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
    using System.Windows.Data;
    using System.Windows.Input;

    [Serializable]
    public partial class FindDeclarationsViewModel : TreeNodeViewModel
    {
        internal string windowTitle;

        /// <summary>
        /// One of five include flags passed positionally to IdentifierSearch in the order
        /// procedures, fields, publishers, subscribers, normal procedures; reordering the arguments
        /// would swap their effects.
        /// </summary>
        internal bool includeProcedures;

        internal bool includeFields;

        internal IAppWorkspace context;

        internal ObservableCollection<DeclarationLinkViewModel2> results;

        internal ICollectionView resultsView;

        internal string searchText;

        /// <summary>
        /// True once Search begins; CanSubmitSearch is false while it is set.
        /// </summary>
        internal bool searching;

        /// <summary>
        /// Keeps Search from adding the Group description again on later runs.
        /// </summary>
        internal bool groupingEstablished;

        internal SearchScopeEnum searchScope;

        internal bool includePublishers;

        internal bool includeSubscribers;

        internal bool includeNormalProcedures;

        public string SearchText
        {
            // Equal values are ignored. A change calls UpdateBindings so submit enablement follows
            // the new text.
            set
            {
                if (!object.Equals(value, this.searchText))
                {
                    this.searchText = value;
                    this.UpdateBindings();
                }
            }
        }

        /// <summary>
        /// Example: searchText "  " gives false and "Post" gives true, as long as no search is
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
            FindDeclarationsViewModel findDeclarationsViewModel = this;
            TaskPoolScheduler scheduler = TaskPoolScheduler.Default;
            // Earlier results are cleared and the view refreshed before searching is set and the
            // bindings are raised, so input and submit are disabled over an empty list.
            this.results.Clear();
            this.resultsView.Refresh();
            this.searching = true;
            findDeclarationsViewModel.UpdateBindings();
            this.context.Application.SetBusy();
            // The Group description is added once; adding it again on later searches would nest a
            // second grouping level by the same property.
            if (!this.groupingEstablished)
            {
                ICollectionView view = this.resultsView;
                view.GroupDescriptions.Add(new PropertyGroupDescription("Group"));
                this.groupingEstablished = true;
            }
            // The scope predicate here is given only the reference, not the workspace context. It
            // reads searchScope when the process calls it, while the text and flags are copied
            // into the criteria now.
            IdentifierSearch criteria = new IdentifierSearch(this.searchText, FSharpFunc<Vallavan.Syntax.ObjectReference, bool>.FromConverter(reference => SearchScopePredicate.CheckCommon(this.searchScope, reference)), this.includeProcedures, this.includeFields, this.includePublishers, this.includeSubscribers, this.includeNormalProcedures);
            // show is the same list given to ResultCollector and SearchCompleted, so the
            // completion handler sees everything the collector added.
            List<DeclarationLinkViewModel2> show = new List<DeclarationLinkViewModel2>();
            // The process searches the symbol index; Observable.Do feeds every signal to the
            // collector as a side effect without altering the stream.
            IObservable<Vallavan.Process.Signal.Signal<Vallavan.Semantics.SemanticAnalysis.Link>> proc = Observable.Do<Vallavan.Process.Signal.Signal<Vallavan.Semantics.SemanticAnalysis.Link>>(FindDeclarations.FindDeclarationsProcess(criteria, findDeclarationsViewModel.Context.SymbolIndex, scheduler), new Action<Vallavan.Process.Signal.Signal<Vallavan.Semantics.SemanticAnalysis.Link>>(new DeclarationSearchHandlers.ResultCollector(this, show).Invoke));
            ProcessLifetimeSemantics semantics = new ProcessLifetimeSemantics(ProcessLifetimeSemanticsModule.DefaultProcessLifetimeSemantics.Prepare, DeclarationSearchHandlers.OnStartHandler.Instance, DeclarationSearchHandlers.OnStopHandler.Instance, new DeclarationSearchHandlers.SearchCompleted(this, show));
            // Started on the task pool scheduler, owned by the context window and labelled for
            // progress display.
            this.context.Application.StartProcess<Vallavan.Semantics.SemanticAnalysis.Link>(this.context.Window, proc, "Searching for declarations", semantics, scheduler);
        }

        public FuncCommand SearchCommand
        {
            get
            {
                // Each read builds a new command: its parameter is ignored, execution returns null
                // as F# unit, and enablement is CanSubmitSearch.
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
