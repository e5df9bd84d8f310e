/*
 * Cycles a text block through the strings in Icons, advancing one entry per DispatcherTimer tick,
 * with AnimationSpeed as the interval in milliseconds. Loaded or becoming enabled starts the
 * timer. Unloaded or becoming disabled stops it. The tick handler and UpdateIcon share
 * _currentIndex, and UpdateIcon wraps it into range before reading Icons.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace IxdaRio.Controls;

/// <summary>
/// Defines a type that can be used to display an animated icon
/// </summary>
public partial class AnimatedIcon
    : UserControl
{
    /// <summary>
    /// Identifies the <see cref="Icons"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty IconsProperty =
        DependencyProperty.Register(
            nameof(Icons), typeof(string[]), typeof(AnimatedIcon),
            new PropertyMetadata(default, OnIconsChanged));

    /// <summary>
    /// Identifies the <see cref="AnimationSpeed"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty AnimationSpeedProperty =
        DependencyProperty.Register(
            nameof(AnimationSpeed), typeof(int), typeof(AnimatedIcon),
            new PropertyMetadata(1000, OnAnimationSpeedChanged));

    /// <summary>
    /// Null whenever the animation is stopped; StartAnimation relies on this to know whether a
    /// timer already runs.
    /// </summary>
    private DispatcherTimer? _timer;
    private int _currentIndex;

    /// <summary>
    /// Initializes a new instance of the <see cref="AnimatedIcon"/> class.
    /// </summary>
    public AnimatedIcon() : base()
    {
        // Must run first so IconTextBlock exists before any UpdateIcon call.
        InitializeComponent();
        _currentIndex = 0;

        this.Loaded += new RoutedEventHandler(AnimatedIcon_Loaded);
        this.Unloaded += new RoutedEventHandler(AnimatedIcon_Unloaded);
        this.IsEnabledChanged +=
            new DependencyPropertyChangedEventHandler(AnimatedIcon_IsEnabledChanged);
    }

    /// <summary>
    /// Gets or sets the icon strings property.
    /// </summary>
    /// <value>The icon strings.</value>
    public string[]? Icons
    {
        get => (string[]?)GetValue(IconsProperty);
        set => SetValue(IconsProperty, value);
    }

    /// <summary>
    /// Gets or sets the <see cref="Icons"/> animation speed property.
    /// </summary>
    public int AnimationSpeed
    {
        get => (int)GetValue(AnimationSpeedProperty);
        set => SetValue(AnimationSpeedProperty, value);
    }

    private static void OnIconsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // While disabled, a new Icons array leaves the index and the shown text unchanged.
        if (d is AnimatedIcon i && i.IsEnabled)
        {
            i._currentIndex = 0;
            i.UpdateIcon();
        }
    }

    private static void OnAnimationSpeedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is AnimatedIcon i && i._timer is not null)
        {
            // Only a running timer needs the new interval; StartAnimation reads AnimationSpeed
            // when it builds the next one.
            i._timer.Interval = TimeSpan.FromMilliseconds(i.AnimationSpeed);
        }
    }

    private void AnimatedIcon_Loaded(object sender, RoutedEventArgs e)
    {
        if (IsEnabled)
        {
            StartAnimation();
        }
    }

    private void AnimatedIcon_Unloaded(object sender, RoutedEventArgs e)
    {
        StopAnimation();
    }

    private void AnimatedIcon_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // The new value arrives boxed as object, so it is pattern-matched to bool.
        if (e.NewValue is bool value)
        {
            if (value)
            {
                StartAnimation();
            }
            else
            {
                StopAnimation();
            }
        }
    }

    private void StartAnimation()
    {
        // Loaded and IsEnabledChanged can both fire, so this guard keeps a second timer and a
        // duplicate Tick subscription from being created.
        if (_timer is not null)
        {
            return;
        }

        _timer = new DispatcherTimer
        {
            Interval = TimeSpan.FromMilliseconds(AnimationSpeed)
        };

        _timer.Tick += new EventHandler(Timer_Tick);

        _timer.Start();
    }

    private void StopAnimation()
    {
        if (_timer is not null)
        {
            _timer.Stop();
            // Detaching the handler lets the stopped timer hold no reference back to this control.
            _timer.Tick -= new EventHandler(Timer_Tick);
            _timer = null;
        }

        // Redraws the icon at the index where the animation stopped.
        UpdateIcon();
    }

    private void Timer_Tick(object? sender, EventArgs e)
    {
        if (Icons?.Length > 0)
        {
            // Wraps back to the start, e.g. 3 icons at index 2 gives (2 + 1) % 3 = 0.
            _currentIndex = (_currentIndex + 1) % Icons.Length;
            UpdateIcon();
        }
    }

    private void UpdateIcon()
    {
        if (Icons?.Length > 0)
        {
            // Keeps the index valid if Icons shrank, e.g. index 4 with 3 icons becomes 1.
            _currentIndex %= Icons.Length;
            IconTextBlock.SetCurrentValue(TextBlock.TextProperty, Icons[_currentIndex]);
        }
    }
}
