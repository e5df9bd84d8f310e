using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Media;
using Microsoft.Xaml.Behaviors;

namespace Vallavan.Controls;

/// <summary>
/// Represents a behavior that slides an associated framework element in or out of view by animating its horizontal
/// position.
/// </summary>
/// <remarks>Attach this behavior to a FrameworkElement to enable smooth sliding transitions when the IsVisible
/// property changes. The InPosition and OutPosition properties determine the target horizontal offsets for the visible
/// and hidden states, respectively. The duration of the animation can be customized using the Duration property. This
/// behavior is typically used to create user interface effects such as sliding panels, menus, or notifications.</remarks>
public class SlideInOutBehavior : Behavior<FrameworkElement>
{
    /// <summary>
    /// Changing IsVisible before the behavior is attached animates nothing, and OnAttached is not
    /// overridden here, so the first state is not applied until the value changes again.
    /// </summary>
    public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register("IsVisible", typeof(bool), typeof(SlideInOutBehavior), new PropertyMetadata(false, OnIsVisibleChanged));
    public static readonly DependencyProperty InPositionProperty = DependencyProperty.Register("InPosition", typeof(double), typeof(SlideInOutBehavior), new PropertyMetadata(0.0));
    /// <summary>
    /// The default moves the element 200 units left when hidden; it stays in layout and is still
    /// hit-testable, since only the render offset changes.
    /// </summary>
    public static readonly DependencyProperty OutPositionProperty = DependencyProperty.Register("OutPosition", typeof(double), typeof(SlideInOutBehavior), new PropertyMetadata(-200.0));
    public static readonly DependencyProperty DurationProperty = DependencyProperty.Register("Duration", typeof(Duration), typeof(SlideInOutBehavior), new PropertyMetadata(new Duration(TimeSpan.FromSeconds(0.3))));

    /// <summary>
    /// Gets or sets a value indicating whether the associated UI element is visible.
    /// </summary>
    public bool IsVisible
    {
        get { return (bool)GetValue(IsVisibleProperty); }
        set { SetValue(IsVisibleProperty, value); }
    }

    /// <summary>
    /// Gets or sets the position value used when an element enters the view.
    /// </summary>
    public double InPosition
    {
        get { return (double)GetValue(InPositionProperty); }
        set { SetValue(InPositionProperty, value); }
    }

    /// <summary>
    /// Gets or sets the position value used when the component is rendered in an 'out' state.
    /// </summary>
    public double OutPosition
    {
        get { return (double)GetValue(OutPositionProperty); }
        set { SetValue(OutPositionProperty, value); }
    }

    /// <summary>
    /// Gets or sets the duration value of the object.
    /// </summary>
    public Duration Duration
    {
        get { return (Duration)GetValue(DurationProperty); }
        set { SetValue(DurationProperty, value); }
    }

    private static void OnIsVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is SlideInOutBehavior behavior && behavior.AssociatedObject is not null)
        {
            behavior.Animate((bool)e.NewValue);
        }
    }

    private void Animate(bool isVisible)
    {
        // The existing transform is reused so each animation begins from where the last one stopped.
        if (AssociatedObject.RenderTransform is not TranslateTransform transform || transform.IsFrozen)
        {
            transform = new TranslateTransform();
            AssociatedObject.RenderTransform = transform;
        }

        var animation = new DoubleAnimation
        {
            To = isVisible ? InPosition : OutPosition,
            Duration = Duration,
            EasingFunction = new CubicEase { EasingMode = EasingMode.EaseInOut }
        };

        transform.BeginAnimation(TranslateTransform.XProperty, animation);
    }
}
