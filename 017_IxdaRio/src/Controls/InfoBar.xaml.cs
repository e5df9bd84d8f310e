namespace IxdaRio.Controls;

using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using IxdaRio.Mvvm.ViewModels.Notification;

/// <summary>
///     InfoBar control. Only one InfoBar should be in the window.
/// </summary>
public partial class InfoBar
{
    /// <summary>
    /// Identifies the MessageId dependency property.
    /// </summary>
    public static readonly DependencyProperty MessageIdProperty = DependencyProperty.Register(
        nameof(MessageId),
        typeof(int),
        typeof(InfoBar),
        new PropertyMetadata(0));

    /// <summary>
    /// Identifies the MessageQueueLength dependency property.
    /// </summary>
    public static readonly DependencyProperty MessageQueueLengthProperty = DependencyProperty.Register(
        nameof(MessageQueueLength),
        typeof(int),
        typeof(InfoBar),
        new PropertyMetadata(0, (obj, args) => obj.SetValue(HasMoreMessagesPropertyKey, (int)args.NewValue > 1)));

    /// <summary>
    /// Identifies the HasMoreMessages dependency property key.
    /// </summary>
    static readonly DependencyPropertyKey HasMoreMessagesPropertyKey = DependencyProperty.RegisterReadOnly(
        nameof(HasMoreMessages),
        typeof(bool),
        typeof(InfoBar),
        new PropertyMetadata(false));

    /// <summary>
    /// Identifies the dependency property set by the binding when the global message queue
    /// has more than one message in it. The true value triggers the animation for announcing
    /// the pending messages.
    /// </summary>
    public static readonly DependencyProperty HasMoreMessagesProperty = HasMoreMessagesPropertyKey.DependencyProperty;

    /// <summary>
    /// Identifies the IsOpen dependency property.
    /// </summary>
    public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register(
        nameof(IsOpen),
        typeof(bool),
        typeof(InfoBar),
        new PropertyMetadata(false, (obj, _) => ((InfoBar)obj).UpdateVisibility()));

