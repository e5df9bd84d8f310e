/*
 * Button with a Label text whose TextBlock is shown only when Label holds a non-empty string.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Controls;

/// <summary>
/// A quick shortcut button to copy a value to the clipboard.
/// </summary>
public partial class CopyToClipboardButton : Button
{
    public static readonly DependencyProperty LabelProperty =
        DependencyProperty.Register(nameof(Label), typeof(string), typeof(CopyToClipboardButton),
            new PropertyMetadata(null, OnLabelChanged));

    public CopyToClipboardButton()
    {
        InitializeComponent();
    }

    public string? Label
    {
        get => (string?)GetValue(LabelProperty);
        set => SetValue(LabelProperty, value);
    }

    /// <summary>
    /// Runs only when Label changes, so while Label keeps its null default the TextBlock's
    /// visibility is whatever the XAML gives it; a null or empty value collapses it.
    /// </summary>
    private static void OnLabelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is CopyToClipboardButton btn)
        {
            btn.LabelTextBlock.SetCurrentValue(VisibilityProperty,
                string.IsNullOrEmpty(e.NewValue as string) ? Visibility.Collapsed : Visibility.Visible);
        }
    }
}
