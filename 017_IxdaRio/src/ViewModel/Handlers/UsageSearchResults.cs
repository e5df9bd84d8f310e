/*
 * Supplies the commands and event handlers for a usage search results window and for a
 * system-function search view, mostly as small F# function objects that each keep a reference to
 * their view model and read or change its state when invoked. Factory methods hand out the command
 * objects for copying results, saving default settings, going to the declaration and toggling the
 * filter panel. The window handlers share state in a fixed order: the filter panel toggle sets
 * togglingFilterPanel just before it changes the width, and the size-changed handler then reads
 * and clears that flag so the automatic resize is not taken as the user's. The save commands write
 * to the shared settings instance, save it, and then call UpdateFilter on the view model.
 */
#nullable enable
using System;
using System.Diagnostics;
using System.Text;
using System.Windows;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using IxdaRio;
using IxdaRio.ViewModel;
using Vallavan.Semantics;

namespace IxdaRio.ViewModel
{
    static partial class UsageSearchResults
    {
        /// <summary>
        /// The command argument is ignored; copying is enabled only while the filtered view of the
        /// results holds at least one item.
        /// </summary>
        internal static FSharpFunc<T, bool> canCopyToClipboard<T>(UsageSearchResultsViewModel @this) =>
            new HasResults<T>(@this);

        /// <summary>
        /// Builds one line with first, second and third separated by tabs, then fourth directly
        /// after third with no separator, then a line break; the callers here pass an empty fourth.
        /// </summary>
        internal static void appendRow(StringBuilder sb, string first, string second, string third, string fourth)
        {
            // Append returns the same builder, so the result is discarded and only the side effect
            // on sb matters.
            var _ = sb.Append(first).Append("\t").Append(second).Append("\t").Append(third).Append(fourth).AppendLine();
        }

        internal static FSharpFunc<T, Unit> copyToClipboard<T>(UsageSearchResultsViewModel @this) =>
            new ResultsCommand<T>(@this);

        /// <summary>
        /// Enabled only when settingsAreDefault reports false; the assign-only variant below uses
        /// the same test.
        /// </summary>
        internal static FSharpFunc<T, bool> canSaveDefaultAssignAndRead<T>(UsageSearchResultsViewModel @this) =>
            new CanSaveAssignAndReadDefaults<T>(@this);

        internal static FSharpFunc<T, Unit> saveDefaultAssignAndRead<T>(UsageSearchResultsViewModel @this) =>
            new SaveAssignAndReadDefaults<T>(@this);

        internal static FSharpFunc<T, bool> canSaveDefaultAssignOnly<T>(UsageSearchResultsViewModel @this) =>
            new CanSaveAssignOnlyDefaults<T>(@this);

        internal static FSharpFunc<T, Unit> saveDefaultAssignOnly<T>(UsageSearchResultsViewModel @this) =>
            new SaveAssignOnlyDefaults<T>(@this);

        /// <summary>
        /// The go-to-declaration command is always enabled, and every call shares one cached
        /// predicate instance.
        /// </summary>
        internal static FSharpFunc<T, bool> canGoToDeclaration<T>() =>
            AlwaysTrue<T>.Instance;

        /// <summary>
        /// Returns an async that has not started; navigation happens only when the caller runs it.
        /// </summary>
        internal static FSharpFunc<T, FSharpAsync<Unit>> goToDeclaration<T>(UsageSearchResultsViewModel @this) =>
            new GoToDeclarationCommand<T>(@this);

        internal static FSharpFunc<T, Unit> toggleFilterPanel<T>(UsageSearchResultsViewModel @this) =>
            new ToggleFilterPanel<T>(@this);

        /// <summary>
        /// A shared predicate that accepts every item, for use where no filtering is wanted.
        /// </summary>
        internal static FSharpFunc<T, bool> acceptAll<T>() =>
            AcceptAll<T>.Instance;

        /// <summary>
        /// Items of any other type pass, and so does any item whose predicate throws. A failing
        /// filter therefore leaves the item visible instead of hiding it or breaking the view; for
        /// example, a predicate that hits a null Name returns true here.
        /// </summary>
        internal static bool filterSystemFunction(FSharpFunc<SystemFunctionViewModel, bool> filter, object x)
        {
            try
            {
                if (x is SystemFunctionViewModel t)
                    return filter.Invoke(t);
                else
                    return true;
            }
            catch (Exception)
            {
                return true;
            }
        }

