/*
 * Drawing happens after the base rendering, handing PrismCursorRenderer the drawing context and
 * the control's measured desired size.
 */
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

namespace IxdaRio.Mvvm;

public class PrismCursor : System.Windows.Controls.UserControl
{
	protected override void OnRender(DrawingContext drawingContext)
	{
		base.OnRender(drawingContext);

		PrismCursorRenderer.Render(drawingContext, DesiredSize, 1d);
	}
}
