/*
 * Banner that hides itself for good once dismissed, keyed by HintKey in PrismSettings.Instance.
 * Setting HintKey collapses the banner if the settings already record that key as dismissed, and
 * the dismiss click records the key and collapses it.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Controls;

/// <summary>
/// A dismissable explainer banner. Once the user dismisses it, it stays hidden.
/// </summary>
public partial class DismissableHint : UserControl
{
    public static readonly DependencyProperty HintKeyProperty =
        DependencyProperty.Register(nameof(HintKey), typeof(string), typeof(DismissableHint),
            new PropertyMetadata(null, OnHintKeyChanged));

    public static readonly DependencyProperty TextProperty =
        DependencyProperty.Register(nameof(Text), typeof(string), typeof(DismissableHint), new PropertyMetadata(null));

    public DismissableHint()
    {
        InitializeComponent();
    }

    public string? HintKey
    {
        get => (string?)GetValue(HintKeyProperty);
        set => SetValue(HintKeyProperty, value);
    }

    public string? Text
    {
        get => (string?)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    private static void OnHintKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // This path only ever collapses the banner: a null key is skipped, and switching to a key
        // that is not yet dismissed does not make a collapsed banner visible again.
        if (d is DismissableHint hint && e.NewValue is string id && PrismSettings.Instance.IsHintDismissed(id))
        {
            hint.SetCurrentValue(VisibilityProperty, Visibility.Collapsed);
        }
    }

    private void Dismiss_Click(object sender, RoutedEventArgs e)
    {
        var id = HintKey;
        // Without a HintKey nothing is saved, so only this instance hides.
        if (id != null)
        {
            PrismSettings.Instance.DismissHint(id);
        }
        SetCurrentValue(VisibilityProperty, Visibility.Collapsed);
    }
}
