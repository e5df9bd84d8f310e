using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Mvvm;

/// <summary>
/// Defers a <see cref="ContextMenu"/>'s build to its first open, for menu-builders whose cost scales with
/// member count. Until that first open the element carries a shared placeholder menu;
/// <see cref="OnContextMenuOpening"/> builds the real one from the <see cref="ResourceKeyProperty"/> resource.
/// </summary>
public static class DeferredContextMenuService
{
    public static readonly DependencyProperty ResourceKeyProperty =
        DependencyProperty.RegisterAttached("ResourceKey", typeof(object), typeof(DeferredContextMenuService),
            new PropertyMetadata(null, OnResourceKeyChanged));

    /// <summary>
    /// One instance is shared by every element. It only marks "not yet built" and is compared by
    /// reference.
    /// </summary>
    private static readonly ContextMenu Placeholder = new();

    public static object? GetResourceKey(DependencyObject obj) => obj.GetValue(ResourceKeyProperty);
    public static void SetResourceKey(DependencyObject obj, object? value) => obj.SetValue(ResourceKeyProperty, value);

    /// <summary>
    /// Replaces the placeholder with the real menu (idempotent). Called from the opening handler; callable
    /// directly from an activation gesture's preview handler when opening the menu out of band (which skips
    /// <c>ContextMenuOpening</c>) and needs the Items populated before evaluating non-empty.
    /// </summary>
    public static ContextMenu? Realize(FrameworkElement element)
    {
        // Only the placeholder is replaced. A menu that was already realized or set by other code
        // is kept, so repeat calls change nothing.
        if (ReferenceEquals(element.ContextMenu, Placeholder) && GetResourceKey(element) is { } key)
        {
            // FindResource throws if the key does not resolve from this element.
            element.ContextMenu = (ContextMenu)element.FindResource(key);
        }

        return element.ContextMenu;
    }

    private static void OnResourceKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not FrameworkElement element) return;
        // Removed first so that repeated key changes never attach the handler twice.
        element.ContextMenuOpening -= OnContextMenuOpening;
        if (e.NewValue is null)
        {
            // Clearing the key removes only the placeholder. A menu that was already realized
            // stays on the element.
            if (ReferenceEquals(element.ContextMenu, Placeholder)) element.ContextMenu = null;
            return;
        }

        // Replaces whatever menu the element carried before.
        element.ContextMenu = Placeholder;
        element.ContextMenuOpening += OnContextMenuOpening;
    }

    private static void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
    {
        Realize((FrameworkElement)sender);
    }
}
