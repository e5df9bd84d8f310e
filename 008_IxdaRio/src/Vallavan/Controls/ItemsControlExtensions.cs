using Vallavan.Controls;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Vallavan.Controls
{
	public static class ItemsControlExtensions
	{
		public static async Task VerticalScrollTo(this ListView listView, ListViewItem listViewItem, Func<double, double, double, double> position)
		{
			if (null == listView)
				throw new ArgumentNullException("listView");

			if (null == listViewItem)
				throw new ArgumentNullException("listViewItem");

			// This relies on the ListView template having a Decorator as its first visual child
			// with the ScrollViewer inside it; before the template is applied this throws.
			var scrollBorder = VisualTreeHelper.GetChild(listView, 0) as Decorator;
			if (null == scrollBorder)
				throw new InvalidOperationException("Could not find scrollBorder");

			var scrollViewer = scrollBorder.Child as ScrollViewer;

			/* BringIntoView is required if this is off-screen because the property 
			 * `Item.ActualHeight` will be zero until it comes close to being viewed! */
			listViewItem.BringIntoView();
		
			/* Eliminates a bug that sometimes makes the scrollviewer settle into a 
			 * position somewhere between vertical and horizontal*/
			scrollViewer.ScrollToLeftEnd();

			// Running at Loaded priority waits for the layout pass set off by BringIntoView, so
			// the item's position is measured after it has moved.
			await listViewItem.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, (Action)(() =>
			{
				var point = listViewItem.TranslatePoint(new Point(0, 0), scrollViewer);
				// The delegate gets (viewport height, current offset, item top relative to the
				// viewer) and returns the new offset; for example 400, 1000, 150 with h/2 centring
				// gives 1000 + 150 - 200 = 950.
				var top = position(scrollViewer.ActualHeight, scrollViewer.ContentVerticalOffset, point.Y);
				scrollViewer.ScrollToVerticalOffset(top);
			}));
		}
	}
}
