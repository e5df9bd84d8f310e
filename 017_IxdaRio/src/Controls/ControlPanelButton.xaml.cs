/*
 * Gives the button a hover effect: when the pointer enters, ScaleTransformElement scales to 102%,
 * and when it leaves, the scale returns to 100%. Both axes are animated together over 0.3 seconds
 * with cubic easing.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace IxdaRio.Controls
{
    public partial class ControlPanelButton
    {
        public ControlPanelButton()
        {
            InitializeComponent();

            // A fresh name scope lets ScaleTransformElement be looked up by that name from within
            // this control.
            NameScope.SetNameScope(this, new NameScope());
            RegisterName("ScaleTransformElement", ScaleTransformElement);
        }

        private void Button_MouseEnter(object sender, MouseEventArgs e)
        {
            AnimateScale(1.02);
        }

        private void Button_MouseLeave(object sender, MouseEventArgs e)
        {
            AnimateScale(1);
        }

        /// <summary>
        /// Only To is set, so each animation starts from the current scale and a leave during a
        /// grow reverses smoothly; growing eases out and shrinking eases in.
        /// </summary>
        private void AnimateScale(double scaleTo)
        {
            var duration = TimeSpan.FromSeconds(0.3);

            var animationX = new DoubleAnimation
            {
                To = scaleTo,
                Duration = duration,
                EasingFunction = new CubicEase
                {
                    EasingMode = scaleTo > 1 ? EasingMode.EaseOut : EasingMode.EaseIn
                }
            };

            var animationY = new DoubleAnimation
            {
                To = scaleTo,
                Duration = duration,
                EasingFunction = new CubicEase
                {
                    EasingMode = scaleTo > 1 ? EasingMode.EaseOut : EasingMode.EaseIn
                }
            };

            ScaleTransformElement.BeginAnimation(ScaleTransform.ScaleXProperty, animationX);
            ScaleTransformElement.BeginAnimation(ScaleTransform.ScaleYProperty, animationY);
        }
    }
}
