/*
 * Builds and runs an asynchronous declaration search for a declaration search view model as a
 * chain of F# function objects. SearchOperation delays SearchWithPublish, which runs RunSearch
 * inside a try/finally. RunSearch sets the titles, routes progress reports to ProgressUpdater, and
 * drains the sequence from FindDeclarationsAsync, with CollectLink appending each wrapped link to
 * a list that every stage shares. The finally step, StartPublishing, starts a separate async that
 * switches to the UI context, copies that list into the view model's results, then refreshes the
 * view and clears the searching flag. The remaining objects are command predicates and actions,
 * plus a scope filter over object references.
 */
using IxdaRio.Mvvm.ViewModels.Operation;
using Microsoft.FSharp.Core;
using System;
using System.Text;
using FSharp.Control;
using Microsoft.FSharp.Control;
using static FSharp.Control.AsyncSeq;
using Vallavan.Basis;
using static Vallavan.Semantics.SemanticAnalysis;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.PrintfModule;
using static IxdaRio.DeclarationSearch;
using IxdaRio.ViewModel;
using System.Collections.Generic;
using System.Threading;
using static IxdaRio.ViewModel.SearchScopeEnum;

namespace IxdaRio.Closures
{
    internal static partial class DeclarationSearch
    {
        /// <summary>
        /// Writes the three fields with a tab between each pair and ends the line with the
        /// builder's newline; for example ("a", "b", "c") appends "a", tab, "b", tab, "c", newline.
        /// A null field appends nothing, so the two tabs still keep the columns aligned.
        /// </summary>
        internal static void AppendTabSeparatedLine(StringBuilder sb, string first, string second, string third)
        {
            sb.Append(first).Append("\t").Append(second).Append("\t").Append(third).AppendLine();
        }
        /// <summary>
        /// Predicate over object references that reads the view model's searchScope on every call,
        /// so a scope change applies to references tested after it.
        /// </summary>
        [Serializable]
        internal sealed class SearchScopeFilter : FSharpFunc<Vallavan.Workspace.QualifiedObjectReference, bool>
        {
            /// <summary>
            /// View model whose scope, symbol index and object filter are read on every invocation.
            /// </summary>
            public IxdaRio.ViewModel.DeclarationSearchViewModel @this;
            public override bool Invoke(Vallavan.Workspace.QualifiedObjectReference qoref)
            {
                switch (this.@this.searchScope)
                {

                    // The all-objects scope accepts every reference without touching the symbol
                    // index.
                    case IxdaRio.ViewModel.SearchScopeEnum.AllObjects:
                        return true;

                    // The current-filter scope needs the reference's id and name, which are looked
                    // up in the context's symbol index.
                    case IxdaRio.ViewModel.SearchScopeEnum.CurrentObjectFilter:

                        FSharpOption<Vallavan.Syntax.IdAndName> idAndNameOption =
                          this.@this.Context.SymbolIndex.TryExactlyOneIdAndName(qoref);

                        // A null option is F# None; the format call below throws an exception
                        // carrying the printed reference, so execution never reaches the Value
                        // reads with a missing entry.
                        if ((object)idAndNameOption == null)
                        {

                            PrintFormatToStringThenFail<
                              FSharpFunc<
                                 Vallavan.Workspace.QualifiedObjectReference,
                                 Unit
                              >, Unit
                            >(
                              new PrintfFormat<
                                  FSharpFunc<
                                     Vallavan.Workspace.QualifiedObjectReference,
                                     Unit
                                  >, Unit, string, Unit,
                                  Vallavan.Workspace.QualifiedObjectReference
                              >("Expected Some of Object Reference: %A")
                            ).Invoke(qoref);

                        }

                        // Id and name are read from the same option value in separate blocks; the
                        // object filter below needs both.
                        int id;
                        {

                            Vallavan.Syntax.IdAndName idAndName = idAndNameOption.Value;
                            id = idAndName.Id;

                        }

                        string name;
                        {

                            Vallavan.Syntax.IdAndName idAndName = idAndNameOption.Value;
                            name = idAndName.Name;

                        }

                        // The answer for this scope is whatever the context's object filter
                        // decides for that id and name pair.
                        return this.@this.Context.ObjectFilter.Accept(id, name);
                    // Any scope value other than the two above throws, with the value printed in
                    // the message; the bool return only satisfies the method's signature.
                    default:

                        return PrintFormatToStringThenFail<
                          FSharpFunc<
                            IxdaRio.ViewModel.SearchScopeEnum,
                            bool
                          >, bool
                        >(
                          new PrintfFormat<
                             FSharpFunc<
                                IxdaRio.ViewModel.SearchScopeEnum, bool
                             >, Unit, string, bool,
                             IxdaRio.ViewModel.SearchScopeEnum
                           >("Unexpected Enum value: %A")
                        ).Invoke(this.@this.searchScope);
                }
            }

        }

