using System.Windows;
using System.Windows.Controls;
using IxdaRio.Helpers;
using IxdaRio.Mvvm.ViewModels.Pages;

namespace IxdaRio.Behaviors;

/// <summary>
/// Provides an attached property to bind a PageNavigationItemViewModel safely to a Frame.
/// </summary>
public static class FrameNavigation
{
    /// <summary>
    /// Identifies the <see cref="CurrentPageProperty"/> attached dependency property.
    /// Use this property to bind the <see cref="PageNavigationItemViewModel"/> to a <see cref="Frame"/>.
    /// </summary>
    public static readonly DependencyProperty CurrentPageProperty =
        DependencyProperty.RegisterAttached(
            name: "CurrentPage",
            propertyType: typeof(PageNavigationItemViewModel),
            ownerType: typeof(FrameNavigation),
            defaultMetadata: new PropertyMetadata(default(PageNavigationItemViewModel), OnCurrentPageChanged));

    /// <summary>
    /// Gets the current page.
    /// </summary>
    public static PageNavigationItemViewModel? GetCurrentPage(DependencyObject obj)
    {
        return obj.GetValue(CurrentPageProperty) as PageNavigationItemViewModel;
    }

    /// <summary>
    /// Sets the current page.
    /// </summary>
    public static void SetCurrentPage(DependencyObject obj, PageNavigationItemViewModel? value)
    {
        obj.SetValue(CurrentPageProperty, value);
    }

    /// <summary>
    /// Coordinates the initial deferred navigation and reactive updates.
    /// </summary>
    private static void OnCurrentPageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not Frame frame)
        {
            return;
        }

        // Once loaded, the frame navigates right away; before that, navigation waits for Loaded so
        // the page is not set on an unparented frame.
        if (frame.IsLoaded)
        {
            // If the Frame is already loaded, navigate reactively immediately
            frame.Loaded -= OnFrameLoaded; // Cleanup any stale handler from startup

            if (e.NewValue is PageNavigationItemViewModel viewModel)
            {
                frame.NavigateToPage(viewModel);
            }
            else
            {
                // A null page on a loaded frame only refreshes it and leaves the current content
                // in place.
                frame.Refresh(); // Fallback: refresh the frame when no page is set at runtime
            }
        }
        else if (e.NewValue is not null)
        {
            // If we are still mounting initially (Deferred Startup)
            // Store the handler setup once to avoid memory leaks if property re-binds
            frame.Loaded -= OnFrameLoaded;
            // Removing first keeps at most one handler attached however often the value changes
            // before Loaded.
            frame.Loaded += OnFrameLoaded;
        }
    }

    /// <summary>
    /// Executes once when the Frame is actually parented and visible in the logical tree.
    /// This solves the initial startup timing problem safely.
    /// </summary>
    private static void OnFrameLoaded(object sender, RoutedEventArgs e)
    {
        var frame = (Frame)sender;
        // One-shot: later changes go through the loaded branch of OnCurrentPageChanged.
        frame.Loaded -= OnFrameLoaded; // Clean up immediately

        // Reads the value current at load time, so only the last page set during startup is
        // navigated to.
        var viewModel = GetCurrentPage(frame);
        if (viewModel is not null)
        {
            frame.NavigateToPage(viewModel);
        }
    }
}
