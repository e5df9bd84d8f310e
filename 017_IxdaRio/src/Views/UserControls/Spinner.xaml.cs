/*
 * Code-behind for Spinner, which exposes two dependency properties, DotFill and IsSpinning, that
 * XAML can bind or style; the constructor loads the markup through InitializeComponent.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxdaRio.Views.UserControls
{
    public partial class Spinner : UserControl
	{
		/// <summary>
		/// When no brush is set, the value defaults to Brushes.Black; the wrapper property only
		/// forwards to GetValue and SetValue.
		/// </summary>
		public static readonly DependencyProperty DotFillProperty = DependencyProperty.Register("DotFill", typeof(Brush), typeof(Spinner), new PropertyMetadata(Brushes.Black));

		[Category("Spinner")]
		public Brush DotFill
        {
            get { return (Brush)GetValue(DotFillProperty); }
            set { SetValue(DotFillProperty, value); }
        }
		/// <summary>
		/// Starts as false; the Category attributes place both properties under "Spinner" in
		/// designer property grids.
		/// </summary>
		public static readonly DependencyProperty IsSpinningProperty = DependencyProperty.Register("IsSpinning", typeof(bool), typeof(Spinner), new PropertyMetadata(false));

		[Category("Spinner")]
		public bool IsSpinning
        {
            get { return (bool)GetValue(IsSpinningProperty); }
            set { SetValue(IsSpinningProperty, value); }
        }

        public Spinner()
        {
            InitializeComponent();
        }
    }
}
