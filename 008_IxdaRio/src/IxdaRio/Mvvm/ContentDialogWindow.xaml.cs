/*
 * Shows a modal card dialog and returns which button was pressed, falling back to a plain message
 * box if the card cannot be shown. Show calls ShowCard, which builds the window, fills in the text
 * and calls AddButtons, then sizes the window over the owner's client area or centres it on
 * screen, and blocks in ShowDialog. A button click stores its answer in the result field, which
 * ShowCard reads once ShowDialog returns. When client-area animation is on, Loaded plays a fade
 * and scale-in, and OnClosing cancels the first close, plays the reverse, and closes again with
 * hidden set.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace IxdaRio.Mvvm;

public sealed partial class ContentDialogWindow:
  Window
{
  /// <summary>
  /// The Smoke opacity fade uses this length in both directions, while the card's scale uses the
  /// separate show and hide lengths below.
  /// </summary>
  static readonly TimeSpan FadeDuration = TimeSpan.FromMilliseconds(83);
  static readonly TimeSpan ShowScaleDuration = TimeSpan.FromMilliseconds(250);
  static readonly TimeSpan HideScaleDuration = TimeSpan.FromMilliseconds(167);

  /// <summary>
  /// The card scales from this value down to 1 when shown and from 1 up to this value when hidden,
  /// on both axes.
  /// </summary>
  const double OffScale = 1.05;

  /// <summary>
  /// Set only by a button click just before Close, so closing any other way leaves the enum's
  /// default value.
  /// </summary>
  ContentDialogResult result;
  /// <summary>
  /// The hiding flag is set once the hide animation starts. The hidden flag is set when it
  /// completes, so that the second Close gets through OnClosing.
  /// </summary>
  bool hiding;
  bool hidden;

  /// <summary>
  /// This constructor is private, so instances come only from ShowCard.
  /// </summary>
  ContentDialogWindow()
  {
    InitializeComponent();
    Loaded += (_, _) =>
    {
      // With the system's client-area animation off, the window simply appears at full opacity and
      // scale.
      if(SystemParameters.ClientAreaAnimation) Animate(0, 1, OffScale, 1, ShowScaleDuration);
    };
  }

  protected override void OnClosing(CancelEventArgs e)
  {
    base.OnClosing(e);
    // The close goes ahead unchanged if another handler already cancelled it, if the hide
    // animation has finished, if animation is off, or if the dispatcher is shutting down.
    if(e.Cancel || hidden || !SystemParameters.ClientAreaAnimation || Dispatcher.HasShutdownStarted) return;
    e.Cancel = true;
    // Any close requested while the hide animation runs is cancelled without starting a second
    // animation.
    if(hiding) return;
    hiding = true;
    // This stops clicks reaching the backdrop while it fades out.
    Smoke.IsHitTestVisible = false;
    // This plays the show animation in reverse. On completion it sets hidden and calls Close
    // again, which the early return above then lets through.
    Animate(1, 0, 1, OffScale, HideScaleDuration, () =>
    {
      hidden = true;
      Close();
    });
  }

  /// <summary>
  /// Starts the Smoke opacity fade and the CardScale animation on both axes together; onCompleted
  /// runs once the scale finishes, after the shorter fade.
  /// </summary>
  void Animate
    (
    double fromOpacity,
    double toOpacity,
    double fromScale,
    double toScale,
    TimeSpan scaleDuration,
    Action? onCompleted = null
    )
  {
    // The scale jumps to fromScale at time zero, then eases to toScale; KeySpline(0,0,0,1) moves
    // fast at first and slows at the end. It is called once per axis so each axis gets its own
    // animation.
    DoubleAnimationUsingKeyFrames NewScale()
    {
      var animation = new DoubleAnimationUsingKeyFrames();
      animation.KeyFrames.Add(new DiscreteDoubleKeyFrame(fromScale, KeyTime.FromTimeSpan(TimeSpan.Zero)));
      animation.KeyFrames.Add(new SplineDoubleKeyFrame(toScale, KeyTime.FromTimeSpan(scaleDuration),
        new KeySpline(0, 0, 0, 1)));
      return animation;
    }

    var scale = NewScale();
    // Only the ScaleX animation gets the handler, so the callback runs once rather than twice.
    if(onCompleted is not null) scale.Completed += (_, _) => onCompleted();

    Smoke.BeginAnimation(OpacityProperty, new DoubleAnimation(fromOpacity, toOpacity, FadeDuration));
    CardScale.BeginAnimation(ScaleTransform.ScaleXProperty, scale);
    CardScale.BeginAnimation(ScaleTransform.ScaleYProperty, NewScale());
  }

  public static void ShowInformation
    (
    Window? owner,
    string title,
    string message,
    string? detail = null,
    string closeText = "OK"
    )
    => Show(owner, title, message, detail, null, null, closeText);

  public static ContentDialogResult Show
    (
    Window? owner,
    string title,
    string message,
    string? detail,
    string? primaryText,
    string? secondaryText,
    string? closeText
    )
  {
    try
    {
      return ShowCard(owner, title, message, detail, primaryText, secondaryText, closeText);
    }
    catch(Exception)
    {
      // The fallback drops owner and closeText, and shows the standard message box buttons
      // instead.
      return ShowNative(title, message, detail, primaryText, secondaryText);
    }
  }

  static ContentDialogResult ShowCard
    (
    Window? owner,
    string title,
    string message,
    string? detail,
    string? primaryText,
    string? secondaryText,
    string? closeText
    )
  {
    var dialog = new ContentDialogWindow();
    dialog.Title = title;
    dialog.TitleText.Text = title;
    dialog.MessageText.Text = message;
    dialog.DetailText.Text = detail ?? string.Empty;
    // An empty or null detail is collapsed so it takes no space in the layout.
    dialog.DetailText.Visibility = string.IsNullOrEmpty(detail) ? Visibility.Collapsed : Visibility.Visible;
    dialog.AddButtons(primaryText, secondaryText, closeText);

    // The owner is used only if it is loaded, not minimized and has a presentation source.
    // Otherwise the dialog is centred on screen with no owner.
    if(owner is { IsLoaded: true, WindowState: not WindowState.Minimized } &&
      PresentationSource.FromVisual(owner)?.CompositionTarget is { } target)
    {
      // PointToScreen gives device pixels and Left/Top/Width/Height are device-independent, so
      // both corners are converted. At 150% scaling, a device point (300,150) becomes Left 200 and
      // Top 100.
      var fromDevice = target.TransformFromDevice;
      var start = fromDevice.Transform(owner.PointToScreen(new(0, 0)));
      var end = fromDevice.Transform(owner.PointToScreen(
        new Point(owner.ActualWidth, owner.ActualHeight)));
      dialog.Owner = owner;
      dialog.WindowStartupLocation = WindowStartupLocation.Manual;
      dialog.Left = start.X;
      dialog.Top = start.Y;
      dialog.Width = end.X - start.X;
      dialog.Height = end.Y - start.Y;
    }
    else
    {
      // Without an owner, nothing is dimmed and the window fits its card, capped at the work-area
      // height.
      dialog.Smoke.Background = Brushes.Transparent;
      dialog.SizeToContent = SizeToContent.WidthAndHeight;
      dialog.MaxHeight = SystemParameters.WorkArea.Height;
      dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
    }

    dialog.ShowDialog();
    return dialog.result;
  }

  /// <summary>
  /// Orders the buttons primary, secondary, close; the first one present becomes the default button
  /// and gets the accent style.
  /// </summary>
  void AddButtons(string? primaryText, string? secondaryText, string? closeText)
  {
    // This guarantees at least one button, so buttons[0] below cannot throw.
    if(primaryText is null && secondaryText is null && closeText is null) closeText = "OK";

    var buttons = new List<Button>();
    if(primaryText is not null) buttons.Add(NewButton(
      primaryText, ContentDialogResult.Primary, "ContentDialog_PrimaryButton"));
    if(secondaryText is not null) buttons.Add(NewButton(
      secondaryText, ContentDialogResult.Secondary, "ContentDialog_SecondaryButton"));
    if(closeText is not null)
    {
      var close = NewButton(closeText, ContentDialogResult.None, "ContentDialog_CloseButton");
      // With IsCancel set, Esc clicks this button, which gives ContentDialogResult.None.
      close.IsCancel = true;
      buttons.Add(close);
    }

    var primary = buttons[0];
    primary.IsDefault = true;
    primary.SetResourceReference(StyleProperty, "AccentButtonStyle");

    // The grid gets at least two star columns with 8-unit gaps between them. Buttons fill the
    // rightmost columns: one button gives columns star, 8, star, start 1, and the button goes in
    // grid column 2, the right half.
    var columns = Math.Max(2, buttons.Count);
    for(var i = 0; i < columns; i++)
    {
      if(i > 0) Buttons.ColumnDefinitions.Add(new() { Width = new(8) });
      Buttons.ColumnDefinitions.Add(new() { Width = new(1, GridUnitType.Star) });
    }

    var start = columns - buttons.Count;
    for(var i = 0; i < buttons.Count; i++)
    {
      // The index is doubled to skip the gap columns.
      Grid.SetColumn(buttons[i], (start + i) * 2);
      Buttons.Children.Add(buttons[i]);
    }
  }

  Button NewButton(string text, ContentDialogResult answer, string automationId)
  {
    var button = new Button { Content = text, HorizontalAlignment = HorizontalAlignment.Stretch };
    AutomationProperties.SetAutomationId(button, automationId);
    button.Click += (_, _) =>
    {
      // Clicks during the hide animation are ignored, so the recorded answer cannot change once
      // closing has started.
      if(hiding) return;
      result = answer;
      Close();
    };
    return button;
  }

  /// <summary>
  /// Maps the buttons onto a MessageBox. With no primary there is only OK, which returns None.
  /// Otherwise Yes gives Primary, No gives Secondary only when secondaryText exists (YesNoCancel),
  /// and anything else gives None.
  /// </summary>
  static ContentDialogResult ShowNative
    (
    string title,
    string message,
    string? detail,
    string? primaryText,
    string? secondaryText
    )
  {
    var text = string.IsNullOrEmpty(detail) ? message : message + "\n\n" + detail;
    if(primaryText is null)
    {
      MessageBox.Show(text, title, MessageBoxButton.OK, MessageBoxImage.Information);
      return ContentDialogResult.None;
    }

    var button = secondaryText is null ?
      MessageBox.Show(text, title, MessageBoxButton.YesNo, MessageBoxImage.Question) :
      MessageBox.Show(text, title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
    return button switch
    {
      MessageBoxResult.Yes => ContentDialogResult.Primary,
      MessageBoxResult.No when secondaryText is not null =>
        ContentDialogResult.Secondary,
      _ => ContentDialogResult.None
    };
  }
}
