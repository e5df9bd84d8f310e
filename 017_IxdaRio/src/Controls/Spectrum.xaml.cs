/*
 * Drives a hover highlight. Entering the root fades SpectrumBorder's opacity from
 * MinimumSpectrumOpacity up to MaximumSpectrumOpacity and starts a storyboard resource. Leaving
 * fades the opacity back down and stops that storyboard once the fade-out completes. Durations and
 * easing come from dependency properties, so each fade reads them at the moment it starts. When
 * the system turns client-area animations off, fade-in jumps straight to the maximum without the
 * storyboard, while fade-out still animates.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;

namespace IxdaRio.Controls
{
    public partial class Spectrum
    {
        public static readonly DependencyProperty ItemProperty = DependencyProperty.Register(
            nameof(Item), typeof(object), typeof(Spectrum),
            new PropertyMetadata());

        public static readonly DependencyProperty MinimumSpectrumOpacityProperty = DependencyProperty.Register(
            nameof(MinimumSpectrumOpacity), typeof(double), typeof(Spectrum),
            new PropertyMetadata(0.0));

        public static readonly DependencyProperty MaximumSpectrumOpacityProperty = DependencyProperty.Register(
            nameof(MaximumSpectrumOpacity), typeof(double), typeof(Spectrum),
            new PropertyMetadata(0.9));

        public static readonly DependencyProperty BlurRadiusProperty = DependencyProperty.Register(
            nameof(BlurRadius), typeof(double), typeof(Spectrum),
            new PropertyMetadata(50.0));

        public static readonly DependencyProperty FadeInDurationProperty = DependencyProperty.Register(
            nameof(FadeInDuration), typeof(Duration), typeof(Spectrum),
            new PropertyMetadata(new Duration(TimeSpan.FromSeconds(0.2))));

        public static readonly DependencyProperty FadeOutDurationProperty = DependencyProperty.Register(
            nameof(FadeOutDuration), typeof(Duration), typeof(Spectrum),
            new PropertyMetadata(new Duration(TimeSpan.FromSeconds(0.2))));
            
        /// <summary>
        /// Defaults to null, which leaves the animation's easing unset and so linear.
        /// </summary>
        public static readonly DependencyProperty EasingFunctionProperty = DependencyProperty.Register(
            nameof(EasingFunction), typeof(IEasingFunction), typeof(Spectrum),
            new PropertyMetadata(default(IEasingFunction)));

        public Spectrum()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read on every call, so a change to the system setting takes effect on the next hover.
        /// </summary>
        private static bool AnimationsEnabled => SystemParameters.ClientAreaAnimation;

        /// <summary>
        /// Because From is set explicitly, each fade starts from its start value rather than from
        /// the current opacity. For example, leaving halfway through a fade-in snaps opacity to the
        /// maximum and fades down from there. BeginAnimation replaces whatever opacity animation
        /// the border is running.
        /// </summary>
        private void Fade(Duration duration, double start, double stop, IEasingFunction easingFunction, bool autoReverse = false, Action? stopAction = null)
        {
            var animation = new DoubleAnimation
            {
                From = start,
                To = stop,
                EasingFunction = easingFunction,
                Duration = duration,
                AutoReverse = autoReverse
            };

            if (stopAction != null)
            {
                // The callback runs only after the full duration, so for fade-out the storyboard
                // keeps running until opacity reaches the minimum.
                animation.Completed += (_, _) =>
                {
                    stopAction();
                };
            }

            SpectrumBorder.BeginAnimation(UIElement.OpacityProperty, animation);
        }

        private void FadeIn()
        {
            if (!AnimationsEnabled)
            {
                // Clearing the animation first matters: a finished fade-out holds its end value
                // over any set value, so without this step the border would stay at the minimum.
                SpectrumBorder.BeginAnimation(UIElement.OpacityProperty, null);
                // SetCurrentValue sets opacity without replacing a binding or style value on the
                // border.
                SpectrumBorder.SetCurrentValue(UIElement.OpacityProperty, MaximumSpectrumOpacity);
                return;
            }

            // The storyboard starts before the fade, so it is already running as the border
            // appears.
            SetGradientAnimationState(true);

            Fade(FadeInDuration, MinimumSpectrumOpacity, MaximumSpectrumOpacity, EasingFunction);
        }

        private void FadeOut()
        {
            // There is no AnimationsEnabled check here, so fade-out always animates and relies on
            // the animation's Completed event to stop the storyboard.
            Fade(FadeOutDuration, MaximumSpectrumOpacity, MinimumSpectrumOpacity, EasingFunction, stopAction: () =>
            {
                SetGradientAnimationState(false);
            });
        }

        [Category(nameof(Spectrum))]
        public object? Item
        {
            get => GetValue(ItemProperty);
            set => SetValue(ItemProperty, value);
        }

        [Category(nameof(Spectrum))]
        public double MinimumSpectrumOpacity
        {
            get => (double) GetValue(MinimumSpectrumOpacityProperty);
            set => SetValue(MinimumSpectrumOpacityProperty, value);
        }

        [Category(nameof(Spectrum))]
        public double MaximumSpectrumOpacity
        {
            get => (double) GetValue(MaximumSpectrumOpacityProperty);
            set => SetValue(MaximumSpectrumOpacityProperty, value);
        }

        [Category(nameof(Spectrum))]
        public double BlurRadius
        {
            get => (double) GetValue(BlurRadiusProperty);
            set => SetValue(BlurRadiusProperty, value);
        }

        [Category(nameof(Spectrum))]
        public Duration FadeInDuration
        {
            get => (Duration) GetValue(FadeInDurationProperty);
            set => SetValue(FadeInDurationProperty, value);
        }

        [Category(nameof(Spectrum))]
        public Duration FadeOutDuration
        {
            get => (Duration) GetValue(FadeOutDurationProperty);
            set => SetValue(FadeOutDurationProperty, value);
        }

        [Category(nameof(Spectrum))]
        public IEasingFunction? EasingFunction
        {
            get => (IEasingFunction?) GetValue(EasingFunctionProperty);
            set => SetValue(EasingFunctionProperty, value);
        }

        private void SetGradientAnimationState(bool start)
        {
            // FindResource throws when the key cannot be resolved, so the type test only guards
            // against a resource that is not a Storyboard; start and stop both act on that
            // storyboard object.
            if (FindResource("GradientAnimationStoryboard") is Storyboard storyboard)
            {
                if (start)
                {
                    storyboard.Begin();
                }
                else
                {
                    storyboard.Stop();
                }
            }
        }

        private void SpectrumRoot_MouseEnter(object sender, MouseEventArgs e)
        {
            FadeIn();
        }

        private void SpectrumRoot_MouseLeave(object sender, MouseEventArgs e)
        {
            FadeOut();
        }
    }
}
