using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Input;

namespace Vallavan.Controls;

/// <summary>
/// Provides attached properties and event handling to implement a scale-on-hover effect for icons within a Button.
/// </summary>
/// <remarks>Use this class to automatically enlarge a specified UI element when the mouse pointer enters a Button
/// and restore its size when the pointer leaves. The effect is configurable by setting the scale factor. If no scale
/// factor is specified, a default multiplier is applied. This class is typically used to enhance user feedback for
/// icons in toolbars, action buttons, or similar interactive controls.</remarks>
public sealed class ScaleOnHoverBehavior
{
    /// <summary>
    /// The handlers hang off the target element's presence: they are added when a target is set and
    /// removed when it is cleared.
    /// </summary>
    public static readonly DependencyProperty TargetElementProperty = DependencyProperty.RegisterAttached("TargetElement", typeof(UIElement), typeof(ScaleOnHoverBehavior), new PropertyMetadata(null, OnTargetElementChanged));

    /// <summary>
    /// Retrieves the value of the <see cref="TargetElementProperty"/> attached property from the specified dependency
    /// object.
    /// </summary>
    /// <param name="obj">The dependency object from which to retrieve the attached property value.</param>
    /// <returns>The value of the <c>TargetElementProperty</c> attached property for the specified object.</returns>
    public static UIElement GetTargetElement(DependencyObject obj)
    {
        return (UIElement)obj.GetValue(TargetElementProperty);
    }

    /// <summary>
    /// Sets the value of the specified dependency property on the given dependency object.
    /// </summary>
    /// <param name="obj">The dependency object on which to set the property value.</param>
    /// <param name="value">The value to assign to the dependency property.</param>
    public static void SetTargetElement(DependencyObject obj, UIElement value)
    {
        obj.SetValue(TargetElementProperty, value);
    }

    /// <summary>
    /// Only read on mouse enter, so a change takes effect at the next hover; the default of 1.2
    /// enlarges by 20 percent.
    /// </summary>
    public static readonly DependencyProperty ScaleFactorProperty = DependencyProperty.RegisterAttached("ScaleFactor", typeof(double), typeof(ScaleOnHoverBehavior), new PropertyMetadata(1.2));

    /// <summary>
    /// Retrieves the value of the ScaleFactor attached dependency property from the specified dependency object.
    /// </summary>
    /// <param name="obj">The dependency object from which to get the ScaleFactor value.</param>
    /// <returns>The scale factor as a double value. Returns 1.2 if the property is not set.</returns>
    public static double GetScaleFactor(DependencyObject obj)
    {
        return (double)obj.GetValue(ScaleFactorProperty);
    }

    /// <summary>
    /// Sets the value of the specified dependency property on the given dependency object.
    /// </summary>
    /// <param name="obj">The dependency object on which to set the property value.</param>
    /// <param name="value">The value to assign to the dependency property.</param>
    public static void SetScaleFactor(DependencyObject obj, double value)
    {
        obj.SetValue(ScaleFactorProperty, value);
    }

    private static void OnTargetElementChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // Only a Button is wired up; on any other element the target is stored but never scaled.
        if (d is Button button)
        {
            if (e.OldValue is not null)
            {
                // The handlers are removed before they are re-added, so changing from one target
                // to another does not subscribe twice.
                button.MouseEnter -= Button_MouseEnter;
                button.MouseLeave -= Button_MouseLeave;
            }

            if (e.NewValue is not null)
            {
                button.MouseEnter += Button_MouseEnter;
                button.MouseLeave += Button_MouseLeave;
            }
        }
    }

    private static void Button_MouseEnter(object sender, MouseEventArgs e)
    {
        if (sender is Button button && GetTargetElement(button) is { } target)
        {
            var scaleFactor = GetScaleFactor(button);
            ScaleElement(target, scaleFactor);
        }
    }

    private static void Button_MouseLeave(object sender, MouseEventArgs e)
    {
        if (sender is Button button && GetTargetElement(button) is { } target)
        {
            // Leaving animates toward 1.0, the natural size, whatever factor was used on entry.
            ScaleElement(target, 1.0);
        }
    }

    /// <summary>
    /// A fresh transform is created with the scale already at its end value, so the animation has
    /// no From and starts where it ends; the change takes effect at once and the 200 ms produces no
    /// visible growth. Any existing RenderTransform is replaced.
    /// </summary>
    private static void ScaleElement(UIElement element, double scale)
    {
        var transform = new ScaleTransform(scale, scale);
        element.RenderTransform = transform;

        var scaleAnimationX = new DoubleAnimation(scale, TimeSpan.FromMilliseconds(200));
        var scaleAnimationY = new DoubleAnimation(scale, TimeSpan.FromMilliseconds(200));

        transform.BeginAnimation(ScaleTransform.ScaleXProperty, scaleAnimationX);
        transform.BeginAnimation(ScaleTransform.ScaleYProperty, scaleAnimationY);
    }
}
