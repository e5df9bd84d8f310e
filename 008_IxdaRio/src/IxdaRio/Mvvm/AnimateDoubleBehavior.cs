/*
 * Animates a chosen double dependency property on the attached element each time the bound Value
 * changes. The animation runs from the previous Value to the new one over Duration, with an
 * optional easing function. Only a change to Value starts an animation. ToAnimate names the target
 * property, and Duration and EasingFunction are read when the change happens, so they should be
 * set before Value moves. NaN and infinite values are replaced before they reach the animation.
 */
using Microsoft.Xaml.Behaviors;
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace IxdaRio.Mvvm;
public class AnimateDoubleBehavior : Behavior<FrameworkElement>
{
    /// <summary>
    /// Holds a DependencyProperty object, not a number; it is passed to BeginAnimation as the
    /// property to drive on the associated element.
    /// </summary>
    public static readonly DependencyProperty ToAnimateProperty =
        DependencyProperty.Register(
            nameof(ToAnimate),
            typeof(DependencyProperty),
            typeof(AnimateDoubleBehavior),
            new FrameworkPropertyMetadata(null));

    public DependencyProperty ToAnimate
    {
        get => (DependencyProperty)GetValue(ToAnimateProperty);
        set => SetValue(ToAnimateProperty, value);
    }

    public static readonly DependencyProperty ValueProperty =
        DependencyProperty.Register(
            nameof(Value),
            typeof(double),
            typeof(AnimateDoubleBehavior),
            new FrameworkPropertyMetadata(
                0d,
                FrameworkPropertyMetadataOptions.None,
                OnValueChanged));

    public double Value
    {
        get => (double)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }
    /// <summary>
    /// Called with no bounds, so NaN and both infinities read as 0.
    /// </summary>
    public double SafeValue => SafeDouble(Value);

    public static readonly DependencyProperty DurationProperty =
        DependencyProperty.Register(
            nameof(Duration),
            typeof(Duration),
            typeof(AnimateDoubleBehavior),
            new FrameworkPropertyMetadata(
                new Duration(TimeSpan.FromSeconds(1)),
                FrameworkPropertyMetadataOptions.None));

    public Duration Duration
    {
        get => (Duration)GetValue(DurationProperty);
        set => SetValue(DurationProperty, value);
    }

    public static readonly DependencyProperty EasingFunctionProperty =
        DependencyProperty.Register(
            nameof(EasingFunction),
            typeof(IEasingFunction),
            typeof(AnimateDoubleBehavior),
            new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.None));

    public IEasingFunction EasingFunction
    {
        get => (IEasingFunction)GetValue(EasingFunctionProperty);
        set => SetValue(EasingFunctionProperty, value);
    }

    private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // A change on another type or before attachment stores the value but starts no animation.
        if (d is not AnimateDoubleBehavior behavior || behavior.AssociatedObject is null)
            return;

        // Both ends are cleaned so DoubleAnimation never receives NaN or infinity; for example, a
        // change from NaN to 5 animates from 0 to 5.
        var from = SafeDouble((double)e.OldValue);
        var to = SafeDouble((double)e.NewValue);

        var animation = new DoubleAnimation(from, to, behavior.Duration);
        if (behavior.EasingFunction is not null)
        {
            animation.EasingFunction = behavior.EasingFunction;
        }

        // From is set explicitly, so a rapid second change restarts from that change's old value
        // rather than from the current animated position.
        behavior.AssociatedObject.BeginAnimation(behavior.ToAnimate, animation);
    }

    /// <summary>
    /// NaN becomes 0, positive infinity becomes maxDefault and negative infinity becomes
    /// minDefault, each falling back to 0 when not given. Finite values pass through unchanged. For
    /// example, SafeDouble(double.PositiveInfinity, maxDefault: 100) returns 100.
    /// </summary>
    public static double SafeDouble(double x, double? minDefault = default, double? maxDefault = default)
    {
        return double.IsNaN(x) ? 0 : (x == double.PositiveInfinity ? maxDefault ?? 0 : (x == double.NegativeInfinity ? minDefault ?? 0 : x));
    }
}
