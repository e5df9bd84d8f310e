/*
 * Animates a UIElement's Opacity from 0 to 1 or from 1 to 0 over a given duration, with an
 * optional callback once a fade-out ends.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace IxdaRio.Helpers;

public static class AnimationHelper
{
    public static void FadeIn(UIElement element, TimeSpan duration)
    {
        // A zero or negative duration skips the animation and leaves opacity as it is.
        if (duration > TimeSpan.Zero)
        {
            var anim = new DoubleAnimation(0, 1, duration);
            element.BeginAnimation(UIElement.OpacityProperty, anim);
        }
    }

    public static void FadeOut(UIElement element, TimeSpan duration, Action? onCompleted = null)
    {
        if (duration > TimeSpan.Zero)
        {
            var anim = new DoubleAnimation(1, 0, duration);
            anim.Completed += (s, e) => onCompleted?.Invoke();
            element.BeginAnimation(UIElement.OpacityProperty, anim);
        }
        else
        {
            // With no animation to wait for, the callback runs at once so callers are still
            // notified.
            onCompleted?.Invoke();
        }
    }
}
