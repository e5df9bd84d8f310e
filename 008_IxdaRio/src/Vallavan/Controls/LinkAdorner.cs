/*
 * A WPF adorner that draws a small red square over the left end of the element it decorates. It
 * starts fully transparent, and once loaded it runs a storyboard on its own Opacity: a few quick
 * flashes, a pause, then a fade to a faint level. OnRender draws only the square; the other
 * helpers can draw an arrow glyph, a short dash or a yellow fill instead.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace Vallavan.Controls
{
    public class LinkAdorner : Adorner
    {
        #region Constructors

        public LinkAdorner(UIElement element)
            : base(element)
        {
            // Hidden at first, so nothing shows before the 0.2 s animation delay ends.
            this.Opacity = 0;
            Loaded += new RoutedEventHandler(AnimAdorner_Loaded);
        }

        #endregion

        #region Event Handlers

        void AnimAdorner_Loaded(object sender, RoutedEventArgs e)
        {
            ShowDot ();
        }

        void ShowDot ()
        {
            var storyboard = new Storyboard ();
            Storyboard.SetTarget (storyboard, this);

            // Each 0→0.8→0 cycle takes 0.5 s, so 2.5 repeats last 1.25 s. The animation stops at
            // 1.45 s on a rising half, holding 0.8 until the fade-out starts.
            var fadeInAndOut = new DoubleAnimation ()
            {
                BeginTime = TimeSpan.FromSeconds (0.2),
                From = 0,
                To = 0.8,
                Duration = new Duration (TimeSpan.FromSeconds (0.25)),
                AutoReverse = true,
                RepeatBehavior = new RepeatBehavior (2.5)
            };

            storyboard.Children.Add (fadeInAndOut);
            Storyboard.SetTargetProperty (fadeInAndOut, new PropertyPath (Adorner.OpacityProperty));

            // Begins at 8 s from the 0.8 the flashes left, reaching 0.25 at 10 s. It then holds
            // there, since no FillBehavior is set.
            var fadeOut = new DoubleAnimation ()
            {
                BeginTime = TimeSpan.FromSeconds (8),
                From = fadeInAndOut.To,
                To = 0.25,
                Duration = new Duration (TimeSpan.FromSeconds(2)),
                AutoReverse = false,
                EasingFunction = new BackEase (),
                RepeatBehavior = new RepeatBehavior (1)
            };
            storyboard.Children.Add (fadeOut);
            Storyboard.SetTargetProperty (fadeOut, new PropertyPath (Adorner.OpacityProperty));

            // Both animations inherit the adorner as target from the storyboard set above.
            storyboard.Begin (this);
        }

        #endregion

        #region Overrides

        protected override void OnRender (DrawingContext ctx)
        {
            RenderDot (ctx);
        }

        #endregion

        #region Helpers

        void RenderArrow (DrawingContext ctx)
        {
            // Draws a 17-size black arrow moved 5 right and 3 up, then a half-size red arrow
            // scaled about (7, 9.5) on top of it.
            ctx.PushTransform (new TranslateTransform (5, -3));
            RenderArrowWith (ctx, new SolidColorBrush (Colors.Black) { Opacity = 0.9 }, new Point (0, 0), 17.0);
            ctx.PushTransform (new ScaleTransform (0.5, 0.5, 7, 9.5));
            RenderArrowWith (ctx, new SolidColorBrush (Colors.Red) { Opacity = 1.0 }, new Point (0, 0), 17.0);
        }

        void RenderArrowWith (DrawingContext ctx, Brush brush, Point pos, double fontSize)
        {
            var font = new Typeface (new FontFamily ("Arial, Times New Roman"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
            var formattedText = new FormattedText ("➤", System.Globalization.CultureInfo.InvariantCulture, FlowDirection.LeftToRight, font, fontSize, brush);
            ctx.DrawText (formattedText, pos);
        }

        void RenderDash (DrawingContext ctx)
        {
            // Rect(Size) starts at the origin, so only the fixed offsets and size count: always
            // (10, 12, 13×3).
            var rect = new Rect (AdornedElement.DesiredSize);
            rect.X = rect.X + 10;
            rect.Y = rect.Y + 12;
            rect.Width = 13;
            rect.Height = 3;
            var brush = new SolidColorBrush (Colors.Red) { Opacity = 1.0 };
            ctx.DrawRectangle (brush, null, rect);
        }

        void RenderDot (DrawingContext ctx)
        {
            // Example: a desired size of 100×20 gives (5, 0, 20, 20), then (9, 4, 12, 12) after
            // shrinking 4 from each side.
            var rect = new Rect (AdornedElement.DesiredSize);
            rect.X = rect.X + 5;
            rect.Width = rect.Height;
            rect.Inflate (-4, -4);
            var brush = new SolidColorBrush (Colors.Red) { Opacity = 1.0 };
            ctx.DrawRectangle (brush, null, rect);
        }

        void RenderMarker (DrawingContext ctx)
        {
            // Fills the adorned element's whole desired area.
            var rect = new Rect (AdornedElement.DesiredSize);
            var brush = new SolidColorBrush (Colors.Yellow) { Opacity = 1.0 };
            ctx.DrawRectangle (brush, null, rect);
        }

        #endregion
    }
}
