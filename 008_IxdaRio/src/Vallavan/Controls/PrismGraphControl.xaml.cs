/*
 * WPF control that hosts an MSAGL GraphViewer in its dock panel and exposes the viewer's events
 * and its own as Rx observables. The constructor wires these observables together. On each Loaded
 * it hands itself and a fresh cancellation token to a data context implementing
 * IPrismGraphControlDataContext, and on Unloaded it cancels that token. It also mirrors layout
 * start and completion into IsLayoutInProgress, and the object under the cursor into
 * ViewerObjectUnderCursor. Setting Graph pushes the new graph into the viewer and raises
 * GraphReplaced, while SaveToPngFile turns the watermark on for a capture and restores it
 * afterwards.
 */
using System.Windows;
using System.ComponentModel;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Msagl.Drawing;
using Microsoft.Msagl.WpfGraphControl;

namespace Vallavan.Controls;

using Graph = Microsoft.Msagl.Drawing.Graph;

public partial class PrismGraphControl
{
    /// <summary>
    /// The change callback runs SetGraph, so every change of Graph, including a change to null, is
    /// copied to the viewer and announced.
    /// </summary>
    public static readonly DependencyProperty GraphProperty = DependencyProperty.Register(
        "Graph",
        typeof( Graph ),
        typeof( PrismGraphControl ),
        new PropertyMetadata( null,
            (d, args) => (d as PrismGraphControl)?.SetGraph() ) );

    /// <summary>
    /// Each access builds a new observable, and the handler is attached per subscription and
    /// detached when that subscription is disposed.
    /// </summary>
    public IObservable<EventPattern<RoutedEventArgs>> LoadedObservable =>
        Observable.FromEventPattern<RoutedEventHandler, RoutedEventArgs>(
            h => Loaded += h,
            h => Loaded -= h );

    public IObservable<EventPattern<RoutedEventArgs>> UnloadedObservable =>
        Observable.FromEventPattern<RoutedEventHandler, RoutedEventArgs>(
            h => Unloaded += h,
            h => Unloaded -= h );

    /// <summary>
    /// The viewer-based observables read GraphViewer when they are subscribed, so they only work
    /// once the constructor has assigned the viewer.
    /// </summary>
    public IObservable<EventPattern<ObjectUnderMouseCursorChangedEventArgs>> ObjectUnderCursorChangedObservable =>
        Observable.FromEventPattern<ObjectUnderMouseCursorChangedEventArgs>(
            h => GraphViewer.ObjectUnderMouseCursorChanged += h,
            h => GraphViewer.ObjectUnderMouseCursorChanged -= h );

    public IObservable<EventPattern<MsaglMouseEventArgs>> MouseDownObservable =>
        Observable.FromEventPattern<MsaglMouseEventArgs>(
            h => GraphViewer.MouseDown += h,
            h => GraphViewer.MouseDown -= h );

    public IObservable<EventPattern<MsaglMouseEventArgs>> MouseUpObservable =>
        Observable.FromEventPattern<MsaglMouseEventArgs>(
            h => GraphViewer.MouseUp += h,
            h => GraphViewer.MouseUp -= h );

    public IObservable<EventPattern<MsaglMouseEventArgs>> MouseMoveObservable =>
        Observable.FromEventPattern<MsaglMouseEventArgs>(
            h => GraphViewer.MouseMove += h,
            h => GraphViewer.MouseMove -= h );

    /// <summary>
    /// Each mouse-down starts an inner stream of moves that ends at the next mouse-up. Each move is
    /// paired with its down event and reduced to the offset from the press point; for example, a
    /// press at (10,20) and a move to (15,12) give (5,-8).
    /// </summary>
    public IObservable<(int dx, int dy)> MouseDragDeltaObservable =>
        MouseDownObservable
                .SelectMany( down => MouseMoveObservable.TakeUntil( MouseUpObservable ),
                        (down, move) => new { down, move } )
                .Select( b => new { b, dx = b.move.EventArgs.X - b.down.EventArgs.X } )
                .Select( b => new { b, dy = b.b.move.EventArgs.Y - b.b.down.EventArgs.Y } )
                .Select( b => (b.b.dx, b.dy) )
            ;

    public IObservable<EventPattern<EventArgs>> LayoutStartedObservable =>
        Observable.FromEventPattern<EventHandler, EventArgs>(
            h => GraphViewer.LayoutStarted += h,
            h => GraphViewer.LayoutStarted -= h );

