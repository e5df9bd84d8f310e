/*
 * Maps a bool to a Visibility through BooleanConverter; false or any non-bool value gives
 * Collapsed, and a "NOT" parameter swaps the results.
 */
using System.Windows;
using System.Windows.Data;

namespace Vallavan.Controls
{
	[ValueConversion(typeof(bool), typeof(Visibility))]
	public class BooleanToVisibilityCollapsedConverter : BooleanConverter<Visibility>
	{
		public BooleanToVisibilityCollapsedConverter() : base(Visibility.Visible, Visibility.Collapsed) { }
	}

	[ValueConversion(typeof(bool), typeof(Visibility))]
	public class BooleanToVisibilityCollapsedOrHiddenConverter : BooleanConverter<Visibility>
	{
		/// <summary>
		/// True gives Hidden, which keeps the element's layout space, unlike Collapsed.
		/// </summary>
		public BooleanToVisibilityCollapsedOrHiddenConverter() : base(Visibility.Hidden, Visibility.Collapsed) { }
	}
}
