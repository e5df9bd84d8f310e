/*
 * Exposes a header label's gradient colors, foreground brush, minimum width and text as dependency
 * properties that the control's own XAML binds to. The constructor loads that XAML and makes the
 * control the data context of LayoutRoot. Setting the background gradient start color through its
 * CLR property also derives the line gradient start color as a darkened copy of it. The other
 * properties are plain wrappers around GetValue and SetValue.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxdaRio.Views.UserControls
{
    /// <summary>
    /// Interaction logic for HeaderLabel.xaml
    /// </summary>
    public partial class HeaderLabel : UserControl
    {
        /// <summary>
        /// Defaults never run the CLR setter, so at first the line start color keeps its own
        /// LightGray default rather than a darkened Gray.
        /// </summary>
        public static readonly DependencyProperty ControlBackgroundGradientStartColorProperty = DependencyProperty.Register("ControlBackgroundGradientStartColor", typeof(Color), typeof(HeaderLabel), new PropertyMetadata(Colors.Gray));
        public static readonly DependencyProperty ControlBackgroundGradientStopColorProperty = DependencyProperty.Register("ControlBackgroundGradientStopColor", typeof(Color), typeof(HeaderLabel), new PropertyMetadata(Colors.White));
        public static readonly DependencyProperty ControlLineGradientStartColorProperty = DependencyProperty.Register("ControlLineGradientStartColor", typeof(Color), typeof(HeaderLabel), new PropertyMetadata(Colors.LightGray));
        public static readonly DependencyProperty ControlLineGradientStopColorProperty = DependencyProperty.Register("ControlLineGradientStopColor", typeof(Color), typeof(HeaderLabel), new PropertyMetadata(Colors.White));
        public static readonly DependencyProperty ControlLabelForegroundProperty = DependencyProperty.Register("ControlLabelForeground", typeof(Brush), typeof(HeaderLabel), new PropertyMetadata(Brushes.Black));
        /// <summary>
        /// The default is written as 700.0 because a default whose type differs from the registered
        /// double type throws when the property is registered.
        /// </summary>
        public static readonly DependencyProperty ControlMinWidthProperty = DependencyProperty.Register("ControlMinWidth", typeof(double), typeof(HeaderLabel), new PropertyMetadata(700.0));
        /// <summary>
        /// An empty-string default means the text reads as empty, not null, until it is assigned.
        /// </summary>
        public static readonly DependencyProperty ControlLabelTextProperty = DependencyProperty.Register("ControlLabelText", typeof(string), typeof(HeaderLabel), new PropertyMetadata(""));

        public HeaderLabel()
        {
            InitializeComponent();
            // Setting the data context on LayoutRoot only lets the inner XAML bind to these
            // properties, while the control's own DataContext stays inherited from its parent.
            LayoutRoot.DataContext = this;
        }

        public System.Windows.Media.Color ControlBackgroundGradientStartColor
        {
            get { return (Color)GetValue(ControlBackgroundGradientStartColorProperty); }
            set
            {
                SetValue(ControlBackgroundGradientStartColorProperty, value);
                // This runs after SetValue so that the recompute reads the new color. Bindings,
                // styles and direct SetValue calls skip this setter and leave the line color
                // unchanged.
                ComputeControlLineGradientColor();
            }
        }
        private void ComputeControlLineGradientColor()
        {
            Color clr = ControlBackgroundGradientStartColor;
            Color c = System.Windows.Media.Color.FromArgb(clr.A, clr.R, clr.G, clr.B);
            // Scaling the linear scRGB channels halves light intensity rather than the bytes. For
            // example, Gray (128,128,128) has ScR of about 0.216, which halves to about 0.108 and
            // maps back to a byte near 92, not 64. Alpha is left unchanged.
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