    public IObservable<EventPattern<EventArgs>> LayoutCompleteObservable =>
        Observable.FromEventPattern<EventHandler, EventArgs>(
            h => GraphViewer.LayoutComplete += h,
            h => GraphViewer.LayoutComplete -= h );

    /// <summary>
    /// Raised on mouse-up when the preceding mouse-down in the viewer had the right button pressed.
    /// </summary>
    public event EventHandler RightMouseUp;
    /// <summary>
    /// Raised by SetGraph after the new graph has been handed to the viewer.
    /// </summary>
    public event EventHandler GraphReplaced;

    public PrismGraphControl()
    {
        InitializeComponent();

        // The viewer is created before any subscription below, because the viewer-event
        // observables dereference this property when subscribed.
        GraphViewer = new GraphViewer();
        // dockPanel comes from the XAML markup, so this call depends on InitializeComponent having
        // run first.
        GraphViewer.BindToPanel( dockPanel );

        // Each load gets a fresh token, which is cancelled on unload, so work started by the
        // data context is told to stop.
        var cancellationDisposable = new SerialDisposable();
        var subscriptions          = new CompositeDisposable { cancellationDisposable };

        // Unloading cancels only the current token; the handlers stay attached for a later reload.
        subscriptions.Add( UnloadedObservable.Subscribe( x => cancellationDisposable.Disposable = null ) );

        subscriptions.Add(
            LoadedObservable.Subscribe(
                x =>
                {
                    var cancellation = new CancellationDisposable();
                    // Assigning a new token to the serial disposable disposes, and so cancels, any
                    // token from an earlier load that is still active.
                    cancellationDisposable.Disposable = cancellation;
                    // The data context is read only at load time, so a later DataContext change is
                    // not passed on until the next load. A null context, or one not implementing
                    // the interface, is skipped.
                    var dataContext = DataContext as IPrismGraphControlDataContext;
                    dataContext?.UseGraphControl( this, cancellation.Token );
                } ) );

        subscriptions.Add(
            ObjectUnderCursorChangedObservable.Subscribe(
                x => {
                    // The event arguments are not used; the current object is read back from the
                    // viewer, and the property's change callback then records the cursor position.
                    ViewerObjectUnderCursor = GraphViewer.ObjectUnderMouseCursor;
                } ) );

        // IsLayoutInProgress stays true between the viewer's LayoutStarted and LayoutComplete
        // events.
        subscriptions.Add(
            LayoutStartedObservable.Subscribe( x => IsLayoutInProgress = true ) );

        subscriptions.Add(
            LayoutCompleteObservable.Subscribe( x => IsLayoutInProgress = false ) );

        // Shared by the two handlers below: it is written on every mouse-down and read on the
        // following mouse-up.
        var rightClickGraph = false;

        // Overwritten on each press, so a left press after a right one clears the flag.
        subscriptions.Add( MouseDownObservable.Subscribe( x => rightClickGraph = x.EventArgs.RightButtonIsPressed ) );
        subscriptions.Add( MouseUpObservable.Subscribe(
            _ =>
            {
                // The flag is not reset here and holds until the next mouse-down.
                if (rightClickGraph)
                {
                    RightMouseUp?.Invoke( this, new EventArgs() );
                }
            } ) );
    }

    [Category( "Graph" )]
    public Graph Graph
    {
        get => (Graph)GetValue( GraphProperty );
        set => SetValue( GraphProperty, value );
    }

    /// <summary>
    /// Registered so the viewer can be bound to; its setter is private and its change callback does
    /// nothing.
    /// </summary>
    public static readonly DependencyProperty GraphViewerProperty = DependencyProperty.Register(
        "GraphViewer",
        typeof( GraphViewer ),
        typeof( PrismGraphControl ),
        new PropertyMetadata( null,
            ( dp, args ) => { } ) );

    [Category( "Graph" )]
    public GraphViewer GraphViewer
    {
        get => (GraphViewer)GetValue( GraphViewerProperty );
        private set => SetValue( GraphViewerProperty, value );
    }

    public static readonly DependencyProperty RunLayoutAsyncProperty = DependencyProperty.Register(
        "RunLayoutAsync",
        typeof( bool ),
        typeof( PrismGraphControl ),
        new PropertyMetadata( false,
            ( dp, args ) =>
            {
                // The value is forwarded to the viewer only if one is already stored in
                // GraphViewerProperty; otherwise nothing is forwarded.
                var viewer = dp.GetValue( GraphViewerProperty ) as GraphViewer;
                if (viewer != null)
                {
                    viewer.RunLayoutAsync = Convert.ToBoolean( args.NewValue );
                }
            } ) );