        internal sealed partial class UsageFilter
        {
            public UsageSearchResultsViewModel @this;
            /// <summary>
            /// An item passes only if it is a usage group and clears each active test in turn. It
            /// must always pass the search text; it must pass the field filter only when
            /// isFieldSearch is set; and it must pass the temporary record filter only when
            /// isRecordSystemFunctionSearch is set. For example, with field search off and record
            /// search on, a group matching the text is then decided by acceptTemporaryRecordFilter
            /// alone.
            /// </summary>
            internal bool Invoke(object x)
            {
                if (x is UsageGroupViewModel group)
                {
                    var usage = group.Content;
                    if (@this.acceptSearchText(usage))
                    {
                        var accepted = !@this.isFieldSearch || @this.acceptFieldFilter(usage);
                        if (accepted)
                        {
                            if (!@this.isRecordSystemFunctionSearch)
                                return true;
                            else
                                return @this.acceptTemporaryRecordFilter(usage);
                        }
                    }
                }
                // Reached by non-group items and by groups that failed the search text or field
                // test, so both are hidden.
                return false;
            }
            internal UsageFilter(UsageSearchResultsViewModel @this)
            {
                this.@this = @this;
            }
        }

        internal sealed partial class HasResults<T> : FSharpFunc<T, bool>
        {
            public UsageSearchResultsViewModel @this;

            /// <summary>
            /// Reads the view, not the source, so results hidden by the current filter do not
            /// count.
            /// </summary>
            public override bool Invoke(T _arg1) => !@this.usageResultsData.View.IsEmpty;
            internal HasResults(UsageSearchResultsViewModel @this)
            {
                this.@this = @this;
            }
        }

        internal sealed partial class CanSaveAssignAndReadDefaults<T> : FSharpFunc<T, bool>
        {
            public UsageSearchResultsViewModel @this;

            public override bool Invoke(T _arg3) => !@this.settingsAreDefault();
            internal CanSaveAssignAndReadDefaults(UsageSearchResultsViewModel @this)
            {
                this.@this = @this;
            }
        }

        internal sealed partial class SaveAssignAndReadDefaults<T> : FSharpFunc<T, Unit>
        {
            public UsageSearchResultsViewModel @this;

            /// <summary>
            /// Copies the five assign-and-read options from the view model into the stored
            /// defaults, persists them with Save, and only then calls UpdateFilter, so the refresh
            /// runs after the new defaults are stored.
            /// </summary>
            public override Unit Invoke(T _arg4)
            {
                var viewModel = @this;
                var settings = PrismSettings.Instance;

                settings.DefaultAssignAndReadTransferFields = viewModel.AssignAndReadTransferFields;
                settings.DefaultAssignAndReadClearRecord = viewModel.AssignAndReadClearRecord;
                settings.DefaultAssignAndReadKeyDefinitions = viewModel.AssignAndReadKeyDefinitions;
                settings.DefaultAssignAndReadProperties = viewModel.AssignAndReadProperties;
                settings.DefaultAssignAndReadMessageParameters = viewModel.AssignAndReadMessageParameters;
                (settings).Save();
                viewModel.UpdateFilter();
                // F# represents unit as null, so null is the normal return value for these Unit
                // functions.
                return null;
            }
            internal SaveAssignAndReadDefaults(UsageSearchResultsViewModel @this)
            {
                this.@this = @this;
            }
        }

        internal sealed partial class CanSaveAssignOnlyDefaults<T> : FSharpFunc<T, bool>
        {

            public UsageSearchResultsViewModel @this;

            public override bool Invoke(T _arg5) => !@this.settingsAreDefault();
            internal CanSaveAssignOnlyDefaults(UsageSearchResultsViewModel @this)
            {
                this.@this = @this;
            }
        }

        internal sealed partial class SaveAssignOnlyDefaults<T> : FSharpFunc<T, Unit>
        {
            public UsageSearchResultsViewModel @this;

            /// <summary>
            /// Same order as the assign-and-read save, but it stores only the clear-record and
            /// transfer-fields options.
            /// </summary>
            public override Unit Invoke(T _arg6)
            {
                var viewModel = @this;

                var settings = PrismSettings.Instance;
                settings.DefaultAssignOnlyClearRecord = viewModel.AssignOnlyClearRecord;
                settings.DefaultAssignOnlyTransferFields = viewModel.AssignOnlyTransferFields;
                (settings).Save();
                viewModel.UpdateFilter();
                return null;
            }
            internal SaveAssignOnlyDefaults(UsageSearchResultsViewModel @this)
            {
                this.@this = @this;
            }
        }

