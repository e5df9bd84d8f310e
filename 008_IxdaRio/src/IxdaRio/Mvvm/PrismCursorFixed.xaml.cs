/*
 * Code-behind for a XAML user control whose constructor only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Mvvm;

public partial class PrismCursorFixed : System.Windows.Controls.UserControl
{
	public PrismCursorFixed()
	{
		InitializeComponent();
	}
}