        /// <summary>
        /// Holds one operation view model and copies each progress report onto its title, detail
        /// title and progress.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ProgressUpdater
        {
            public OperationViewModel op;
            public ProgressUpdater(OperationViewModel op)
            {
                this.op = op;
            }


            /// <summary>
            /// Fills the two %P() holes in order from the object array; a report titled "Indexing"
            /// sets Title to "Searching for declarations: Indexing". DetailTitle gets the bare
            /// report title and Progress is copied unchanged.
            /// </summary>
            internal void Invoke(ProgressInfo x)
            {
                op.Title = PrintFormatToStringThen<string>(
          new PrintfFormat<
            string, Unit, string, string,
            Tuple<string, string>
            >
            (
              "%P(): %P()",
              new object[] { (object)"Searching for declarations", (object)x.Title },
              (Type[])null
            )
      );

                op.DetailTitle = x.Title;
                op.Progress = x.Progress;
            }
        }

        [Serializable]
        internal sealed partial class CollectLink : FSharpFunc<Link, Unit>
        {
            /// <summary>
            /// View model whose context is passed to every result wrapper this object creates.
            /// </summary>
            public IxdaRio.ViewModel.DeclarationSearchViewModel @this;
            /// <summary>
            /// The list shared with the publishing stage, which reads it only after the search has
            /// ended.
            /// </summary>
            public List<IxdaRio.ViewModel.DeclarationLinkViewModel2> searchResults;
            /// <summary>
            /// Called once per link in sequence order; each link is wrapped with the view model's
            /// context and appended. The null return is F# unit.
            /// </summary>
            public override Unit Invoke(Link link)
            {
                searchResults.Add(new IxdaRio.ViewModel.DeclarationLinkViewModel2(this

                      .@this.context, (Link)link));

                return null;
            }
            internal CollectLink(IxdaRio.ViewModel.DeclarationSearchViewModel @this, List<IxdaRio.ViewModel.DeclarationLinkViewModel2> searchResults)
            {
                this.@this = @this;
                this.searchResults = searchResults;
            }
        }

        /// <summary>
        /// Stateless async body that completes at once with unit, so a single static instance
        /// serves every search.
        /// </summary>
        [Serializable]
        internal sealed class ReturnUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReturnUnit()
            {
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Signals success with unit through the activation, which carries the continuation
                // and cancellation state of the enclosing async.
                return AsyncActivation<Unit>.Success(ctxt, (Unit)null);
            }

            internal readonly static ReturnUnit Instance = new ReturnUnit();
        }

