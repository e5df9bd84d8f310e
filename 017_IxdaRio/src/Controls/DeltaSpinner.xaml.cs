/*
 * A user control whose only state is IsSpinning, a boolean dependency property that starts false;
 * the wrapper just forwards to the property system.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Controls
{
    public partial class DeltaSpinner : UserControl
    {
        public static readonly DependencyProperty IsSpinningProperty = DependencyProperty.Register(
            nameof(IsSpinning), typeof(bool), typeof(DeltaSpinner),
            new PropertyMetadata(false));

        public DeltaSpinner()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Groups the property under Spinner in a designer's property grid.
        /// </summary>
        [Category("Spinner")]
        public bool IsSpinning
        {
            get => (bool) GetValue(IsSpinningProperty);
            set => SetValue(IsSpinningProperty, value);
        }
    }
}
