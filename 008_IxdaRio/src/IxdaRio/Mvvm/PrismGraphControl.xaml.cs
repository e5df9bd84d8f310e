/*
 * Hosts a graph viewer inside a scroll viewer and docks it into the inner panel. Setting Graph
 * passes the new graph to that viewer, and edge curves are smoothed again after each layout
 * finishes. Before a graph swap, BeginGraphTransition can lay a snapshot of the capture panel over
 * the view, and EndGraphTransition fades it out, so the two are called as a pair. CaptureViewport
 * and RestoreViewport read the canvas render matrix and rebuild it around the control's centre,
 * which keeps zoom and focus across a relayout.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Microsoft.Msagl.Core.Geometry.Curves;
using Microsoft.Msagl.Core.Layout;
using Microsoft.Msagl.Drawing;
using Microsoft.Msagl.Layout.Layered;
using Microsoft.Msagl.WpfGraphControl;
using IxdaRio.Mvvm.Helpers;

namespace IxdaRio.Mvvm
{
	public partial class PrismGraphControl : ScrollViewer
	{
		/// <summary>
		/// Each change calls SetGraph, which assumes GraphViewer is already assigned.
		/// </summary>
		public static readonly DependencyProperty GraphProperty = DependencyProperty.Register(
			nameof(Graph),
			typeof(Graph),
			typeof(PrismGraphControl),
			new PropertyMetadata(default(Graph),
				(d, e) =>
				{
					var control = (PrismGraphControl)d;
					control?.SetGraph();
				}));

		public static readonly DependencyProperty GraphViewerProperty = DependencyProperty.Register(
			nameof(GraphViewer),
			typeof(GraphViewer),
			typeof(PrismGraphControl),
			new PropertyMetadata(default(GraphViewer),
				(d, e) =>
				{
				}));

		private Image? _transitionOverlay;

		public PrismGraphControl()
		{
			InitializeComponent();

			var control = new GraphViewer
			{
				GraphCanvas = { Background = Brushes.Transparent }
			};
			GraphViewer = control;
			GraphViewer.BindToPanel(dockPanel);
			// Runs after every layout the viewer completes, not only the first.
			GraphViewer.LayoutComplete += (_, _) => SmoothEdgeCurves.Apply(GraphViewer);
		}

		public void SaveToPngFile(string fileName, Helpers.DpiScale dpiScale = Helpers.DpiScale.X1)
		{
			// Callers on any thread can save, because the capture itself runs synchronously on the
			// UI thread.
			Dispatcher.Invoke(() => imageCapture.SaveElementToPngFile(fileName, dpiScale));
		}

		public void BeginGraphTransition()
		{
			// Removes any leftover overlay, so a second Begin without an End does not stack
			// snapshots.
			if (_transitionOverlay != null)
			{
				imageCapture.Children.Remove(_transitionOverlay);
				_transitionOverlay = null;
			}

			double actualW = imageCapture.ActualWidth;
			double actualH = imageCapture.ActualHeight;

			// An unmeasured panel has nothing to render, so no overlay is made and
			// EndGraphTransition then returns at once.
			if (actualW < 1 || actualH < 1)
			{
				return;
			}

			try
			{
				System.Windows.DpiScale dpiScale = VisualTreeHelper.GetDpi(this);

				// Device pixels are DIPs times the DPI scale. For example, 401 DIPs at 1.5 gives
				// Ceiling(601.5), which is 602.
				int pixelWidth  = (int)Math.Ceiling(actualW * dpiScale.DpiScaleX);
				int pixelHeight = (int)Math.Ceiling(actualH * dpiScale.DpiScaleY);

				var rtb = new RenderTargetBitmap(
					pixelWidth, pixelHeight,
					dpiScale.PixelsPerInchX, dpiScale.PixelsPerInchY,
					PixelFormats.Pbgra32);

				rtb.Render(imageCapture);
				rtb.Freeze();

				var overlay = new Image
				{
					Source              = rtb,
					Stretch             = Stretch.None,
					HorizontalAlignment = HorizontalAlignment.Stretch,
					VerticalAlignment   = VerticalAlignment.Stretch,
					IsHitTestVisible    = false,
					SnapsToDevicePixels = true,
				};
				// The snapshot is topmost and ignores hit-testing, so it hides the redraw beneath
				// it while mouse input still passes through.
				Panel.SetZIndex(overlay, int.MaxValue);
				imageCapture.Children.Add(overlay);
				_transitionOverlay = overlay;
			}
			catch
			{
				// If rendering fails, no overlay is kept and the transition is simply skipped.
				_transitionOverlay = null;
			}
		}

		public void EndGraphTransition()
		{
			if (_transitionOverlay == null)
			{
				return;
			}

			var overlay = _transitionOverlay;

			// Queued at Render priority so the fade starts after pending render work. The identity
			// check drops this call if a newer Begin replaced the overlay meanwhile.
			Dispatcher.BeginInvoke(() =>
			{
				if (_transitionOverlay != overlay)
				{
					return;
				}

				var anim = new DoubleAnimation
				{
					From      = 1.0,
					To        = 0.0,
					Duration  = TimeSpan.FromMilliseconds(180),
					BeginTime = TimeSpan.FromMilliseconds(20)
				};

				anim.Completed += (_, __) =>
				{
					// Prevents an older animation from removing a newer overlay.
					if (_transitionOverlay == overlay)
					{
						imageCapture.Children.Remove(overlay);
						_transitionOverlay = null;
					}
				};

				overlay.BeginAnimation(Image.OpacityProperty, anim);
			}, DispatcherPriority.Render);
		}

		public Graph Graph
		{
			get => (Graph)GetValue(GraphProperty);
			set => SetValue(GraphProperty, value);
		}

		public GraphViewer GraphViewer
		{
			get => (GraphViewer)GetValue(GraphViewerProperty);
			set => SetValue(GraphViewerProperty, value);
		}

		private void SetGraph()
		{
			GraphViewer.Graph = Graph;
		}

		public readonly record struct ViewportSnapshot(
			double Scale,
			double FocusX,
			double FocusY,
			double YSign,
			bool IsValid);

		/// <summary>
		/// Converts the control's centre into graph coordinates. For example, with scale 2, OffsetX
		/// 100 and width 400, focusX is (200 - 100) / 2 = 50. Without a matrix transform, or with a
		/// near-zero scale, it returns default, where IsValid is false.
		/// </summary>
		public ViewportSnapshot CaptureViewport()
		{
			if (GraphViewer?.GraphCanvas is not { } graphCanvas ||
				graphCanvas.RenderTransform is not MatrixTransform { Matrix: var m })
			{
				return default;
			}

			double absScale = Math.Abs(m.M11);
			if (absScale < 1e-9)
			{
				return default;
			}

			// The scale is kept as a magnitude, and the Y-axis sign is kept separately so a
			// flipped Y axis is restored correctly.
			double yn    = m.M22 < 0 ? -1.0 : 1.0;
			double yAxis = yn * absScale;

			double cx = ActualWidth  / 2.0;
			double cy = ActualHeight / 2.0;

			double focusX = (cx - m.OffsetX) / absScale;
			double focusY = (cy - m.OffsetY) / yAxis;

			return new ViewportSnapshot(absScale, focusX, focusY, yn, IsValid: true);
		}

		/// <summary>
		/// Inverse of CaptureViewport: the offset is the centre minus scale times focus. With
		/// focusX 50, scale 2 and width 400, the offset is back to 100. The overrides recentre on
		/// another point at the same zoom.
		/// </summary>
		public void RestoreViewport(
			ViewportSnapshot snap,
			double? overrideFocusX = null,
			double? overrideFocusY = null)
		{
			if (!snap.IsValid)
			{
				return;
			}

			if (GraphViewer?.GraphCanvas is not { } graphCanvas)
			{
				return;
			}

			double scale = snap.Scale;
			double yAxis = snap.YSign * scale;
			double focusX = overrideFocusX ?? snap.FocusX;
			double focusY = overrideFocusY ?? snap.FocusY;

			double cx = ActualWidth  / 2.0;
			double cy = ActualHeight / 2.0;

			double newOffsetX = cx - scale * focusX;
			double newOffsetY = cy - yAxis * focusY;

			graphCanvas.RenderTransform = new MatrixTransform(
				scale, 0,
				0,     yAxis,
				newOffsetX, newOffsetY);
		}

		public event EventHandler? RightMouseUp;

		public void RaiseRightMouseUp()
		{
			RightMouseUp?.Invoke(this, EventArgs.Empty);
		}
	}
}
