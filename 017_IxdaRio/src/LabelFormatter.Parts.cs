using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.FSharp.Core;

#nullable enable

namespace IxdaRio;

public static partial class LabelFormatter
{
    /// <summary>A marker glyph in the icon font loaded by AddMarkers.</summary>
    internal static TextBlock CreateIconTextBlock(string glyph)
    {
        TextBlock block = new();
        block.Inlines.Add(new Run(glyph));
        if (fluentSystemIconsRegular != null)
        {
            block.FontFamily = fluentSystemIconsRegular;
        }
        return block;
    }

    /// <summary>A plain run; null gives an empty run (a padding slot around the label text).</summary>
    internal static Run CreateTextRun(Options options, string? text)
    {
        return new Run(text ?? "");
    }

    /// <summary>
    /// Writes the label attributes after the text, as in source: Locked, MaxLength and Comment.
    /// </summary>
    internal static void AddAttributes(Options options, TextBlock labelTextBlock, FSharpOption<bool>? locked, FSharpOption<int>? maxLength, FSharpOption<string>? comment, Unit? unitVar)
    {
        if (locked != null)
        {
            labelTextBlock.Inlines.Add(new Run($", Locked = {(locked.Value ? "true" : "false")}"));
        }
        if (maxLength != null)
        {
            labelTextBlock.Inlines.Add(new Run($", MaxLength = {maxLength.Value}"));
        }
        if (comment != null)
        {
            labelTextBlock.Inlines.Add(new Run(", Comment = "));
            labelTextBlock.Inlines.Add(CreateTextRun(options, "'" + comment.Value + "'"));
        }
    }
}

/// <summary>
/// Mouse clicks of an element as observables: one event per left click, or per left double click
/// (ClickCount 2). Each subscription attaches its own handler and detaches it when disposed.
/// </summary>
internal static class XamlHelpers
{
    internal static System.IObservable<System.Windows.Input.MouseButtonEventArgs> LeftClicks(System.Windows.UIElement element) =>
        LeftButtonDowns(element, 1);

    internal static System.IObservable<System.Windows.Input.MouseButtonEventArgs> DoubleLeftClicks(System.Windows.UIElement element) =>
        LeftButtonDowns(element, 2);

    static System.IObservable<System.Windows.Input.MouseButtonEventArgs> LeftButtonDowns(System.Windows.UIElement element, int clickCount) =>
        System.Reactive.Linq.Observable.Where(
            System.Reactive.Linq.Observable.Select(
                System.Reactive.Linq.Observable.FromEventPattern<System.Windows.Input.MouseButtonEventHandler, System.Windows.Input.MouseButtonEventArgs>(
                    h => element.MouseLeftButtonDown += h, h => element.MouseLeftButtonDown -= h),
                e => e.EventArgs),
            e => e.ClickCount == clickCount);
}
