using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using Vallavan.Controls.Adorners;

namespace Vallavan.Controls;

/// <summary>
/// Provides attached properties for displaying placeholder text in a TextBox control.
/// </summary>
/// <remarks>Use this service to add placeholder functionality to TextBox controls in WPF applications. The
/// placeholder text is displayed automatically when the TextBox is empty and the IsVisible property is set to true. This
/// class is typically used in XAML to simplify user input scenarios by providing hints or instructions within input
/// fields.</remarks>
public static class PlaceholderService
{
    /// <summary>
    /// Both properties share one handler, so setting either one hooks the TextBox.
    /// </summary>
    public static readonly DependencyProperty PlaceholderProperty = DependencyProperty.RegisterAttached("Placeholder", typeof(string), typeof(PlaceholderService), new PropertyMetadata(string.Empty, OnPlaceholderChanged));
    public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.RegisterAttached("IsVisible", typeof(bool), typeof(PlaceholderService), new PropertyMetadata(true, OnPlaceholderChanged));

    /// <summary>
    /// Retrieves the placeholder text associated with the specified dependency object.
    /// </summary>
    /// <param name="obj">The dependency object from which to get the placeholder text.</param>
    /// <returns>The placeholder text for the specified object. Returns an empty string if no placeholder is set.</returns>
    public static string GetPlaceholder(DependencyObject obj)
    {
        return (string)obj.GetValue(PlaceholderProperty);
    }

    /// <summary>
    /// Sets the value of the specified dependency property on the given dependency object.
    /// </summary>
    /// <param name="obj">The dependency object on which to set the property value.</param>
    /// <param name="value">The value to assign to the dependency property.</param>
    public static void SetPlaceholder(DependencyObject obj, string value)
    {
        obj.SetValue(PlaceholderProperty, value);
    }

    /// <summary>
    /// Retrieves the value of the IsVisible attached property from the specified dependency object.
    /// </summary>
    /// <param name="obj">The dependency object from which to get the IsVisible value.</param>
    /// <returns>The value indicating whether the IsVisible property is set to 'true'.</returns>
    public static bool GetIsVisible(DependencyObject obj)
    {
        return (bool)obj.GetValue(IsVisibleProperty);
    }

    /// <summary>
    /// Sets the value of the specified dependency property on the given dependency object.
    /// </summary>
    /// <param name="obj">The dependency object on which to set the property value.</param>
    /// <param name="value">The value to assign to the dependency property.</param>
    public static void SetIsVisible(DependencyObject obj, bool value)
    {
        obj.SetValue(IsVisibleProperty, value);
    }

    private static void OnPlaceholderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (DesignerProperties.GetIsInDesignMode(d))
        {
            return;
        }

        if (d is TextBox textBox)
        {
            // Each change to Placeholder or IsVisible adds three more handlers that are never
            // removed, so repeated changes make ShowPlaceholder run several times per event.
            textBox.Loaded += (sender, args) => ShowPlaceholder(textBox);
            textBox.TextChanged += (sender, args) => ShowPlaceholder(textBox);
            textBox.IsVisibleChanged += (sender, args) => ShowPlaceholder(textBox);
            ShowPlaceholder(textBox);
        }
    }

    private static void ShowPlaceholder(TextBox textBox)
    {
        // Before the TextBox is in a tree with an adorner layer this is null and nothing is drawn;
        // the Loaded handler retries later.
        var layer = AdornerLayer.GetAdornerLayer(textBox);

        if (layer is null)
        {
            return;
        }

        var adorners = layer.GetAdorners(textBox);
        if (adorners is not null)
        {
            // Existing placeholder adorners are removed first so that repeated calls do not stack
            // duplicate hints.
            foreach (var adorner in adorners)
            {
                if (adorner is PlaceholderAdorner)
                {
                    layer.Remove(adorner);
                }
            }
        }

        // The hint appears only when the text is empty, the box is shown, and the attached
        // IsVisible is true; since the text is read at each call, the hint reflects the newest
        // value.
        if (string.IsNullOrEmpty(textBox.Text) && textBox.IsVisible && GetIsVisible(textBox))
        {
            layer.Add(new PlaceholderAdorner(textBox, GetPlaceholder(textBox)));
        }
    }
}
