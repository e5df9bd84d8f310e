/*
 * Shows a workspace's object index tree next to an outline view of the current object. On load the
 * page registers with the application and workspace messengers and hooks the index's Refreshed and
 * ColumnsChanged events; Unloaded undoes this, and a workspace-closing message also unregisters
 * from the messengers. When the index is expanded into a columnar view, UpdateColumnWidths
 * measures the visible rows to get a wanted width and a minimum width for each column, and
 * FitColumns shrinks columns in a fixed order until they fit the viewport. LayoutUpdated keeps the
 * header bar aligned with the row columns and the horizontal scroll. In the collapsed tree,
 * selecting a row opens its object, and a burst of selections opens only the last one. In expanded
 * mode, Enter or a double click collapses the index and opens the row.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using IxdaRio.Controls;
using IxdaRio.Helpers;
using IxdaRio.Mvvm;
using IxdaRio.Mvvm.Helpers;
using IxdaRio.Mvvm.Messaging;
using IxdaRio.Mvvm.Messaging.Messages;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.Mvvm.ViewModels.Tree;
using IxdaRio.ViewModel;

namespace IxdaRio {
    [PrismPage(PrismPageKind.Objects, KeepAlive = true)]
    public partial class ObjectPage: IRecipient<RevealSelectedObjectIndexNodeMessage>, IRecipient<WorkspaceClosingMessage> {

        static readonly IxdaRio.Trace<ObjectPage> trace = IxdaRio.Tracers.trace<ObjectPage>();

        static readonly bool updateObjectIndexOnClose = false;
        /// <summary>
        /// Bound in the constructor to CurrentObject.OutlineExplorer; its change callback hands the
        /// new value to the outline view on a deferred dispatcher operation.
        /// </summary>
        static readonly DependencyProperty CurrentOutlineProperty = DependencyProperty.Register(
            "CurrentOutline",
            typeof(object),
            typeof(ObjectPage),
            new PropertyMetadata(null, OnCurrentOutlineChanged)
        );
        /// <summary>
        /// Assigning the outline is deferred and debounced: the outline view is cleared at once,
        /// and the new outline is set later at Background priority, after higher-priority
        /// dispatcher work.
        /// </summary>
        static void OnCurrentOutlineChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var page = (ObjectPage)d;
            var outline = e.NewValue;

            // Aborting the queued operation means only the newest outline is ever assigned; if the
            // outline changes from A to B before A's operation runs, A's assignment is dropped and
            // only B is set.
            page.pendingOutline?.Abort();
            page.ObjectOutlineView.DataContext = null;
            page.pendingOutline = page.Dispatcher.InvokeAsync(() => {
                page.ObjectOutlineView.DataContext = outline;
                // The operation clears its own handle, so pendingOutline is non-null only while an
                // assignment is still queued.
                page.pendingOutline = null;
            }, DispatcherPriority.Background);
        }

        /// <summary>
        /// Taken when the filter popup opens and compared with fresh descriptors when it closes.
        /// </summary>
        FSharpList<ObjectIndexLevelDescriptor>? objectIndexDescriptorSnapshot;
        /// <summary>
        /// Set for the whole of ScrollToSelectedObjectIndexNode; it blocks a second scroll from
        /// starting and makes SelectionChanged ignore the selections that the scroll itself causes.
        /// </summary>
        bool isScrollingToSelectedObjectIndexNode = false;

        public ObjectPage() {
            this.InitializeComponent();
            this.Unloaded += this.Page_OnUnloaded;
            this.SetBinding(CurrentOutlineProperty, new Binding("CurrentObject.OutlineExplorer") { Mode = BindingMode.OneWay });
        }

        DispatcherOperation? pendingOutline;

        /// <summary>
        /// Null whenever the DataContext is not an AppWorkspaceViewModel, and every handler checks
        /// for that before using it.
        /// </summary>
        public AppWorkspaceViewModel? ViewModel => DataContext as AppWorkspaceViewModel;

        void Page_OnLoaded(object sender, RoutedEventArgs e) {
            this.AssignParentDataContext<AppWorkspaceViewModel>();
            // Messenger registration and event hooks happen only when the DataContext is a
            // workspace view model.
            if (ViewModel is { } viewModel) {
                PrismMessenger.Application.Register(this);
                PrismMessenger.Workspace(viewModel.Id).Register(this);

                // The page is kept alive and can be loaded again, so each handler is removed
                // before it is added; this keeps one subscription per event instead of stacking
                // duplicates on every Loaded.
                viewModel.ObjectIndex.Refreshed -= this.ObjectIndex_ShownChanged;
                viewModel.ObjectIndex.Refreshed += this.ObjectIndex_ShownChanged;
                viewModel.ObjectIndex.ColumnsChanged -= this.ObjectIndex_ShownChanged;
                viewModel.ObjectIndex.ColumnsChanged += this.ObjectIndex_ShownChanged;
            }
        }

        void Page_OnUnloaded(object sender, RoutedEventArgs e) {
            if (ViewModel is { } viewModel) {
                PrismMessenger.Workspace(viewModel.Id).Unregister(this);
                viewModel.ObjectIndex.Refreshed -= this.ObjectIndex_ShownChanged;
                viewModel.ObjectIndex.ColumnsChanged -= this.ObjectIndex_ShownChanged;
            }
            // Application unregistration runs even when there is no view model, matching the
            // application registration done on load.
            PrismMessenger.Application.Unregister(this);
        }

        void ObjectsPanel_PreviewKeyDown(object sender, KeyEventArgs e) {
            // Keys are handled only while the index is expanded; in the collapsed tree they pass
            // through untouched.
            if (ViewModel is { ObjectIndex.IsExpanded: true } viewModel) {
                switch (e.Key) {
                    // Enter coming from a TextBox, such as the search box, is left alone so text
                    // entry keeps working; otherwise Enter is marked handled only when a node is
                    // selected and opened.
                    case Key.Enter when e.OriginalSource is not TextBox:
                        if (viewModel.ObjectIndex.Forest.SelectedNode is { } node) {
                            OpenFromExpandedIndex(viewModel, node);
                            e.Handled = true;
                        }
                        break;
                    case Key.Escape:
                        viewModel.ObjectIndex.IsExpanded = false;
                        e.Handled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Shared by Refreshed and ColumnsChanged; it re-measures only in expanded mode, because
        /// the column widths matter only there.
        /// </summary>
        void ObjectIndex_ShownChanged(object? sender, EventArgs e) {
            if (ViewModel is { ObjectIndex.IsExpanded: true } viewModel) {
                UpdateColumnWidths();
            }
        }

        /// <summary>
        /// Collects the visible nodes whose Data is an ObjectReferenceViewModel, builds a (width
        /// property, wanted size, floor) triple for each column, estimates the widest name cell,
        /// and then lets FitColumns apply the result.
        /// </summary>
        void UpdateColumnWidths() {
            if (ViewModel is not { } viewModel) {
                return;
            }

            var index = viewModel.ObjectIndex;
            var objects = index.Objects.Values
                .Where(node => node.IsVisible)
                .Select(node => (node, data: node.Data as ObjectReferenceViewModel))
                .Where(row => row.data is not null)
                .Select(row => (row.node, row.data!))
                .ToArray();
            var data = objects.Select(x => x.Item2).ToArray();
            // The current DPI scale goes into FormattedText so the measured widths match the
            // rendered text.
            var pixelsPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;
            var typeface = new Typeface(ObjectIndexTreeView.FontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
            var headerTypeface = new Typeface(ObjectIndexTreeView.FontFamily, FontStyles.Normal, FontWeights.SemiBold, FontStretches.Normal);
            var fontSize = ObjectIndexTreeView.FontSize;
            // Measures text in the tree's font and size; trailing whitespace is counted, so padded
            // strings are not underestimated.
            double Measure(string text, Typeface typeface) => new FormattedText(
                text,
                CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                typeface,
                fontSize,
                Brushes.Black,
                pixelsPerDip
            ).WidthIncludingTrailingWhitespace;

            // Stored in a field so FitColumns can refit when only the viewport width changes,
            // without measuring again.
            columnSizes = [
                Size(ObjectIndexColumns.CaptionWidthProperty, CaptionColumnHeader, ObjectIndexColumn.Caption, o => o.CaptionText),
                Size(ObjectIndexColumns.ExtendsWidthProperty, ExtendsColumnHeader, ObjectIndexColumn.Extends, o => o.ExtendsText),
                Size(ObjectIndexColumns.SourceTableWidthProperty, SourceTableColumnHeader, ObjectIndexColumn.SourceTable, o => o.SourceTableText),
                Size(ObjectIndexColumns.ExtendedByWidthProperty, ExtendedByColumnHeader, ObjectIndexColumn.ExtendedBy, o => o.ExtendedByText),
                Size(ObjectIndexColumns.EventPublishersWidthProperty, EventPublishersColumnHeader, ObjectIndexColumn.EventPublishers, o => o.EventPublishersText),
                Size(ObjectIndexColumns.NamespaceWidthProperty, NamespaceColumnHeader, ObjectIndexColumn.Namespace, o => o.NamespaceText),
                Size(ObjectIndexColumns.FolderWidthProperty, FolderColumnHeader, ObjectIndexColumn.Folder, o => o.FolderText),
                Size(ObjectIndexColumns.ModuleWidthProperty, ModuleColumnHeader, ObjectIndexColumn.Module, o => o.ModuleName),
            ];
            var showsIds = PrismSettings.Instance.ShowObjectNumbers;
            // Ranks rows by a cheap character estimate and then measures only the top eight
            // exactly. The estimate is depth×3 + name length + (pill text length + 2) per pill;
            // depth 2, name "Customer" and one pill "Table" give 6 + 8 + 7 = 21. With no rows,
            // DefaultIfEmpty makes the result 0.
            widestObjectRowName = objects
                .OrderByDescending(row => Depth(row.node) * 3 + MeasuredText(row.Item2).Length + row.Item2.Pills.Sum(pill => pill.Text.Length + 2))
                .Take(MeasuredValueCount)
                .Select(ObjectRowClosedWidth)
                .DefaultIfEmpty()
                .Max();
            FitColumns();

            (DependencyProperty width, double size, double floor) Size(
                DependencyProperty width,
                TextBlock header,
                ObjectIndexColumn column,
                Func<ObjectReferenceViewModel, string> value
            ) {
                // A hidden column, or one with only empty values, gets an empty list and returns
                // (width, 0, 0), so it gets zero width and has nothing left to shrink.
                var shown = index.ShowsColumn(column)
                    ? data.Select(value).Where(text => !string.IsNullOrEmpty(text)).OrderByDescending(text => text.Length).Take(MeasuredValueCount).ToArray()
                    : [];
                if (shown.Length == 0) {
                    return (width, 0, 0);
                }
                // Header padding and the one-pixel divider are added to both the wanted size and
                // the floor.
                var frame = header.Padding.Left + header.Padding.Right + HeaderDividerWidth;
                // The floor is the semibold header text width, so shrinking never cuts a column
                // below its own header.
                var floor = Math.Ceiling(Measure(header.Text, headerTypeface));
                // The wanted width is the widest of the sampled values, raised to at least the
                // header width and capped at 360; values measuring 420 give 360, and values of 30
                // under a 50-wide header give 50.
                var max = Math.Min(MaxColumnWidth, Math.Max(
                    shown.Max(text => Measure(text, typeface)),
                    floor
                ));
                // With a value measuring 101.3, padding 4+4 and a divider of 1, the size is 102 +
                // 9 = 111; a header measuring 40 gives a floor of 49.
                return (width, Math.Ceiling(max) + frame, floor + frame);
            }

            // Object numbers are part of the measured name only when the setting shows them and
            // the object has an id.
            string MeasuredText(ObjectReferenceViewModel o) => showsIds && o.HasId ? o.IdText + " " + o.Name : o.Name;
            // Width of a row's name part without columns. At depth 2 it is 38 + 59 + name width,
            // plus each pill's text width + 16, plus 12 if historic, plus 20 for each of the
            // bookmark and graph-error markers that are present.
            double ObjectRowClosedWidth((ObservableTreeNode node, ObjectReferenceViewModel data) row) {
                var depth = Depth(row.node);
                var o = row.data;
                return depth * RowIndentStep
                    + ObjectRowPrefixWidth
                    + Measure(MeasuredText(o), typeface)
                    + o.Pills.Sum(pill => Measure(pill.Text, typeface) + PillChromeWidth)
                    + (o.IsHistoric ? HistoricDotWidth : 0)
                    + ((o.IsBookmarked ? 1 : 0) + (o.HasGraphTranslationError ? 1 : 0)) * MarkerWidth;
            }
        }

        const int MeasuredValueCount = 8;
        const double MaxColumnWidth = 360;
        const double ObjectRowPrefixWidth = 59;
        const double PillChromeWidth = 16;
        const double MarkerWidth = 20;
        const double HistoricDotWidth = 12;
        const double RowIndentStep = 19;
        const double RightGutter = 12;
        const double HeaderDividerWidth = 1;

        /// <summary>
        /// Columns give up width in this order until the overflow is gone; ExtendedBy and
        /// EventPublishers are not listed, so they are never shrunk.
        /// </summary>
        static readonly DependencyProperty[] ShrinkOrder = [
            ObjectIndexColumns.CaptionWidthProperty,
            ObjectIndexColumns.FolderWidthProperty,
            ObjectIndexColumns.SourceTableWidthProperty,
            ObjectIndexColumns.ExtendsWidthProperty,
            ObjectIndexColumns.ModuleWidthProperty,
            ObjectIndexColumns.NamespaceWidthProperty,
        ];

        /// <summary>
        /// Written by UpdateColumnWidths and read by FitColumns as the space kept free for the name
        /// part of every row.
        /// </summary>
        double widestObjectRowName;
        (DependencyProperty width, double size, double floor)[] columnSizes = [];

        /// <summary>
        /// Counts ancestors, so a root node has depth 0 and each level below adds one.
        /// </summary>
        static double Depth(ObservableTreeNode node) {
            var depth = 0;
            for (var ancestor = node.Parent; ancestor != null; ancestor = ancestor.Parent) {
                depth += 1;
            }
            return depth;
        }

        /// <summary>
        /// Captured from ScrollChanged. Until then, FitColumns falls back to the tree's ActualWidth
        /// and header alignment assumes no horizontal scroll.
        /// </summary>
        ScrollViewer? objectIndexScrollViewer;

        void FitColumns() {
            // Returns early when UpdateColumnWidths has not run yet, so a viewport change before
            // the first measurement does nothing.
            if (columnSizes.Length == 0) {
                return;
            }

            var viewport = objectIndexScrollViewer?.ViewportWidth ?? ObjectIndexTreeView.ActualWidth;
            var sizes = columnSizes
                .ToDictionary(size => size.width, size => size.size);
            var floor = columnSizes
                .ToDictionary(size => size.width, size => size.floor);

            // Overflow is how far the wanted column widths exceed the space left after the name
            // part and the gutter. With viewport 1000, name width 400, gutter 12 and sizes summing
            // to 700, the overflow is 700 − 588 = 112; a Caption of 200 with floor 60 then drops
            // to 88 and the loop stops.
            var overflow = sizes.Values.Sum() - (viewport - widestObjectRowName - RightGutter);
            foreach (var width in ShrinkOrder) {
                if (overflow <= 0) {
                    break;
                }
                // Each column gives up at most the gap between its size and its floor, so any
                // overflow still left after the last listed column stays, and the columns then
                // exceed the viewport.
                var margin = Math.Min(overflow, sizes[width] - floor[width]);
                sizes[width] -= margin;
                overflow -= margin;
            }

            foreach (var (width, size) in sizes) {
                ObjectsPanel.SetValue(width, Math.Floor(size));
            }
            // The trailing filler takes whatever width remains, but never less than the gutter; in
            // the example above, 1000 − 400 − 588 = 12.
            ObjectsPanel.SetValue(ObjectIndexColumns.TrailingWidthProperty, Math.Max(RightGutter, viewport - widestObjectRowName - sizes.Values.Sum(Math.Floor)));
        }

        void ObjectsExpandedToggleButton_Checked(object sender, RoutedEventArgs e) {
            // Horizontal scrolling is turned off while expanded, so the columns are fitted to the
            // viewport instead of widening the content.
            ScrollViewer.SetHorizontalScrollBarVisibility(ObjectIndexTreeView, ScrollBarVisibility.Disabled);
            UpdateColumnWidths();
            // Revealing and focusing waits until Loaded priority, so the expanded layout and its
            // row containers can exist first; when the selected row has no container, focus falls
            // back to the tree itself.
            Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() => {
                if (ViewModel?.ObjectIndex.Forest.SelectedNode is { } node) {
                    ObjectIndexStickyRows.Reveal(node);
                    if (ObjectIndexTreeView.ItemContainerGenerator.ContainerFromItem(node) is ListBoxItem { } item) {
                        item.Focus();
                        return;
                    }
                }
                ObjectIndexTreeView.Focus();
            }));
        }

        void ObjectsExpandedToggleButton_Unchecked(object sender, RoutedEventArgs e) {
            ScrollViewer.SetHorizontalScrollBarVisibility(ObjectIndexTreeView, ScrollBarVisibility.Auto);
        }

        /// <summary>
        /// Nodes whose Data is not an ObjectReferenceViewModel are ignored; otherwise the index
        /// collapses before the object opens, and the open runs fire-and-forget.
        /// </summary>
        static void OpenFromExpandedIndex(AppWorkspaceViewModel viewModel, ObservableTreeNode node) {
            if (node.Data is not ObjectReferenceViewModel) {
                return;
            }
            viewModel.ObjectIndex.IsExpanded = false;
            UiTask.Forget(OpenObjectAsync(viewModel, node));
        }

        void ObjectIndexTreeView_ScrollChanged(object sender, ScrollChangedEventArgs e) {
            // The event bubbles from inner elements, so the ScrollViewer is taken from
            // OriginalSource. Only a change in viewport width triggers a refit.
            if (e.OriginalSource is not ScrollViewer scrollViewer) {
                return;
            }
            objectIndexScrollViewer = scrollViewer;
            if (e.ViewportWidthChange != 0 && ViewModel is { ObjectIndex.IsExpanded: true }) {
                FitColumns();
            }
        }

        /// <summary>
        /// Runs after every layout pass. It aligns the header bar with the row columns and writes
        /// Width and Margin only when they differ, so a pass that finds no change sets nothing.
        /// </summary>
        void ObjectIndexTreeView_LayoutUpdated(object? sender, EventArgs e) {
            if (this.ViewModel?.ObjectIndex.IsExpanded != true) {
                return;
            }

            // Uses the first visible, non-empty presenter named "Columns" inside the tree as the
            // reference for where the row columns end.
            var presenter = TreeHelper.VisualDescendants<ContentPresenter>(ObjectIndexTreeView).FirstOrDefault(presenter =>
                presenter.Name == "Columns" && presenter.IsVisible && presenter.ActualWidth > 0
            );
            if (presenter == null) {
                return;
            }

            var scroll = objectIndexScrollViewer?.HorizontalOffset ?? 0;
            var right = presenter
                .TransformToVisual(ObjectIndexColumnHeaderBar)
                .Transform(new Point(presenter.ActualWidth, 0))
                .X;
            // The columns' right edge in header-bar coordinates plus the scroll offset gives the
            // full header width, and a negative left margin moves the headers with the scroll; a
            // right edge of 800 at scroll 120 gives width 920 and margin −120.
            var width = Math.Max(0, Math.Round(right + scroll));
            if (width != ObjectIndexColumnHeaders.Width) {
                ObjectIndexColumnHeaders.Width = width;
            }
            if (ObjectIndexColumnHeaders.Margin.Left != -scroll) {
                ObjectIndexColumnHeaders.Margin = new Thickness(-scroll, 0, 0, 0);
            }
        }

        void ObjectIndexTreeView_OnMouseDoubleClick(object sender, MouseButtonEventArgs e) {
            using var activity = trace.Info();

            if (ViewModel is { } viewModel && e is { ChangedButton: MouseButton.Left }) {
                // In expanded mode, a double click opens the row under the pointer, found by
                // walking up from the clicked element. In collapsed mode it asks the view model to
                // navigate to the selected node.
                if (viewModel.ObjectIndex.IsExpanded) {
                    if (TreeHelper.VisualAncestorOrSelf<ListBoxItem>(e.OriginalSource as DependencyObject) is { } item
                        && item.DataContext is ObservableTreeNode node) {
                        OpenFromExpandedIndex(viewModel, node);
                    }
                    return;
                }
                viewModel.NavigateToSelectedObjectIndexNode(focusAfterScrolling: true);
            }
        }

        /// <summary>
        /// rowToOpen holds the latest selection that is waiting to be opened;
        /// isOpeningLastSelectedRow is true while OpenLastSelectedRow's loop is running.
        /// </summary>
        private ObservableTreeNode? rowToOpen;
        private bool isOpeningLastSelectedRow = false;

        void ObjectIndexTreeView_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            using var activity = trace.Info();

            if (isScrollingToSelectedObjectIndexNode) {
                activity?.AddEvent(new ActivityEvent("SkippedDueToScrollingInProgress"));
                return;
            }
            if (ObjectIndexTreeView.SelectedItem is not ObservableTreeNode selectedNode) {
                return;
            }
            if (ViewModel is not { } viewModel) {
                return;
            }

            var forest = viewModel.ObjectIndex.Forest;
            // Computed before the assignment, so re-selecting the node that is already selected
            // opens nothing.
            var changed = forest.SelectedNode != selectedNode;
            forest.SelectedNode = selectedNode;

            if (changed && !viewModel.ObjectIndex.IsExpanded) {
                // Presumably ObjectIndexTreeView_SelectedItemChanged() is triggered before ObjectIndexTreeView_MouseDoubleClick()
                // Therefore, OpenObjectAsync() is not called here.
                rowToOpen = selectedNode;
                // While the loop runs, a new selection only replaces rowToOpen, and the loop opens
                // it on its next pass.
                if (!isOpeningLastSelectedRow) {
                    UiTask.Forget(OpenLastSelectedRow(viewModel));
                }
            }
        }

        /// <summary>
        /// Repeatedly opens the object that is selected after a batch of SelectedItemChanged() events.
        /// Typically after the down arrow is pressed multiple times in quick succession.
        /// </summary>
        async Task OpenLastSelectedRow(AppWorkspaceViewModel viewModel) {
            // Set before the first await, so selections made during the yield only update
            // rowToOpen and do not start a second loop.
            isOpeningLastSelectedRow = true;
            try {

                // Required so the SelectedItemChanged() events after the arrow key is held down can be passed.
                // I don't know why Dispatcher.Yield is necessary, I guess that it just triggers a re-render, i.e. it passes some event.
                await Dispatcher.Yield(DispatcherPriority.Background);

                // If Down selects B, C and D quickly, rowToOpen ends as D and only D is opened; if
                // E is selected while D is opening, the loop opens E next.
                while (rowToOpen is { } node) {
                    rowToOpen = null;
                    await OpenObjectAsync(viewModel, node);
                    await Dispatcher.Yield(DispatcherPriority.Background);
                }
            }
            finally {
                isOpeningLastSelectedRow = false;
            }
        }

    /// <summary>
    /// Returns a completed task for nodes without an object and when the object's TrySymbol.Value
    /// equals that of the current index node; otherwise it sets the current node and then starts
    /// GoToCurrentObjectAsync.
    /// </summary>
    static Task OpenObjectAsync(AppWorkspaceViewModel viewModel, ObservableTreeNode node) {
            if (node.Data is ObjectReferenceViewModel objectReferenceViewModel) {

                // Don't navigate (refresh) when the object hasn't changed.
                if (viewModel.CurrentObjectIndexNode?.Data is ObjectReferenceViewModel objectRefVM
                    && objectRefVM.TrySymbol.Value == objectReferenceViewModel.TrySymbol.Value) {
                    return Task.CompletedTask;
                }

                viewModel.SetCurrentObjectIndexNode(objectReferenceViewModel.TrySymbol.Value);
                // StartImmediateAsTask starts the F# async on the calling thread right away and
                // returns a Task that callers can await or forget.
                return FSharpAsync.StartImmediateAsTask(viewModel.GoToCurrentObjectAsync(), FSharpOption<CancellationToken>.None);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Selects the view model's current index node, yields once, expands all of the node's
        /// ancestors, reveals the node in the sticky rows and then sets it as selected again.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Reliability", "CA2007:Consider calling ConfigureAwait on the awaited task", Justification = "<Pending>")]
        async Task ScrollToSelectedObjectIndexNode() {
            using var activity = trace.Info();

            if (isScrollingToSelectedObjectIndexNode) {
                activity?.AddEvent(new ActivityEvent("SkippedDueToScrollingInProgress"));
                return;
            }

            isScrollingToSelectedObjectIndexNode = true;
            try {
                // Delay it because:
                // 1. When the page is activated, ApplyTemplate has not been called/completed yet.
                // 2. After a tab is changed, the node may have been expanded, this requires re-applying the template.
                // This does not work if the node has not been rerendered (expanded).
                if (ViewModel is { } viewModel) {
                    viewModel.ObjectIndex.Forest.SelectedNode = viewModel.CurrentObjectIndexNode;
                    // Task.Yield lets the awaiting code resume later through the dispatcher, after
                    // the selection change has been handled.
                    await Task.Yield();
                    if (viewModel.ObjectIndex.Forest.SelectedNode is { } selectedNode) {
                        // Expand the tree so that the selected node is visible.
                        for (var parent = selectedNode.Parent; parent != null; parent = parent.Parent) {
                            parent.IsExpanded = true;
                        }
                        ObjectIndexStickyRows.Reveal(selectedNode);
                    }
                    if (viewModel.ObjectIndex.Forest.SelectedNode is { } selectedAgainNode) {
                        // Scroll the view to show the selected (object) node
                        viewModel.ObjectIndex.Forest.SelectedNode = selectedAgainNode;
                    }
                }
            }
            catch (Exception ex) {
                // Exceptions are recorded on the trace activity and swallowed, so the
                // fire-and-forget caller never sees them.
                activity?.AddException(ex);
                activity?.SetStatus(ActivityStatusCode.Error);
            }
            finally {
                // Cleared in finally so a failed scroll doesn't leave later scrolls and selection
                // handling blocked.
                isScrollingToSelectedObjectIndexNode = false;
            }
        }

        void IndexViewFilterPopup_Opened(object sender, EventArgs e) {
            // The descriptors are kept as an F# list so they can be compared with Equals when the
            // popup closes.
            objectIndexDescriptorSnapshot = ListModule.OfSeq(ViewModel!.ObjectIndex.ViewSettings.CalculateDescriptors());
        }

        void IndexViewFilterPopup_Closed(object sender, EventArgs e) {
            using var activity = trace.Info();

            var updatedDescriptors = ViewModel!.ObjectIndex.ViewSettings.CalculateDescriptors();

            // Gated by updateObjectIndexOnClose. When it is on, view settings are applied again if
            // no snapshot exists or the descriptors differ from the snapshot.
            if (ObjectPage.updateObjectIndexOnClose) {
                if (!(objectIndexDescriptorSnapshot?.Equals(updatedDescriptors) == true)) {
                    // https://docs.microsoft.com/en-us/dotnet/desktop/wpf/data/how-to-sort-and-group-with-binding
                    ViewModel.ObjectIndex.ApplyViewSettings();
                }
            }
        }

        void FilterStatus_Click(object sender, RoutedEventArgs e) => this.ObjectIndexPopupButtons.OpenFilterPopup();
        void ToggleObjectsSearchBox_OnClick(object sender, RoutedEventArgs e) {
            // SetCurrentValue changes the visibility without replacing any binding or style value
            // set on the property.
            this.ObjectsSearchTextBox.SetCurrentValue(TextBox.VisibilityProperty, ObjectsSearchTextBox.Visibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible);
        }

        public void Receive(RevealSelectedObjectIndexNodeMessage message) {
            // Scrolling waits until ApplicationIdle, after pending layout and input work, and runs
            // fire-and-forget.
            Dispatcher.InvokeAsync(() => UiTask.Forget(ScrollToSelectedObjectIndexNode()), DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Unregisters from the messengers ahead of Unloaded; the index event hooks are left for
        /// Page_OnUnloaded to remove.
        /// </summary>
        public void Receive(WorkspaceClosingMessage message) {
            if (ViewModel is { } viewModel) {
                PrismMessenger.Workspace(viewModel.Id).Unregister(this);
            }
            PrismMessenger.Application.Unregister(this);
        }
    }
}
