using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Vallavan.Controls;

/// <summary>
/// Provides attached properties and animation logic to create a shaking effect on UI elements, such as a border, when
/// the user clicks on them.
/// </summary>
/// <remarks>Use this class to add a shake animation to a border in response to user interaction, typically to
/// indicate invalid input or to draw attention to a particular area. The shaking behavior is enabled by setting the
/// IsShaking attached property through XAML or code. This class is designed to be used with XAML data binding and
/// supports dynamic behavior changes at runtime.</remarks>
public static class NonInteractiveShakeBehavior
{
    public static readonly DependencyProperty IsShakingProperty = DependencyProperty.RegisterAttached("IsShaking", typeof(bool), typeof(NonInteractiveShakeBehavior), new PropertyMetadata(false, OnIsShakingChanged));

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
        if (DesignerProperties.GetIsInDesignMode(d))
        {
            return;
        }

        if (d is Border border)
        {
            if ((bool)e.NewValue)
            {
                // Only a Border reacts. Each true value adds one more handler, so repeated true
                // values make one click start several animations.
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
        // The check on OriginalSource means clicks on child content inside the border do not shake
        // it, only clicks on the border itself.
        if (sender is Border border && e.OriginalSource == border)
        {
            ShakeBorder(border);
        }
    }

    private static void ShakeBorder(Border border)
    {
        // With shakeUpFirst false, the shake moves 8 units right by 100 ms, returns to 0 by 200
        // ms, then holds at 0 until 400 ms ends.
        var config = new { distance = 8.0, shakeUpFirst = false };
        int duration = 400;

        // RepeatBehavior(1) means a single run, not one extra repeat.
        DoubleAnimationUsingKeyFrames shakeAnimation = new()
        {
            Duration = TimeSpan.FromMilliseconds(duration),
            RepeatBehavior = new RepeatBehavior(1)
        };

        shakeAnimation.KeyFrames.Add(new EasingDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(0)), new CubicEase { EasingMode = EasingMode.EaseInOut }));
        shakeAnimation.KeyFrames.Add(new EasingDoubleKeyFrame(config.distance, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(100)), new CubicEase { EasingMode = EasingMode.EaseInOut }));
        shakeAnimation.KeyFrames.Add(new EasingDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(200)), new CubicEase { EasingMode = EasingMode.EaseInOut }));
        if (config.shakeUpFirst)
        {
            shakeAnimation.KeyFrames.Add(new EasingDoubleKeyFrame(-config.distance, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(300)), new CubicEase { EasingMode = EasingMode.EaseInOut }));
            shakeAnimation.KeyFrames.Add(new EasingDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(400)), new CubicEase { EasingMode = EasingMode.EaseInOut }));
        }

        // A new transform replaces any RenderTransform already on the border, including one set in
        // XAML.
        var transform = new TranslateTransform();
        border.RenderTransform = transform;

        // Completion resets X so the border rests at its normal position after the animation.
        shakeAnimation.Completed += (s, a) => transform.X = 0;
        transform.BeginAnimation(TranslateTransform.XProperty, shakeAnimation);
    }
}
