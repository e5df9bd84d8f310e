using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxdaRio.Controls;

/// <summary>
/// A spinner control with a rotating dot pattern.
/// </summary>
/// <seealso cref="UserControl"/>
/// <seealso cref="IComponentConnector"/>
public partial class Spinner : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Spinner"/> class.
    /// </summary>
    public Spinner()
    {
        // Builds the rotating grid and its RotateTransform, named SpinnerDot, from the XAML;
        // nothing in this class drives the rotation.
        InitializeComponent();
    }

    /// <summary>
    /// Identifies the <see cref="DotFillProperty" /> dependency property.
    /// </summary>
    public static readonly DependencyProperty DotFillProperty =
        DependencyProperty.Register(nameof(DotFill), typeof(Brush), typeof(Spinner), new PropertyMetadata(Brushes.Black));

    /// <summary>
    /// Identifies the <see cref="IsSpinningProperty" /> dependency property.
    /// </summary>
    public static readonly DependencyProperty IsSpinningProperty =
        DependencyProperty.Register(nameof(IsSpinning), typeof(bool), typeof(Spinner), new PropertyMetadata(false));

    /// <summary>
    /// Gets or sets a value that indicates the fill of this <see cref="Spinner"/>.
    /// </summary>
    [Category(nameof(Spinner))]
    public Brush DotFill
    {
        // The default is the shared frozen Brushes.Black, so a spinner left unstyled draws black
        // dots.
        get => (Brush)GetValue(DotFillProperty);
        set => SetValue(DotFillProperty, value);
    }

    /// <summary>
    /// Gets or sets a value that indicates whether to spin
    /// </summary>
    [Category(nameof(Spinner))]
    public bool IsSpinning
    {
        // Defaults to false, so a spinner stays still until IsSpinning is set or bound.
        get => (bool)GetValue(IsSpinningProperty);
        set => SetValue(IsSpinningProperty, value);
    }
}
