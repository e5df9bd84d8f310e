/*
 * Key label control with the same dependency-property styling surface as the header label, plus a
 * boolean key-enabled flag that defaults to true. The constructor loads the XAML and binds
 * LayoutRoot to the control itself, so the inner elements read these properties directly.
 * Assigning the background gradient start color through its CLR property recomputes the line
 * gradient start color as a half-intensity copy. The line stop color, background stop color,
 * brush, width and text are never derived and change only when set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxdaRio.Views.UserControls
{
    /// <summary>
    /// Interaction logic for KeyLabel.xaml
    /// </summary>
    public partial class KeyLabel : UserControl
    {
        /// <summary>
        /// Defaults to true. The flag only stores a value here, and any visual effect comes from
        /// what the XAML binds to it.
        /// </summary>
        public static readonly DependencyProperty ControlKeyEnabledProperty = DependencyProperty.Register("ControlKeyEnabled", typeof(bool), typeof(KeyLabel), new PropertyMetadata(true));
        public static readonly DependencyProperty ControlBackgroundGradientStartColorProperty = DependencyProperty.Register("ControlBackgroundGradientStartColor", typeof(Color), typeof(KeyLabel), new PropertyMetadata(Colors.Gray));
        public static readonly DependencyProperty ControlBackgroundGradientStopColorProperty = DependencyProperty.Register("ControlBackgroundGradientStopColor", typeof(Color), typeof(KeyLabel), new PropertyMetadata(Colors.White));
        public static readonly DependencyProperty ControlLineGradientStartColorProperty = DependencyProperty.Register("ControlLineGradientStartColor", typeof(Color), typeof(KeyLabel), new PropertyMetadata(Colors.LightGray));
        public static readonly DependencyProperty ControlLineGradientStopColorProperty = DependencyProperty.Register("ControlLineGradientStopColor", typeof(Color), typeof(KeyLabel), new PropertyMetadata(Colors.White));
        public static readonly DependencyProperty ControlLabelForegroundProperty = DependencyProperty.Register("ControlLabelForeground", typeof(Brush), typeof(KeyLabel), new PropertyMetadata(Brushes.Black));
        /// <summary>
        /// The default has to be a double literal to match the registered type, or registration
        /// throws.
        /// </summary>
        public static readonly DependencyProperty ControlMinWidthProperty = DependencyProperty.Register("ControlMinWidth", typeof(double), typeof(KeyLabel), new PropertyMetadata(700.0));
        /// <summary>
        /// Starts as an empty string, so the label text is never null unless null is assigned
        /// explicitly.
        /// </summary>
        public static readonly DependencyProperty ControlLabelTextProperty = DependencyProperty.Register("ControlLabelText", typeof(string), typeof(KeyLabel), new PropertyMetadata(""));
        public KeyLabel()
        {
            InitializeComponent();
            // Only LayoutRoot gets the control as its data context, so a parent can still bind
            // this control's properties against its own inherited DataContext.
            LayoutRoot.DataContext = this;
        }

        public bool ControlKeyEnabled
        {
            get { return (bool)GetValue(ControlKeyEnabledProperty); }
            set { SetValue(ControlKeyEnabledProperty, value); }
        }
        public System.Windows.Media.Color ControlBackgroundGradientStartColor
        {
            get { return (Color)GetValue(ControlBackgroundGradientStartColorProperty); }
            set
            {
                SetValue(ControlBackgroundGradientStartColorProperty, value);
                // The value is stored first so the recompute reads the new color. This only
                // happens through this CLR setter, not through bindings, styles or SetValue.
                ComputeControlLineGradientColor();
            }
        }
        private void ComputeControlLineGradientColor()
        {
            Color clr = ControlBackgroundGradientStartColor;
            Color c = System.Windows.Media.Color.FromArgb(clr.A, clr.R, clr.G, clr.B);
            // Halving ScR, ScG and ScB works in linear light, so the sRGB bytes drop by less than
            // half. For example, 128 becomes about 92. Alpha is kept.
            c.ScR *= 0.5f;
            c.ScG *= 0.5f;
            c.ScB *= 0.5f;
            ControlLineGradientStartColor = c;
        }
        public System.Windows.Media.Color ControlBackgroundGradientStopColor
        {
            get { return (Color)GetValue(ControlBackgroundGradientStopColorProperty); }
            set
            {
                SetValue(ControlBackgroundGradientStopColorProperty, value);
            }
        }
        public System.Windows.Media.Color ControlLineGradientStartColor
        {
            get { return (Color)GetValue(ControlLineGradientStartColorProperty); }
            set { SetValue(ControlLineGradientStartColorProperty, value); }
        }
        public System.Windows.Media.Color ControlLineGradientStopColor
        {
            get { return (Color)GetValue(ControlLineGradientStopColorProperty); }
            set { SetValue(ControlLineGradientStopColorProperty, value); }
        }
        public System.Windows.Media.Brush ControlLabelForeground
        {
            get { return (Brush)GetValue(ControlLabelForegroundProperty); }
            set { SetValue(ControlLabelForegroundProperty, value); }
        }
        public double ControlMinWidth
        {
            get { return (double)GetValue(ControlMinWidthProperty); }
            set { SetValue(ControlMinWidthProperty, value); }
        }
        public string ControlLabelText
        {
            get { return (string)GetValue(ControlLabelTextProperty); }
            set { SetValue(ControlLabelTextProperty, value); }
        }
    }
}
