/*
 * Button subclass that shows its LabelTextBlock only while the Label property holds a non-empty
 * string.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.UserControls;

public partial class CopyToClipboardButton : Button
{
    public CopyToClipboardButton()
    {
        InitializeComponent();
    }

    #region Label

    public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
        nameof(Label),
        typeof(string),
        typeof(CopyToClipboardButton),
        new PropertyMetadata(null, OnLabelChanged)
    );

    public string Label
    {
        get { return (string)GetValue(LabelProperty); }
        set { SetValue(LabelProperty, value); }
    }

    /// <summary>
    /// Runs only when Label actually changes, so the text block keeps its initial visibility until
    /// a label is first assigned.
    /// </summary>
    private static void OnLabelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var self = d as CopyToClipboardButton;
        if (self != null)
        {
            // Null or empty collapses the text block so it takes no layout space. SetCurrentValue
            // leaves any binding or local value on Visibility in place.
            self.LabelTextBlock.SetCurrentValue(UIElement.VisibilityProperty, String.IsNullOrEmpty(e.NewValue as string) ?
                Visibility.Collapsed : Visibility.Visible);
        }
    }

    #endregion
}
