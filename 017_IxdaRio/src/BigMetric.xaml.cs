/*
 * A user control whose XAML is loaded by InitializeComponent; it exposes two text values, Caption
 * and Metric, each paired with a Brush, as dependency properties so XAML can bind and style them.
 * All four have a default value of null. The Category attribute groups them under "BigMetric" in a
 * designer's property grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxdaRio;

public partial class BigMetric : UserControl {
    public BigMetric() {
        InitializeComponent();
    }

    #region Properties

    // Caption
    public static readonly DependencyProperty CaptionProperty =
        DependencyProperty.Register(
            "Caption",
            typeof(string),
            typeof(BigMetric),
            new PropertyMetadata(default(string))
        );

    [System.ComponentModel.Category("BigMetric")]
    public string Caption {
        // Bindings, styles and animations set the dependency property directly, so logic added to
        // these accessors would not run for them.
        get => (string)GetValue(CaptionProperty);
        set => SetValue(CaptionProperty, value);
    }

    // CaptionBrush
    public static readonly DependencyProperty CaptionBrushProperty =
        DependencyProperty.Register(
            "CaptionBrush",
            typeof(Brush),
            typeof(BigMetric),
            new PropertyMetadata(default(Brush))
        );

    [System.ComponentModel.Category("BigMetric")]
    public Brush CaptionBrush {
        get => (Brush)GetValue(CaptionBrushProperty);
        set => SetValue(CaptionBrushProperty, value);
    }

    // Metric
    public static readonly DependencyProperty MetricProperty =
        DependencyProperty.Register(
            "Metric",
            typeof(string),
            typeof(BigMetric),
            new PropertyMetadata(default(string))
        );

    [System.ComponentModel.Category("BigMetric")]
    public string Metric {
        get => (string)GetValue(MetricProperty);
        set => SetValue(MetricProperty, value);
    }

    // MetricBrush
    public static readonly DependencyProperty MetricBrushProperty =
        DependencyProperty.Register(
            "MetricBrush",
            typeof(Brush),
            typeof(BigMetric),
            new PropertyMetadata(default(Brush))
        );

    [System.ComponentModel.Category("BigMetric")]
    public Brush MetricBrush {
        get => (Brush)GetValue(MetricBrushProperty);
        set => SetValue(MetricBrushProperty, value);
    }

    #endregion
}
