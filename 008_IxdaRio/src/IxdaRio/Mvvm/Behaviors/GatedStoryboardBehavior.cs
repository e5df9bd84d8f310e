/*
 * Attached property that plays a storyboard from an element's own resources when the element
 * loads, but only while the system's client-area animation setting is on. Setting a string key
 * subscribes a Loaded handler. On the first load that handler removes itself, checks the setting,
 * reads the key again and begins the storyboard stored under it. Clearing the key to null hooks
 * nothing.
 */
namespace IxdaRio.Mvvm.Behaviors;

using System.Windows;
using System.Windows.Media.Animation;

public static class GatedStoryboardBehavior
{
    public static readonly DependencyProperty StoryboardKeyProperty =
        DependencyProperty.RegisterAttached("StoryboardKey", typeof(string), typeof(GatedStoryboardBehavior),
            new PropertyMetadata(null, OnStoryboardKeyChanged));

    public static string GetStoryboardKey(DependencyObject obj)
    {
        return (string)obj.GetValue(StoryboardKeyProperty);
    }

    public static void SetStoryboardKey(DependencyObject obj, string value)
    {
        obj.SetValue(StoryboardKeyProperty, value);
    }

    private static void OnStoryboardKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is FrameworkElement element && e.NewValue is string)
        {
            element.Loaded += OnElementLoaded;
        }
    }

    private static void OnElementLoaded(object sender, RoutedEventArgs e)
    {
        if (sender is not FrameworkElement element)
        {
            return;
        }

        // unsubscribe so it only happens once per element load
        element.Loaded -= OnElementLoaded;

        // GATE: only if Windows animations are enabled
        if (!SystemParameters.ClientAreaAnimation)
        {
            return;
        }

        var key = GetStoryboardKey(element);
        if (key is null)
        {
            return;
        }

        // A missing key, or a resource that is not a Storyboard, does nothing; the indexer
        // searches only this element's dictionary and its merged dictionaries, not resources
        // further up the tree.
        if (element.Resources[key] is Storyboard storyboard)
        {
            storyboard.Begin(element);
        }
    }
}
