/*
 * Paints gray hint text over an empty, visible TextBox in the box's own font, centered vertically
 * and 13 pixels from the left.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Vallavan.Controls.Adorners;

public sealed class PlaceholderAdorner : Adorner
{
	private readonly string _placeholderText;

	private readonly Brush _placeholderBrush;

	public PlaceholderAdorner(UIElement adornedElement, string placeholderText)
		: base(adornedElement)
	{
		_placeholderText = placeholderText;
		_placeholderBrush = Brushes.Gray;
		// Hit testing is off so that clicks pass through to the TextBox underneath.
		base.IsHitTestVisible = false;
	}

	protected override void OnRender(DrawingContext drawingContext)
	{
		if (!(base.AdornedElement is TextBox textBox) || !string.IsNullOrEmpty(textBox.Text) || !textBox.IsVisible)
		{
			return;
		}
		FormattedText formattedText = new FormattedText(_placeholderText, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(textBox.FontFamily, textBox.FontStyle, textBox.FontWeight, textBox.FontStretch), textBox.FontSize, _placeholderBrush, VisualTreeHelper.GetDpi(this).PixelsPerDip);
		// A 30-pixel-high box with 16-pixel-tall text gives y = (30 − 16) / 2 = 7.
		double y = (textBox.ActualHeight - formattedText.Height) / 2.0;
		drawingContext.DrawText(formattedText, new Point(13.0, y));
	}
}
