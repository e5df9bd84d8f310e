/*
 * Exposes the graph control's colour palette in two forms, WPF brushes and MSAGL drawing colours,
 * by forwarding each property to FindUsagesJson.PaletteValues. Nothing is stored in this class;
 * each read goes back to PaletteValues at that moment.
 */
namespace IxdaRio.ViewModel.GraphControl
{
    using Microsoft.FSharp.Core;

    public static class GraphPalette
    {
        /// <summary>
        /// Brushes for WPF rendering. This class has no brush for a node under the cursor or for
        /// close nodes and edges; those exist only as colours below. Inside GraphPalette, the name
        /// Brushes means this class, not System.Windows.Media.Brushes.
        /// </summary>
        public static class Brushes
        {
            public static System.Windows.Media.SolidColorBrush DefaultNode => FindUsagesJson.PaletteValues.DefaultNodeBrush;

            public static System.Windows.Media.SolidColorBrush DefaultEdge => FindUsagesJson.PaletteValues.DefaultEdgeBrush;

            public static System.Windows.Media.SolidColorBrush EdgeUnderCursor => FindUsagesJson.PaletteValues.EdgeUnderCursorBrush;

            public static System.Windows.Media.SolidColorBrush ContextNode => FindUsagesJson.PaletteValues.ContextNodeBrush;

            public static System.Windows.Media.SolidColorBrush HistoricNodeFill => FindUsagesJson.PaletteValues.HistoricNodeFillBrush;

            public static System.Windows.Media.SolidColorBrush TransparentNode => FindUsagesJson.PaletteValues.TransparentNodeBrush;
        }

        /// <summary>
        /// Colours for MSAGL drawing objects. Inside GraphPalette, the name Colors likewise hides
        /// System.Windows.Media.Colors.
        /// </summary>
        public static class Colors
        {
            public static Microsoft.Msagl.Drawing.Color DefaultNode => FindUsagesJson.PaletteValues.DefaultNodeColor;

            public static Microsoft.Msagl.Drawing.Color NodeUnderCursor => FindUsagesJson.PaletteValues.NodeUnderCursorColor;

            public static Microsoft.Msagl.Drawing.Color ContextNode => FindUsagesJson.PaletteValues.ContextNodeColor;

            public static Microsoft.Msagl.Drawing.Color HistoricNodeFill => FindUsagesJson.PaletteValues.HistoricNodeFillColor;

            public static Microsoft.Msagl.Drawing.Color TransparentNode => FindUsagesJson.PaletteValues.TransparentNodeColor;

            public static Microsoft.Msagl.Drawing.Color DefaultEdge => FindUsagesJson.PaletteValues.DefaultEdgeColor;
            
            public static Microsoft.Msagl.Drawing.Color EdgeUnderCursor => FindUsagesJson.PaletteValues.EdgeUnderCursorColor;

            public static Microsoft.Msagl.Drawing.Color CloseEdge => FindUsagesJson.PaletteValues.CloseEdgeColor;

            public static Microsoft.Msagl.Drawing.Color CloseNode => FindUsagesJson.PaletteValues.CloseNodeColor;
        }
    }
}