    /// <summary>
    /// Identifies the Title dependency property.
    /// </summary>
    public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
        nameof(Title),
        typeof(string),
        typeof(InfoBar));

    /// <summary>
    /// Identifies the Message dependency property.
    /// </summary>
    public static readonly DependencyProperty MessageProperty = DependencyProperty.Register(
        nameof(Message),
        typeof(string),
        typeof(InfoBar));

    /// <summary>
    /// Identifies the MessageUI dependency property.
    /// </summary>
    public static readonly DependencyProperty MessageUIProperty = DependencyProperty.Register(
        nameof(MessageUI),
        typeof(UIElement),
        typeof(InfoBar));

    /// <summary>
    /// Identifies the Status dependency property.
    /// </summary>
    public static readonly DependencyProperty StatusProperty = DependencyProperty.Register(
        nameof(Status),
        typeof(NotificationStatus?),
        typeof(InfoBar));

    /// <summary>
    /// Identifies the MouseDownCloses dependency property.
    /// </summary>
    public static readonly DependencyProperty MouseDownClosesProperty = DependencyProperty.Register(
        nameof(MouseDownCloses),
        typeof(bool),
        typeof(InfoBar),
        new PropertyMetadata(false));

    /// <summary>
    /// Identifies the CloseCommand dependency property.
    /// </summary>
    public static readonly DependencyProperty CloseCommandProperty = DependencyProperty.Register(
        nameof(CloseCommand),
        typeof(ICommand),
        typeof(InfoBar));

    /// <summary>
    /// Identifies the FractionCompleted dependency property.
    /// </summary>
    public static readonly DependencyProperty FractionCompletedProperty = DependencyProperty.Register(
        nameof(FractionCompleted),
        typeof(float),
        typeof(InfoBar),
        new PropertyMetadata(0f));

    /// <summary>
    /// Kept in a field so that RemoveHandler gets the same delegate instance that AddHandler
    /// registered; a new delegate would not match and the handler would stay attached.
    /// </summary>
    readonly MouseButtonEventHandler _windowMouseDownHandler;
    Window? _hookedWindow;

    /// <summary>
    /// Constructs an InfoBar object.
    /// </summary>
    public InfoBar()
    {
        InitializeComponent();
        // Created once per control, so every attach and detach refers to this one instance.
        _windowMouseDownHandler = new(Window_MouseDown);
        // This is the default close command; a binding can replace it. SetCurrentValue closes the
        // bar without overwriting any binding or local value on IsOpen, so a bound IsOpen keeps
        // tracking its source.
        CloseCommand = new RelayCommand<object?>(_ => SetCurrentValue(IsOpenProperty, false));
        // Loaded is wired in XAML, but Unloaded is wired here. Both are needed so the window hook
        // is released when the control leaves the tree.
        Unloaded += Self_Unloaded;
    }

    void Self_Loaded(object sender, RoutedEventArgs e)
    {
        // The IsOpen callback only fires when the value changes. With the default of false it
        // never runs, so without this call a bar that was never opened would stay at the default
        // Visibility of Visible.
        UpdateVisibility();
        // Scope the outside-of-control close handling to the most specific window containing this
        // control, so a nested window (search palette, error dialog) isn't closed by a click in
        // its own window's caption bar and commands routed from a closed window can't execute.
        var window = Window.GetWindow(this);
        // Loaded can fire more than once, for example after the control is re-parented. Returning
        // when the window is already hooked avoids registering the handler twice, which would make
        // one click close the bar twice.
        if (window is null || ReferenceEquals(window, _hookedWindow))
            return;
        // Drops the hook on any previous window before hooking the new one, so only one window can
        // ever close this bar.
        DetachWindowHandler();
        // handledEventsToo is true so that clicks on controls that mark MouseDown as handled, such
        // as buttons, still count as a click outside the bar.
        window.AddHandler(MouseDownEvent, _windowMouseDownHandler, true);
        _hookedWindow = window;
    }

    void Self_Unloaded(object sender, RoutedEventArgs e) => DetachWindowHandler();

    void DetachWindowHandler()
    {
        // Unloaded can arrive without a hook, for instance when no window was found on Loaded, or
        // it can arrive a second time.
        if (_hookedWindow is null)
            return;
        _hookedWindow.RemoveHandler(MouseDownEvent, _windowMouseDownHandler);
        _hookedWindow = null;
    }

    void UpdateVisibility()
    {
        // Hidden keeps the bar's layout space, so opening or closing it does not shift the
        // surrounding layout the way Collapsed would.
        var visibility = IsOpen ? Visibility.Visible : Visibility.Hidden;
        SetCurrentValue(VisibilityProperty, visibility);
    }

    /// <summary>
    /// Closes the InfoBar when the user clicks outside it.
    /// </summary>
    /// <param name="sender">The object.</param>
    /// <param name="e">Mouse event args.</param>
    void Window_MouseDown(object sender, MouseButtonEventArgs e)
    {
        // No-op unless explicitly configured to support it.
        if (!MouseDownCloses)
            return;
        // A click on the bar itself or on anything inside it leaves the bar open. A source that is
        // not a DependencyObject counts as outside.
        if (e.OriginalSource is DependencyObject source && IsDescendantOfThis(source))
            return;
        // Close the info bar.
        CloseCommand?.Execute(null);
    }

    // Reaches this control from within the same (scoped) window, which covers click events that
    // originate from child popups. Clicks in a nested window are handled by that window's own
    // InfoBar, or don't close anything at all.
    bool IsDescendantOfThis(DependencyObject source)
    {
        // Visuals and Visual3Ds walk the visual tree. Other elements, such as text content
        // elements, have no visual parent and walk the logical tree instead. The walk stops at the
        // root, where the parent is null.
        for (var parent = source; parent is not null; parent = parent is System.Windows.Media.Visual or System.Windows.Media.Media3D.Visual3D ? System.Windows.Media.VisualTreeHelper.GetParent(parent) : System.Windows.LogicalTreeHelper.GetParent(parent))
        {
            if (ReferenceEquals(parent, this))
                return true;
        }
        return false;
    }

    /// <summary>
    /// The Id of the message.
    /// </summary>
    [Category("Notification")]
    public int MessageId
    {
        get => (int)GetValue(MessageIdProperty);
        set => SetValue(MessageIdProperty, value);
    }

    /// <summary>
    /// The number of pending messages.
    /// </summary>
    [Category("Notification")]
    public int MessageQueueLength
    {
        get => (int)GetValue(MessageQueueLengthProperty);
        set => SetValue(MessageQueueLengthProperty, value);
    }

    /// <summary>
    /// Whether there are pending messages in the global message queue.
    /// </summary>
    [Category("Notification")]
    public bool HasMoreMessages
    {
        get => (bool)GetValue(HasMoreMessagesProperty);
        private set => SetValue(HasMoreMessagesPropertyKey, value);
    }

    /// <summary>
    /// Whether the info bar is open.
    /// </summary>
    [Category("Notification")]
    public bool IsOpen
    {
        get => (bool)GetValue(IsOpenProperty);
        set => SetValue(IsOpenProperty, value);
    }

    /// <summary>
    /// Title of the info bar or nothing when message is long.
    /// </summary>
    [Category("Notification")]
    public string? Title
    {
        get => (string?)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    /// <summary>
    /// The current message or empty when the info bar is closed.
    /// </summary>
    [Category("Notification")]
    public string? Message
    {
        get => (string?)GetValue(MessageProperty);
        set => SetValue(MessageProperty, value);
    }

    /// <summary>
    /// The UI for the message or nothing to use underlying text.
    /// </summary>
    [Category("Notification")]
    public UIElement? MessageUI
    {
        get => (UIElement?)GetValue(MessageUIProperty);
        set => SetValue(MessageUIProperty, value);
    }

    /// <summary>
    /// Optional status for the message.
    /// </summary>
    [Category("Notification")]
    public NotificationStatus? Status
    {
        get => (NotificationStatus?)GetValue(StatusProperty);
        set => SetValue(StatusProperty, value);
    }

    /// <summary>
    /// Whether a mouse down closes the info bar.
    /// </summary>
    [Category("Notification")]
    public bool MouseDownCloses
    {
        get => (bool)GetValue(MouseDownClosesProperty);
        set => SetValue(MouseDownClosesProperty, value);
    }

    /// <summary>
    /// The command to close the info bar.
    /// </summary>
    [Category("Notification")]
    public ICommand? CloseCommand
    {
        get => (ICommand?)GetValue(CloseCommandProperty);
        set => SetValue(CloseCommandProperty, value);
    }

    /// <summary>
    /// The completion fraction for fractional messages (The Task NotificationType).
    /// </summary>
    [Category("Notification")]
    public float FractionCompleted
    {
        get => (float)GetValue(FractionCompletedProperty);
        set => SetValue(FractionCompletedProperty, value);
    }
}
