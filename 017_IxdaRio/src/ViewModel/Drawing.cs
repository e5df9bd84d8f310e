using AttributeFilters;
using Microsoft.FSharp.Core;
using Microsoft.Msagl.Drawing;
using Color = Microsoft.Msagl.Drawing.Color;
using SolidColorBrush = System.Windows.Media.SolidColorBrush;

namespace IxdaRio.ViewModel;

[CompilationMapping(SourceConstructFlags.Module)]
public static class StyleTemplateObjects
{
    /// <summary>
    /// Returns the shared template node itself, so anything set on it changes every later use of
    /// the template.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static Node Node
    {
        get
        {
            return PaletteResources.NodeTemplate;
        }
    }
    /// <summary>
    /// Same rule as the node template: this is one shared edge instance.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static Edge Edge
    {
        get
        {
            return PaletteResources.EdgeTemplate;
        }
    }
}
/// <summary>
/// Each colour below has a matching brush for drawing with WPF, while the colours themselves are
/// graph layout colours.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class GraphPalette
{
    #region Colors
    /// <summary>
    /// Layout graph colours for nodes and edges, each read from the shared palette resources on
    /// every access.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Colors
    {
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Color DefaultNode
        {
            get
            {
                return PaletteResources.DefaultNodeColor;
            }
        }

        /// <summary>
        /// Used for the node under the mouse, which is distinct from the context node colour.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Color NodeUnderCursor
        {
            get
            {
                return PaletteResources.NodeUnderCursorColor;
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Color ContextNode
        {
            get
            {
                return PaletteResources.ContextNodeColor;
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Color HistoricNodeFill
        {
            get
            {
                return PaletteResources.HistoricNodeFillColor;
            }
        }
        /// <summary>
        /// Lets a node stay in the layout while not showing up when drawn.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Color TransparentNode
        {
            get
            {
                return PaletteResources.TransparentNodeColor;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static Color DefaultEdge
        {
            get
            {
                return PaletteResources.DefaultEdgeColor;
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Color EdgeUnderCursor
        {
            get
            {
                return PaletteResources.EdgeUnderCursorColor;
            }
        }

    }
    #endregion
    #region Brushes
    /// <summary>
    /// WPF brushes that match the colours above, for drawing outside the graph layout.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Brushes
    {
        [CompilationMapping(SourceConstructFlags.Value)]
        public static SolidColorBrush DefaultNode
        {
            get
            {
                return PaletteResources.DefaultNodeBrush;
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static SolidColorBrush DefaultEdge
        {
            get
            {
                return PaletteResources.DefaultEdgeBrush;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static SolidColorBrush EdgeUnderCursor
        {
            get
            {
                return PaletteResources.EdgeUnderCursorBrush;
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static SolidColorBrush ContextNode
        {
            get
            {
                return PaletteResources.ContextNodeBrush;
            }
        }
        /// <summary>
        /// Pairs with the HistoricNodeFill colour so both drawing paths fill historic nodes the
        /// same way.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static SolidColorBrush HistoricNodeFill
        {
            get
            {
                return PaletteResources.HistoricNodeFillBrush;
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static SolidColorBrush TransparentNode
        {
            get
            {
                return PaletteResources.TransparentNodeBrush;
            }
        }
    }
    #endregion
}
