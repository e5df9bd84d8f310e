/*
 * Shows a notification bar whose visibility follows IsOpen directly: each IsOpen change calls
 * UpdateVisibility, which sets Visibility to Visible or Collapsed. The control attaches one
 * mouse-down handler to its containing window and removes it on Unloaded. When MouseDownCloses is
 * true, a click whose source is outside this control runs CloseCommand. The default CloseCommand,
 * set in the constructor, clears IsOpen. MessageQueueLength drives the read-only HasMoreMessages
 * flag, and the remaining properties only store values for the XAML to display.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using CommunityToolkit.Mvvm.Input;
using IxdaRio.Mvvm.Notification;

namespace IxdaRio.Views.UserControls;

// This control is a pure passthrough: whatever IsOpen / MessageQueueLength / Message / Status say
// right then is what's displayed. No animations, no queue — just Collapse/Expand.
//
// When MouseDownCloses is set, clicking anywhere on the window closes the infobar,
// except clicking a child of this control.
public partial class InfoBar : UserControl
{
    /// <summary>
    /// Kept in a field so the same delegate instance is passed to both AddHandler and
    /// RemoveHandler.
    /// </summary>
    private readonly MouseButtonEventHandler _windowMouseDownHandler;
    /// <summary>
    /// Window that currently holds the handler, or null when none does; it prevents hooking one
    /// window twice and tells DetachWindowHandler what to unhook.
    /// </summary>
    private Window? _hookedWindow;

    public static readonly DependencyProperty MessageIdProperty =
        DependencyProperty.Register(nameof(MessageId), typeof(int), typeof(InfoBar),
            new PropertyMetadata(0));

    public static readonly DependencyProperty MessageQueueLengthProperty =
        DependencyProperty.Register(nameof(MessageQueueLength), typeof(int), typeof(InfoBar),
            new PropertyMetadata(0, OnMessageQueueLengthChanged));

    /// <summary>
    /// Registered read-only, so only this class can set HasMoreMessages, through its private setter
    /// from the queue-length callback.
    /// </summary>
    private static readonly DependencyPropertyKey HasMoreMessagesPropertyKey =
        DependencyProperty.RegisterReadOnly(nameof(HasMoreMessages), typeof(bool), typeof(InfoBar),
            new PropertyMetadata(false));

    public static readonly DependencyProperty HasMoreMessagesProperty =
        HasMoreMessagesPropertyKey.DependencyProperty;

    public static readonly DependencyProperty IsOpenProperty =
        DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(InfoBar),
            new PropertyMetadata(false, OnIsOpenChanged));

    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register(nameof(Title), typeof(string), typeof(InfoBar));

    public static readonly DependencyProperty MessageProperty =
        DependencyProperty.Register(nameof(Message), typeof(string), typeof(InfoBar));

    public static readonly DependencyProperty MessageUIProperty =
        DependencyProperty.Register(nameof(MessageUI), typeof(UIElement), typeof(InfoBar));

    public static readonly DependencyProperty StatusProperty =
        DependencyProperty.Register(nameof(Status), typeof(NotificationStatus?), typeof(InfoBar));

    public static readonly DependencyProperty MouseDownClosesProperty =
        DependencyProperty.Register(nameof(MouseDownCloses), typeof(bool), typeof(InfoBar),
            new PropertyMetadata(false));

    public static readonly DependencyProperty CloseCommandProperty =
        DependencyProperty.Register(nameof(CloseCommand), typeof(ICommand), typeof(InfoBar));

    // 0..1 progress of an in-flight operation.
    public static readonly DependencyProperty FractionCompletedProperty =
        DependencyProperty.Register(nameof(FractionCompleted), typeof(float), typeof(InfoBar),
            new PropertyMetadata(0f));

    public InfoBar()
    {
        InitializeComponent();
        _windowMouseDownHandler = Window_MouseDown;
        // SetCurrentValue changes IsOpen without replacing a binding on it, so a bound view model
        // keeps receiving updates. CanExecute always returns true. If another command is assigned,
        // Window_MouseDown runs only that one, and IsOpen is no longer cleared here.
        CloseCommand = new RelayCommand<object?>(_ => SetCurrentValue(IsOpenProperty, false), _ => true);
        Unloaded += Self_Unloaded;
    }

    private void Self_Loaded(object sender, RoutedEventArgs e)
    {
        // OnIsOpenChanged runs only when IsOpen changes, so a control left at the default false
        // would otherwise stay Visible; syncing here covers that case.
        UpdateVisibility();
        Window? window = Window.GetWindow(this);
        // Nothing to do when there is no window yet, or when the control is reloaded into the
        // window it already hooked, which avoids a second handler on that window.
        if (window == null || ReferenceEquals(window, _hookedWindow))
        {
            return;
        }
        // If the control has moved to a different window, the old window is unhooked before the
        // new one is hooked.
        DetachWindowHandler();
        // handledEventsToo lets clicks that a button or text box has already handled still reach
        // this handler, so those clicks also close the bar.
        window.AddHandler(MouseDownEvent, _windowMouseDownHandler, handledEventsToo: true);
        _hookedWindow = window;
    }

    private void Self_Unloaded(object sender, RoutedEventArgs e)
    {
        DetachWindowHandler();
    }

    private void DetachWindowHandler()
    {
        if (_hookedWindow == null)
        {
            return;
        }
        // Clearing _hookedWindow afterwards lets a later load hook a window again.
        _hookedWindow.RemoveHandler(MouseDownEvent, _windowMouseDownHandler);
        _hookedWindow = null;
    }

    private void UpdateVisibility()
    {
        Visibility visibility = IsOpen ? Visibility.Visible : Visibility.Collapsed;
        SetCurrentValue(VisibilityProperty, visibility);
    }

    private void Window_MouseDown(object sender, MouseButtonEventArgs e)
    {
        if (!MouseDownCloses)
        {
            return;
        }
        // Anything clicked inside this control (e.g. an MessageUI hyperlink) is a
        // gesture and forwards while we stay open. Any click outside closes us.
        if (e.OriginalSource is DependencyObject source && IsDescendantOfThis(source))
        {
            return;
        }
        // CanExecute is not consulted, and a null CloseCommand makes the click do nothing.
        CloseCommand?.Execute(null);
    }

    private bool IsDescendantOfThis(DependencyObject source)
    {
        // Walks upward from the clicked element, using the visual parent for Visual and Visual3D
        // nodes and the logical parent otherwise, since content elements such as a Hyperlink have
        // no visual parent. The walk returns true on reaching this control and false when a parent
        // lookup returns null.
        for (DependencyObject? node = source; node != null;
            node = node is Visual or Visual3D
                ? VisualTreeHelper.GetParent(node)
                : LogicalTreeHelper.GetParent(node))
        {
            if (ReferenceEquals(node, this))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Identifier for the notification currently on display.
    /// </summary>
    public int MessageId
    {
        get { return (int)GetValue(MessageIdProperty); }
        set { SetValue(MessageIdProperty, value); }
    }

    /// <summary>
    /// Length of the notification queue, including the one currently being shown.
    /// </summary>
    public int MessageQueueLength
    {
        get { return (int)GetValue(MessageQueueLengthProperty); }
        set { SetValue(MessageQueueLengthProperty, value); }
    }

    private static void OnMessageQueueLengthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is InfoBar infoBar)
        {
            // For example, a length of 2 gives true, while 1, 0 or a negative value gives false.
            infoBar.HasMoreMessages = (int)e.NewValue > 1;
        }
    }

    public bool HasMoreMessages
    {
        get { return (bool)GetValue(HasMoreMessagesProperty); }
        private set { SetValue(HasMoreMessagesPropertyKey, value); }
    }

    public bool IsOpen
    {
        get { return (bool)GetValue(IsOpenProperty); }
        set { SetValue(IsOpenProperty, value); }
    }

    private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is InfoBar infoBar)
        {
            infoBar.UpdateVisibility();
        }
    }

    public string Title
    {
        get { return (string)GetValue(TitleProperty); }
        set { SetValue(TitleProperty, value); }
    }

    public string Message
    {
        get { return (string)GetValue(MessageProperty); }
        set { SetValue(MessageProperty, value); }
    }

    public UIElement MessageUI
    {
        get { return (UIElement)GetValue(MessageUIProperty); }
        set { SetValue(MessageUIProperty, value); }
    }

    public NotificationStatus? Status
    {
        get { return (NotificationStatus?)GetValue(StatusProperty); }
        set { SetValue(StatusProperty, value); }
    }

    /// <summary>
    /// When true, a mouse-down anywhere on the containing window closes the infobar
    /// via <see cref="CloseCommand"/>. Clicks on this control itself are exempt —
    /// those are for MessageUI gestures.
    /// </summary>
    public bool MouseDownCloses
    {
        get { return (bool)GetValue(MouseDownClosesProperty); }
        set { SetValue(MouseDownClosesProperty, value); }
    }

    /// <summary>
    /// Invoked when the infobar is closed. By default it sets IsOpen to false.
    /// </summary>
    public ICommand? CloseCommand
    {
        get { return (ICommand?)GetValue(CloseCommandProperty); }
        set { SetValue(CloseCommandProperty, value); }
    }

    /// <summary>
    /// Progress of an in-flight operation, 0..1.
    /// </summary>
    public float FractionCompleted
    {
        // No coercion is applied, so values outside 0..1 are stored as given.
        get { return (float)GetValue(FractionCompletedProperty); }
        set { SetValue(FractionCompletedProperty, value); }
    }
}
