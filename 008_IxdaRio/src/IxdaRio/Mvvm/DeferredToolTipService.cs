using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Mvvm;

/// <summary>
/// Defers a <see cref="FrameworkElement"/>'s <see cref="FrameworkElement.ToolTipProperty"/> build to its first open, for
/// tooltips whose content cost scales per element (mirroring the <see cref="DeferredContextMenuService"/> placeholder pattern).
///
/// Until that first open the element carries a shared <see cref="Placeholder"/> tooltip object;
/// <see cref="OnToolTipOpening"/> builds the real one from the <see cref="ResourceKeyProperty"/> resource.
/// </summary>
public static class DeferredToolTipService
{
    public static readonly DependencyProperty ResourceKeyProperty =
        DependencyProperty.RegisterAttached("ResourceKey", typeof(object), typeof(DeferredToolTipService),
            new PropertyMetadata(null, OnResourceKeyChanged));

    /// <summary>
    /// Any non-null object can serve, since it is only compared by reference and shared by all
    /// elements.
    /// </summary>
    private static readonly object Placeholder = new();

    public static object? GetResourceKey(DependencyObject obj) => obj.GetValue(ResourceKeyProperty);
    public static void SetResourceKey(DependencyObject obj, object? value) => obj.SetValue(ResourceKeyProperty, value);

    /// <summary>
    /// Replaces the placeholder with the real tooltip; callable directly for opens out of band (which skip
    /// <c>ToolTipOpening</c>) -- idempotent. Returns the element's <see cref="FrameworkElement.ToolTipProperty"/> value.
    /// </summary>
    public static object? Realize(FrameworkElement element)
    {
        // Only the placeholder is swapped, so a tooltip already realized or set elsewhere is kept
        // and repeat calls change nothing.
        if (ReferenceEquals(element.ToolTip, Placeholder) && GetResourceKey(element) is { } key)
        {
            // The resource is assigned as found, whatever its type. FindResource throws if the key
            // does not resolve.
            element.ToolTip = element.FindResource(key);
        }

        return element.ToolTip;
    }

    private static void OnResourceKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not FrameworkElement element) return;
        // Removed first so that repeated key changes never attach the handler twice.
        element.ToolTipOpening -= OnToolTipOpening;
        if (e.NewValue is null)
        {
            // Clearing the key removes only the placeholder, not a tooltip that was already
            // realized.
            if (ReferenceEquals(element.ToolTip, Placeholder)) element.ToolTip = null;
            return;
        }

        // Replaces whatever tooltip the element carried before.
        element.ToolTip = Placeholder;
        element.ToolTipOpening += OnToolTipOpening;
    }

    private static void OnToolTipOpening(object sender, ToolTipEventArgs e) => Realize((FrameworkElement)sender);
}