        internal sealed class AlwaysTrue<T> : FSharpFunc<T, bool>
        {
            [DebuggerNonUserCode]
            internal AlwaysTrue() { }

            public override bool Invoke(T _arg7) => true;

            internal static readonly AlwaysTrue<T> Instance = new AlwaysTrue<T>();
        }

        /// <summary>
        /// A continuation that completes the async at once with unit; it is used as the trivial
        /// tail of the declaration navigation.
        /// </summary>
        internal sealed class ReturnUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal ReturnUnit() { }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
                AsyncActivation<Unit>.Success(ctxt, (Unit)null);

            internal static readonly ReturnUnit Instance = new ReturnUnit();
        }

        /// <summary>
        /// Binder that ignores its unit input and yields an async that finishes immediately.
        /// </summary>
        internal sealed class ReturnUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal ReturnUnitAsync() { }

            public override FSharpAsync<Unit> Invoke(Unit _arg9) =>
                AsyncPrimitives.MakeAsync(ReturnUnit.Instance);

            internal static readonly ReturnUnitAsync Instance = new ReturnUnitAsync();
        }

        /// <summary>
        /// Runs computation and, once it completes, passes its unit result to binder; this is the
        /// expanded form of a let! followed by return.
        /// </summary>
        internal sealed class BindAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal BindAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
                AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        internal sealed partial class GoToDeclarationAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public UsageSearchResultsViewModel @this;

            /// <summary>
            /// Navigates to declarationLink, loading the target if needed and showing a dialog on
            /// navigation errors. The navigator's async is bound to an empty continuation, so the
            /// returned async completes when navigation does.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                NavigatorOptions arg = new NavigatorOptions(@this.declarationLink, null, ReloadPolicy.Load, NavigationErrorPolicy.Dialog);
                // Despite its name, this variable holds the computation that runs first; f is the
                // binder applied afterwards.
                FSharpAsync<Unit> binder = @this.context.Navigator.GoToAsync(arg);
                FSharpFunc<Unit, FSharpAsync<Unit>> f = ReturnUnitAsync.Instance;
                return AsyncPrimitives.MakeAsync(new BindAsync(binder, f));
            }
            internal GoToDeclarationAsync(UsageSearchResultsViewModel @this)
            {
                this.@this = @this;
            }
        }

        internal sealed partial class GoToDeclarationCommand<T> : FSharpFunc<T, FSharpAsync<Unit>>
        {
            public UsageSearchResultsViewModel @this;

            /// <summary>
            /// Delay postpones building GoToDeclarationAsync until the async is started, so
            /// declarationLink and the navigator are read at run time rather than when the command
            /// is created.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(T _arg8) =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new GoToDeclarationAsync(@this));
            internal GoToDeclarationCommand(UsageSearchResultsViewModel @this)
            {
                this.@this = @this;
            }
        }

        internal sealed partial class WindowLoadedHandler : FSharpFunc<object, Unit>
        {
            public UsageSearchResultsViewModel @this;

            /// <summary>
            /// Restores the saved size and widens the window by the filter panel width when the
            /// panel is shown. With a stored width of 700 and a panel width of 250, the window
            /// becomes 950 wide and moves 250 to the left, so its right edge stays where the
            /// 700-wide window would have had it. The height falls back to 700 when nothing is
            /// stored, and arguments that are not windows are ignored.
            /// </summary>
            public override Unit Invoke(object arg)
            {
                if (arg is Window win)
                {
                    var filterWidth = @this.getFilterPanelWidth(win);
                    win.Width = PrismSettings.Instance
                        .GetOrDefault<double>(700, "FindUsagesWindowWidth") +
                        (@this.isFilterPanelVisible
                            ? filterWidth : 0);
                    if (@this.isFilterPanelVisible)
                        win.Left = win.Left - filterWidth;
                    win.Height = PrismSettings.Instance
                        .GetOrDefault<double>(700, "FindUsagesWindowHeight");
                    return null;
                }
                return null;
            }
            internal WindowLoadedHandler(UsageSearchResultsViewModel @this)
            {
                this.@this = @this;
            }
        }

        internal sealed partial class WindowSizeChangedHandler : FSharpFunc<object, Unit>
        {
            public UsageSearchResultsViewModel @this;

            public override Unit Invoke(object arg)
            {
                if (arg is Window win)
                {
                    // A size change caused by showing or hiding the filter panel is not treated as
                    // a user resize, so the snapshot keeps the width the user chose rather than
                    // the widened or narrowed one. That change clears the toggling flag, so the
                    // next resize counts as the user's again.
                    @this.windowSizeChangedByUser = !@this.togglingFilterPanel;
                    @this.togglingFilterPanel = false;
                    if (@this.windowSizeChangedByUser)
                    {
                        // remember this state
                        @this.snapshotWindowWidth = win.Width;
                        return null;
                    }
                    else
                        return null;
                }
                return null;
            }
            internal WindowSizeChangedHandler(UsageSearchResultsViewModel @this)
            {
                this.@this = @this;
            }
        }

        internal sealed partial class FilterPanelToggledHandler : FSharpFunc<object, Unit>
        {
            public UsageSearchResultsViewModel @this;

            public override Unit Invoke(object arg)
            {
                if (arg is Window win)
                {
                    var filterWidth = @this.getFilterPanelWidth(win);
                    // With the panel being shown, the width grows by the panel width up to the
                    // primary screen's maximized width; with it hidden, the width shrinks by the
                    // panel width but not below 100. For example, 800 wide with a 250 panel gives
                    // 1050 when shown (if the screen allows) and 550 when hidden.
                    double newWidth =
                        @this.IsFilterPanelVisible ? Math.Min(win.Width + filterWidth, SystemParameters.MaximizedPrimaryScreenWidth) : Math.Max(win.Width - filterWidth, 100);
                    // When the width would not change, the flag is left unset, so no flag stays
                    // raised waiting for a size change that will not come.
                    if (newWidth != win.Width)
                    {
                        // indicate that the upcoming width change is
                        // initiated automatically (and not by the user)
                        @this.togglingFilterPanel = true;

                        // remember the current state
                        @this.snapshotWindowWidth = win.Width;
                        // calculate delta
                        var delta = win.Width - newWidth;
                        // move window to the left when visible, else right
                        var newLeft = Math.Max(0, win.Left + delta);
                        // show/hide filters + change window position
                        win.Width = newWidth;
                        // Delta is negative when growing, so the window moves left by the added
                        // width, clamped at 0; when shrinking, it moves right by the removed
                        // width. In the 800-to-1050 case, Left drops by 250, so the right edge
                        // stays fixed.
                        win.Left = newLeft;
                        return null;
                    }
                    else
                        return null;
                }
                return null;
            }
            internal FilterPanelToggledHandler(UsageSearchResultsViewModel @this)
            {
                this.@this = @this;
            }
        }

        internal sealed partial class ToggleUsageGroupsHandler : FSharpFunc<object, Unit>
        {
            public UsageSearchResultsViewModel @this;

            public override Unit Invoke(object _arg1)
            {
                // Flips the expanded state of all usage groups at once, not of a single group.
                @this.usageResultsData.IsExpanded = !@this.usageResultsData.IsExpanded;
                return null;
            }
            internal ToggleUsageGroupsHandler(UsageSearchResultsViewModel @this)
            {
                this.@this = @this;
            }
        }

        internal sealed partial class ToggleFilterPanel<T> : FSharpFunc<T, Unit>
        {
            public UsageSearchResultsViewModel @this;

            public override Unit Invoke(T win)
            {
                // Visibility must flip before the toggled command runs, because that handler reads
                // IsFilterPanelVisible to decide whether to grow or shrink. The command argument
                // is passed through and only resizes when it is a Window.
                @this.IsFilterPanelVisible = !@this.IsFilterPanelVisible;
                @this.FilterPanelToggledCommand.Execute(win);
                return null;
            }
            internal ToggleFilterPanel(UsageSearchResultsViewModel @this)
            {
                this.@this = @this;
            }
        }

        internal sealed partial class OpenSettingsHandler : FSharpFunc<object, Unit>
        {
            public UsageSearchResultsViewModel @this;

            public override Unit Invoke(object _arg2)
            {
                // Opens the application settings dialog; the command argument is ignored.
                @this.context.Application.SettingsDialog();
                return null;
            }
            internal OpenSettingsHandler(UsageSearchResultsViewModel @this)
            {
                this.@this = @this;
            }
        }

        internal sealed partial class SearchTextFilter : FSharpFunc<SystemFunctionViewModel, bool>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SystemFunctionSearchViewModel @this;

            /// <summary>
            /// A null or empty expression accepts every function; otherwise the match is a
            /// lower-cased substring test, so "calc" matches "ReCalcTotal".
            /// </summary>
            public override bool Invoke(SystemFunctionViewModel x) =>
                string.IsNullOrEmpty(@this.searchFilterExpression) || x.Name.ToLower().Contains(@this.searchFilterExpression.ToLower());
        }

        internal sealed class IsChosen : FSharpFunc<SystemFunctionViewModel, bool>
        {
            [DebuggerNonUserCode]
            internal IsChosen() { }

            /// <summary>
            /// Keeps only functions the user has marked as chosen.
            /// </summary>
            public override bool Invoke(SystemFunctionViewModel x) => x.Chosen;

            internal static readonly IsChosen Instance = new IsChosen();
        }

        internal static class ChosenFilter
        {
            /// <summary>
            /// Plain static form of the chosen test, for callers that need a method instead of an
            /// F# function object.
            /// </summary>
            internal static bool Invoke(SystemFunctionViewModel x) => x.Chosen;
        }

        internal sealed class AcceptAll<T> : FSharpFunc<T, bool>
        {
            [DebuggerNonUserCode]
            internal AcceptAll() { }

            public override bool Invoke(T x) => true;

            internal static readonly AcceptAll<T> Instance = new AcceptAll<T>();
        }

        internal static class ChosenSelector
        {
            /// <summary>
            /// Identical test to ChosenFilter.
            /// </summary>
            internal static bool Invoke(SystemFunctionViewModel x) => x.Chosen;
        }

        internal sealed class AcceptAnyLink : FSharpFunc<SemanticAnalysis.Link, bool>
        {
            [DebuggerNonUserCode]
            internal AcceptAnyLink() { }

            /// <summary>
            /// Link predicate that never rejects a link.
            /// </summary>
            public override bool Invoke(SemanticAnalysis.Link _arg3) => true;

            internal static readonly AcceptAnyLink Instance = new AcceptAnyLink();
        }

        internal sealed partial class CanSearch : FSharpFunc<object, bool>
        {
            public SystemFunctionSearchViewModel @this;

            /// <summary>
            /// Search is enabled only while at least one system function is selected.
            /// </summary>
            public override bool Invoke(object _arg4) => @this.AnySelected;
        }

        internal sealed partial class RunSearch : FSharpFunc<object, Unit>
        {
            public SystemFunctionSearchViewModel @this;

            public override Unit Invoke(object _arg5)
            {
                @this.Search();
                return null;
            }
        }

        internal sealed partial class NavigateTo : FSharpFunc<object, Unit>
        {
            public SystemFunctionSearchViewModel @this;
            /// <summary>
            /// Options handed unchanged to the navigator on each invocation.
            /// </summary>
            public NavigatorOptions options;

            public override Unit Invoke(object _arg6)
            {
                // Uses the synchronous GoTo, unlike the async path used for declarations.
                @this.context.Navigator.GoTo(options);
                return null;
            }
        }

        internal sealed class SystemFunctionFilter
        {
            /// <summary>
            /// The F# predicate applied to each item by Invoke.
            /// </summary>
            public FSharpFunc<SystemFunctionViewModel, bool> filter;

            public SystemFunctionFilter(FSharpFunc<SystemFunctionViewModel, bool> filter)
            {
                this.filter = filter;
            }

            /// <summary>
            /// Adapts the F# predicate to an object-taking filter callback, so items that are not
            /// system functions, and predicate failures, are kept.
            /// </summary>
            internal bool Invoke(object delegateArg0) =>
                UsageSearchResults.filterSystemFunction(filter, delegateArg0);
        }

        internal sealed partial class ResultsCommand<T> : FSharpFunc<T, Unit>
        {
            public UsageSearchResultsViewModel @this;

            /// <summary>
            /// Copies the rows the filtered view shows, one tab-separated line per usage group
            /// (module, object, declaration path), under a header line.
            /// </summary>
            public override Unit Invoke(T _arg2)
            {
                var sb = new StringBuilder();
                // The header has the same three columns as the data rows, with an empty fourth
                // field so the layout matches.
                UsageSearchResults.appendRow(sb, "Module", "Object", "Declaration", "");
                // Iterating View copies only the rows that pass the current filter, in view order;
                // rows that are not usage groups are skipped.
                foreach (object row in @this.usageResultsData!.View)
                {
                    if (row is UsageGroupViewModel group)
                    {
                        UsageSearchResults.appendRow(sb, group.Level0, group.Level1, group.declarationPathString, "");
                    }
                }
                // Replaces the clipboard contents with the whole table as a single text block.
                Clipboard.SetText(sb.ToString());
                return null!;
            }
            internal ResultsCommand(UsageSearchResultsViewModel @this)
            {
                this.@this = @this;
            }
        }
    }
}
