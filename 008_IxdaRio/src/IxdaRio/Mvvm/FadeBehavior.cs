/*
 * Fades the attached element in or out when IsVisible changes, animating Opacity with a quadratic
 * ease over Duration. A fade-in makes the element Visible before the animation starts. A fade-out
 * keeps the element in layout until the animation completes, then applies the Invisibility value.
 * OnAttached sets the starting opacity and visibility without animating, so the first state
 * matches IsVisible.
 */
using Microsoft.Xaml.Behaviors;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Animation;

namespace IxdaRio.Mvvm;
public class FadeBehavior : Behavior<UIElement>
{
    public static readonly DependencyProperty IsVisibleProperty =
        DependencyProperty.Register(
            nameof(IsVisible),
            typeof(bool),
            typeof(FadeBehavior),
            new PropertyMetadata(false, OnIsVisibleChanged));

    public bool IsVisible
    {
        get => (bool)GetValue(IsVisibleProperty);
        set => SetValue(IsVisibleProperty, value);
    }

    private static void OnIsVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // In the designer the change is ignored, so the element keeps the state it had when
        // attached.
        if (DesignerProperties.GetIsInDesignMode(d))
            return;

        if (d is FadeBehavior behavior)
        {
            behavior.UpdateOpacity((bool)e.NewValue);
        }
    }

    /// <summary>
    /// Applied once a fade-out completes; with the default Visible, the faded element keeps its
    /// space in layout.
    /// </summary>
    public static readonly DependencyProperty InvisibilityProperty =
        DependencyProperty.Register(
            nameof(Invisibility),
            typeof(Visibility),
            typeof(FadeBehavior),
            new PropertyMetadata(Visibility.Visible));

    public Visibility Invisibility
    {
        get => (Visibility)GetValue(InvisibilityProperty);
        set => SetValue(InvisibilityProperty, value);
    }

    public static readonly DependencyProperty DurationProperty =
        DependencyProperty.Register(
            nameof(Duration),
            typeof(Duration),
            typeof(FadeBehavior),
            new PropertyMetadata(new Duration(TimeSpan.FromSeconds(.1))));

    public Duration Duration
    {
        get => (Duration)GetValue(DurationProperty);
        set => SetValue(DurationProperty, value);
    }

    private void UpdateOpacity(bool isVisible)
    {
        var target = AssociatedObject;
        if (target == null)
            return;

        // Keep geometry stable while fading;
        // hide automatically once the fade-out completes.
        var animation = new DoubleAnimation
        {
            Duration = Duration,
            From = isVisible ? 0 : 1,
            To = isVisible ? 1 : 0,
            EasingFunction = new QuadraticEase()
        };

        if (isVisible)
        {
            target.Visibility = Visibility.Visible;
        }
        else
        {
            // Declared first so the lambda can unsubscribe itself; after the fade-out completes it
            // detaches and cannot run again.
            EventHandler onCompleted = null;
            onCompleted = (_, _) =>
            {
                target.Visibility = Invisibility;
                animation.Completed -= onCompleted;
            };
            animation.Completed += onCompleted;
        }

        // From is fixed at 0 or 1, so reversing mid-fade jumps to that end instead of continuing
        // from the current opacity.
        target.BeginAnimation(UIElement.OpacityProperty, animation);
    }

    protected override void OnAttached()
    {
        base.OnAttached();
        // SetCurrentValue leaves bindings and local values on Opacity and Visibility in place. For
        // example, IsVisible false with Invisibility Collapsed gives opacity 0 and Collapsed.
        AssociatedObject.SetCurrentValue(UIElement.OpacityProperty, IsVisible ? 1d : 0d);
        AssociatedObject.SetCurrentValue(UIElement.VisibilityProperty, IsVisible
            ? Visibility.Visible
            : Invisibility);
    }
}
