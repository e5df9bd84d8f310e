/*
 * A content host that keyboard focus and Tab navigation both pass over.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace IxdaRio.Mvvm;

public sealed class FlatTreeStickyRow : ContentControl
{
	public FlatTreeStickyRow()
	{
		Focusable = false;
		IsTabStop = false;
	}
}
