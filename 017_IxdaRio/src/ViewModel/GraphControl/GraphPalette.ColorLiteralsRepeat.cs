/*
 * Defines the graph view's colour scheme twice: once as MSAGL drawing colours given by red, green
 * and blue values, and once as WPF solid brushes. Each brush is built by copying the alpha, red,
 * green and blue channels of the matching MSAGL colour. Editing a value in Colors therefore also
 * changes the brush of the same name, and the brush needs no edit of its own. Not every colour has
 * a brush: the close and node-under-cursor colours exist only on the MSAGL side.
 */
using Microsoft.Msagl.Drawing;
using System.Windows.Media;

namespace IxdaRio.ViewModel.GraphControl
{
    public static class GraphPalette
    {
        /// <summary>
        /// Every colour here is created once, when the class is first used, and each getter then
        /// returns that same stored value.
        /// </summary>
        public static class Colors
        {
            public static Microsoft.Msagl.Drawing.Color DefaultNode { get; } = new Microsoft.Msagl.Drawing.Color(71, 71, 71);

            /// <summary>
            /// This holds the same red, green and blue values as EdgeUnderCursor but is a separate
            /// property, so changing one leaves the other as it is.
            /// </summary>
            public static Microsoft.Msagl.Drawing.Color NodeUnderCursor { get; } = new Microsoft.Msagl.Drawing.Color(96, 178, 255);

            public static Microsoft.Msagl.Drawing.Color ContextNode { get; } = new Microsoft.Msagl.Drawing.Color(255, 204, 50);

            public static Microsoft.Msagl.Drawing.Color HistoricNodeFill { get; } = new Microsoft.Msagl.Drawing.Color(0, 63, 125);

            /// <summary>
            /// This is taken from MSAGL's predefined Transparent colour rather than built from red,
            /// green and blue values, so it carries whatever alpha that colour has.
            /// </summary>
            public static Microsoft.Msagl.Drawing.Color TransparentNode { get; } = Microsoft.Msagl.Drawing.Color.Transparent;

            public static Microsoft.Msagl.Drawing.Color DefaultEdge { get; } = new Microsoft.Msagl.Drawing.Color(255, 255, 255);

            public static Microsoft.Msagl.Drawing.Color EdgeUnderCursor { get; } = new Microsoft.Msagl.Drawing.Color(96, 178, 255);

            /// <summary>
            /// CloseEdge and CloseNode are a pale and a darker variant of one hue.
            /// </summary>
            public static Microsoft.Msagl.Drawing.Color CloseEdge { get; } = new Microsoft.Msagl.Drawing.Color(245, 215, 217);

            public static Microsoft.Msagl.Drawing.Color CloseNode { get; } = new Microsoft.Msagl.Drawing.Color(185, 110, 115);
        }

        /// <summary>
        /// Each brush reads its Colors property when the brush is initialised, so the brush depends
        /// on the MSAGL value rather than on its own constant. The getter returns one brush
        /// instance every time, so a change made to it through one consumer shows everywhere it is
        /// used.
        /// </summary>
        public static class Brushes
        {
            /// <summary>
            /// Copying A as well as R, G and B keeps the brush's opacity equal to the MSAGL
            /// colour's opacity.
            /// </summary>
            public static SolidColorBrush DefaultNode { get; } =
                new SolidColorBrush(
                    System.Windows.Media.Color.FromArgb(
                        GraphPalette.Colors.DefaultNode.A,
                        GraphPalette.Colors.DefaultNode.R,
                        GraphPalette.Colors.DefaultNode.G,
                        GraphPalette.Colors.DefaultNode.B
                        )
                    );

            public static SolidColorBrush DefaultEdge { get; } =
                new SolidColorBrush(
                    System.Windows.Media.Color.FromArgb(
                        GraphPalette.Colors.DefaultEdge.A,
                        GraphPalette.Colors.DefaultEdge.R,
                        GraphPalette.Colors.DefaultEdge.G,
                        GraphPalette.Colors.DefaultEdge.B
                        )
                    );


            public static SolidColorBrush EdgeUnderCursor { get; } =
                new SolidColorBrush(
                    System.Windows.Media.Color.FromArgb(
                        GraphPalette.Colors.EdgeUnderCursor.A,
                        GraphPalette.Colors.EdgeUnderCursor.R,
                        GraphPalette.Colors.EdgeUnderCursor.G,
                        GraphPalette.Colors.EdgeUnderCursor.B
                        )
                    );

            public static SolidColorBrush ContextNode { get; } =
                new SolidColorBrush(
                    System.Windows.Media.Color.FromArgb(
                        GraphPalette.Colors.ContextNode.A,
                        GraphPalette.Colors.ContextNode.R,
                        GraphPalette.Colors.ContextNode.G,
                        GraphPalette.Colors.ContextNode.B
                        )
                    );

            public static SolidColorBrush HistoricNodeFill { get; } =
                new SolidColorBrush(
                    System.Windows.Media.Color.FromArgb(
                        GraphPalette.Colors.HistoricNodeFill.A,
                        GraphPalette.Colors.HistoricNodeFill.R,
                        GraphPalette.Colors.HistoricNodeFill.G,
                        GraphPalette.Colors.HistoricNodeFill.B
                        )
                    );

            /// <summary>
            /// Because the alpha channel is copied, this brush is exactly as transparent as MSAGL's
            /// Transparent colour.
            /// </summary>
            public static SolidColorBrush TransparentNode { get; } =
                new SolidColorBrush(
                    System.Windows.Media.Color.FromArgb(
                        GraphPalette.Colors.TransparentNode.A,
                        GraphPalette.Colors.TransparentNode.R,
                        GraphPalette.Colors.TransparentNode.G,
                        GraphPalette.Colors.TransparentNode.B
                        )
                    );
        }
    }
}
