/*
 * Holds the state of a declaration search window and starts the search. Search clears the shown
 * results, marks a search as running, adds two grouping levels to the results view once, and
 * passes an IdentifierSearch to the workspace's operation runner, which calls RunIdentifierSearch.
 * The IdentifierSearch is built from the current text, scope filter, kind and include flags.
 * CanSubmitSearch reads the searching flag and the text, so bindings must be refreshed through
 * UpdateBindings after either changes. The export command writes the current results to a
 * semicolon-separated file.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
namespace IxdaRio.ViewModel
{
    using Vallavan.ALParser.Common;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Control;
    using Vallavan.Workspace;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Reactive;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Threading;
    using IxdaRio.Mvvm.ViewModels.Operation;
    using Unit = Microsoft.FSharp.Core.Unit;

    [Serializable]
    public partial class DeclarationSearchViewModel : TreeNodeViewModel
    {
        internal string windowTitle;
        internal DeclarationSearchKind searchKind;
        internal IAppWorkspace context;
        internal ObservableCollection<DeclarationLinkViewModel2> results;
        internal ICollectionView resultsView;
        internal bool windowActivated;

        /// <summary>
        /// Set to true by Search and back to false only by CancelCommand in this code;
        /// CanSubmitSearch and the cancel command both read it.
        /// </summary>
        internal string searchText;
        internal bool searching;
        internal bool groupingEstablished;

        internal SearchScopeEnum searchScope;
        internal bool includePublishers;
        internal bool includeSubscribers;
        internal bool includeNormalProcedures;

        public bool WindowActivated
        {
            set
            {
                Set(ref this.windowActivated, value, nameof(this.WindowActivated));
            }
        }
        
        public string SearchText
        {
            get
            {
                return this.searchText;
            }
            set
            {
                // UpdateBindings runs only when SetAndThen returns true, so CanSubmitSearch is
                // re-evaluated after each change of the text.
                if (SetAndThen(ref this.searchText, value, nameof(this.SearchText)))
                {
                    this.UpdateBindings();
                }
            }
        }
        
        public SearchScopeEnum SearchScope
        {
            set
            {
                Set(ref this.searchScope, value, nameof(this.SearchScope));
            }
        }

        /// <summary>
        /// For example, "   " gives false even when idle, and "Foo" gives true only while searching
        /// is false.
        /// </summary>
        public bool CanSubmitSearch
        {
            get
            {
                return (this.searching == false &&
                        string.IsNullOrWhiteSpace(this.searchText) == false);
            }
        }
        
        public bool IncludePublishers
        {
            get
            {
                return this.includePublishers;
            }
            set
            {
                Set(ref this.includePublishers, value, nameof(this.IncludePublishers));
            }
        }
        
        public bool IncludeSubscribers
        {
            get
            {
                return this.includeSubscribers;
            }
            set
            {
                Set(ref this.includeSubscribers, value, nameof(this.IncludeSubscribers));
            }
        }
        
        public bool IncludeNormalProcedures
        {
            get
            {
                return this.includeNormalProcedures;
            }
            set
            {
                Set(ref this.includeNormalProcedures, value, nameof(this.IncludeNormalProcedures));
            }
        }

        public bool IsProcedureSearch
        {
            get
            {
                return this.searchKind.Equals(DeclarationSearchKind.Procedure);
            }
        }
        
        public void Search()
        {
            // Clearing and refreshing first empties the grouped view before a new search starts.
            this.results.Clear();
            this.resultsView.Refresh();

            this.searching = true;
            // Called after searching is set so that CanSubmitSearch now reads false and submit is
            // disabled.
            this.UpdateBindings();
            BusyCursor.Instance.Cycle(this.context.Application.BusyCursor.dispatcher, null);

            // Group descriptions accumulate on the view, so without this flag each search would
            // add another pair; three searches would give six levels.
            if (this.groupingEstablished == false)
            {
                this.resultsView.GroupDescriptions.Add(new PropertyGroupDescription(nameof(DeclarationLinkViewModel2.Group0)));
                this.resultsView.GroupDescriptions.Add(new PropertyGroupDescription(nameof(DeclarationLinkViewModel2.Group1)));
                this.groupingEstablished = true;
            }

            // Text, kind and include flags are passed as values at this point, but the filter
            // lambda reads this.searchScope each time it runs, so a scope change during a search
            // affects the remaining checks.
            var identifierSearch = new IdentifierSearch(this.searchText,
                                                        FuncConvert.FromFunc<QualifiedObjectReference, bool>(x => this.searchScope.PassesFilter(this.context, x)),
                                                        this.searchKind,
                                                        this.includePublishers,
                                                        this.includeSubscribers,
                                                        this.includeNormalProcedures);
            // This local list is separate from the results field; it is handed with the
            // operation's view model to RunIdentifierSearch.
            var results = new List<DeclarationLinkViewModel2>();
            var operation = this.context.Operations.StartAndMonitor(FuncConvert.FromFunc<OperationViewModel, FSharpAsync<Unit>>(x => this.RunIdentifierSearch(identifierSearch, results, x)), null, null, null);
            operation.Title = "Searching for declarations";
        }

        public ICommand SearchCommand
        {
            get
            {
                // A new command is built on each get; its can-execute simply forwards
                // CanSubmitSearch.
                return new FuncCommand(FuncConvert.FromFunc<object, bool>(x => this.CanSubmitSearch), FuncConvert.FromAction<object>(x => this.Search()));
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                // Can execute only while searching is true, and executing just sets searching to
                // false.
                return new FuncCommand(FuncConvert.FromFunc<object, bool>(x => this.searching), FuncConvert.FromAction<object>(x => this.searching = false));
            }
        }

        public ICommand CopyToClipboardCommand
        {
            get
            {
                // Always executable; writes one line per result into the Export subfolder, with
                // eight semicolon-separated values starting with the search text and ending with
                // the referencing path joined by dots.
                return new FuncCommand(FuncConvert.FromFunc<object, bool>(x => true), FuncConvert.FromAction<object>(_ => TextFilesOutput.To(this.context.ApplicationTempFolder.Subfolders.Build.SubfolderNamed("Export"),
                                                                                          "Declaration Search (Procedures, Events and Variables).csv",
                                                                                          "Location;ID;File;Path;Visibility;Declared Identifier;Declaration Type;Object Reference",
                                                                                          this.results.Select(x => $"{this.searchText};{x.ObjectReference};{x.FileLocation.Container.Name};{x.FileLocation.Path};{x.Visibility};{x.DeclaredIdentifier};{x.DeclarationType};{this.context.Referencing(x.ObjectReference).delimit(".")}"))));
            }
        }
    }
}