    [Category( "Graph" )]
    public bool RunLayoutAsync
    {
        get => (bool)GetValue( RunLayoutAsyncProperty );
        set => SetValue( RunLayoutAsyncProperty, value );
    }

    /// <summary>
    /// Written by the layout subscriptions in the constructor; its change callback does nothing.
    /// </summary>
    public static readonly DependencyProperty IsLayoutInProgressProperty = DependencyProperty.Register(
        "IsLayoutInProgress",
        typeof( bool ),
        typeof( PrismGraphControl ),
        new PropertyMetadata( false,
            ( dp, args ) => { } ) );

    [Category( "Graph" )]
    public bool IsLayoutInProgress
    {
        get => (bool)GetValue( IsLayoutInProgressProperty );
        set => SetValue( IsLayoutInProgressProperty, value );
    }

    private static readonly DependencyProperty ViewerObjectUnderCursorProperty = DependencyProperty.Register(
        "ViewerObjectUnderCursor",
        typeof( IViewerObject ),
        typeof( PrismGraphControl ),
        new PropertyMetadata( null,
            ( dp, args ) =>
            {
                var control = dp as PrismGraphControl;
                // Each change of the object under the cursor records the mouse position relative
                // to this control. The position is therefore sampled when the object changes, not
                // on every mouse move.
                var position = Mouse.GetPosition( control );
                dp.SetValue( ViewerObjectPositionUnderCursorProperty, position );
            } ) );

    [Category( "Graph" )]
    public IViewerObject ViewerObjectUnderCursor
    {
        get => (IViewerObject)GetValue( ViewerObjectUnderCursorProperty );
        set => SetValue( ViewerObjectUnderCursorProperty, value );
    }

    /// <summary>
    /// Written by the ViewerObjectUnderCursor change callback or through the public setter.
    /// </summary>
    private static readonly DependencyProperty ViewerObjectPositionUnderCursorProperty = DependencyProperty.Register(
        "ViewerObjectPositionUnderCursor",
        typeof( Point ),
        typeof( PrismGraphControl ),
        new PropertyMetadata( default(Point),
            ( dp, args ) => { } ) );

    [Category( "Graph" )]
    public Point ViewerObjectPositionUnderCursor
    {
        get => (Point)GetValue( ViewerObjectPositionUnderCursorProperty );
        set => SetValue( ViewerObjectPositionUnderCursorProperty, value );
    }

    /// <summary>
    /// Switched on by SaveToPngFile for the duration of a capture; its own change callback does
    /// nothing.
    /// </summary>
    private static readonly DependencyProperty IsWatermarkEnabledProperty = DependencyProperty.Register(
        "IsWatermarkEnabled",
        typeof( bool ),
        typeof( PrismGraphControl ),
        new PropertyMetadata( false,
            ( dp, args ) => { } ) );

    [Category( "Graph" )]
    public bool IsWatermarkEnabled
    {
        get => (bool)GetValue( IsWatermarkEnabledProperty );
        set => SetValue( IsWatermarkEnabledProperty, value );
    }

    /// <summary>
    /// Captures this control into a PNG file through imageCapture with the watermark enabled.
    /// </summary>
    public void SaveToPngFile( string fileName, DpiScale dpiScale = DpiScale.X1 )
    {
        // The previous flag is kept so the finally block can restore it, even when the capture
        // throws.
        var wasEnabled = IsWatermarkEnabled;
        IsWatermarkEnabled = true;

        // Dispatcher.Invoke runs the capture synchronously on the control's dispatcher thread. The
        // method therefore returns only after the capture call has finished and the flag has been
        // restored.
        Dispatcher.Invoke( () =>
                           {
                               try
                               {
                                   imageCapture.SaveElementToPngFile( fileName, dpiScale );
                               }
                               finally
                               {
                                   IsWatermarkEnabled = wasEnabled;
                               }
                           } );
    }

    private void SetGraph()
    {
        // The viewer is updated before the event is raised, so GraphReplaced handlers already find
        // the new graph in the viewer.
        GraphViewer.Graph = Graph;
        GraphReplaced?.Invoke( this, new EventArgs() );
    }
}

/// <summary>
/// Event-args type that declares no members of its own.
/// </summary>
public sealed class ObjectUnderCursorSelectionChangedEventArgs : EventArgs
{
}
