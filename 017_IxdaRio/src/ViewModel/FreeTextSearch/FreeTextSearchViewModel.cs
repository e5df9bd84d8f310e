/*
 * Drives a free-text search window, with flat and deep result lists. Search resets all state and
 * builds a FreeTextSearchDataflow whose scope test is objectScope. It polls the dataflow's
 * counters every 100 ms and sends each link from the two link blocks into a buffer list. Once the
 * dataflow's start task ends and a further 200 ms pass, a step posted to the UI context reports
 * any collected errors and fixes the final progress. That step copies the buffers into the bound
 * collections only if no link is still queued. CancelSearch shows whatever the buffers hold at
 * that moment, and the commands enable themselves from isSearching and searchText.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
using Serilog;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Workspace;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using System.Windows;
using System.Windows.Data;
using System.Reactive.Linq;
using System.Windows.Input;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace IxdaRio.ViewModel.FreeTextSearch
{
    [Serializable]
    public partial class FreeTextSearchViewModel : TreeNodeViewModel
    {
        internal string windowTitle;
        public string WindowTitle => windowTitle;

        /// <summary>
        /// Reads the setting on every access, passing true as the default value.
        /// </summary>
        public bool EnableUiVirtualization =>
            PrismSettings.Instance.GetOrDefault(true, "EnableUiVirtualizationInUsagesWindows");

        internal IAppWorkspace context;
        internal ILogger logger;

        /// <summary>
        /// The displayed collections are refilled only by initializeFlatResults and
        /// initializeDeepResults, never item by item while a search runs.
        /// </summary>
        internal ObservableCollection<FreeTextSearchResultViewModel> flatResults;
        internal DataViewModel flatResultsData;

        internal ObservableCollection<FreeTextSearchResultViewModel> deepResults;
        internal DataViewModel deepResultsData;

        /// <summary>
        /// ViewLinksSink fills these buffers while the dataflow runs. They reach the displayed
        /// collections only when the search completes or is canceled.
        /// </summary>
        internal List<FreeTextSearchResultViewModel> flatResultsTemp;
        internal List<FreeTextSearchResultViewModel> deepResultsTemp;

        public DataViewModel FlatSearchResultsData => flatResultsData;
        public DataViewModel DeepSearchResultsData => deepResultsData;

        internal string searchText;
        public string SearchText
        {
            get => searchText;
            set
            {
                // Refreshing the bindings hands the view new command objects, so SearchCommand's
                // three-character rule is checked again as the text changes.
                if (SetAndThen(ref searchText, value, "SearchText"))
                    UpdateBindings();
            }
        }

        internal bool isSearching;
        public bool IsSearching
        {
            get => isSearching;
            set => Set(ref isSearching, value);
        }

        internal bool wasCanceled;
        public bool WasCanceled
        {
            get => wasCanceled;
            set => Set(ref wasCanceled, value);
        }

        internal SearchScopeEnum searchScope;
        public SearchScopeEnum SearchScope
        {
            get => searchScope;
            set => Set(ref searchScope, value);
        }

        /// <summary>
        /// The same token stops the polling timer, both link subscriptions and the completion async
        /// of one search.
        /// </summary>
        internal CancellationTokenSource cancellationTokenSource;

        internal int lineCount;
        internal int maxLineCount;

        internal int droppedLineCount;
        public int DroppedLineCount
        {
            get => droppedLineCount;
            set => Set(ref droppedLineCount, value);
        }

        internal ProgressIndex flatProgress;
        public ProgressIndex FlatProgress
        {
            get => flatProgress;
            set => Set(ref flatProgress, value);
        }

        internal ProgressIndex deepProgress;
        public ProgressIndex DeepProgress
        {
            get => deepProgress;
            set => Set(ref deepProgress, value);
        }

        internal int selectedViewIndex;
        public int SelectedViewIndex
        {
            get => selectedViewIndex;
            set
            {
                // SelectedData is derived from this index, so its change is raised as well.
                if (SetAndThen(ref selectedViewIndex, value, "SelectedViewIndex"))
                    OnPropertyChanged("SelectedData");
            }
        }

        /// <summary>
        /// Index 0 selects the flat data, and any other index selects the deep data.
        /// </summary>
        public DataViewModel SelectedData =>
            selectedViewIndex switch
            {
                0 => flatResultsData,
                _ => deepResultsData
            };

        public int LineCount
        {
            get => lineCount;
            set => Set(ref lineCount, value);
        }

        public int MaxLineCount
        {
            get => maxLineCount;

            set => Set(ref maxLineCount, value);
        }

        internal int[] maxLineCounts;
        public int[] MaxLineCounts => maxLineCounts;

        public void Search()
        {
            // Search cancels the previous token source and creates a new one each run, so
            // CancelSearch only reaches the latest search.
            cancellationTokenSource?.Cancel();
            cancellationTokenSource = new CancellationTokenSource();

            // Counters, progress, the displayed lists and the buffers are all cleared first, so
            // nothing from an earlier run mixes into this one.
            LineCount = 0;
            FlatProgress = new ProgressIndex(0U, FSharpValueOption<uint>.ValueNone);
            DeepProgress = new ProgressIndex(0U, FSharpValueOption<uint>.ValueNone);

            flatResults.Clear();
            // The views are refreshed after each clear so the grouped display drops its old items
            // at once.
            flatResultsData.View.Refresh();
            deepResults.Clear();
            deepResultsData.View.Refresh();

            flatResultsTemp.Clear();
            deepResultsTemp.Clear();

            DroppedLineCount = 0;
            WasCanceled = false;

            IsSearching = true;

            // Raised after IsSearching is set, so Cancel becomes enabled and Search, Copy and
            // scope change become disabled.
            UpdateBindings();

            // objectScope is wrapped as an F# function that reads searchScope each time it is
            // called, not once at this point; maxLineCount goes into the options unchanged.
            var df = new FreeTextSearchDataflow(
                  new FreeTextSearchOptions(
                      context,
                      searchText,
                      FuncConvert.FromFunc<QualifiedObjectReference, bool>(objectScope),
                      maxLineCount,
                      cancellationTokenSource.Token,
                      logger));

            // Polls the dataflow counters every 100 ms on the UI context. The subscription ends
            // only through the token, so after a normal finish it keeps polling until the next
            // search cancels the source.
            Observable
                .Interval(TimeSpan.FromSeconds(0.1))
                .ObserveOn(SynchronizationContext.Current)
                .Subscribe(x =>
                {
                    LineCount = df.lineCounter.Value;
                    DroppedLineCount = df.droppedLineCounter.Value;
                    // The second progress value stays empty once the start counter equals
                    // LineCount. For example, startFlattenCounter 40 with LineCount 40 gives None,
                    // while 30 against 40 gives Some 30.
                    FlatProgress = new ProgressIndex((uint)df.flatProgressCounter.Value, df.startFlattenCounter.Value == LineCount ? FSharpValueOption<uint>.ValueNone : FSharpValueOption<uint>.NewValueSome((uint)df.startFlattenCounter.Value));
                    DeepProgress = new ProgressIndex((uint)df.deepProgressCounter.Value, df.startDeepenCounter.Value == LineCount ? FSharpValueOption<uint>.ValueNone : FSharpValueOption<uint>.NewValueSome((uint)df.startDeepenCounter.Value));
                }, cancellationTokenSource.Token);

            // Errors from the flat links block are collected here instead of thrown, and the
            // completion step reports them together with the deep ones.
            var flatLinkDependencies = new Dictionary<string, UIElement>();
            var flatLinkExceptions = new List<Exception>();

            // Each flat link goes to ViewLinksSink together with the flat buffer and this search's
            // own dictionary.
            df.flatLinksBlock.AsObservable().Subscribe(
                link => df.ViewLinksSink(context, flatResultsTemp, flatLinkDependencies, link),
                ex => flatLinkExceptions.Add(ex),
                cancellationTokenSource.Token
            );

            var deepLinkDependencies = new Dictionary<string, UIElement>();
            var deepLinkExceptions = new List<Exception>();

            df.deepLinksBlock.AsObservable().Subscribe(
                link => df.ViewLinksSink(context, deepResultsTemp, deepLinkDependencies, link),
                ex => deepLinkExceptions.Add(ex),
                cancellationTokenSource.Token
            );

            // f is the dataflow's start task, and its end is what triggers the completion step.
            var f = df.start.Value;
            // Captured on the calling thread so that completeSearch can post its UI updates back
            // to it.
            var syncContext = SynchronizationContext.Current;

            async Task completeSearch()
            {
                // The empty continuation waits for f to finish in any state, whether it succeeded,
                // faulted or was canceled, without rethrowing its exception.
                await f.ContinueWith(_ => { });
                await Task.Delay(200);

                syncContext.Post(_ =>
                {
                    LineCount = df.lineCounter.Value;
                    DroppedLineCount = df.droppedLineCounter.Value;

                    // Errors from both link subscriptions are merged into one AggregateException,
                    // which is logged and shown as a toast.
                    if (flatLinkExceptions.Any() || deepLinkExceptions.Any())
                    {
                        var allExceptions = new AggregateException(flatLinkExceptions.Concat(deepLinkExceptions));
                        logger.Error(allExceptions, "Exceptions after search portion of workflow served widh FreeTextSearchViewModel.Search");
                        context.DialogService.ExceptionToast("Free text search", allExceptions);
                    }

                    IsSearching = false;
                    UpdateBindings();

                    // Only one branch runs, and the flat branch is tried only when the deep one
                    // fails. For example, a deep counter of 120 with LineCount 120 and 50 items in
                    // a buffer of capacity 64 sets DeepProgress to (120, None).
                    if (deepResultsTemp.Count < deepResultsTemp.Capacity && df.deepProgressCounter.Value == LineCount)
                    {
                        // Deepening reached a conclusive set.
                        DeepProgress = new ProgressIndex((uint)LineCount, FSharpValueOption<uint>.ValueNone);
                    }

                    else if (flatResultsTemp.Count < flatResultsTemp.Capacity && df.flatProgressCounter.Value == LineCount)
                    {
                        // If we are here, the overall Search operation was cancelled.
                        WasCanceled = true;

                        // Yet the flat Search has reached a conclusive set.
                        FlatProgress = new ProgressIndex((uint)LineCount, FSharpValueOption<uint>.ValueNone);
                    }

                    // The buffers are shown only when neither link block still holds queued
                    // output; otherwise the displayed lists stay as they were.
                    if (df.deepLinksBlock.OutputCount == 0
                    && df.flatLinksBlock.OutputCount == 0)
                    {
                        // ToArray().ToList() passes a separate copy, so the init methods never
                        // iterate the buffer itself.
                        initializeFlatResults(flatResultsTemp.ToArray().ToList());
                        initializeDeepResults(deepResultsTemp.ToArray().ToList());
                    }
                }, null);
            }

            // Delay keeps completeSearch from starting until FSharpAsync.Start runs it under this
            // search's token.
            var g = DefaultAsyncBuilder.Delay(
                FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ => FSharpAsync.AwaitTask(completeSearch())));

            FSharpAsync.Start(g, FSharpOption<CancellationToken>.Some(cancellationTokenSource.Token));
        }

        public void CancelSearch()
        {
            // Cancelling stops the polling and both link subscriptions, and the completion async
            // may not run its UI step.
            cancellationTokenSource.Cancel();
            WasCanceled = true;

            // If the user cancels the search midway, data is still displayed.
            initializeFlatResults(flatResultsTemp.ToArray().ToList());
            initializeDeepResults(deepResultsTemp.ToArray().ToList());

            IsSearching = false;
            WasCanceled = true;
            // Reset to zero here, whereas the completion step copies the dataflow's counter.
            DroppedLineCount = 0;

            UpdateBindings();

            // Raised so that views bound to the data wrappers pick up the refilled collections.
            OnPropertyChanged("FlatSearchResultsData");
            OnPropertyChanged("DeepSearchResultsData");
        }

        public ICommand SearchCommand
        {
            get
            {
                // A new command is built on every get, and UpdateBindings raises this property to
                // make the view fetch it again. For example, "abc" enables Search but "ab" does
                // not.
                return new FuncCommand(
                    FuncConvert.FromFunc<object, bool>(_ => searchText != null && searchText.Length >= 3),
                    FuncConvert.FromAction<object>(_ => Search()));
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return new FuncCommand(
                    FuncConvert.FromFunc<object, bool>(_ => isSearching),
                    FuncConvert.FromAction<object>(_ => CancelSearch()));
            }
        }

        public ICommand CopyToClipboardCommand
        {
            get
            {
                // Copies the Line of each item in the flat view's single group, joined by
                // newlines; with no group, an empty string is copied.
                return new FuncCommand(
                    FuncConvert.FromFunc<object, bool>(_ => !isSearching),
                    FuncConvert.FromAction<object>(_ => Clipboard.SetText(
                        string.Join(
                            '\n',
                            ((flatResultsData.View.Cast<CollectionViewGroup>().SingleOrDefault()?.Items ?? Enumerable.Empty<object>()).Cast<FreeTextSearchResultViewModel>())
                            .Select(obj => (obj as FreeTextSearchResultViewModel).Line)))));
            }
        }

        public ICommand ChangeSearchScopeCommand
        {
            get
            {
                // Each run moves the scope one step: AllObjects, then CurrentObjectFilter, then
                // CurrentObject, then back to AllObjects.
                return new FuncCommand(
                    FuncConvert.FromFunc<object, bool>(_ => !isSearching),
                    FuncConvert.FromAction<object>(_ =>
                        SearchScope = searchScope switch
                        {
                            SearchScopeEnum.AllObjects => SearchScopeEnum.CurrentObjectFilter,
                            SearchScopeEnum.CurrentObjectFilter => SearchScopeEnum.CurrentObject,
                            SearchScopeEnum.CurrentObject => SearchScopeEnum.AllObjects,
                            _ => throw new NotSupportedException()

                        }));
            }
        }

        /// <summary>Shows the gathered flat results: they replace the visible ones.</summary>
        internal void initializeFlatResults(List<FreeTextSearchResultViewModel> results)
        {
            // Each Add raises its own collection change, so the view updates once per item.
            flatResults.Clear();
            foreach (var result in results)
                flatResults.Add(result);
        }

        /// <summary>Shows the gathered deep results: they replace the visible ones.</summary>
        internal void initializeDeepResults(List<FreeTextSearchResultViewModel> results)
        {
            deepResults.Clear();
            foreach (var result in results)
                deepResults.Add(result);
        }

        internal void UpdateBindings()
        {
            // Raises the counters, progress and every command property, so controls bound to
            // commands receive fresh instances and check whether they can run.
            OnPropertiesChanged("LineCount", "FlatProgress", "DeepProgress", "SearchCommand", "CancelCommand", "SearchCommand", "CopyToClipboardCommand", "ChangeSearchScopeCommand");
        }

        /// <summary>
        /// With AllObjects every object passes. CurrentObjectFilter looks up the object's id and
        /// name and asks the object filter, throwing if the lookup finds nothing. CurrentObject
        /// requires the reference to be equivalent to the current object reference.
        /// </summary>
        internal bool objectScope(QualifiedObjectReference oref) =>
            searchScope switch
            {
                SearchScopeEnum.AllObjects => true,
                SearchScopeEnum.CurrentObjectFilter =>
                    (context.SymbolIndex.TryIdAndName(oref) is { IsSome: true } objNameTuple)
                    ? context.ObjectFilter.Accept(objNameTuple.Value.Id, objNameTuple.Value.Name)
                    : throw new Exception($"Expected Some of Object Reference: {oref}"),
                SearchScopeEnum.CurrentObject => context.SymbolIndex.AreEquivalent(context.CurrentObjectReference, FSharpOption<QualifiedObjectReference>.Some(oref)),
                _ => throw new Exception($"Unexpected Enum value: {searchScope}")
            };
    }
}
