/*
 * Handlers for the code line and text constant searches. A result collector gets each signal of
 * the running search and adds a view model for every value to a shared list, under a lock. When
 * the run ends, a completion handler clears the searching flag, copies that list into the page's
 * results, rebuilds the result tree and re-raises the command bindings. A scope predicate decides
 * whether an object falls in the chosen search scope, and a text helper cuts the line that holds a
 * position out of a source.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;
using Signal = Vallavan.Process.Signal;
using Link = Vallavan.Semantics.SemanticAnalysis.Link;

namespace IxdaRio.ViewModel
{
    /// <summary>Whether an object belongs to the search scope chosen in a search window.</summary>
    internal static class SearchScopePredicate
    {
        /// <summary>
        /// Only the two current-object scopes narrow the search; any other scope value falls to the
        /// default and accepts every object.
        /// </summary>
        internal static bool CheckCommon(SearchScopeEnum scope, IAppWorkspace context, QualifiedObjectReference reference)
        {
            switch (scope)
            {
                case SearchScopeEnum.CurrentObject:
                    // With no object shown in the workspace, the current-object scope accepts
                    // nothing.
                    return context.CurrentObjectReference != null && context.CurrentObjectReference.Value.Equals(reference);
                case SearchScopeEnum.CurrentObjectFilter:
                    // The object passes when its id and name pass the workspace's object filter.
                    var idAndName = context.SymbolIndex.TryIdAndName(reference);
                    // An object the symbol index cannot give an id and name for fails this scope
                    // without reaching the filter.
                    return idAndName.IsValueSome && context.ObjectFilter.Accept(idAndName.Item.Id, idAndName.Item.Name);
                default:
                    return true;
            }
        }
    }

    internal static class ProcessLifetimeSemanticsModule
    {
        internal static class DefaultProcessLifetimeSemantics
        {
            /// <summary>The start step of a search process: it notes the start in the log.</summary>
            internal static readonly FSharpFunc<Unit, Unit> Prepare =
                FSharpFunc<Unit, Unit>.FromConverter(_ => { Serilog.Log.Debug("Search process starting"); return null; });
        }
    }

    /// <summary>The line of the source that holds the position (without its line break).</summary>
    internal static class SearchResultText
    {
        /// <summary>
        /// Returns an empty string for a null source or a position outside 0..Length. A position
        /// equal to Length is allowed and yields the last line.
        /// </summary>
        internal static string LineAt(string source, int position)
        {
            if (source == null || position < 0 || position > source.Length)
            {
                return "";
            }
            // The line starts after the nearest line break before the position. Example: in
            // "ab\ncd\r\nef", position 4 finds the break at 2, so start is 3; IndexOf then finds
            // the break at 6, giving "cd\r", which TrimEnd turns into "cd".
            var start = position == 0 ? 0 : source.LastIndexOf('\n', position - 1) + 1;
            // The search for the end starts at the position itself, so a position on a line break
            // belongs to the line before it. With no later break, the line runs to the end of the
            // source.
            var end = source.IndexOf('\n', position);
            return source.Substring(start, (end < 0 ? source.Length : end) - start).TrimEnd('\r');
        }

        internal static FSharpFunc<Unit, Unit> Log(string message) =>
            FSharpFunc<Unit, Unit>.FromConverter(_ => { Serilog.Log.Information(message); return null; });
    }

    internal static class CodeLineSearchHandlers
    {
        /// <summary>Each found code line becomes a result with the text of its line.</summary>
        internal sealed class ResultCollector
        {
            /// <summary>
            /// The fields keep what each callback needs: the page for its workspace context, the
            /// shared result list, the highlighter map handed to every result, and the source cache
            /// the line text is read from.
            /// </summary>
            internal readonly FindCodeLinesViewModel @this;
            internal readonly List<UsageViewModel> show;
            internal readonly Dictionary<string, UIElement> highlighters;
            internal readonly FindCode.SourceCache sources;

            internal ResultCollector(FindCodeLinesViewModel @this, List<UsageViewModel> show, Dictionary<string, UIElement> highlighters, FindCode.SourceCache sources)
            {
                this.@this = @this;
                this.show = show;
                this.highlighters = highlighters;
                this.sources = sources;
            }

            internal void Invoke(Signal.Signal<Link> signal)
            {
                // Only value signals carry a found link; every other signal kind is ignored here.
                if (signal is Signal.Signal<Link>.ValueSignal value)
                {
                    var link = value.Item;
                    var key = link.LocalKey;
                    // The line text is cut from the cached source only when the link is an
                    // external reference with a local key, the key serving as the position in that
                    // source. Any other link falls back to its ToString.
                    var line = key.IsValueSome && link is Link.ExternalReferenceLink external
                        ? SearchResultText.LineAt(sources.Source(external.Item.Source), key.Item).Trim()
                        : link.ToString();
                    // Results arrive from the running search while SearchCompleted reads the same
                    // list, so both take the lock on it.
                    lock (show)
                    {
                        show.Add(new FreeTextSearchResultViewModel(@this.context, link, line, highlighters));
                    }
                }
            }
        }

        internal static class OnStartHandler
        {
            internal static readonly FSharpFunc<Unit, Unit> Instance = SearchResultText.Log("Code line search completed");
        }

        internal static class OnStopHandler
        {
            internal static readonly FSharpFunc<Unit, Unit> Instance = SearchResultText.Log("Code line search interrupted");
        }

        /// <summary>At the end of the run the results are shown and input is enabled again.</summary>
        internal sealed class SearchCompleted : FSharpFunc<Unit, Unit>
        {
            internal readonly FindCodeLinesViewModel @this;
            internal readonly List<UsageViewModel> show;

            internal SearchCompleted(FindCodeLinesViewModel @this, List<UsageViewModel> show)
            {
                this.@this = @this;
                this.show = show;
            }

            public override Unit Invoke(Unit _)
            {
                // Results are appended to the page's collection, and the tree is rebuilt from the
                // whole collection only after the copy, so the tree shows them all at once.
                @this.searching = false;
                lock (show)
                {
                    foreach (var result in show)
                    {
                        @this.results.Add(result);
                    }
                }
                @this.FillForest();
                // Re-raising the bindings after searching turns false lets the command states,
                // such as cancel and copy, be asked again.
                @this.UpdateBindings();
                return null;
            }
        }
    }

    internal static class TextConstantSearchHandlers
    {
        /// <summary>Each found text constant becomes a result named by its declaration.</summary>
        internal sealed class ResultCollector
        {
            internal readonly FindTextConstantsViewModel @this;
            internal readonly List<TextConstantSearchResultViewModel> show;

            internal ResultCollector(FindTextConstantsViewModel @this, List<TextConstantSearchResultViewModel> show)
            {
                this.@this = @this;
                this.show = show;
            }

            internal void Invoke(Signal.Signal<Link> signal)
            {
                if (signal is Signal.Signal<Link>.ValueSignal value)
                {
                    var link = value.Item;
                    // For an external reference the name comes from the link it points to. A
                    // variable link gives its own name and any other link its ToString, while the
                    // stored link stays the one found.
                    var local = link is Link.ExternalReferenceLink external ? external.Item.Target : link;
                    var name = local is Link.VariableLink variable ? variable.Item.Name : local.ToString();
                    lock (show)
                    {
                        // Each found link counts as one match and gets an empty language, so the
                        // copied text shows the name alone.
                        show.Add(new TextConstantSearchResultViewModel { link = link, context = @this.context, constantName = name, constantLanguage = "", MatchCount = 1 });
                    }
                }
            }
        }

        internal static class OnStartHandler
        {
            internal static readonly FSharpFunc<Unit, Unit> Instance = SearchResultText.Log("Text constant search completed");
        }

        internal static class OnStopHandler
        {
            internal static readonly FSharpFunc<Unit, Unit> Instance = SearchResultText.Log("Text constant search interrupted");
        }

        internal sealed class SearchCompleted : FSharpFunc<Unit, Unit>
        {
            internal readonly FindTextConstantsViewModel @this;
            internal readonly List<TextConstantSearchResultViewModel> show;

            internal SearchCompleted(FindTextConstantsViewModel @this, List<TextConstantSearchResultViewModel> show)
            {
                this.@this = @this;
                this.show = show;
            }

            public override Unit Invoke(Unit _)
            {
                @this.searching = false;
                lock (show)
                {
                    foreach (var result in show)
                    {
                        @this.results.Add(result);
                    }
                }
                @this.FillForest();
                @this.UpdateBindings();
                return null;
            }
        }
    }
}

namespace IxdaRio.ViewModel
{
    public partial class FindCodeLinesViewModel
    {
        /// <summary>A code line search over the workspace's objects; the results are grouped by Level1 and Level2 on the first search.</summary>
        public FindCodeLinesViewModel(IAppWorkspace context)
        {
            this.context = context;
            this.logger = Serilog.Log.ForContext<FindCodeLinesViewModel>();
            this.windowTitle = "Find code lines";
            this.searchText = "";
            this.results = new System.Collections.ObjectModel.ObservableCollection<UsageViewModel>();
            // The default view of the results collection is taken once here, so sorting, grouping
            // or filtering set on resultsView covers every result added later.
            this.resultsView = System.Windows.Data.CollectionViewSource.GetDefaultView(this.results);
        }
    }

    public partial class FindTextConstantsViewModel
    {
        /// <summary>A text constant search over the workspace's objects; the results are grouped by Group on the first search.</summary>
        public FindTextConstantsViewModel(IAppWorkspace context)
        {
            this.context = context;
            this.logger = Serilog.Log.ForContext<FindTextConstantsViewModel>();
            this.windowTitle = "Find text constants";
            this.searchText = "";
            this.results = new System.Collections.ObjectModel.ObservableCollection<TextConstantSearchResultViewModel>();
            this.resultsView = System.Windows.Data.CollectionViewSource.GetDefaultView(this.results);
        }
    }
}
