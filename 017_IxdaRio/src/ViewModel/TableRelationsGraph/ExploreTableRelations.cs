/*
 * Builds the commands of an interactive table-relations graph as pairs of F# functions: a
 * can-predicate that decides whether an action is available, and the action itself. Each function
 * closes over one ExploreTableRelationsViewModel and ignores its single argument of generic type
 * T. Most predicates and actions call Invariant(InvariantLevel.Strict) first, and the synchronous
 * actions that change the view model call it again afterwards, so a broken state is caught on both
 * sides of the change. Predicates read cursor state and counts of selected, included or unexplored
 * objects, while actions hand the work to view model methods. Two helpers append labelled entries
 * for layer direction and edge routing choices.
 */
using System;
using System.Linq;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

using IxdaRio;
using IxdaRio.ViewModel.GraphControl;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel.TableRelationsGraph
{
    internal static class ExploreTableRelations
    {
        /// <summary>
        /// Wraps the label and an arbitrary tag in a ListableViewModel bound to the view model's
        /// context and appends it to layerDirections; entries keep call order and nothing here
        /// filters duplicates.
        /// </summary>
        internal static void showLayerDirectionLabel<T>(ExploreTableRelationsViewModel @this, string label, T tag)
        {
            var viewModel = @this;
            viewModel.layerDirections.Add(new ListableViewModel(viewModel.context, label, tag));
        }

        /// <summary>
        /// Same as showLayerDirectionLabel but appends to edgeRoutings, so the two choice lists are
        /// filled independently.
        /// </summary>
        internal static void showSplineRoutingLabel<T>(ExploreTableRelationsViewModel @this, string label, T tag)
        {
            var viewModel = @this;
            viewModel.edgeRoutings.Add(new ListableViewModel(viewModel.context, label, tag));
        }

        internal static FSharpFunc<T, Unit> countSelectedUnexploredIn<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromAction<T>(_ =>
            {
                _ = @this.SelectedObjectsConnnectionCountWhere(Criteria<ExplorationChoice>.NewFind(ExplorationChoice.Unexplored), Criteria<DirectionChoice>.NewFind(DirectionChoice.In));
            });
        }

        /// <summary>
        /// Enabled only when a connection lies under the cursor; an F# option that is None appears
        /// as null in C#, hence the null test instead of an IsSome check.
        /// </summary>
        internal static FSharpFunc<T, bool> canExploreTableRelation<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromFunc<T, bool>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                return @this.QualifiedConnectionUnderCursor != null;
            });
        }

        /// <summary>
        /// Depends on canExploreTableRelation having returned true, since .Value on the cursor
        /// connection needs it to be Some; the tuple holds the source in Item1 and the target in
        /// Item2, and they are passed to ExploreTableRelation in that order.
        /// </summary>
        internal static FSharpFunc<T, Unit> exploreTableRelation<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromAction<T>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                Tuple<QualifiedObjectReference, QualifiedObjectReference> connection = @this.QualifiedConnectionUnderCursor.Value;
                QualifiedObjectReference target = connection.Item2;
                QualifiedObjectReference source = connection.Item1;
                @this.ExploreTableRelation(source, target);
                @this.Invariant(InvariantLevel.Strict);
            });
        }

        /// <summary>
        /// Disabled whenever an edge is under the cursor; otherwise enabled when at least one
        /// selected object is currently excluded, meaning includeSelected would have something to
        /// include.
        /// </summary>
        internal static FSharpFunc<T, bool> canIncludeSelected<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromFunc<T, bool>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                if (@this.HasEdgeUnderCursor)
                {
                    return false;
                }

                return @this.ObjectsExistWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected), InclusionChoice.Excluded);
            });
        }

        internal static FSharpFunc<T, Unit> includeSelected<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromAction<T>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                @this.IncludeSelected();
                @this.Invariant(InvariantLevel.Strict);
            });
        }

        /// <summary>
        /// Mirror of canIncludeSelected: with no edge under the cursor, it is enabled when some
        /// selected object is still included and could be excluded.
        /// </summary>
        internal static FSharpFunc<T, bool> canExcludeSelected<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromFunc<T, bool>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                if (@this.HasEdgeUnderCursor)
                {
                    return false;
                }

                return @this.ObjectsExistWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected), InclusionChoice.Included);
            });
        }

        internal static FSharpFunc<T, Unit> excludeSelected<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromAction<T>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                @this.ExcludeSelected();
                @this.Invariant(InvariantLevel.Strict);
            });
        }

        /// <summary>
        /// Enabled when some unselected object is still included, for example two selected and
        /// three unselected included nodes; it turns false once every unselected node is excluded
        /// or an edge is under the cursor.
        /// </summary>
        internal static FSharpFunc<T, bool> canExcludeUnselected<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromFunc<T, bool>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                if (@this.HasEdgeUnderCursor)
                {
                    return false;
                }

                return @this.ObjectsExistWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Unselected), InclusionChoice.Included);
            });
        }

        internal static FSharpFunc<T, Unit> excludeUnselected<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromAction<T>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                @this.ExcludeUnselected();
                @this.Invariant(InvariantLevel.Strict);
            });
        }

        /// <summary>
        /// Enabled when, with no edge under the cursor, at least one selected object has an
        /// unexplored connection in the In direction, which matches the filter
        /// exploreSelectedObjectsIn passes on.
        /// </summary>
        internal static FSharpFunc<T, bool> canExploreSelectedObjectsIn<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromFunc<T, bool>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                if (@this.HasEdgeUnderCursor)
                {
                    return false;
                }

                return @this.SelectedObjectConnectionExistsWhere(Criteria<ExplorationChoice>.NewFind(ExplorationChoice.Unexplored), Criteria<DirectionChoice>.NewFind(DirectionChoice.In));
            });
        }

        internal static FSharpFunc<T, Unit> exploreSelectedObjectsIn<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromAction<T>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                // Uses the same In direction criterion as canExploreSelectedObjectsIn, so the
                // predicate and the action agree on which connections count.
                @this.ExploreSelectedObjects(Criteria<DirectionChoice>.NewFind(DirectionChoice.In), UpdateChoice.Update);
                @this.Invariant(InvariantLevel.Strict);
            });
        }

        /// <summary>
        /// Same test as canExploreSelectedObjectsIn but for Out connections.
        /// </summary>
        internal static FSharpFunc<T, bool> canExploreSelectedObjectsOut<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromFunc<T, bool>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                if (@this.HasEdgeUnderCursor)
                {
                    return false;
                }

                return @this.SelectedObjectConnectionExistsWhere(Criteria<ExplorationChoice>.NewFind(ExplorationChoice.Unexplored), Criteria<DirectionChoice>.NewFind(DirectionChoice.Out));
            });
        }

        internal static FSharpFunc<T, Unit> exploreSelectedObjectsOut<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromAction<T>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                @this.ExploreSelectedObjects(Criteria<DirectionChoice>.NewFind(DirectionChoice.Out), UpdateChoice.Update);
                @this.Invariant(InvariantLevel.Strict);
            });
        }

        /// <summary>
        /// Criteria.All in place of a Find means direction is not filtered, so an unexplored
        /// connection of a selected object in either direction enables the command.
        /// </summary>
        internal static FSharpFunc<T, bool> canExploreSelectedObjectsAll<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromFunc<T, bool>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                if (@this.HasEdgeUnderCursor)
                {
                    return false;
                }

                return @this.SelectedObjectConnectionExistsWhere(Criteria<ExplorationChoice>.NewFind(ExplorationChoice.Unexplored), Criteria<DirectionChoice>.All);
            });
        }

        internal static FSharpFunc<T, Unit> exploreSelectedObjectsAll<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromAction<T>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                @this.ExploreSelectedObjects(Criteria<DirectionChoice>.All, UpdateChoice.Update);
                @this.Invariant(InvariantLevel.Strict);
            });
        }

        /// <summary>
        /// Requires a node under the cursor and exactly one object that is both selected and
        /// included, and then an unexplored In edge count of exactly 2 for the selection. Example:
        /// one selected table with 2 such edges gives true, while 3 edges or two selected tables
        /// give false.
        /// </summary>
        internal static FSharpFunc<T, bool> canExploreDetailsIn<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromFunc<T, bool>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                if (@this.HasNodeUnderCursor && @this.ObjectsCountWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected), InclusionChoice.Included) == 1)
                {
                    return @this.SelectionEdgeCountEq(Criteria<ExplorationChoice>.NewFind(ExplorationChoice.Unexplored), Criteria<DirectionChoice>.NewFind(DirectionChoice.In), 2);
                }

                return false;
            });
        }

        internal static FSharpFunc<T, Unit> exploreDetailsIn<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromAction<T>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                // First relies on the predicate having found exactly one selected included object;
                // with none it throws InvalidOperationException, and with several only the first
                // found is explored.
                QualifiableObjectReference objectRef = System.Linq.Enumerable.First(@this.FindObjectsWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected), InclusionChoice.Included));
                @this.ExploreDetailsObject(objectRef, DirectionChoice.In, UpdateChoice.Update);
                @this.Invariant(InvariantLevel.Strict);
            });
        }

        /// <summary>
        /// Same test as canExploreDetailsIn, but it counts unexplored Out edges against the value
        /// 2.
        /// </summary>
        internal static FSharpFunc<T, bool> canExploreDetailsOut<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromFunc<T, bool>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                if (@this.HasNodeUnderCursor && @this.ObjectsCountWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected), InclusionChoice.Included) == 1)
                {
                    return @this.SelectionEdgeCountEq(Criteria<ExplorationChoice>.NewFind(ExplorationChoice.Unexplored), Criteria<DirectionChoice>.NewFind(DirectionChoice.Out), 2);
                }

                return false;
            });
        }

        internal static FSharpFunc<T, Unit> exploreDetailsOut<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromAction<T>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                // Same single-object lookup as exploreDetailsIn, then explores in the Out
                // direction.
                QualifiableObjectReference objectRef = System.Linq.Enumerable.First(@this.FindObjectsWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected), InclusionChoice.Included));
                @this.ExploreDetailsObject(objectRef, DirectionChoice.Out, UpdateChoice.Update);
                @this.Invariant(InvariantLevel.Strict);
            });
        }

        /// <summary>
        /// Enabled when an object is under the cursor and the symbol index holds exactly one object
        /// node for it, the same uniqueness that showObjectInApp's ExactlyOne lookup depends on.
        /// </summary>
        internal static FSharpFunc<T, bool> canShowObjectInApp<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromFunc<T, bool>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                FSharpOption<QualifiableObjectReference> objectUnderCursor = @this.ObjectUnderCursor;
                if (objectUnderCursor == null)
                {
                    return false;
                }

                return @this.Context.SymbolIndex.ContainsExactlyOneObjectNode(objectUnderCursor.Value);
            });
        }

        /// <summary>
        /// Returns a delayed async workflow, so nothing runs until the caller starts it; the object
        /// under the cursor is read at run time, not when this function is invoked.
        /// </summary>
        internal static FSharpFunc<T, FSharpAsync<Unit>> showObjectInApp<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromFunc<T, FSharpAsync<Unit>>(_ =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(delayed =>
                {
                    // SeqModule.ExactlyOne throws if the index yields zero or several qualified
                    // references, so this matches the uniqueness check in canShowObjectInApp.
                    QualifiedObjectReference qual = SeqModule.ExactlyOne(@this.Context.SymbolIndex.FindQualified(@this.ObjectUnderCursor.Value));
                    var justLoad = Link.NewExternalObjectLink(qual, FSharpValueOption<ObjectUsageMetadata>.ValueNone);
                    // Builds a load-only external link with no usage metadata and asks the
                    // navigator to report failures through a dialog.
                    var options = new NavigatorOptions(justLoad, null, ReloadPolicy.Load, NavigationErrorPolicy.Dialog);
                    FSharpAsync<Unit> goTo = @this.Context.Navigator.GoToAsync(options);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(goTo, FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(navigated =>
                    {
                        // Runs only after goTo completes; if navigation raises, Bind propagates
                        // the exception and this step is skipped.
                        @this.shiftIntoForeground.Invoke(null);
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }));
                })));
        }

        /// <summary>
        /// canUpdateGraph and canBreakUpdateGraph test LayoutInProgress with opposite signs, so for
        /// a given state exactly one of them is enabled.
        /// </summary>
        internal static FSharpFunc<T, bool> canUpdateGraph<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromFunc<T, bool>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                return !@this.LayoutInProgress;
            });
        }

        internal static FSharpFunc<T, Unit> updateGraph<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromAction<T>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                // Calls UpdateGraph between two strict invariant checks, so a state broken by the
                // update is caught at once.
                @this.UpdateGraph();
                @this.Invariant(InvariantLevel.Strict);
            });
        }

        internal static FSharpFunc<T, bool> canBreakUpdateGraph<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromFunc<T, bool>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                return @this.LayoutInProgress;
            });
        }

        internal static FSharpFunc<T, Unit> breakUpdateGraph<T>(ExploreTableRelationsViewModel @this)
        {
            return FuncConvert.FromAction<T>(_ =>
            {
                @this.Invariant(InvariantLevel.Strict);
                _ = @this.context.Application.HasDeveloperFeature;
                @this.Invariant(InvariantLevel.Strict);
            });
        }
    }
}
