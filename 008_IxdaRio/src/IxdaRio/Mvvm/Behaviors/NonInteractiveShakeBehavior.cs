/*
 * Attached IsShaking flag that, on a Border, makes a left-click landing directly on the Border
 * rather than on a child nudge it sideways. Setting true hooks MouseLeftButtonDown and false
 * unhooks it; design mode and targets that are not Borders are ignored. Each qualifying click
 * installs a fresh TranslateTransform as the render transform and animates its X.
 */
namespace IxdaRio.Mvvm.Behaviors;

using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

public static class NonInteractiveShakeBehavior
{
    public static readonly DependencyProperty IsShakingProperty =
        DependencyProperty.RegisterAttached(nameof(IsShakingProperty).Replace("Property", "", StringComparison.Ordinal), typeof(bool), typeof(NonInteractiveShakeBehavior), new PropertyMetadata(false, OnIsShakingChanged));

    public static bool GetIsShaking(DependencyObject obj)
    {
        return (bool)obj.GetValue(IsShakingProperty);
    }

    public static void SetIsShaking(DependencyObject obj, bool value)
    {
        obj.SetValue(IsShakingProperty, value);
    }

    private static void OnIsShakingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // Don't run in Design mode
        if (DesignerProperties.GetIsInDesignMode(d))
        {
            return;
        }

        if (d is Border border)
        {
            if ((bool)e.NewValue)
            {
                border.MouseLeftButtonDown += Border_MouseLeftButtonDown;
            }
            else
            {
                border.MouseLeftButtonDown -= Border_MouseLeftButtonDown;
            }
        }
    }

    private static void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        // OriginalSource equals the Border only when the click hits the Border itself, such as its
        // background or padding, not content inside it.
        if (sender is Border border && e.OriginalSource == border)
        {
            ShakeBorder(border);
        }
    }

    private static void ShakeBorder(Border border)
    {
        var shakeOffset = 8; // distance

        // Key frames go 0 at 0 ms, 8 at 100 ms and back to 0 at 200 ms, then hold 0 until the 400
        // ms duration ends: one cubic-eased rightward nudge, not an oscillation.
        var animation = new DoubleAnimationUsingKeyFrames
        {
            Duration = TimeSpan.FromMilliseconds(400), // Adjust total time
            RepeatBehavior = new RepeatBehavior(1.0) // Play once
        };

        animation.KeyFrames.Add(new EasingDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(0)), new CubicEase { EasingMode = EasingMode.EaseInOut }));
        animation.KeyFrames.Add(new EasingDoubleKeyFrame(shakeOffset, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(100)), new CubicEase { EasingMode = EasingMode.EaseInOut }));
        animation.KeyFrames.Add(new EasingDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(200)), new CubicEase { EasingMode = EasingMode.EaseInOut }));

        var translateTransform = new TranslateTransform();
        // SetCurrentValue replaces the render transform on every click without clearing a binding
        // or style on the property.
        border.SetCurrentValue(UIElement.RenderTransformProperty, translateTransform);

        animation.Completed += (s, a) =>
        {
            translateTransform.X = 0;
        };

        translateTransform.BeginAnimation(TranslateTransform.XProperty, animation);
    }
}
