/*
 * Produces an indented text dump of a tree of search-result graph nodes, and supplies the small
 * function objects a search-results view model uses for its commands, window sizing and result
 * enumeration. AppendNode writes one header line per node according to its kind, then passes a
 * scope object to PrettyTextBuilder.Scope; that object's Invoke obtains the node's children from a
 * type function that picks either visible or all children, and calls AppendNode on each of them.
 * The counter and git scopes write their lines in the same nested-scope way. The window handlers
 * share state on FlowSearchResultsViewModel: FilterPanelToggled sets togglingFilterPanel around
 * its own resize, and WindowSizeChanged reads and clears that flag to tell toggle resizes from
 * user resizes. ResultNodes flattens the results view's source collection, optionally including
 * every descendant.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using LibGit2Sharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Basis;
using Vallavan.Graph;
using Unit = Microsoft.FSharp.Core.Unit;

namespace IxdaRio.ViewModel
{
    internal static partial class FlowSearchResults
    {
        /// <summary>
        /// Null and empty strings are returned unchanged. Only a space character triggers quoting,
        /// so "My Module" becomes »My Module« and "Core" stays Core.
        /// </summary>
        internal static string QuoteIfSpaced(string s) => string.IsNullOrEmpty(s) ? s : ((s.Contains(' ')) ? $"»{s}«" : s);

        /// <summary>
        /// With includeInvisible set, the method reads GraphNodeChildren, which holds all children;
        /// otherwise it reads ChildrenView, which holds only what the view shows. Cast is lazy, so
        /// an item that is not a c throws only when the sequence is enumerated.
        /// </summary>
        internal static IEnumerable<c> ChildrenOf<c>(bool includeInvisible, GraphNodeViewModel node) => (includeInvisible ? (IEnumerable)node.GraphNodeChildren : node.ChildrenView).Cast<c>();

        /// <summary>
        /// Flags are written only when invisible nodes are included, because a visible-only dump
        /// never lists them. A node can get both markers, Collapsed first and then Hidden.
        /// </summary>
        internal static void AppendVisibility(PrettyTextBuilder sb, bool includeInvisible, GraphNodeViewModel node)
        {
            if (includeInvisible)
            {
                if (!node.IsExpanded) sb.Append(" Collapsed");
                if (!node.IsPathAccepted) sb.Append(" Hidden");
            }
        }

        /// <summary>
        /// Writes the node's header line and then opens a nested scope whose Invoke writes the
        /// children, which calls this method again. Recursion stops at nodes with no children.
        /// getChildren is passed down unchanged, so the whole tree uses one visibility choice.
        /// Every child must be one of the three handled kinds.
        /// </summary>
        internal static void AppendNode(PrettyTextBuilder sb, bool includeInvisible, FSharpTypeFunc getChildren, object node)
        {
            if (node is ModuleGraphNodeViewModel moduleGraphNode)
            {
                var node2 = moduleGraphNode;
                // A null Details part comes back null from QuoteIfSpaced and renders as an empty
                // string, which leaves a double space in the line.
                sb.Append($"🧩 {node2.Label} {node2.ModuleId} {QuoteIfSpaced(node2.Details.Publisher)} {QuoteIfSpaced(node2.Details.Name)} {QuoteIfSpaced(node2.Details.Version)}");
                AppendVisibility(sb, includeInvisible, node2);
                sb.Scope(new ModuleNodeScope(sb, includeInvisible, getChildren, node2), null);
            }
            else if (node is ObjectGraphNodeViewModel objectGraphNode)
            {
                var node2 = objectGraphNode;
                sb.Append($"☉ {node2.Label} {node2.Type} {QuoteIfSpaced(node2.Name)}");
                AppendVisibility(sb, includeInvisible, node2);
                sb.Scope(new ObjectNodeScope(sb, includeInvisible, getChildren, node2), null);
            }
            else if (node is GenericGraphNodeViewModel genericGraphNode)
            {
                var node2 = genericGraphNode;

                // The leading marker tells flow nodes apart from other generic nodes.
                if (node2.IsFlowNode) sb.Append("⤳ "); else sb.Append("ᐅ ");

                sb.Append($"{node2.Label}");
                if (node2.Name != null) sb.Append($" {QuoteIfSpaced(node2.Name)}");
                // LocalKey is written only when it has a value, prefixed with @.
                if (node2.LocalKey.HasValue) sb.Append($" @{node2.LocalKey.Value}");
                // Dispatch nodes get a separating space even when neither trigger icon follows.
                // Each icon appears only when its flag compares equal to true.
                if (node2.IsDispatch)
                {
                    sb.Append(" ");
                    if (node2.CanCodeTrigger == true) sb.Append("⚡");
                    if (node2.CanUserTrigger == true) sb.Append("🙈");
                }

                // Step data is bracketed. For example, StepNumber 5, StepTotal 5 and IsLastStep
                // true give " [5/5 @last]", and the first step of three gives " [1/3 @first]".
                if (node2.StepNumber.HasValue)
                {
                    sb.Append(" [");
                    sb.Append($"{node2.StepNumber}/{node2.StepTotal}");
                    if (node2.IsFirstStep == true) sb.Append(" @first");
                    if (node2.IsLastStep == true) sb.Append(" @last");
                    sb.Append("]");
                }

                AppendVisibility(sb, includeInvisible, node2);
                sb.Scope(new GenericNodeScope(sb, includeInvisible, getChildren, node2), null);
            }
            else
            {
                // Any object other than the three node kinds aborts the whole dump.
                throw new Exception("Unknown node type detected");
            }
        }

        /// <summary>
        /// Each factory wraps the view model in an F# function object so the view model can bind it
        /// as a command or callback.
        /// </summary>
        internal static FSharpFunc<b, Unit> CreateViewCallback<b>(FlowSearchResultsViewModel @this) => new ViewCallback<b>(@this);

        /// <summary>
        /// Returns the shared instance, so every command built with it stays executable.
        /// </summary>
        internal static FSharpFunc<b, bool> CanAlwaysExecute<b>() => AlwaysTrue<b>.Instance;

        /// <summary>
        /// The command's async reads the view model only when it runs, through the Delay in
        /// GoToDeclarationCommand.
        /// </summary>
        internal static FSharpFunc<b, FSharpAsync<Unit>> CreateGoToDeclarationCommand<b>(FlowSearchResultsViewModel @this) => new GoToDeclarationCommand<b>(@this);

        internal static FSharpFunc<b, Unit> CreateFilterPanelToggle<b>(FlowSearchResultsViewModel @this) => new FilterPanelToggle<b>(@this);

        /// <summary>
        /// Yields the nodes depth-first, each node before its children. For example, A with
        /// children B (which has child C) and D gives A, B, C, D. With recurse false, only the node
        /// itself is yielded. Children are read lazily during enumeration, and every level of depth
        /// adds one nested iterator.
        /// </summary>
        internal static IEnumerable<GraphNodeViewModel> DescendantsOrSelf(
            bool recurse,
            GraphNodeViewModel node
        )
        {
            yield return node;
            if (recurse)
                foreach (GraphNodeViewModel child in node.GraphNodeChildren)
                    foreach (GraphNodeViewModel descendant in DescendantsOrSelf(recurse, child))
                        yield return descendant;
        }

        internal sealed partial class NodeLabelCountsScope : FSharpFunc<Unit, Unit>
        {
            /// <summary>
            /// The counter whose counts are printed, together with the builder that receives the
            /// lines.
            /// </summary>
            public NodeLabelCounter @this;
            public PrettyTextBuilder sb;

            public override Unit Invoke(Unit unitVar0)
            {
                // Array index i is printed as (NodeLabel)i, so the positions in counters must
                // match the enum's values. Zero counts are skipped, so a label appears only if it
                // was seen at least once.
                for (int i = 0; i < this.@this.counters.Length; i++)
                {
                    int count = this.@this.counters[i];
                    if (count > 0)
                        sb.AppendLine($"{(NodeLabel)i} = {count}");
                }

                // F# represents unit as null, so null is the normal return value for these Unit
                // functions.
                return null;
            }
            internal NodeLabelCountsScope(NodeLabelCounter @this, PrettyTextBuilder sb)
            {
                this.@this = @this;
                this.sb = sb;
            }
        }

        internal sealed partial class OtherCountsScope : FSharpFunc<Unit, Unit>
        {
            public NodeLabelCounter @this;
            public PrettyTextBuilder sb;

            public override Unit Invoke(Unit unitVar0)
            {
                // The three totals are written every time, including when they are zero, unlike
                // the label counts.
                sb.AppendLine($"EventPublisherCount = {this.@this.eventPublisherCount}");
                sb.AppendLine($"CrudCount = {this.@this.crudCount}");
                sb.AppendLine($"UserActionCount = {this.@this.userActionCount}");
                return null;
            }
            internal OtherCountsScope(NodeLabelCounter @this, PrettyTextBuilder sb)
            {
                this.@this = @this;
                this.sb = sb;
            }
        }

        internal sealed class CountsScope : FSharpFunc<Unit, Unit>
        {
            public NodeLabelCounter @this;
            public PrettyTextBuilder sb;

            public override Unit Invoke(Unit unitVar0)
            {
                sb.AppendLine("NodeLabel Counts");
                sb.Scope(new NodeLabelCountsScope(this.@this, sb), null);
                sb.AppendLine("Other Counts");
                sb.Scope(new OtherCountsScope(this.@this, sb), null);
                return null;
            }
        }

        /// <summary>
        /// A predicate over filter modes. searchKind is read on each call, so the result follows
        /// the view model's current search kind.
        /// </summary>
        internal sealed class FilterModeApplicable : FSharpFunc<FlowFilterModeViewModel, bool>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FlowSearchResultsViewModel @this;
            public override bool Invoke(
                FlowFilterModeViewModel x
            ) =>
                x.IsApplicable(this.@this.searchKind);
        }

        /// <summary>
        /// Ignores its argument and revalidates the view each time it is invoked.
        /// </summary>
        internal sealed class ValidateViewHandler : FSharpFunc<object, Unit>
        {
            public FlowSearchResultsViewModel @this;

            public override Unit Invoke(
                object x
            )
            {
                this.@this.ValiateView();
                return null;
            }
        }

        internal sealed class ExpansionStateHandler : FSharpFunc<object, Unit>
        {
            public FlowSearchResultsViewModel @this;
            public override Unit Invoke(
                object xc
            )
            {
                FlowSearchResultsViewModel @this = this.@this;
                // Only ExpansionStateInstruction values are applied. Any other argument, including
                // null, is ignored and still returns unit.
                if (xc is ExpansionStateInstruction)
                {
                    @this.applyExpansionState((ExpansionStateInstruction)xc);
                    return null;
                }

                return null;
            }
        }

        /// <summary>
        /// Prints one line per change category of a git diff.
        /// </summary>
        internal sealed class PendingChangesScope : FSharpFunc<Unit, Unit>
        {
            public PrettyTextBuilder sb;
            public LibGit2Sharp.TreeChanges changes;
            [DebuggerNonUserCode]
            internal PendingChangesScope(
                PrettyTextBuilder sb,
                TreeChanges changes
            )
            {
                this.sb = sb;
                this.changes = changes;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                // A category line is written only when its count is nonzero. For example, 2 added
                // and 0 modified files give just "Added = 2". Each collection is counted twice,
                // once for the test and once for the text.
                if (changes.Added.Count() > 0) sb.AppendLine($"Added = {changes.Added.Count()}");
                if (changes.Modified.Count() > 0) sb.AppendLine($"Modified = {changes.Modified.Count()}");
                if (changes.Deleted.Count() > 0) sb.AppendLine($"Deleted = {changes.Deleted.Count()}");
                if (changes.Conflicted.Count() > 0) sb.AppendLine($"Conflicted = {changes.Conflicted.Count()}");
                if (changes.Renamed.Count() > 0) sb.AppendLine($"Renamed = {changes.Renamed.Count()}");
                if (changes.TypeChanged.Count() > 0) sb.AppendLine($"TypeChanged = {changes.TypeChanged.Count()}");
                return null;
            }
        }

        internal sealed class TipDetailsScope : FSharpFunc<Unit, Unit>
        {
            public PrettyTextBuilder sb;
            public LibGit2Sharp.Repository repo;
            public LibGit2Sharp.Commit tip;
            [DebuggerNonUserCode]
            internal TipDetailsScope(
                PrettyTextBuilder sb,
                Repository repo,
                Commit tip
            )
            {
                this.sb = sb;
                this.repo = repo;
                this.tip = tip;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                sb.AppendLine($"Sha = {tip.Sha}");
                // Math.Min keeps Substring within range when a Sha is shorter than 8 characters.
                sb.AppendLine($"Short Sha = {tip.Sha.Substring(0, Math.Min(8, tip.Sha.Length))}");
                sb.AppendLine($"Author = {tip.Author.Name.Trim()}");
                sb.AppendLine($"Message = {tip.Message.Trim()}");
                // The "o" format writes the committer's time as a round-trip ISO 8601 string with
                // its offset.
                sb.AppendLine($"Timestamp = {tip.Committer.When:o}");
                // The tip's tree is compared against both the index and the working directory, so
                // staged and unstaged changes are counted together.
                TreeChanges changes = repo.Diff.Compare<TreeChanges>(tip.Tree, DiffTargets.Index | DiffTargets.WorkingDirectory);
                // The heading and its nested block appear only when something differs from the
                // tip.
                if (changes.Count > 0)
                {
                    sb.AppendLine("Pending changes");
                    sb.Scope(new PendingChangesScope(sb, changes), null);
                }

                return null;
            }
        }

        /// <summary>
        /// Writes a "Tip" heading and indents the commit details one level under it.
        /// </summary>
        internal sealed class TipScope : FSharpFunc<Unit, Unit>
        {
            public PrettyTextBuilder sb;
            public LibGit2Sharp.Repository repo;
            public LibGit2Sharp.Commit tip;
            [DebuggerNonUserCode]
            internal TipScope(
                PrettyTextBuilder sb,
                Repository repo,
                Commit tip
            )
            {
                this.sb = sb;
                this.repo = repo;
                this.tip = tip;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                sb.AppendLine("Tip");
                sb.Scope(new TipDetailsScope(sb, repo, tip), null);
                return null;
            }
        }

        /// <summary>
        /// A type function lets one value produce a children function for any element type c. Each
        /// Specialize call creates a new ChildrenFunc that carries this instance's flag.
        /// </summary>
        internal sealed class ChildrenTypeFunc : FSharpTypeFunc
        {
            public bool includeInvisible;
            [DebuggerNonUserCode]
            internal ChildrenTypeFunc(
                bool includeInvisible
            )
            {
                this.includeInvisible = includeInvisible;
            }

            [DebuggerNonUserCode]
            public override object Specialize<c>() =>
                new ChildrenFunc<c>(includeInvisible, this);
        }

        internal sealed class ChildrenFunc<c> : FSharpFunc<GraphNodeViewModel, IEnumerable<c>>
        {
            public bool includeInvisible;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ChildrenTypeFunc owner;
            [DebuggerNonUserCode]
            internal ChildrenFunc(
                bool includeInvisible,
                ChildrenTypeFunc owner
            )
            {
                this.includeInvisible = includeInvisible;
                this.owner = owner;
            }

            public override IEnumerable<c> Invoke(
                GraphNodeViewModel node
            )
            {
                // The flag is read from the owner rather than from this object's own field. Both
                // hold the same value, because Specialize passes its own flag to the constructor.
                ChildrenTypeFunc owner = this.owner;
                return FlowSearchResults.ChildrenOf<c>(owner.includeInvisible, node);
            }
        }

        internal sealed partial class ModuleNodeScope : FSharpFunc<Unit, Unit>
        {
            /// <summary>
            /// State captured for writing one module node's children. getChildren is passed on to
            /// each child so the whole subtree uses the same visibility choice.
            /// </summary>
            public PrettyTextBuilder sb;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool includeInvisible;
            public FSharpTypeFunc getChildren;
            public ModuleGraphNodeViewModel node;
            [DebuggerNonUserCode]
            internal ModuleNodeScope(
                PrettyTextBuilder sb,
                bool includeInvisible,
                FSharpTypeFunc getChildren,
                ModuleGraphNodeViewModel node
            )
            {
                this.sb = sb;
                this.includeInvisible = includeInvisible;
                this.getChildren = getChildren;
                this.node = node;
            }

            /// <summary>
            /// Writes the node's children (visible ones only unless includeInvisible) inside the
            /// scope opened for the node.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                // The cast holds when getChildren is a ChildrenTypeFunc, because
                // Specialize<object> then returns a ChildrenFunc<object>. Any other type function
                // must return the same function type, or an InvalidCastException is thrown here.
                var children = (FSharpFunc<GraphNodeViewModel, IEnumerable<object>>)getChildren.Specialize<object>();
                foreach (object child in children.Invoke(node))
                {
                    // Each child is written through AppendNode, which opens its own nested scope,
                    // so depth in the text follows depth in the tree.
                    FlowSearchResults.AppendNode(sb, includeInvisible, getChildren, child);
                }
                return null;
            }
        }

        internal sealed partial class ObjectNodeScope : FSharpFunc<Unit, Unit>
        {
            public PrettyTextBuilder sb;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool includeInvisible;
            public FSharpTypeFunc getChildren;
            public ObjectGraphNodeViewModel node;
            [DebuggerNonUserCode]
            internal ObjectNodeScope(
                PrettyTextBuilder sb,
                bool includeInvisible,
                FSharpTypeFunc getChildren,
                ObjectGraphNodeViewModel node
            )
            {
                this.sb = sb;
                this.includeInvisible = includeInvisible;
                this.getChildren = getChildren;
                this.node = node;
            }

            /// <summary>
            /// Writes the node's children (visible ones only unless includeInvisible) inside the
            /// scope opened for the node.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                // The same cast as in ModuleNodeScope, and it holds under the same condition:
                // getChildren must specialize to a function from GraphNodeViewModel to
                // IEnumerable<object>.
                var children = (FSharpFunc<GraphNodeViewModel, IEnumerable<object>>)getChildren.Specialize<object>();
                foreach (object child in children.Invoke(node))
                {
                    // Recurses into AppendNode, which checks each child's kind afresh, so an
                    // object node can contain any of the three kinds.
                    FlowSearchResults.AppendNode(sb, includeInvisible, getChildren, child);
                }
                return null;
            }
        }

        internal sealed partial class GenericNodeScope : FSharpFunc<Unit, Unit>
        {
            public PrettyTextBuilder sb;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool includeInvisible;
            public FSharpTypeFunc getChildren;
            public GenericGraphNodeViewModel node;
            [DebuggerNonUserCode]
            internal GenericNodeScope(
                PrettyTextBuilder sb,
                bool includeInvisible,
                FSharpTypeFunc getChildren,
                GenericGraphNodeViewModel node
            )
            {
                this.sb = sb;
                this.includeInvisible = includeInvisible;
                this.getChildren = getChildren;
                this.node = node;
            }

            /// <summary>
            /// Writes the node's children (visible ones only unless includeInvisible) inside the
            /// scope opened for the node.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                // Children come from the same type function that was used for the parent, so
                // visibility filtering stays consistent all the way down.
                var children = (FSharpFunc<GraphNodeViewModel, IEnumerable<object>>)getChildren.Specialize<object>();
                foreach (object child in children.Invoke(node))
                {
                    // An unknown child kind throws from AppendNode partway through, after the
                    // earlier lines have already been written.
                    FlowSearchResults.AppendNode(sb, includeInvisible, getChildren, child);
                }
                return null;
            }
        }

        /// <summary>
        /// Shared predicate that accepts every argument. It serves as the can-execute function for
        /// commands that are always enabled.
        /// </summary>
        internal sealed class AlwaysTrue<b> : FSharpFunc<b, bool>
        {
            [DebuggerNonUserCode]
            internal AlwaysTrue()
            {
            }

            public override bool Invoke(b _arg2) => true;

            internal static readonly AlwaysTrue<b> Instance = new AlwaysTrue<b>();
        }

        internal sealed class CompleteUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal CompleteUnit()
            {
            }

            /// <summary>
            /// Completes the async activation at once with a unit result, with no asynchronous
            /// wait.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
                AsyncActivation<Unit>.Success(ctxt, null);

            internal static readonly CompleteUnit Instance = new CompleteUnit();
        }

        internal sealed class ReturnUnit : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal ReturnUnit()
            {
            }

            /// <summary>
            /// Builds an async that finishes immediately with unit, for use as the continuation
            /// after a bind.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _arg4) =>
                AsyncPrimitives.MakeAsync<Unit>(CompleteUnit.Instance);

            internal static readonly ReturnUnit Instance = new ReturnUnit();
        }

        internal sealed class BindUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindUnit(
                FSharpAsync<Unit> computation,
                FSharpFunc<Unit, FSharpAsync<Unit>> binder
            )
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Runs computation first and then passes its unit result to binder, continuing in the
            /// same activation context.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
                AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }

        internal sealed partial class GoToDeclaration : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FlowSearchResultsViewModel @this;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The options take the view model's declarationLink at the moment the command
                // runs, with ReloadPolicy.Load and NavigationErrorPolicy.Dialog.
                var options = new NavigatorOptions(this.@this.declarationLink, null, ReloadPolicy.Load, NavigationErrorPolicy.Dialog);
                FSharpAsync<Unit> navigation = this.@this.context.Navigator.GoToAsync(options);
                // Binding the navigation to ReturnUnit makes the command's async finish with unit
                // after GoToAsync completes.
                return AsyncPrimitives.MakeAsync<Unit>(new BindUnit(navigation, ReturnUnit.Instance));
            }
            internal GoToDeclaration(FlowSearchResultsViewModel @this)
            {
                this.@this = @this;
            }
        }

        internal sealed partial class GoToDeclarationCommand<b> : FSharpFunc<b, FSharpAsync<Unit>>
        {
            public FlowSearchResultsViewModel @this;

            /// <summary>
            /// Delay postpones building the navigation until the async starts, so each run reads
            /// the current link and navigator.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(b _arg3) =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new GoToDeclaration(this.@this));
            internal GoToDeclarationCommand(FlowSearchResultsViewModel @this)
            {
                this.@this = @this;
            }
        }

        internal sealed class RestoreWindowSize : FSharpFunc<object, Unit>
        {
            public FlowSearchResultsViewModel @this;

            public override Unit Invoke(
                object arg
            )
            {
                // Non-Window arguments are ignored.
                if (arg is Window w)
                {
                    double filterPanelWidth = this.@this.getFilterPanelWidth(w);
                    // The saved width excludes the filter panel and defaults to 700 when no
                    // setting exists. The panel width is added below only when the panel is
                    // visible.
                    double num = IxdaRio.PrismSettings.Instance.GetOrDefault<double>(700.0, "FindUsagesWindowWidth");
                    double num2;
                    if (this.@this.isFilterPanelVisible)
                    {
                        num2 = filterPanelWidth;
                    }
                    else
                    {
                        num2 = 0.0;
                    }

                    w.Width = num + num2;
                    if (this.@this.isFilterPanelVisible)
                    {
                        // When the filter panel is shown, Left moves left by the panel width, so
                        // the window grows to the left; a saved width of 700 with a 250 panel gives
                        // Width 950, and a Left of 400 becomes 150.
                        w.Left = w.Left - filterPanelWidth;
                    }

                    // Height is restored as saved, defaulting to 700. No panel adjustment applies
                    // because the panel affects only width.
                    w.Height = IxdaRio.PrismSettings.Instance.GetOrDefault<double>(700.0, "FindUsagesWindowHeight");
                    return null;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Runs on every window size change and decides whether that change came from the user.
        /// </summary>
        internal sealed class WindowSizeChanged : FSharpFunc<object, Unit>
        {
            public FlowSearchResultsViewModel @this;

            public override Unit Invoke(
                object arg
            )
            {
                if (arg is Window w)
                {
                    // A resize counts as the user's only while no filter panel toggle is in
                    // progress; only user resizes update the snapshot width. The toggle's resize
                    // clears the flag, so the next resize counts as the user's again.
                    this.@this.windowSizeChangedByUser = !this.@this.togglingFilterPanel;
                    // Clearing the flag here means a toggle marks only one resize as its own.
                    this.@this.togglingFilterPanel = false;
                    if (this.@this.windowSizeChangedByUser)
                        this.@this.snapshotWindowWidth = w.Width;
                    return null;
                }
                else
                {
                    return null;
                }
            }
        }

        internal sealed class FilterPanelToggled : FSharpFunc<object, Unit>
        {
            public FlowSearchResultsViewModel @this;

            public override Unit Invoke(
                object arg
            )
            {
                if (arg is Window w)
                {
                    // The panel width is looked up from the window each time, so the current
                    // layout is used.
                    double filterPanelWidth = this.@this.getFilterPanelWidth(w);

                    // IsFilterPanelVisible already holds the new state, because FilterPanelToggle
                    // flips it before running this command. Showing the panel adds its width,
                    // capped at the maximized primary screen width. Hiding it subtracts the width,
                    // with a floor of 100. For example, 700 with a 250 panel grows to 950, and 300
                    // shrinks to 100.
                    double newWidth = this.@this.IsFilterPanelVisible
                        ? Math.Min(w.Width + filterPanelWidth, SystemParameters.MaximizedPrimaryScreenWidth)
                        : Math.Max(w.Width - filterPanelWidth, 100.00);
                    // When the width would not change, for example at the cap, neither the flag
                    // nor the snapshot is touched.
                    if (newWidth != w.Width)
                    {
                        // The flag is set before the width changes so that the resize this causes
                        // is not taken as the user's.
                        this.@this.togglingFilterPanel = true;
                        this.@this.snapshotWindowWidth = w.Width;
                        double widthDelta = w.Width - newWidth;
                        // The delta is negative when the window grows, so Left moves left and the
                        // right edge stays put. Left 400 growing by 250 becomes 150, and Left 100
                        // becomes max(0, -150) = 0. Shrinking moves Left right by the same amount.
                        double newLeft = Math.Max(0, w.Left + widthDelta);
                        w.Width = newWidth;
                        w.Left = newLeft;
                        return null;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        internal sealed class ToggleResultsExpanded : FSharpFunc<object, Unit>
        {
            public FlowSearchResultsViewModel @this;

            public override Unit Invoke(object _arg1)
            {
                // Flips whether the results tree is expanded. resultsData must be set, or a
                // NullReferenceException is thrown.
                this.@this.resultsData.IsExpanded = !this.@this.resultsData.IsExpanded;
                return null;
            }
        }

        internal sealed partial class FilterPanelToggle<b> : FSharpFunc<b, Unit>
        {
            public FlowSearchResultsViewModel @this;

            public override Unit Invoke(b win)
            {
                // Visibility is flipped before the command runs, so the resize handler sees the
                // new state. The same window argument is passed on to it.
                this.@this.IsFilterPanelVisible = !this.@this.IsFilterPanelVisible;
                this.@this.FilterPanelToggledCommand.Execute(win);
                return null;
            }
            internal FilterPanelToggle(FlowSearchResultsViewModel @this)
            {
                this.@this = @this;
            }
        }

        internal sealed class OpenSettings : FSharpFunc<object, Unit>
        {
            public FlowSearchResultsViewModel @this;

            public override Unit Invoke(object _arg2)
            {
                // The argument is ignored; the application's settings dialog is opened.
                this.@this.context.Application.SettingsDialog();
                return null;
            }
        }

        internal sealed class DescendantsOfItem : FSharpFunc<object, IEnumerable<GraphNodeViewModel>>
        {
            public bool recurse;
            [DebuggerNonUserCode]
            internal DescendantsOfItem(
                bool recurse
            )
            {
                this.recurse = recurse;
            }

            /// <summary>
            /// Items that are not graph nodes give an empty sequence, so a mixed source collection
            /// does not throw here.
            /// </summary>
            public override IEnumerable<GraphNodeViewModel> Invoke(
                object x
            ) =>
                x is GraphNodeViewModel node
                    ? FlowSearchResults.DescendantsOrSelf(recurse, node)
                    : SeqModule.Empty<GraphNodeViewModel>();
        }

        internal sealed class SourceEnumerator : FSharpFunc<Unit, IEnumerator>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable inputSequence;
            [DebuggerNonUserCode]
            internal SourceEnumerator(
                IEnumerable inputSequence
            )
            {
                this.inputSequence = inputSequence;
            }

            /// <summary>
            /// GetEnumerator is called again each time the sequence is enumerated, so every pass
            /// restarts from the source.
            /// </summary>
            public override IEnumerator Invoke(Unit unitVar) => inputSequence.GetEnumerator();
        }

        internal sealed class MoveNextFunc : FSharpFunc<IEnumerator, bool>
        {
            [DebuggerNonUserCode]
            internal MoveNextFunc()
            {
            }

            /// <summary>
            /// Together with SourceEnumerator and CurrentFunc, this lets EnumerateFromFunctions
            /// turn a non-generic IEnumerable into an F# sequence.
            /// </summary>
            public override bool Invoke(IEnumerator enumerator) => enumerator.MoveNext();

            internal static readonly MoveNextFunc Instance = new MoveNextFunc();
        }

        internal sealed class CurrentFunc : FSharpFunc<IEnumerator, object>
        {
            [DebuggerNonUserCode]
            internal CurrentFunc()
            {
            }

            /// <summary>
            /// Returns the element the enumerator is currently positioned on.
            /// </summary>
            public override object Invoke(IEnumerator enumerator) => enumerator.Current;

            internal static readonly CurrentFunc Instance = new CurrentFunc();
        }

        internal sealed class ResultNodes : FSharpFunc<Unit, IEnumerable<GraphNodeViewModel>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FlowSearchResultsViewModel @this;
            public bool recurse;

            public override IEnumerable<GraphNodeViewModel> Invoke(Unit unitVar)
            {
                // With no results data, the result is an empty sequence.
                if (this.@this.resultsData != null)
                {
                    var descendants = new DescendantsOfItem(recurse);
                    // SourceCollection is the collection underneath the view, so the view's own
                    // filtering and sorting are not applied to what is returned here.
                    IEnumerable source = this.@this.resultsData.View.SourceCollection;
                    // Collect concatenates each item's DescendantsOrSelf in source order. With
                    // recurse false, only the top-level items are returned.
                    return SeqModule.Collect<object, IEnumerable<GraphNodeViewModel>, GraphNodeViewModel>(
                        descendants,
                        RuntimeHelpers.EnumerateFromFunctions<IEnumerator, object>(new SourceEnumerator(source), MoveNextFunc.Instance, CurrentFunc.Instance));
                }

                return SeqModule.Empty<GraphNodeViewModel>();
            }
        }

        internal static class PathAccepted
        {
            /// <summary>
            /// Unlike DescendantsOfItem, this throws for an object that is not a graph node instead
            /// of skipping it.
            /// </summary>
            internal static bool Invoke(object x)
            {
                if (x is GraphNodeViewModel node)
                {
                    return node.IsPathAccepted;
                }

                throw new Exception("Unexpected discriminator");
            }
        }

        internal sealed class IsFlowNodeFilter : FSharpFunc<GraphNodeViewModel, bool>
        {
            [DebuggerNonUserCode]
            internal IsFlowNodeFilter()
            {
            }

            /// <summary>
            /// Keeps flow nodes only, whether or not they are accepted.
            /// </summary>
            public override bool Invoke(GraphNodeViewModel x) => x.IsFlowNode;

            internal static readonly IsFlowNodeFilter Instance = new IsFlowNodeFilter();
        }

        internal sealed class IsAcceptedFlowNodeFilter : FSharpFunc<GraphNodeViewModel, bool>
        {
            [DebuggerNonUserCode]
            internal IsAcceptedFlowNodeFilter()
            {
            }

            /// <summary>
            /// A node passes only if it is both a flow node and accepted. Non-flow nodes are
            /// rejected whatever their IsAccepted value.
            /// </summary>
            public override bool Invoke(GraphNodeViewModel x)
            {
                if (x.IsFlowNode)
                {
                    return x.IsAccepted;
                }

                return false;
            }

            internal static readonly IsAcceptedFlowNodeFilter Instance = new IsAcceptedFlowNodeFilter();
        }

        internal sealed partial class ViewCallback<b> : FSharpFunc<b, Unit>
        {
            /// <summary>
            /// The view model whose view is revalidated on each invocation. The argument of type b
            /// is ignored.
            /// </summary>
            public FlowSearchResultsViewModel @this;

            [DebuggerNonUserCode]
            internal ViewCallback(FlowSearchResultsViewModel @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Recomputes the results view, whether or not automatic validation is on.
            /// </summary>
            public override Unit Invoke(b _arg)
            {
                this.@this.ValiateView();
                return null;
            }
        }
    }
}
