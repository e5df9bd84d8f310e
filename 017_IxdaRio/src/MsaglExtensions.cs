/*
 * Calls LayoutEditor's drag-selection methods through reflection and copies style values onto
 * nodes and edges. Each method is looked up by name among public instance methods the first time
 * it is used. The result is cached in a Lazy, so later calls skip the search. invoke throws
 * MissingMethodException when the lookup found nothing. The SetAttr overloads copy a fixed set of
 * properties into the target's own Attr object instead of replacing it.
 */
using System;
using System.Linq;
using System.Reflection;
using Microsoft.Msagl.Drawing;

namespace IxdaRio
{
    public static class MsaglExtensions
    {
        /// <summary>
        /// Matches the name exactly, case-sensitive, and returns null when no method has it. If
        /// overloads share the name, the first one reflection reports is taken.
        /// </summary>
        internal static MethodInfo findByName(string name)
        {
            return typeof(LayoutEditor).GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .Where(m => string.Equals(m.Name, name))
                .FirstOrDefault();
        }

        internal static Lazy<MethodInfo> LayoutEditor_SelectObjectForDragging { get; } =
            new Lazy<MethodInfo>(() => findByName(nameof(LayoutEditor.SelectObjectForDragging)));

        internal static Lazy<MethodInfo> LayoutEditor_UnselectObjectForDragging { get; } =
            new Lazy<MethodInfo>(() => findByName(nameof(LayoutEditor.UnselectObjectForDragging)));

        internal static Lazy<MethodInfo> LayoutEditor_UnselectEverything { get; } =
            new Lazy<MethodInfo>(() => findByName(nameof(LayoutEditor.UnselectEverything)));

        /// <summary>
        /// A failed lookup is reported here, at call time, rather than when the Lazy is created.
        /// The arguments are passed unchanged to MethodInfo.Invoke.
        /// </summary>
        static void invoke(Lazy<MethodInfo> method, string name, LayoutEditor editor, params object[] args) =>
            (method.Value ?? throw new MissingMethodException(nameof(LayoutEditor), name)).Invoke(editor, args);

        /// <summary>Adds the object to the editor's drag group.</summary>
        public static void MarkForDragging(this LayoutEditor editor, IViewerObject obj) =>
            invoke(LayoutEditor_SelectObjectForDragging, nameof(LayoutEditor.SelectObjectForDragging), editor, obj);

        /// <summary>Takes the object out of the editor's drag group.</summary>
        public static void UnmarkForDragging(this LayoutEditor editor, IViewerObject obj) =>
            invoke(LayoutEditor_UnselectObjectForDragging, nameof(LayoutEditor.UnselectObjectForDragging), editor, obj);

        public static void SetAttr(this Node node, NodeAttr attr)
        {
            // If either attribute object is null, nothing is copied.
            if (attr == null || node.Attr == null)
            {
                return;
            }

            // Writing into the node's existing Attr means code holding that object sees the new
            // values. Properties not listed below keep their old values.
            NodeAttr n = node.Attr;
            n.ClusterLabelMargin = attr.ClusterLabelMargin;
            n.Color = attr.Color;
            n.FillColor = attr.FillColor;
            n.LabelWidthToHeightRatio = attr.LabelWidthToHeightRatio;
            n.LineWidth = attr.LineWidth;
            n.Padding = attr.Padding;
            n.Shape = attr.Shape;
            n.XRadius = attr.XRadius;
            n.YRadius = attr.YRadius;
        }

        public static void SetAttr(this Edge edge, EdgeAttr attr)
        {
            // As with nodes, a null source or target makes this call do nothing.
            if (attr == null || edge.Attr == null)
            {
                return;
            }

            // The edge keeps its own Attr object, and only these seven properties are overwritten.
            EdgeAttr n = edge.Attr;
            n.Color = attr.Color;
            n.LineWidth = attr.LineWidth;
            n.ArrowheadAtSource = attr.ArrowheadAtSource;
            n.ArrowheadAtTarget = attr.ArrowheadAtTarget;
            n.ArrowheadLength = attr.ArrowheadLength;
            n.Length = attr.Length;
            n.Separation = attr.Separation;
        }
    }
}
