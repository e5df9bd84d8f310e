/*
 * Pins a strip of ancestor rows over the top of a ListBox that shows a flattened tree of
 * ObservableTreeNode items, so that the parents of the first visible row stay in view while the
 * list scrolls. Scroll, size, selection and item-collection events on the bound list either run
 * Update at once or are folded into one dispatcher callback by QueueUpdate. Update finds the first
 * visible row, builds its ancestor chain, fits that chain to the viewport height, and then
 * positions and clips the strip over the list's content presenter. In item-based scrolling the
 * vertical offset is also snapped to anchored offsets, where a row's index minus its ancestor
 * count equals the offset. CoveredHeight reports how much of the list the strip hides.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using IxdaRio.Mvvm.ViewModels.Tree;

namespace IxdaRio.Mvvm;

public sealed class FlatTreeStickyRows : ItemsControl
{
    /// <summary>
    /// Setting List moves every event subscription from the old list to the new one through
    /// OnListChanged.
    /// </summary>
    public static readonly DependencyProperty ListProperty = DependencyProperty.Register(
        nameof(List),
        typeof(ListBox),
        typeof(FlatTreeStickyRows),
        new PropertyMetadata(null, (d, e) => ((FlatTreeStickyRows)d).OnListChanged(
            (ListBox)e.OldValue,
            (ListBox)e.NewValue)));

    /// <summary>
    /// Nodes currently shown, outermost ancestor first. The list serves as ItemsSource, and Show
    /// only edits its tail.
    /// </summary>
    private readonly ObservableCollection<ObservableTreeNode> rows = [];

    /// <summary>
    /// ScrollViewer of the bound list, set by Update. While it is null, Reveal, wheel forwarding,
    /// snapping and click handling do nothing.
    /// </summary>
    private ScrollViewer? viewer;
    /// <summary>
    /// Height of the list area hidden by the strip: the larger of the strip's measured height and
    /// the top of the first list row that lies fully below it, or 0 when no rows are shown.
    /// </summary>
    private double coveredHeight;
    /// <summary>
    /// Desired height of this control's own items host at the last Update. OnLayoutUpdated compares
    /// against it to notice rows that change size later.
    /// </summary>
    private double rowsHeight;
    /// <summary>
    /// Set while an Update callback is pending on the dispatcher, so that repeated events queue
    /// only one callback.
    /// </summary>
    private bool updateQueued;
    private bool selectionQueued;

    /// <summary>
    /// Left and top alignment make the control take its set Width and measured height at the
    /// top-left corner, which the RenderTransform in Update then shifts over the list content.
    /// </summary>
    static FlatTreeStickyRows()
    {
        HorizontalAlignmentProperty.OverrideMetadata(
            typeof(FlatTreeStickyRows),
            new FrameworkPropertyMetadata(HorizontalAlignment.Left));
        VerticalAlignmentProperty.OverrideMetadata(
            typeof(FlatTreeStickyRows),
            new FrameworkPropertyMetadata(VerticalAlignment.Top));
    }

    public FlatTreeStickyRows()
    {
        // The strip never takes keyboard focus, and it stays collapsed until Show has at least one
        // row to display.
        Focusable = false;
        ItemsSource = rows;
        Visibility = Visibility.Collapsed;
        Loaded += (_, _) => QueueUpdate();
        SizeChanged += OnSizeChanged;
        LayoutUpdated += OnLayoutUpdated;
    }

    public ListBox? List
    {
        get => (ListBox?)GetValue(ListProperty);
        set => SetValue(ListProperty, value);
    }

    public double CoveredHeight => coveredHeight;

    /// <summary>
    /// Scrolls the list so that node is shown about a quarter of the viewport below the top, but
    /// never lower than its own anchor, where its ancestors fill the rows above it. Example: a
    /// viewport of 20 items gives a bound of 5; a node at index 40 with two ancestors has anchor
    /// 38; the result is min(35, 38) = 35, which is then snapped down to the nearest anchored
    /// offset at or before 35.
    /// </summary>
    public void Reveal(ObservableTreeNode node)
    {
        var list = List;

        if (list is null || viewer is null)
        {
            return;
        }

        // The flush runs before IndexOf, so the lookup sees the list as it stands after the flush.
        FlatTree.GetRows(list)?.Flush();

        var index = list.Items.IndexOf(node);

        if (index < 0)
        {
            return;
        }

        var roots = RootsOf(list);
        // In item scrolling ViewportHeight counts items, so this bound is a number of rows.
        var bound = (int)Math.Round(viewer.ViewportHeight * 0.25);

        viewer.ScrollToLeftEnd();
        viewer.ScrollToVerticalOffset(
            AnchoredAtOrBefore(
                list,
                roots,
                Math.Min(
                    Math.Max(0, index - bound),
                    AnchorOf(list, roots, index))));
    }

    protected override DependencyObject GetContainerForItemOverride()
    {
        return new FlatTreeStickyRow();
    }

    protected override bool IsItemItsOwnContainerOverride(object? item)
    {
        return item is FlatTreeStickyRow;
    }

    protected override AutomationPeer OnCreateAutomationPeer()
    {
        return new StickyRowsAutomationPeer(this);
    }

    /// <summary>
    /// Wheel input over the strip is raised again on the list's ScrollViewer so that the list
    /// scrolls. The new event's Handled state is copied back, which stops the original event from
    /// bubbling on as unhandled.
    /// </summary>
    protected override void OnMouseWheel(MouseWheelEventArgs e)
    {
        base.OnMouseWheel(e);

        if (e.Handled || viewer is null)
        {
            return;
        }

        var wheel = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
        {
            RoutedEvent = UIElement.MouseWheelEvent
        };

        viewer.RaiseEvent(wheel);
        e.Handled = wheel.Handled;
    }

    /// <summary>
    /// Clears the strip and the cached viewer, then subscribes to the new list. The items
    /// collection is watched through the weak CollectionChangedEventManager. DragCompleted is
    /// registered with handledEventsToo, so the handler still runs when an element inside the list
    /// has already marked the event handled.
    /// </summary>
    private void OnListChanged(
        ListBox? oldList,
        ListBox? newList)
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }

        if (oldList is not null)
        {
            oldList.RemoveHandler(
                ScrollViewer.ScrollChangedEvent,
                new ScrollChangedEventHandler(OnScrollChanged));
            oldList.RemoveHandler(
                Thumb.DragCompletedEvent,
                new DragCompletedEventHandler(OnThumbDragCompleted));
            oldList.SizeChanged -= OnSizeChanged;
            oldList.SelectionChanged -= OnSelectionChanged;
            System.Collections.Specialized.CollectionChangedEventManager.RemoveHandler(
                oldList.Items,
                OnItemsChanged);
        }

        coveredHeight = 0;
        viewer = null;
        Show([]);

        if (newList is not null)
        {
            newList.AddHandler(
                ScrollViewer.ScrollChangedEvent,
                new ScrollChangedEventHandler(OnScrollChanged));
            newList.AddHandler(
                Thumb.DragCompletedEvent,
                new DragCompletedEventHandler(OnThumbDragCompleted),
                handledEventsToo: true);
            newList.SizeChanged += OnSizeChanged;
            newList.SelectionChanged += OnSelectionChanged;
            System.Collections.Specialized.CollectionChangedEventManager.AddHandler(
                newList.Items,
                OnItemsChanged);
            QueueUpdate();
        }
    }

    /// <summary>
    /// ScrollChanged bubbles up from any ScrollViewer inside the list, so only the one whose
    /// TemplatedParent is the list itself is acted on.
    /// </summary>
    private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
    {
        if (e.OriginalSource is not ScrollViewer host ||
            List is not { } list ||
            !ReferenceEquals(host.TemplatedParent, list))
        {
            return;
        }

        // Snapping applies only in item scrolling and never while the thumb is dragged.
        // OnThumbDragCompleted snaps once the drag ends.
        if (e.VerticalChange != 0 &&
            host.CanContentScroll &&
            VirtualizingPanel.GetScrollUnit(list) == ScrollUnit.Item &&
            VerticalThumb(host) is not { IsDragging: true })
        {
            // Example: A (root) at 0, its child B at 1, B's child C at 2, and root D at 3 give
            // anchors 0, 0, 0 and 3. Scrolling down to 1 jumps to 3, and scrolling up to 2 jumps
            // back to 0.
            var roots = RootsOf(list);
            var first = (int)Math.Floor(host.VerticalOffset);

            if (first < list.Items.Count &&
                AnchoredRow(list, roots, first) is null)
            {
                var max = (int)Math.Floor(host.ScrollableHeight);
                var target = e.VerticalChange > 0
                    ? Math.Min(AnchoredAtOrAfter(list, roots, first), max)
                    : AnchoredAtOrBefore(list, roots, first);

                if (target != first)
                {
                    // The new offset raises another ScrollChanged, and that second event performs
                    // the update, so this one returns early.
                    host.ScrollToVerticalOffset(target);
                    return;
                }
            }
        }

        // When no update is pending, the strip is refreshed in the same pass as the scroll, so it
        // does not lag a frame behind.
        if (IsLoaded && !updateQueued)
        {
            Update();
        }
        else
        {
            QueueUpdate();
        }
    }

    private void OnThumbDragCompleted(
        object sender,
        DragCompletedEventArgs e)
    {
        // Reacts only to the end of a drag on the vertical scrollbar's own thumb, and only in item
        // scrolling.
        if (List is not { } list ||
            viewer is null ||
            !ReferenceEquals(e.OriginalSource, VerticalThumb(viewer)) ||
            !viewer.CanContentScroll ||
            VirtualizingPanel.GetScrollUnit(list) != ScrollUnit.Item)
        {
            return;
        }

        var roots = RootsOf(list);
        var first = (int)Math.Floor(viewer.VerticalOffset);

        if (first >= list.Items.Count ||
            AnchoredRow(list, roots, first) is not null)
        {
            return;
        }

        var before = AnchoredAtOrBefore(list, roots, first);
        var after = Math.Min(
            AnchoredAtOrAfter(list, roots, first),
            (int)Math.Floor(viewer.ScrollableHeight));

        // Moves to whichever anchored offset is nearer, and a tie goes to the earlier one.
        // Example: first 5, before 3, after 8 gives distances 3 and 2, so the offset becomes 3.
        viewer.ScrollToVerticalOffset(
            after - first < first - before ? after : before);
    }

    /// <summary>
    /// Looks up the vertical thumb through the template part name. Returns null when that part is
    /// missing or is not a ScrollBar.
    /// </summary>
    private static Thumb? VerticalThumb(ScrollViewer viewer)
    {
        return viewer.Template.FindName(
            "PART_VerticalScrollBar",
            viewer) is ScrollBar scrollbar
            ? scrollbar.Track?.Thumb
            : null;
    }

    private void OnItemsChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        QueueUpdate();
    }

    private void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        QueueUpdate();
    }

    /// <summary>
    /// Selection changes are batched into one callback at Loaded priority. If the selected row lies
    /// among the rows that the strip covers (first up to first + rows.Count - 1), the list scrolls
    /// to that row's anchor, so the row ends up just below the strip.
    /// </summary>
    private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (selectionQueued)
        {
            return;
        }

        selectionQueued = true;
        _ = Dispatcher.BeginInvoke(
            DispatcherPriority.Loaded,
            new Action(
                () =>
                {
                    selectionQueued = false;

                    if (List is not { } list ||
                        list.SelectedIndex < 0 ||
                        viewer is not { CanContentScroll: true } ||
                        VirtualizingPanel.GetScrollUnit(list) != ScrollUnit.Item)
                    {
                        return;
                    }

                    var first = (int)Math.Floor(viewer.VerticalOffset);

                    if (list.SelectedIndex >= first &&
                        list.SelectedIndex < first + rows.Count)
                    {
                        viewer.ScrollToVerticalOffset(
                            AnchorOf(list, RootsOf(list), list.SelectedIndex));
                    }
                }));
    }

    /// <summary>
    /// Runs Update once at Loaded priority, after pending layout work. The flag is cleared before
    /// the call, so an event raised during Update can queue another pass.
    /// </summary>
    private void QueueUpdate()
    {
        if (updateQueued)
        {
            return;
        }

        updateQueued = true;
        _ = Dispatcher.BeginInvoke(
            DispatcherPriority.Loaded,
            new Action(
                () =>
                {
                    updateQueued = false;

                    if (IsLoaded)
                    {
                        Update();
                    }
                }));
    }

    /// <summary>
    /// Sizes and positions the strip for the current scroll state. When the list has no items host,
    /// viewer or content presenter, the last shown state stays unchanged.
    /// </summary>
    private void Update()
    {
        if (List is not { } list ||
            FindItemsHost(list) is not { } host ||
            FindAncestor<ScrollViewer>(host) is not { } viewer)
        {
            return;
        }

        this.viewer = viewer;

        if (viewer.Template.FindName(
                "PART_ScrollContentPresenter",
                viewer) is not FrameworkElement content)
        {
            return;
        }

        // The strip may be no taller than the content height minus the height of the first visible
        // row.
        var (first, offset) = FirstVisibleRow(list, host, viewer, content);
        var sticky = first >= 0
            ? StickyAt(list, RootsOf(list), first)
                : [];
        var limit = Math.Max(0, content.ActualHeight - offset);
        var origin = content.TranslatePoint(new Point(), list);
        var width = content.ActualWidth;

        if (viewer.Template.FindName(
                "PART_VerticalScrollBar",
                viewer) is ScrollBar visibleScrollbar &&
            visibleScrollbar.IsVisible)
        {
            // When the vertical scrollbar is visible, the width stops at its left edge, so the
            // strip does not cover the scrollbar.
            width = Math.Min(
                width,
                Math.Max(0, visibleScrollbar.TranslatePoint(new Point(), content).X));
        }

        // Width includes the horizontal offset because the transform below shifts the strip left
        // by that offset. The clip then keeps only the part that lies over the viewport.
        SetCurrentValue(WidthProperty, width + viewer.HorizontalOffset);
        Show(sticky);
        // MinHeight is reset before measuring, so the previous covered height does not inflate
        // DesiredSize.
        SetCurrentValue(MinHeightProperty, 0d);
        MeasureRows();

        var shrank = false;

        // Drops the deepest ancestors one at a time until the strip fits the limit.
        while (sticky.Count > 0 && DesiredSize.Height > limit)
        {
            sticky.RemoveAt(sticky.Count - 1);
            Show(sticky);
            MeasureRows();
            shrank = true;
        }

        var boundary = DesiredSize.Height;

        // Refines the strip against the row that sits just under it. A strip that was trimmed to
        // fit is left as it is. The loop is capped at 16 passes, so it ends even when the
        // ancestries keep changing.
        if (first >= 0 && rows.Count > 0 && !shrank)
        {
            var roots = RootsOf(list);

            for (var index = 0; index < 16; index++)
            {
                var (next, below) = FirstRowBelow(
                    list,
                    first,
                    DesiredSize.Height);

                boundary = below;

                if (next < 0 || list.Items[next] is not ObservableTreeNode row)
                {
                    break;
                }

                var ancestry = AncestorsOf(row, roots);

                if (below > limit)
                {
                    break;
                }

                // The row below belongs to a shallower branch than the strip shows. A shorter
                // strip is tried and kept only if the row then below it is also covered by the
                // shorter ancestry; otherwise the previous rows come back.
                if (IsPrefixOf(ancestry, rows))
                {
                    if (ancestry.Count == rows.Count || ancestry.Count == 0)
                    {
                        break;
                    }

                    var previous = new List<ObservableTreeNode>(rows);

                    Show(ancestry);
                    MeasureRows();

                    var (removed, after) = FirstRowBelow(
                        list,
                        first,
                        DesiredSize.Height);

                    if (removed >= 0 &&
                        list.Items[removed] is ObservableTreeNode removedRow &&
                        IsPrefixOf(AncestorsOf(removedRow, roots), rows))
                    {
                        boundary = after;
                        continue;
                    }

                    Show(previous);
                    MeasureRows();
                    break;
                }

                // The row below has a different ancestry. Its chain is shown instead unless that
                // chain is taller than the limit, in which case the old rows return and the
                // boundary is measured again.
                var old = new List<ObservableTreeNode>(rows);

                Show(ancestry);
                MeasureRows();

                if (DesiredSize.Height > limit)
                {
                    Show(old);
                    MeasureRows();
                    boundary = FirstRowBelow(
                        list,
                        first,
                        DesiredSize.Height).Offset;
                    break;
                }
            }
        }

        // The RenderTransform places the strip at the content presenter's top-left corner within
        // the list, moved left by the horizontal scroll. The clip then cuts it to the visible
        // width and the covered height.
        coveredHeight = rows.Count > 0
            ? Math.Max(boundary, DesiredSize.Height)
            : 0;
        rowsHeight = FindItemsHost(this)?.DesiredSize.Height ?? 0;
        SetCurrentValue(MinHeightProperty, coveredHeight);
        SetCurrentValue(
            RenderTransformProperty,
            new TranslateTransform(
                origin.X - viewer.HorizontalOffset,
                origin.Y));
        SetCurrentValue(
            ClipProperty,
            new RectangleGeometry(
                new Rect(viewer.HorizontalOffset, 0, width, coveredHeight)));
    }

    /// <summary>
    /// Invalidates measure along the path from this control's items host up to itself, then
    /// measures at the current Width with unlimited height, so DesiredSize reflects the rows just
    /// shown before layout runs.
    /// </summary>
    private void MeasureRows()
    {
        for (DependencyObject? child = FindItemsHost(this);
            child is not null && !ReferenceEquals(child, this);
            child = VisualTreeHelper.GetParent(child))
        {
            (child as UIElement)?.InvalidateMeasure();
        }

        InvalidateMeasure();
        Measure(new Size(Width, double.PositiveInfinity));
    }

    /// <summary>
    /// Keeps the shared leading part of rows and removes or adds only items after it, so containers
    /// for unchanged ancestors stay in place. An identical sequence causes no collection change.
    /// </summary>
    private void Show(List<ObservableTreeNode> sticky)
    {
        var same = sticky.Count == rows.Count;

        for (var index = 0; same && index < sticky.Count; index++)
        {
            same = ReferenceEquals(sticky[index], rows[index]);
        }

        if (same)
        {
            return;
        }

        var count = 0;

        while (count < rows.Count &&
            count < sticky.Count &&
            ReferenceEquals(rows[count], sticky[count]))
        {
            count++;
        }

        while (rows.Count > count)
        {
            rows.RemoveAt(rows.Count - 1);
        }

        for (var index = count; index < sticky.Count; index++)
        {
            rows.Add(sticky[index]);
        }

        SetCurrentValue(
            VisibilityProperty,
            rows.Count > 0 ? Visibility.Visible : Visibility.Collapsed);
    }

    /// <summary>
    /// A click on a sticky row scrolls the list to that node's anchor. Clicks on a ToggleButton
    /// inside the row are ignored, so that button keeps its own behaviour.
    /// </summary>
    protected override void OnPreviewMouseLeftButtonUp(
        MouseButtonEventArgs e)
    {
        base.OnPreviewMouseLeftButtonUp(e);

        if (FindAncestor<ToggleButton>(e.OriginalSource as DependencyObject) is not null ||
            FindAncestor<FlatTreeStickyRow>(
                e.OriginalSource as DependencyObject) is not
            {
                DataContext: ObservableTreeNode node
            } ||
            List is not { } list ||
            viewer is null)
        {
            return;
        }

        var index = list.Items.IndexOf(node);

        if (index < 0)
        {
            return;
        }

        viewer.ScrollToVerticalOffset(
            AnchorOf(list, RootsOf(list), index));

        e.Handled = true;
    }

    /// <summary>
    /// Anchor of a row is its index minus its ancestor count: the offset at which its ancestors
    /// would fill the rows above it. Items that are not nodes anchor at their own index.
    /// </summary>
    private static int AnchorOf(
        ListBox list,
        HashSet<object?> roots,
        int index)
    {
        return list.Items[index] is not ObservableTreeNode node
            ? index
            : index - AncestorsOf(node, roots).Count;
    }

    /// <summary>
    /// Returns the index of the first row whose anchor is at or past offset, but only when that
    /// anchor equals offset exactly; otherwise returns null, meaning offset is not anchored.
    /// </summary>
    private static int? AnchoredRow(
        ListBox list,
        HashSet<object?> roots,
        int offset)
    {
        for (var index = offset; index < list.Items.Count; index++)
        {
            var anchor = AnchorOf(list, roots, index);

            if (anchor >= offset)
            {
                return anchor == offset ? index : null;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first anchor at or after offset, scanning forward, or offset itself when no
    /// later row has one.
    /// </summary>
    private static int AnchoredAtOrAfter(
        ListBox list,
        HashSet<object?> roots,
        int offset)
    {
        for (var index = offset; index < list.Items.Count; index++)
        {
            var anchor = AnchorOf(list, roots, index);

            if (anchor >= offset)
            {
                return anchor;
            }
        }

        return offset;
    }

    /// <summary>
    /// Scans forward from offset and keeps the last anchor not past it. Stops at the first anchor
    /// beyond it, and returns 0 when none is found.
    /// </summary>
    private static int AnchoredAtOrBefore(
        ListBox list,
        HashSet<object?> roots,
        int offset)
    {
        var result = 0;

        for (var index = offset; index < list.Items.Count; index++)
        {
            var anchor = AnchorOf(list, roots, index);

            if (anchor > offset)
            {
                break;
            }

            result = anchor;
        }

        return result;
    }

    /// <summary>
    /// At an anchored offset the strip is the ancestry of the row anchored there; at any other
    /// offset it is built row by row by CoveringStickyAt.
    /// </summary>
    private static List<ObservableTreeNode> StickyAt(
        ListBox list,
        HashSet<object?> roots,
        int first)
    {
        return AnchoredRow(list, roots, first) is { } index &&
            list.Items[index] is ObservableTreeNode node
            ? AncestorsOf(node, roots)
            : CoveringStickyAt(list, roots, first);
    }

    /// <summary>
    /// Builds a strip where entry k is the k-th ancestor of the row at first + k. It stops at the
    /// first row that is not a node or has no more than k ancestors.
    /// </summary>
    private static List<ObservableTreeNode> CoveringStickyAt(
        ListBox list,
        HashSet<object?> roots,
        int first)
    {
        List<ObservableTreeNode> result = [];

        for (var offset = 0; first + offset < list.Items.Count; offset++)
        {
            if (list.Items[first + offset] is not ObservableTreeNode node)
            {
                break;
            }

            var ancestors = AncestorsOf(node, roots);

            if (ancestors.Count <= offset)
            {
                break;
            }

            result.Add(ancestors[offset]);
        }

        return result;
    }

    /// <summary>
    /// Reference-equality set of the list's root items. It is empty when FlatTree provides none.
    /// </summary>
    private static HashSet<object?> RootsOf(ListBox list)
    {
        HashSet<object?> roots = new(System.Collections.Generic.ReferenceEqualityComparer.Instance);

        if (FlatTree.GetRootItems(list) is { } items)
        {
            foreach (var item in items)
            {
                _ = roots.Add(item);
            }
        }

        return roots;
    }

    /// <summary>
    /// Returns a node's ancestors, outermost first, walking Parent links and stopping after the
    /// first root. A root node has none. If no root is met, the walk runs to the parentless top
    /// node.
    /// </summary>
    private static List<ObservableTreeNode> AncestorsOf(
        ObservableTreeNode node,
        HashSet<object?> roots)
    {
        List<ObservableTreeNode> result = [];

        if (roots.Contains(node))
        {
            return result;
        }

        for (var ancestor = node.Parent;
            ancestor is not null;
            ancestor = ancestor.Parent)
        {
            result.Add(ancestor);

            if (roots.Contains(ancestor))
            {
                break;
            }
        }

        result.Reverse();
        return result;
    }

    /// <summary>
    /// In item scrolling the first row is the floored offset, with its height (0 when no container
    /// is realized). Otherwise it is the topmost realized container that reaches more than half a
    /// pixel into the viewport. Returns -1 when there is no such row.
    /// </summary>
    private static (int Index, double Offset) FirstVisibleRow(
        ListBox list,
        Panel host,
        ScrollViewer viewer,
        FrameworkElement viewport)
    {
        if (viewer.CanContentScroll &&
            VirtualizingPanel.GetScrollUnit(list) == ScrollUnit.Item)
        {
            var first = (int)Math.Floor(viewer.VerticalOffset);

            if (first < 0 || first >= list.Items.Count)
            {
                return (-1, 0);
            }

            var height = list.ItemContainerGenerator.ContainerFromIndex(first) is FrameworkElement row
                ? row.ActualHeight
                : 0;

            return (first, height);
        }

        var rows = RealizedRows(host, viewport);

        return rows.Count <= 0
            ? (-1, 0)
            : (list.ItemContainerGenerator.IndexFromContainer(rows[0].Row),
                rows[0].Height);
    }

    /// <summary>
    /// Adds up container heights from first until the running total reaches height, less a 1.5
    /// pixel tolerance. Returns that row and its top. When a container is not realized, the offset
    /// returned is at least height. Returns -1 when the list ends first.
    /// </summary>
    private static (int Index, double Offset) FirstRowBelow(
        ListBox list,
        int first,
        double height)
    {
        var offset = 0d;

        for (var index = first; index < list.Items.Count; index++)
        {
            if (offset >= height - 1.5)
            {
                return (index, offset);
            }

            if (list.ItemContainerGenerator.ContainerFromIndex(index) is not FrameworkElement row)
            {
                return (index, Math.Max(offset, height));
            }

            offset += row.ActualHeight;
        }

        return (-1, Math.Max(offset, height));
    }

    private static bool IsPrefixOf(
        List<ObservableTreeNode> ancestry,
        ObservableCollection<ObservableTreeNode> shown)
    {
        if (ancestry.Count > shown.Count)
        {
            return false;
        }

        for (var index = 0; index < ancestry.Count; index++)
        {
            if (!ReferenceEquals(ancestry[index], shown[index]))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Collects the visible containers of the host that reach into the viewport, with their top
    /// offset and height, sorted from top to bottom.
    /// </summary>
    private static List<(ListBoxItem Row, double Offset, double Height)> RealizedRows(
        Panel host,
        FrameworkElement viewport)
    {
        List<(ListBoxItem, double, double)> result = [];
        var children = VisualTreeHelper.GetChildrenCount(host);

        for (var index = 0; index < children; index++)
        {
            if (VisualTreeHelper.GetChild(host, index) is not ListBoxItem row ||
                !row.IsVisible)
            {
                continue;
            }

            var origin = row.TranslatePoint(new Point(), viewport);

            if (origin.Y + row.ActualHeight <= 0.5 || row.ActualHeight <= 0)
            {
                continue;
            }

            result.Add((row, origin.Y, row.ActualHeight));
        }

        result.Sort((a, b) => a.Item2.CompareTo(b.Item2));
        return result;
    }

    /// <summary>
    /// Depth-first search for the first Panel marked IsItemsHost under element.
    /// </summary>
    private static Panel? FindItemsHost(DependencyObject element)
    {
        var count = VisualTreeHelper.GetChildrenCount(element);

        for (var index = 0; index < count; index++)
        {
            var child = VisualTreeHelper.GetChild(element, index);

            if (child is Panel { IsItemsHost: true } result)
            {
                return result;
            }

            if (FindItemsHost(child) is { } nested)
            {
                return nested;
            }
        }

        return null;
    }

    /// <summary>
    /// Walks visual parents, and logical parents for elements that are not Visuals, so that a click
    /// on text inside a row still finds the row.
    /// </summary>
    private static T? FindAncestor<T>(DependencyObject? element)
        where T : DependencyObject
    {
        while (element is not null)
        {
            if (element is T result)
            {
                return result;
            }

            element = element is Visual
                ? VisualTreeHelper.GetParent(element)
                : LogicalTreeHelper.GetParent(element);
        }

        return null;
    }

    /// <summary>
    /// Queues an update when the desired height of the shown rows drifts more than half a pixel
    /// from the height recorded by the last Update, for example after a row template changes size.
    /// </summary>
    private void OnLayoutUpdated(object? sender, EventArgs e)
    {
        if (!IsLoaded || !IsMeasureValid || !IsArrangeValid)
        {
            return;
        }

        var last = FindItemsHost(this)?.DesiredSize.Height ?? 0;

        if (Math.Abs(last - rowsHeight) > 0.5)
        {
            QueueUpdate();
        }
    }

    /// <summary>
    /// Exposes the strip to UI automation as a group whose items are reported as list items.
    /// </summary>
    private sealed class StickyRowsAutomationPeer(FlatTreeStickyRows owner) : ItemsControlAutomationPeer(owner)
    {
        protected override AutomationControlType
            GetAutomationControlTypeCore()
        {
            return AutomationControlType.Group;
        }

        protected override string GetClassNameCore()
        {
            return nameof(FlatTreeStickyRows);
        }

        protected override ItemAutomationPeer CreateItemAutomationPeer(object item)
        {
            return new StickyRowAutomationPeer(item, this);
        }
    }

    private sealed class StickyRowAutomationPeer(
        object item,
        ItemsControlAutomationPeer parent) : ItemAutomationPeer(item, parent)
    {
        protected override AutomationControlType
            GetAutomationControlTypeCore()
        {
            return AutomationControlType.ListItem;
        }

        protected override string GetClassNameCore()
        {
            return nameof(FlatTreeStickyRow);
        }
    }
}
