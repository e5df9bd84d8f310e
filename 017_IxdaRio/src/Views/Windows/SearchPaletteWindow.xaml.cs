/*
 * Sizes, places and resizes a search palette over its owner window, working in screen coordinates.
 * On load it applies any saved width and list height, clamped to the owner's bounds. It then
 * centers the card horizontally with its top at an anchor below the owner's title band. Edge
 * thumbs resize the width from the left or right and the list's maximum height from the bottom,
 * each measured from a snapshot taken at drag start. Finishing a drag saves both sizes; a
 * double-click restores the defaults and clears the saved values. Losing activation closes the
 * window unless it is already closing.
 */
using IxdaRio.Helpers;
using IxdaRio.Mvvm.ViewModels.Windows;
using IxdaRio.ViewModel;
using IxdaRio.Views.UserControls;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace IxdaRio.Views.Windows;

public partial class SearchPaletteWindow : Window
{
    /// <summary>
    /// Set in Closing, so the queued Close in Window_Deactivated is skipped once a close is under
    /// way.
    /// </summary>
    bool closing;
    /// <summary>
    /// This is the lowest fraction of the owner's height for the card's top. For example, with an
    /// owner 1000 units tall the anchor sits at least 146 units below the owner's top.
    /// </summary>
    const double GoldenAnchor = 0.146;
    const double MinCardWidth = 600;
    const double MinListHeight = 120;

    /// <summary>
    /// The XAML sizes are captured on load, before saved settings override them, so a double-click
    /// can restore them.
    /// </summary>
    double defaultWidth;
    double defaultListHeight;

    Point dragStart;
    double startLeft, startWidth, startListHeight, startListMaxHeight;

    /// <summary>
    /// The card's margin is the room between the window edge and the visible card. It is added to
    /// width limits and subtracted in placement, so the card rather than the window lines up with
    /// the owner.
    /// </summary>
    Thickness Room => Card.Margin;

    public SearchPaletteWindow()
    {
        InitializeComponent();
        Closing += (_, _) =>
        {
            closing = true;
            (DataContext as SearchPaletteViewModel)?.LogPaintTimes();
        };
        // The palette's keys also work when the focus has left its box.
        DataContextChanged += (_, _) => this.UseInputBindingsFromDataContext(DataContext);
    }

    void Window_Loaded(object sender, RoutedEventArgs e)
    {
        defaultWidth = Width;
        defaultListHeight = Palette.ListMaxHeight;

        if (OwnerBounds() is not { } host)
            return;

        var settings = PrismSettings.Instance;
        // A saved value of 0 means nothing is stored, which is what the double-click handler
        // writes. Width may reach the owner's width plus both margins.
        if (settings.SearchPaletteWidth > 0)
            Width = Clamp(settings.SearchPaletteWidth, MinWidthWithRoom, host.Width + Room.Left + Room.Right);
        if (settings.SearchPaletteListHeight > 0)
            Palette.ListMaxHeight = Clamp(settings.SearchPaletteListHeight, MinListHeight, host.Height);

        // Layout runs first so Place reads the updated ActualWidth.
        UpdateLayout();
        Place();
    }
    double MinWidthWithRoom => MinCardWidth + Room.Left + Room.Right;

    void Place()
    {
        if (Owner is not { } host || OwnerBounds() is not { } bounds)
            return;

        // the anchor lies below the owner's title band, at least at the golden fraction of its height
        var titleBand = host.FindName("TitleGrid") is FrameworkElement titleGrid
            ? ToScreen(titleGrid, new Point(0, titleGrid.ActualHeight)).Y + 4
            : bounds.Top + 48;
        // For example, with an owner top of 100 and height 800, the golden anchor is 216.8; a
        // title band ending at 140 leaves the anchor at 216.8.
        var anchor = Math.Max(titleBand, bounds.Top + bounds.Height * GoldenAnchor);
        var center = bounds.Left + bounds.Width / 2;
        var roomLeft = bounds.Left - Room.Left;
        // Max keeps the range valid when the window is wider than the owner, so Math.Clamp never
        // gets min greater than max and the window pins to roomLeft.
        var roomRight = Math.Max(roomLeft, bounds.Right - ActualWidth + Room.Right);

        SetCurrentValue(LeftProperty, Math.Clamp(center - ActualWidth / 2, roomLeft, roomRight));
        SetCurrentValue(TopProperty, anchor - Room.Top);   // keep the card's top at the anchor
    }