        /// <summary>
        /// Continuation that ignores its unit input and returns an async that finishes immediately;
        /// it ends the search computation after link iteration.
        /// </summary>
        [Serializable]
        internal sealed class ReturnUnitBinder : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReturnUnitBinder()
            {
            }
            public override FSharpAsync<Unit> Invoke(Unit _arg1)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Unit>(ReturnUnit.Instance);
            }

            internal readonly static ReturnUnitBinder Instance = new ReturnUnitBinder();
        }

        /// <summary>
        /// Async body that runs the link iteration and then hands its unit result to the binder, so
        /// the search completes only after every link has been collected.
        /// </summary>
        [Serializable]
        internal sealed class BindSearch : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindSearch(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
            }
        }

        [Serializable]
        internal sealed partial class RunSearch : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public IxdaRio.ViewModel.DeclarationSearchViewModel @this;
            public IxdaRio.IdentifierSearch searchDescriptor;
            public List<IxdaRio.ViewModel.DeclarationLinkViewModel2> searchResults;
            public OperationViewModel op;
            /// <summary>
            /// Builds the search async when the delayed computation starts, so the title and
            /// progress wiring happen at run time, not when the pipeline is assembled.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The title reads "Search for <kind> declarations", with the kind taken from the
                // view model's searchKind.
                op.GeneralTitle = PrintFormatToStringThen<string>(
           new PrintfFormat<
             string, Unit, string, string,
             DeclarationSearchKind
             >
             (
               "Search for %P() declarations",
               new object[] { (object)this.@this.searchKind },
               (Type[])null
             )
       );

                // Each report from the search is routed to a new ProgressUpdater bound to this
                // operation.
                Progress<ProgressInfo> progress = new Progress<ProgressInfo>(new ProgressUpdater(op).Invoke);

                // iter walks the async sequence from FindDeclarationsAsync and calls CollectLink
                // for each link; nothing is searched until the returned async runs.
                FSharpAsync<Unit> iterateLinks = iter<Link>(new CollectLink(this.@this, searchResults),

                      FindDeclarationsAsync(searchDescriptor,

                        this.@this.Context.SymbolIndex, progress));
                // The static unit continuation; BindSearch chains it after iteration so this
                // async's result is plain unit.
                FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>> continuation = ReturnUnitBinder.Instance;
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(
                    new BindSearch(iterateLinks, continuation));
            }
            internal RunSearch(IxdaRio.ViewModel.DeclarationSearchViewModel @this, IxdaRio.IdentifierSearch searchDescriptor, List<IxdaRio.ViewModel.DeclarationLinkViewModel2> searchResults, OperationViewModel op)
            {
                this.@this = @this;
                this.searchDescriptor = searchDescriptor;
                this.searchResults = searchResults;
                this.op = op;
            }
        }

        [Serializable]
        internal sealed partial class AddResult : FSharpFunc<DeclarationLinkViewModel2, FSharpAsync<Unit>>
        {
            /// <summary>
            /// View model whose results collection receives each published item.
            /// </summary>
            public IxdaRio.ViewModel.DeclarationSearchViewModel @this;
            /// <summary>
            /// Adds one result and returns an already-completed unit async; this is the per-item
            /// body of the loop in PublishResults.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(IxdaRio.ViewModel.DeclarationLinkViewModel2 searchResult
            )
            {
                // Runs on the UI context, because PublishOnUiContext switches there before
                // publishing begins.
                @this.results.Add(searchResult);

                return DefaultAsyncBuilder.Zero();
            }
            internal AddResult(IxdaRio.ViewModel.DeclarationSearchViewModel @this)
            {
                this.@this = @this;
            }
        }

        [Serializable]
        internal sealed partial class FinishSearch : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public IxdaRio.ViewModel.DeclarationSearchViewModel @this;
            /// <summary>
            /// Runs after every collected result has been added, so the refresh shows the complete
            /// set.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                @this.resultsView.Refresh();

                // Clearing searching makes CanCancelCommand report false from here on;
                // UpdateBindings is called only after that change.
                this.@this.searching = false;
                this.@this.UpdateBindings();
                this.@this.WindowActivated = true;

                return DefaultAsyncBuilder.Zero();
            }
            internal FinishSearch(IxdaRio.ViewModel.DeclarationSearchViewModel @this)
            {
                this.@this = @this;
            }
        }

        /// <summary>
        /// Continuation that ignores its unit input and returns the stored computation, which lets
        /// the finishing step follow the result loop.
        /// </summary>
        [Serializable]
        internal sealed class ContinueWith : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ContinueWith(FSharpAsync<Unit> computation2)
            {
                // Holds the delayed finishing computation built in PublishResults.
                this.computation2 = computation2;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return this.computation2;
            }
        }

        /// <summary>
        /// Async body that runs the result-adding loop and then continues with the finishing step.
        /// </summary>
        [Serializable]
        internal sealed class BindAddResults : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindAddResults(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation1, this.part2);
            }
        }

        [Serializable]
        internal sealed partial class PublishResults : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public DeclarationSearchViewModel @this;
            public List<DeclarationLinkViewModel2> searchResults;
            /// <summary>
            /// Builds the UI-side publishing: add each collected result in list order, then finish.
            /// An empty list skips the loop and still runs the finishing step, so searching is
            /// always cleared.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _arg2)
            {
                FSharpAsync<Unit> addResults = DefaultAsyncBuilder.For<DeclarationLinkViewModel2>(searchResults, new AddResult(this.@this));
                // Delay keeps FinishSearch from running until the loop has completed.
                FSharpAsync<Unit> finish = DefaultAsyncBuilder.Delay<Unit>(new FinishSearch(this.@this));
                FSharpFunc<Unit, FSharpAsync<Unit>> continuation = new ContinueWith(finish);
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Unit>(new BindAddResults(addResults, continuation));
            }
            internal PublishResults(DeclarationSearchViewModel @this, List<DeclarationLinkViewModel2> searchResults)
            {
                this.@this = @this;
                this.searchResults = searchResults;
            }
        }

        /// <summary>
        /// Async body that runs the context switch and then the publishing continuation.
        /// </summary>
        [Serializable]
        internal sealed class BindOnUiContext : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindOnUiContext(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
            }
        }

        [Serializable]
        internal sealed partial class PublishOnUiContext : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public DeclarationSearchViewModel @this;
            public List<DeclarationLinkViewModel2> searchResults;
            /// <summary>
            /// The switch comes first so that the results mutation, view refresh and flag changes
            /// all happen on the view model's UI context.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> switchToUi = FSharpAsync.SwitchToContext(this.@this.uiContext);
                FSharpFunc<Unit, FSharpAsync<Unit>> publish = new PublishResults(this.@this, searchResults);
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Unit>(
                    new BindOnUiContext(switchToUi, publish));
            }
            internal PublishOnUiContext(DeclarationSearchViewModel @this, List<DeclarationLinkViewModel2> searchResults)
            {
                this.@this = @this;
                this.searchResults = searchResults;
            }
        }

        [Serializable]
        internal sealed partial class StartPublishing : FSharpFunc<Unit, Unit>
        {
            public IxdaRio.ViewModel.DeclarationSearchViewModel @this;
            public List<IxdaRio.ViewModel.DeclarationLinkViewModel2> searchResults;
            /// <summary>
            /// Runs as the finally step of the search; it only starts publishing and returns at
            /// once, without waiting for it to finish.
            /// </summary>
            public override Unit Invoke(Unit unitVar)
            {
                FSharpAsync<Microsoft.FSharp.Core.Unit> publishing =
                  global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(
                    new PublishOnUiContext(@this, searchResults)
                  );
                // A null option is F# None, so publishing runs under the default cancellation
                // token rather than the search's token.
                global::Microsoft.FSharp.Control.FSharpAsync.Start(publishing, (FSharpOption<CancellationToken>)null);

                return null;
            }
            internal StartPublishing(IxdaRio.ViewModel.DeclarationSearchViewModel @this, List<IxdaRio.ViewModel.DeclarationLinkViewModel2> searchResults)
            {
                this.@this = @this;
                this.searchResults = searchResults;
            }
        }

        /// <summary>
        /// Async body whose compensation runs after the search computation completes or raises an
        /// exception.
        /// </summary>
        [Serializable]
        internal sealed class TryFinallyPublish : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, Unit> compensation;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TryFinallyPublish(FSharpAsync<Unit> computation, FSharpFunc<Unit, Unit> compensation)
            {
                this.computation = computation;
                this.compensation = compensation;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.TryFinally<Unit>(ctxt, this.computation, this.compensation);
            }
        }

        [Serializable]
        internal sealed partial class SearchWithPublish : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public DeclarationSearchViewModel @this;
            public IdentifierSearch searchDescriptor;
            public List<DeclarationLinkViewModel2> searchResults;
            public OperationViewModel op;
            /// <summary>
            /// Wraps the delayed search in try/finally so that results gathered so far are
            /// published even when the search raises an exception.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The same list instance goes to both stages; RunSearch fills it and
                // StartPublishing reads it.
                FSharpAsync<Unit> search = DefaultAsyncBuilder.Delay<Unit>(new RunSearch(
                  this.@this, searchDescriptor, searchResults, op));

                FSharpFunc<Unit, Unit> publish = new StartPublishing(this.@this,

                  this.searchResults);
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Unit>(
                    new TryFinallyPublish(search, publish));

            }
            internal SearchWithPublish(DeclarationSearchViewModel @this, IdentifierSearch searchDescriptor, List<DeclarationLinkViewModel2> searchResults, OperationViewModel op)
            {
                this.@this = @this;
                this.searchDescriptor = searchDescriptor;
                this.searchResults = searchResults;
                this.op = op;
            }
        }

        /// <summary>
        /// Given the operation view model that shows progress, returns a delayed async for the
        /// whole search and publish sequence. The view model, descriptor and result list come from
        /// the public fields set before this object is invoked.
        /// </summary>
        [Serializable]
        internal sealed class SearchOperation : FSharpFunc<OperationViewModel, FSharpAsync<Unit>>
        {
            public IxdaRio.ViewModel.DeclarationSearchViewModel @this;
            public IdentifierSearch searchDescriptor;
            public List<IxdaRio.ViewModel.DeclarationLinkViewModel2> searchResults;
            public override FSharpAsync<Unit> Invoke(IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel op)
            {
                return DefaultAsyncBuilder.Delay<Unit>(new SearchWithPublish(this.@this,

                      searchDescriptor, searchResults, op));
            }
        }

        /// <summary>
        /// Command predicate that ignores its parameter and defers to the view model's
        /// CanSubmitSearch.
        /// </summary>
        [Serializable]
        internal sealed class CanSearchCommand : FSharpFunc<object, bool>
        {
            public IxdaRio.ViewModel.DeclarationSearchViewModel @this;
            public override bool Invoke(object _arg1)
            {
                return this.@this.CanSubmitSearch;
            }
        }

        /// <summary>
        /// Command action that ignores its parameter and starts a search on the view model; the
        /// null return is F# unit.
        /// </summary>
        [Serializable]
        internal sealed class SearchCommand : FSharpFunc<object, Unit>
        {
            public IxdaRio.ViewModel.DeclarationSearchViewModel @this;
            public override Unit Invoke(object _arg2)
            {
                this.@this.Search();
                return null;
            }
        }

        /// <summary>
        /// Cancelling is allowed only while searching is set; FinishSearch clears it once results
        /// are published.
        /// </summary>
        [Serializable]
        internal sealed class CanCancelCommand : FSharpFunc<object, bool>
        {
            public IxdaRio.ViewModel.DeclarationSearchViewModel @this;
            public override bool Invoke(object _arg3)
            {
                return this.@this.searching;
            }
        }

        /// <summary>
        /// Command action that ignores its parameter and asks the view model to cancel the running
        /// search.
        /// </summary>
        [Serializable]
        internal sealed class CancelCommand : FSharpFunc<object, Unit>
        {
            public IxdaRio.ViewModel.DeclarationSearchViewModel @this;
            public override Unit Invoke(object _arg4)
            {
                this.@this.CancelSearch();
                return null;
            }
        }

        /// <summary>
        /// True once the view model's results hold any item; in this code items are added only by
        /// AddResult during publishing.
        /// </summary>
        [Serializable]
        internal sealed class HasResultsCommand : FSharpFunc<object, bool>
        {
            public IxdaRio.ViewModel.DeclarationSearchViewModel @this;
            public override bool Invoke(object _arg5)
            {
                return this.@this.results.Count != 0;
            }
        }
    }
}
