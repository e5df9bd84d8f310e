using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using IxdaRio.Views.Pages;

namespace IxdaRio.AttachedProperties
{
    /// <summary>
    /// Holds the colour-coded segments of the host client's MCP configuration snippet as an attached
    /// property so the MCP Server guide can swap the snippet and the access-control block without
    /// rebuilding the <see cref="TextBlock"/>.
    /// </summary>
    public static class McpConfigSnippetService
    {
        /// <summary>   Identifies the <see cref="SegmentsProperty"/> dependency property. </summary>
        public static readonly DependencyProperty SegmentsProperty =
            DependencyProperty.RegisterAttached(
                "Segments",
                typeof(IEnumerable<McpConfigSegment>),
                typeof(McpConfigSnippetService),
                new PropertyMetadata(null, OnSegmentsChanged));

        /// <summary>
        /// Returns null when nothing was set, since the registered default value is null.
        /// </summary>
        public static IEnumerable<McpConfigSegment> GetSegments(DependencyObject obj)
        {
            return (IEnumerable<McpConfigSegment>)obj.GetValue(SegmentsProperty);
        }

        public static void SetSegments(DependencyObject obj, IEnumerable<McpConfigSegment> value)
        {
            obj.SetValue(SegmentsProperty, value);
        }

        /// <summary>
        /// Rebuilds the <see cref="TextBlock"/> with one <see cref="Run"/> per segment or a
        /// <see cref="LineBreak"/> for every line break.
        /// </summary>
        private static void OnSegmentsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The property may be attached to any element, but only a TextBlock is rendered; on
            // other elements the value is stored and ignored.
            if (d is not TextBlock textBlock)
                return;

            // Cleared before the null check, so setting the property to null empties the TextBlock
            // instead of leaving the previous snippet.
            textBlock.Inlines.Clear();

            if (e.NewValue is not IEnumerable<McpConfigSegment> segments)
                return;

            // Segments are rendered in enumeration order, and a NewLine segment becomes a
            // LineBreak with its text ignored.
            foreach (McpConfigSegment segment in segments)
            {
                textBlock.Inlines.Add(
                    segment.Kind == McpConfigSegmentKind.NewLine
                        ? new LineBreak()
                        : CreateRun(segment));
            }
        }

        /// <summary>   Maps a segment kind onto its theme-aware colour resource. </summary>
        private static Run CreateRun(McpConfigSegment segment)
        {
            // Whitespace and any kind without a case keep the TextBlock's inherited foreground.
            Run run = new Run(segment.Text);

            switch (segment.Kind)
            {
                case McpConfigSegmentKind.EnvelopeKey:
                    // Envelope keys share the identifier colour and differ from server keys and
                    // property names only by weight.
                    Foreground(run, "CodeIdentifierForeground");
                    run.FontWeight = FontWeights.SemiBold;
                    break;

                case McpConfigSegmentKind.ServerKey:
                case McpConfigSegmentKind.PropertyName:
                    Foreground(run, "CodeIdentifierForeground");
                    break;

                case McpConfigSegmentKind.StringValue:
                    Foreground(run, "CodeTextLiteralForeground");
                    break;

                case McpConfigSegmentKind.Bracket:
                case McpConfigSegmentKind.Punctuation:
                    Foreground(run, "CodeDefaultForeground");
                    break;
            }

            return run;
        }

        private static void Foreground(Run run, string resourceKey)
        {
            // A resource reference rather than a fixed brush, so the colours follow a theme switch
            // without rebuilding the runs.
            run.SetResourceReference(TextElement.ForegroundProperty, resourceKey);
        }
    }
}