    void ResizeEdge_DragStarted(object sender, DragStartedEventArgs e)
    {
        // Everything is snapshotted at drag start. DragDelta measures against the pointer's screen
        // position instead of the thumb's own offsets.
        dragStart = PointerOnScreen();
        startLeft = Left;
        startWidth = ActualWidth;
        startListHeight = Palette.ListHeight;
        startListMaxHeight = Palette.ListMaxHeight;
    }

    void ResizeEdge_DragDelta(object sender, DragDeltaEventArgs e)
    {
        if (OwnerBounds() is not { } host)
            return;

        // The thumb's Tag names its edge and is matched by substring, so a tag containing both
        // Bottom and Right changes the width and the list height together.
        var edge = (string)((FrameworkElement)sender).Tag;
        var delta = PointerOnScreen() - dragStart;

        if (edge.Contains("Right"))
            Width = Clamp(startWidth + delta.X, MinWidthWithRoom, host.Right + Room.Right - startLeft);
        else if (edge.Contains("Left"))
        {
            // Left-edge drags keep the right edge fixed. For example, with startLeft 200 and width
            // 700, dragging 50 to the left gives width 750 and Left 150. The cap stops the left
            // edge at the owner's left minus the margin.
            var width = Clamp(startWidth - delta.X, MinWidthWithRoom, startLeft + startWidth - (host.Left - Room.Left));
            Left = startLeft + startWidth - width;
            Width = width;
        }

        if (edge.Contains("Bottom"))
        {
            // This is the height of everything except the list. The room left is what the list may
            // take before the window passes the owner's bottom plus its margin.
            var rowsHeight = ActualHeight - Palette.ListHeight;
            var room = host.Bottom + Room.Bottom - Top - rowsHeight;
            // cap bounds the room for the list; a drag collapses and restores it
            var stored = delta.Y < 0 ? startListHeight + delta.Y : Math.Max(startListMaxHeight, startListHeight + delta.Y);
            Palette.ListMaxHeight = Clamp(stored, MinListHeight, room);
        }
    }

    void ResizeEdge_DragCompleted(object sender, DragCompletedEventArgs e)
    {
        var settings = PrismSettings.Instance;
        // Settings are saved once per drag, not on every delta.
        settings.SearchPaletteWidth = Width;
        settings.SearchPaletteListHeight = Palette.ListMaxHeight;
        settings.Save();
    }

    void ResizeEdge_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        Width = defaultWidth;
        Palette.ListMaxHeight = defaultListHeight;

        var settings = PrismSettings.Instance;
        settings.SearchPaletteWidth = 0;
        settings.SearchPaletteListHeight = 0;
        settings.Save();

        UpdateLayout();
        Place();
    }

    /// <summary>
    /// Returns null when there is no owner or the owner has no presentation source yet. Every
    /// caller then skips its work.
    /// </summary>
    Rect? OwnerBounds() =>
        Owner is not { } host || PresentationSource.FromVisual(host) is null
            ? null
            : new Rect(ToScreen(host, new Point(0, 0)), new Size(host.ActualWidth, host.ActualHeight));

    Point PointerOnScreen() => ToScreen(this, Mouse.GetPosition(this));

    /// <summary>
    /// PointToScreen gives device pixels, and TransformFromDevice converts them to
    /// device-independent units so they match Left, Top and Width. Without a presentation source
    /// the point is returned unchanged.
    /// </summary>
    static Point ToScreen(Visual visual, Point point) =>
        PresentationSource.FromVisual(visual)?.CompositionTarget is { } source
            ? source.TransformFromDevice.Transform(visual.PointToScreen(point))
            : point;

    /// <summary>
    /// Unlike a bare Math.Clamp, which throws when max is below min, this raises max to min. A
    /// small owner therefore yields the minimum size instead of an exception.
    /// </summary>
    static double Clamp(double value, double min, double max) => Math.Clamp(value, min, Math.Max(min, max));

    void Window_Deactivated(object sender, EventArgs e)
    {
        // Close is queued on the dispatcher rather than called inside the Deactivated handler. The
        // closing flag is checked when the queued call runs, so a close already under way is not
        // repeated.
        Dispatcher.InvokeAsync(() =>
        {
            if (!closing)
                Close();
        });
    }

}
