using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Animation;

using Microsoft.Xaml.Behaviors;

namespace Vallavan.Controls;

/// <summary>
/// Represents a behavior that fades a UI element in or out by animating its opacity and visibility when the associated
/// property changes.
/// </summary>
/// <remarks>Attach this behavior to a UIElement to enable automatic fading transitions when the IsVisible property
/// is set. The behavior supports customizable fade duration and allows the visibility state to be set to
/// UIVisibility.Collapsed or UIVisibility.Hidden when the element is hidden. This is useful for scenarios such as
/// showing or hiding notifications, dialogs, or contextual UI elements with a smooth animation.</remarks>
public class FadeBehavior : Behavior<UIElement>
{
    /// <summary>
    /// Unlike the slide behavior, this one animates before attach only when AssociatedObject is
    /// set; UpdateOpacity exits early otherwise.
    /// </summary>
    public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register("IsVisible", typeof(bool), typeof(FadeBehavior), new PropertyMetadata(false, OnIsVisibleChanged));
    /// <summary>
    /// The default is Visible, so by default fading out only sets opacity to 0 and the element
    /// keeps its layout space and stays hit-testable.
    /// </summary>
    public static readonly DependencyProperty InvisibilityProperty = DependencyProperty.Register("Invisibility", typeof(Visibility), typeof(FadeBehavior), new PropertyMetadata(Visibility.Visible));
    public static readonly DependencyProperty DurationProperty = DependencyProperty.Register("Duration", typeof(Duration), typeof(FadeBehavior), new PropertyMetadata(new Duration(TimeSpan.FromSeconds(0.1))));

    /// <summary>
    /// Gets or sets a value indicating whether the associated user interface element is visible.
    /// </summary>
    public bool IsVisible
    {
        get => (bool)GetValue(IsVisibleProperty);
        set => SetValue(IsVisibleProperty, value);
    }

    private static void OnIsVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (DesignerProperties.GetIsInDesignMode(d))
        {
            return;
        }

        if (d is FadeBehavior behavior)
        {
            behavior.UpdateOpacity((bool)e.NewValue);
        }
    }

    /// <summary>
    /// Gets or sets the visibility value to be used when components are acting in non-visible mode.
    /// </summary>
    public Visibility Invisibility
    {
        get => (Visibility)GetValue(InvisibilityProperty);
        set => SetValue(InvisibilityProperty, value);
    }

    /// <summary>
    /// Gets or sets the duration value used to determine the time span for the current operation.
    /// </summary>
    public Duration Duration
    {
        get => (Duration)GetValue(DurationProperty);
        set => SetValue(DurationProperty, value);
    }

    private void UpdateOpacity(bool isVisible)
    {
        if (AssociatedObject is not UIElement target) return;

        // The fixed From values make each fade restart at full or zero opacity, so reversing
        // mid-fade jumps first.
        var animation = new DoubleAnimation
        {
            From = isVisible ? 0 : 1,
            To = isVisible ? 1 : 0,
            Duration = Duration,
            EasingFunction = new QuadraticEase()
        };

        if (isVisible)
        {
            // The element must be shown before fading in, or the opacity animation would run on
            // something not rendered.
            target.Visibility = Visibility.Visible;
        }
        else
        {
            // Hiding is delayed until the fade ends, so the element is still visible while it
            // fades out.
            EventHandler onCompleted = null;
            onCompleted = (_, _) =>
            {
                target.Visibility = Invisibility;
                // The handler removes itself; a new animation object is built for each change, so
                // this one does not fire again.
                animation.Completed -= onCompleted;
            };
            animation.Completed += onCompleted;
        }

        target.BeginAnimation(UIElement.OpacityProperty, animation);
    }

    /// <summary>
    /// Called when the behavior is attached to an object. Sets the initial opacity and visibility of the associated UI
    /// element based on the current visibility state.
    /// </summary>
    /// <remarks>This method overrides the base class implementation to initialize the opacity and visibility
    /// properties of the associated UI element. The element's opacity is set to fully visible (1) if IsVisible is true,
    /// otherwise fully transparent (0); its visibility is set to visible or to the specified Invisibility value,
    /// depending on the IsVisible property.  It ensures the user interface element is appropriately displayed or hidden
    /// when the behavior is first applied.</remarks>
    protected override void OnAttached()
    {
        base.OnAttached();
        // On attach the state is applied without animation, so an element starting hidden does not
        // flash.
        AssociatedObject.Opacity = IsVisible ? 1 : 0;
        AssociatedObject.Visibility = IsVisible ? Visibility.Visible : Invisibility;
    }
}
