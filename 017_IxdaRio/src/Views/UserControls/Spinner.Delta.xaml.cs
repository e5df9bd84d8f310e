/*
 * Code-behind for DeltaSpinner, adding a bindable IsSpinning flag next to the content built from
 * XAML.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.UserControls
{
    public partial class DeltaSpinner : UserControl
	{
		/// <summary>
		/// Stored as a dependency property that defaults to false, so bindings, styles or triggers
		/// can set it; the CLR wrapper below only reads and writes this stored value.
		/// </summary>
		public static readonly DependencyProperty IsSpinningProperty = DependencyProperty.Register("IsSpinning", typeof(bool), typeof(DeltaSpinner), new PropertyMetadata(false));

		[Category("Spinner")]
		public bool IsSpinning
        {
            get { return (bool)GetValue(IsSpinningProperty); }
            set { SetValue(IsSpinningProperty, value); }
        }

        public DeltaSpinner()
        {
            InitializeComponent();
        }
    }
}
