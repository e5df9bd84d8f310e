/*
 * Shows hint text inside an empty TextBox by inserting a non-interactive TextBlock into the panel
 * that hosts the template's PART_ContentHost. Setting Placeholder or IsVisible on a TextBox
 * subscribes its events once, then creates the TextBlock when the box is loaded. After that, text,
 * visibility, focus and enabled changes keep the hint's visibility and brush current. The
 * TextBlock is cached in a private attached property so it is built once, and its margin follows
 * the box's Padding through PaddingToMarginConverter. Elements other than TextBox just store the
 * values.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace IxdaRio.Mvvm;
public static class PlaceholderService
{
    public static readonly DependencyProperty PlaceholderProperty =
        DependencyProperty.RegisterAttached(
            "Placeholder",
            typeof(string),
            typeof(PlaceholderService),
            new PropertyMetadata(string.Empty, OnPlaceholderChanged));

    public static string GetPlaceholder(DependencyObject obj)
        => (string)obj.GetValue(PlaceholderProperty);

    public static void SetPlaceholder(DependencyObject obj, string value)
        => obj.SetValue(PlaceholderProperty, value);

    /// <summary>
    /// Defaults to true; setting it false hides the hint even in an empty box but leaves the
    /// TextBlock in place.
    /// </summary>
    public static readonly DependencyProperty IsVisibleProperty =
        DependencyProperty.RegisterAttached(
            "IsVisible",
            typeof(bool),
            typeof(PlaceholderService),
            new PropertyMetadata(true, OnIsVisibleChanged));

    public static bool GetIsVisible(DependencyObject obj)
        => (bool)obj.GetValue(IsVisibleProperty);

    public static void SetIsVisible(DependencyObject obj, bool value)
        => obj.SetValue(IsVisibleProperty, value);

    /// <summary>
    /// Marks a box whose handlers are already subscribed, so later property changes do not
    /// subscribe them again.
    /// </summary>
    private static readonly DependencyProperty IsRegisteredProperty =
        DependencyProperty.RegisterAttached(
            "IsRegistered",
            typeof(bool),
            typeof(PlaceholderService),
            new PropertyMetadata(false));

    /// <summary>
    /// Cached hint element; when present, EnsurePlaceholder reuses it instead of inserting another.
    /// </summary>
    private static readonly DependencyProperty PlaceholderTextBlockProperty =
        DependencyProperty.RegisterAttached(
            "PlaceholderTextBlock",
            typeof(TextBlock),
            typeof(PlaceholderService));

    private static void OnPlaceholderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not TextBox textBox)
            return;

        OnPlaceholderStateChanged(textBox, e);
    }

    private static void OnIsVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not TextBox textBox)
            return;

        OnPlaceholderStateChanged(textBox, e);
    }

    private static void OnPlaceholderStateChanged(TextBox textBox, DependencyPropertyChangedEventArgs e)
    {
        if (DesignerProperties.GetIsInDesignMode(textBox))
            return;

        // Only a Placeholder change rewrites existing text; an IsVisible change falls through to
        // registration and refresh.
        if (e.Property == PlaceholderProperty && textBox.GetValue(PlaceholderTextBlockProperty) is TextBlock placeholderElement)
        {
            placeholderElement.Text = (string)e.NewValue;
        }

        if (!(bool)textBox.GetValue(IsRegisteredProperty))
        {
            textBox.SetCurrentValue(IsRegisteredProperty, true);

            // These handlers capture the box and are never removed, so they last as long as the
            // box.
            textBox.Loaded += (_, _) => EnsurePlaceholder(textBox);
            textBox.TextChanged += (_, _) => UpdateVisibility(textBox);
            textBox.IsVisibleChanged += (_, _) => UpdateVisibility(textBox);
            textBox.IsKeyboardFocusWithinChanged += (_, _) => UpdateForeground(textBox);
            textBox.IsEnabledChanged += (_, _) => UpdateForeground(textBox);
        }

        // Loaded has already fired for a loaded box, so the hint is built, or its visibility
        // refreshed, right away.
        if (textBox.IsLoaded)
        {
            EnsurePlaceholder(textBox);
        }
    }

    private static void EnsurePlaceholder(TextBox textBox)
    {
        if (textBox.GetValue(PlaceholderTextBlockProperty) is TextBlock existing)
        {
            UpdateVisibility(textBox, existing);
            return;
        }

        // Force template application in case it's not loaded yet
        textBox.ApplyTemplate();

        // The ContentHost is the internal ScrollViewer in the template that wraps the visible text area.
        if(textBox.Template.FindName("PART_ContentHost", textBox) is not FrameworkElement contentHost)
        {
            return; // No template applied, or no content host found
        }

        // The hint sits beside the content host in the same panel. A template whose host has no
        // Panel parent gets no placeholder, and nothing is reported.
        if (VisualTreeHelper.GetParent(contentHost) is not Panel parentPanel)
        {
            return; // Can't attach placeholder element without a parent panel
        }

        var placeholderElement = new TextBlock
        {
            Text = GetPlaceholder(textBox),

            // Match a standard textbox
            IsHitTestVisible = false,
            VerticalAlignment = textBox.AcceptsReturn || textBox.TextWrapping != TextWrapping.NoWrap
                ? VerticalAlignment.Top
                : VerticalAlignment.Center,
            TextWrapping = textBox.AcceptsReturn ? textBox.TextWrapping : TextWrapping.NoWrap,
            HorizontalAlignment = HorizontalAlignment.Left,
            Margin = contentHost.Margin,
            FontFamily = textBox.FontFamily,
            FontSize = textBox.FontSize,
            FontStyle = textBox.FontStyle,
            FontWeight = textBox.FontWeight,
            FontStretch = textBox.FontStretch
        };
        // This binding replaces the Margin copied from contentHost in the initializer, so the hint
        // tracks Padding plus 2 pixels on the left.
        placeholderElement.SetBinding(FrameworkElement.MarginProperty, new Binding("Padding")
        {
            Source = textBox,
            Converter = PaddingToMarginConverter.Instance
        });
        UpdateForeground(textBox, placeholderElement);

        // Index 0 puts the hint first among the panel's children, so it draws beneath the content
        // host and the typed text.
        parentPanel.Children.Insert(0, placeholderElement);

        if (parentPanel is Grid)
        {
            // In a Grid the hint takes the host's row and column so both share one cell; no
            // placement is copied for other panel types.
            int row = Grid.GetRow(contentHost);
            int column = Grid.GetColumn(contentHost);

            Grid.SetRow(placeholderElement, row);
            Grid.SetColumn(placeholderElement, column);
        }
        textBox.SetCurrentValue(PlaceholderTextBlockProperty, placeholderElement);

        UpdateVisibility(textBox, placeholderElement);
    }

    private static void UpdateForeground(TextBox textBox)
    {
        if (textBox.GetValue(PlaceholderTextBlockProperty) is TextBlock placeholderElement)
        {
            UpdateForeground(textBox, placeholderElement);
        }
    }
    private static void UpdateForeground(TextBox textBox, TextBlock placeholder)
    {
        // Disabled wins over focus: a disabled box uses the disabled brush, otherwise focus inside
        // selects tertiary and no focus selects secondary. A resource reference follows later
        // changes to that resource.
        string resourceKey = textBox.IsEnabled
            ? (textBox.IsKeyboardFocusWithin ? "TextFillColorTertiaryBrush" : "TextFillColorSecondaryBrush")
            : "TextFillColorDisabledBrush";
        placeholder.SetResourceReference(TextBlock.ForegroundProperty, resourceKey);
    }

    private static void UpdateVisibility(TextBox textBox)
    {
        if (textBox.GetValue(PlaceholderTextBlockProperty) is TextBlock placeholderElement)
            UpdateVisibility(textBox, placeholderElement);
    }

    private static void UpdateVisibility(TextBox textBox, TextBlock placeholder)
    {
        // All three must hold: empty or null text, the box shown on screen, and the attached
        // IsVisible true. For example, typing one character collapses the hint.
        bool shouldShow = string.IsNullOrEmpty(textBox.Text) && textBox.IsVisible && GetIsVisible(textBox);

        placeholder.SetCurrentValue(UIElement.VisibilityProperty, shouldShow ? Visibility.Visible : Visibility.Collapsed);
    }
}





/// <summary>
/// Turns the box's Padding into the hint's Margin so the hint lines up with typed text. For
/// example, Padding 4,2,4,2 gives Margin 6,2,4,2, and a non-Thickness value gives 2,0,0,0.
/// </summary>
internal sealed class PaddingToMarginConverter : System.Windows.Data.IValueConverter
{
    public static readonly PaddingToMarginConverter Instance = new();

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (value is Thickness padding)
        {
            // Keep vertical alignment the same, but add 2px to left side for better alignments
            return new Thickness(padding.Left+2, padding.Top, padding.Right, padding.Bottom);
        }
        
        // Default fallback when Padding is unavailable.
        return new Thickness(2,0,0,0);
    }

    /// <summary>
    /// Used only one way, from Padding to Margin; converting back throws.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        => throw new NotSupportedException();
}
