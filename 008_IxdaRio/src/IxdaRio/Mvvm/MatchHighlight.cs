/*
 * Rebuilds a TextBlock's inlines whenever its attached Text or Positions changes, splitting the
 * text into Runs of consecutive characters with the same matched state and making the matched runs
 * SemiBold. Positions go into a set, so duplicates are harmless and indexes outside the text are
 * never looked up.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace IxdaRio.Mvvm;

/// <summary>
/// Bolds the characters of a TextBlock at given zero-based indexes (bind a result item's
/// <c>Positions</c>). Paints through Run inlines; runs that are not matched keep the block's own weight.
/// </summary>
public static class MatchHighlight
{
    public static readonly DependencyProperty TextProperty =
        DependencyProperty.RegisterAttached("Text", typeof(string), typeof(MatchHighlight), new PropertyMetadata(default(string), OnChanged));
    public static string? GetText(DependencyObject d) => (string?)d.GetValue(TextProperty);
    public static void SetText(DependencyObject d, string? value) => d.SetValue(TextProperty, value);

    public static readonly DependencyProperty PositionsProperty =
        DependencyProperty.RegisterAttached("Positions", typeof(IReadOnlyList<int>), typeof(MatchHighlight), new PropertyMetadata(default(IReadOnlyList<int>), OnChanged));
    public static IReadOnlyList<int>? GetPositions(DependencyObject d) => (IReadOnlyList<int>?)d.GetValue(PositionsProperty);
    public static void SetPositions(DependencyObject d, IReadOnlyList<int>? value) => d.SetValue(PositionsProperty, value);

    private static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not TextBlock block)
        {
            return;
        }

        var text = GetText(block) ?? "";
        // A null Positions list means no character is bold.
        var bold = new HashSet<int>(GetPositions(block) ?? Array.Empty<int>());

        block.Inlines.Clear();
        int i = 0;

        // Example: text "abcd" with positions {1,2} yields runs "a", "bc" (SemiBold) and "d";
        // empty text leaves the block with no inlines.
        while (i < text.Length)
        {
            // Runs of equal highlight state
            var matched = bold.Contains(i);
            var j = i + 1;

            // j starts one past i, so each run holds at least one character and the outer loop
            // always advances.
            while (j < text.Length && bold.Contains(j) == matched)
            {
                j++;
            }

            var run = new Run(text.Substring(i, j - i));

            if (matched)
            {
                run.FontWeight = FontWeights.SemiBold;
            }

            block.Inlines.Add(run);
            i = j;
        }
    }
}
