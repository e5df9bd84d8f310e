/*
 * Exposes the graph control's node and edge templates, its Msagl drawing colors and its WPF
 * brushes as static read-only properties. Each getter reads a static field of
 * IxdaRio.GraphControlStartup.GraphControl on every access, so nothing is cached here, and a field
 * reassigned there shows up at the next read. The aliases bind Color to the Msagl type and take
 * only SolidColorBrush from System.Windows.Media.
 */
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
    /// Template node read from the graph control's static field on each access; the getter adds no
    /// fallback or check of its own.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static Node Node
    {
        get
        {
            return IxdaRio.GraphControlStartup.GraphControl.nodeTemplate;
        }
    }
    /// <summary>
    /// Edge counterpart of Node, likewise read live from GraphControl's edgeTemplate field.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static Edge Edge
    {
        get
        {
            return IxdaRio.GraphControlStartup.GraphControl.edgeTemplate;
        }
    }
}
[CompilationMapping(SourceConstructFlags.Module)]
public static class GraphPalette
{
    #region Colors
    /// <summary>
    /// Msagl Color values, listed with node colors first and edge colors after.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Colors
    {
        /// <summary>
        /// A color and a brush with the same name read separate fields, and nothing here ties them
        /// together, so the two can differ.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Color DefaultNode
        {
            get
            {
                return IxdaRio.GraphControlStartup.GraphControl.defaultNodeColor;
            }
        }

        /// <summary>
        /// Color for the node under the cursor; Brushes has no member with this name.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Color NodeUnderCursor
        {
            get
            {
                return IxdaRio.GraphControlStartup.GraphControl.nodeUnderCursorColor;
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Color ContextNode
        {
            get
            {
                return IxdaRio.GraphControlStartup.GraphControl.contextNodeColor;
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Color HistoricNodeFill
        {
            get
            {
                return IxdaRio.GraphControlStartup.GraphControl.historicNodeFillColor;
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Color TransparentNode
        {
            get
            {
                return IxdaRio.GraphControlStartup.GraphControl.transparentNodeColor;
            }
        }

        /// <summary>
        /// Edge colors start here; DefaultEdge and EdgeUnderCursor match the Brushes members of the
        /// same names.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Color DefaultEdge
        {
            get
            {
                return IxdaRio.GraphControlStartup.GraphControl.defaultEdgeColor;
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Color EdgeUnderCursor
        {
            get
            {
                return IxdaRio.GraphControlStartup.GraphControl.edgeUnderCursorColor;
            }
        }

    }
    #endregion
    #region Brushes
    /// <summary>
    /// WPF brushes, read the same way as Colors; the member order differs from Colors, so pair the
    /// two by name rather than by position.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Brushes
    {
        [CompilationMapping(SourceConstructFlags.Value)]
        public static SolidColorBrush DefaultNode
        {
            get
            {
                return IxdaRio.GraphControlStartup.GraphControl.defaultNodeBrush;
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static SolidColorBrush DefaultEdge
        {
            get
            {
                return IxdaRio.GraphControlStartup.GraphControl.defaultEdgeBrush;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static SolidColorBrush EdgeUnderCursor
        {
            get
            {
                return IxdaRio.GraphControlStartup.GraphControl.edgeUnderCursorBrush;
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static SolidColorBrush ContextNode
        {
            get
            {
                return IxdaRio.GraphControlStartup.GraphControl.contextNodeBrush;
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static SolidColorBrush HistoricNodeFill
        {
            get
            {
                return IxdaRio.GraphControlStartup.GraphControl.historicNodeFillBrush;
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static SolidColorBrush TransparentNode
        {
            get
            {
                return IxdaRio.GraphControlStartup.GraphControl.transparentNodeBrush;
            }
        }
    }
    #endregion
}
