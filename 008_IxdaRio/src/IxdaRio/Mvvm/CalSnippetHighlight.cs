using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Vallavan.Services.WorkspaceQuery;

namespace IxdaRio.Mvvm;

/// <summary>
/// Styles a CAL snippet's lines from its host-supplied spans, painting every character the spans don't
/// cover with the default <see cref="CodeKind.Default"/> style, with lexical coloring in between.
///
/// Paints through <c>Run</c> inlines into the host <see cref="TextBlock"/>, each run styled by the
/// resource key of its style. Repaints on the Text or Spans change.
/// </summary>
public static class CalSnippetHighlight
{
    /// <summary>
    /// The snippet source; Use in the host: <c>&lt;TextBlock local:CalSnippetHighlight.Text="{Binding Snippet}"
    /// local:CalSnippetHighlight.Spans="{Binding SnippetSpans}" .../&gt;</c>
    /// </summary>
    public static readonly DependencyProperty TextProperty =
        DependencyProperty.RegisterAttached("Text", typeof(string), typeof(CalSnippetHighlight), new PropertyMetadata(default(string), OnChanged));
    public static string? GetText(DependencyObject d) => (string?)d.GetValue(TextProperty);
    public static void SetText(DependencyObject d, string? value) => d.SetValue(TextProperty, value);

    /// <summary>
    /// The spans to style (bindable). The lexical Default paint always runs underneath these, so
    /// "everything outside the spans == default" holds by construction.
    /// </summary>
    public static readonly DependencyProperty SpansProperty =
        DependencyProperty.RegisterAttached("Spans", typeof(IReadOnlyList<SnippetStyleSpan>), typeof(CalSnippetHighlight), new PropertyMetadata(default(IReadOnlyList<SnippetStyleSpan>), OnChanged));
    public static IReadOnlyList<SnippetStyleSpan>? GetSpans(DependencyObject d) => (IReadOnlyList<SnippetStyleSpan>?)d.GetValue(SpansProperty);
    public static void SetSpans(DependencyObject d, IReadOnlyList<SnippetStyleSpan>? value) => d.SetValue(SpansProperty, value);

    private static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is TextBlock block)
        {
            // Text and Spans share this callback. It repaints from the current values of both, so
            // the order in which they are set does not matter.
            Render(block, GetText(block) ?? "", GetSpans(block));
        }
    }

    private static void Render(TextBlock block, string text, IReadOnlyList<SnippetStyleSpan>? spans)
    {
        // Start offset of each line
        var lineStarts = new List<int> { 0 };
        // Only '\n' starts a new line, so in "\r\n" text the '\r' stays at the end of the previous
        // line. Example: "ab\ncd" gives starts [0, 3].
        for (var i = 0; i < text.Length; i++)
        {
            if (text[i] == '\n')
            {
                lineStarts.Add(i + 1);
            }
        }

        // Style key per character
        var styles = new string[text.Length];

        void Paint(int line, int column, int length, string style)
        {
            // A span whose line lies outside the text is ignored.
            if (line < 0 || line >= lineStarts.Count)
            {
                return;
            }

            var start = lineStarts[line] + column;
            // Example for "ab\ncd": line 0 stops at 3 - 1 = 2, before the '\n'. The last line runs
            // to text.Length.
            var lim = line + 1 < lineStarts.Count ? lineStarts[line + 1] - 1 : text.Length;   // never past the line's end
            // The length is clipped at the line end, so a span never spills onto the next line.
            var end = Math.Min(start + length, lim);
            for (var p = start; p < end; p++)
            {
                styles[p] = style;
            }
        }

        // Bottom layer first: every character gets a style
        Array.Fill(styles, CodeStyles.Key(CodeKind.Default));

        // Middle layer, lexical coloring
        foreach (var s in LexicalColoring.ofText(text))
        {
            // Lexer kinds overwrite Default, and the host spans below overwrite both.
            Paint(s.Line, s.Column, s.Length, CodeStyles.Key(s.Kind));
        }

        // Last layer, host spans
        if (spans != null)
        {
            foreach (var s in spans)
            {
                // Where host spans overlap, the later one in the list wins.
                Paint(s.Line, s.Column, s.Length, s.StyleKey);
            }
        }

        // One Run per stretch of equal style within a line
        block.Inlines.Clear();
        var b = 0;

        while (b < text.Length)
        {
            // Each '\n' becomes a LineBreak and never goes into a Run.
            if (text[b] == '\n')
            {
                block.Inlines.Add(new LineBreak());
                b++;
                continue;
            }

            var start = b;

            // Extend the run while the style holds and the line goes on
            while (b < text.Length && text[b] != '\n' && text[b] != '\r' && styles[b] == styles[start])
            {
                b++;
            }

            // The stretch is empty when it starts on a '\r'. The skip below then moves past it, so
            // the outer loop always advances.
            if (b > start)
            {
                // Styled by resource key, found by style NAME in Application.Resources
                var bucket = new Run(text.Substring(start, b - start));
                // A resource reference, not a one-time lookup, so replacing the style resource
                // restyles runs already created.
                bucket.SetResourceReference(FrameworkContentElement.StyleProperty, styles[start]);
                bucket.FontSize = block.FontSize;      // the host's size on every run
                block.Inlines.Add(bucket);
            }

            // '\r' is dropped from the output, so "\r\n" yields a single LineBreak.
            if (b < text.Length && text[b] == '\r')
            {
                b++;
            }
        }
    }
}
