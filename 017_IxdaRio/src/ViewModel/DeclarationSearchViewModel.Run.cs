using System;
using System.Collections.Generic;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using IxdaRio.Mvvm.ViewModels.Operation;
using Vallavan.Workspace;
using Link = Vallavan.Semantics.SemanticAnalysis.Link;

namespace IxdaRio.ViewModel
{
    public partial class DeclarationSearchViewModel
    {
        /// <summary>The found declarations, grouped once a search has run.</summary>
        public System.ComponentModel.ICollectionView ResultsView => this.resultsView;

        /// <summary>
        /// Runs the declaration search over the symbol index off the UI thread, collecting a result
        /// view model per found declaration until the search ends or is cancelled (searching
        /// cleared), then publishes the results on the UI thread. An error signal fails the operation.
        /// </summary>
        internal FSharpAsync<Unit> RunIdentifierSearch(IdentifierSearch search, List<DeclarationLinkViewModel2> results, OperationViewModel op)
        {
            var dispatcher = this.context.Window.Dispatcher;
            return FSharpAsync.AwaitTask(Task.Run(async () =>
            {
                try
                {
                    await FindDeclarations.FindDeclarationsProcess(search, this.context.SymbolIndex, TaskPoolScheduler.Default)
                        .TakeWhile(_ => this.searching)
                        .ForEachAsync(signal =>
                        {
                            if (signal is Vallavan.Process.Signal.Signal<Link>.ValueSignal value)
                                results.Add(new DeclarationLinkViewModel2 { link = value.Item, context = this.context, initCounter = 1 });
                            else if (signal is Vallavan.Process.Signal.Signal<Link>.ErrorSignal error)
                                throw error.Item;
                        });
                }
                finally
                {
                    await dispatcher.InvokeAsync(() =>
                    {
                        foreach (var result in results)
                            this.results.Add(result);
                        this.searching = false;
                        this.resultsView.Refresh();
                        this.UpdateBindings();
                    });
                }
            }));
        }
    }

    internal static class SearchScopeExtensions
    {
        /// <summary>Whether the object lies in the scope: every object, the current object filter, or the current object.</summary>
        internal static bool PassesFilter(this SearchScopeEnum scope, IAppWorkspace context, QualifiedObjectReference reference) =>
            SearchScopePredicate.CheckCommon(scope, context, reference);
    }
}
