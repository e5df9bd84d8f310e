using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace IxdaRio.Mvvm;

/// <summary>
/// Prism triangle cursor drawn as an adorner over the adorned element. Drawing is delegated to
/// <see cref="PrismCursorRenderer"/>; once loaded, the adorner fades its opacity in and out.
/// </summary>
public sealed class PrismCursorAdorner : Adorner
{
    /// <summary>
    /// Number of times the repeating fade cycle runs.
    /// </summary>
    public float RepeatCount { get; set; } = 2.5f;

    /// <summary>
    /// Size multiplier passed to the renderer.
    /// </summary>
    public double ScaleFactor { get; set; } = 1d;

    /// <summary>
    /// Initializes a new instance of the <see cref="PrismCursorAdorner"/> class.
    /// </summary>
    /// <param name="element">The element being adorned.</param>
    public PrismCursorAdorner(UIElement element)
        : base(element)
    {
        // Start transparent; the fade storyboard below ramps the opacity back up
        Opacity = 0;
        // Kick off the animation once the adorner has loaded
        Loaded += AnimAdorner_Loaded;
    }

    /// <summary>
    /// Participate in rendering the prism triangle adorner. Used any time the element is drawn.
    /// </summary>
    /// <param name="ctx">The drawing instructions for a specific element.
    /// This context is provided to the layout system.</param>
    protected override void OnRender(DrawingContext ctx)
    {
        // Sized from the adorned element's DesiredSize, not its arranged size.
        PrismCursorRenderer.Render(ctx, AdornedElement.DesiredSize, ScaleFactor);
    }

    #region Animate the Adorner
    /// <summary>
    /// Loaded can fire again when the adorner is re-attached to the tree. Each time starts a fresh
    /// storyboard from opacity 0.
    /// </summary>
    private void AnimAdorner_Loaded(object sender, RoutedEventArgs e)
    {
        // Now that something exists to animate...
        AnimatePrismCursor();
    }

    /// <summary>
    /// Prism cursor animation, for Opacity.
    /// </summary>
    private void AnimatePrismCursor()
    {
        // RepeatCount is read when this storyboard is built, so a change after load has no effect
        // until the next Loaded.
        Storyboard story = new Storyboard();

        // One iteration is 0.25 s up and 0.25 s back down. With 2.5 iterations the fade runs 1.25
        // s after the 0.2 s delay. It ends on a fade-in, and the default HoldEnd fill keeps the
        // adorner fully opaque.
        AddFadeInOut(story);

        // Play for what you pay for
        story.Begin();
    }

    // Fade the opacity in and out, from 0.0 to 1.0. Assume adorner is associated with prism triangle.
    private void AddFadeInOut(Storyboard story)
    {
        // Animate the Opacity, 0.0 --> 1.0 --> 0.0. Set the From/To so that we go through
        // the range values at a fixed rate
        DoubleAnimation opacity = new DoubleAnimation()
        {
            // Allow a little breathing room before going
            BeginTime = TimeSpan.FromSeconds(0.2),
            From = 0f,
            To = 1f,
            Duration = new Duration(TimeSpan.FromSeconds(0.25)),
            AutoReverse = true,
            RepeatBehavior = new RepeatBehavior(RepeatCount)
        };

        // Targets the adorner itself, so no name scope is needed to resolve the target.
        Storyboard.SetTarget(opacity, this);
        Storyboard.SetTargetProperty(opacity, new PropertyPath(OpacityProperty));

        story.Children.Add(opacity);
    }
    #endregion
}
