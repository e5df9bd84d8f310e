using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using IxdaRio.Mvvm.Interfaces;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.Windows;
using IxdaRio.Views.Windows;

namespace IxdaRio.Helpers;

public static class WindowExtensions
{
    public static bool HasPageWithKind(this Window window, PrismPageKind kind) 
        => window is NavigationWindow { Pages: var pagesViewModel }
           && pagesViewModel.Any(page => page.PageKind == kind);

    /// <summary>
    /// Replaces every binding of the window (or other element) only when the context provides key
    /// bindings. Any other context leaves the existing bindings untouched.
    /// </summary>
    public static void UseInputBindingsFromDataContext(this UIElement element, object dataContext)
    {
        if (dataContext is IKeyBindingsProvider keyBindingsProvider)
        {
            element.InputBindings.Clear();
            foreach (var keyBinding in keyBindingsProvider.KeyBindings)
                element.InputBindings.Add(keyBinding);
        }
    }
    
    /// <summary>
    /// The page's DataContext may only be in place once it has loaded, so the bindings are applied
    /// then. The handler removes itself so it runs once.
    /// </summary>
    public static void UseInputBindingsFromPageDataContext(this Window window, Page page)
    {
        if (page.IsLoaded)
            window.UseInputBindingsFromDataContext(page.DataContext);
        else
        {
            page.Loaded += Handler;
            
            #pragma warning disable CA1822
            void Handler(object o, RoutedEventArgs routedEventArgs)
            {
                window.UseInputBindingsFromDataContext(page.DataContext);
                page.Loaded -= Handler;
            }
            #pragma warning restore
        }
    }
    
    /// <summary>
    /// Disables this window's hit test visibilty, so that key input will be handled by underlying windows. Once the window has loaded and the dispatcher is idle, it is re-enabled.
    ///
    /// This may be useful when a GlobalKeyBindingProvider has a binding that closes this window before the key up event is generated,
    /// and the application needs the key event that triggers this window's opening.
    ///
    ///
    /// Use at your own risk.
    /// </summary>
    public static void ShieldFromRogueInputEvents(this Window window)
    {
        // SetCurrentValue keeps any binding or style on the property intact.
        window.SetCurrentValue(UIElement.IsHitTestVisibleProperty, false);

        void Delegate(object source, object args)
        {
            window.Loaded -= Delegate;
            // Re-enabled at ApplicationIdle so pending input is processed while the window is
            // still disabled.
            window.Dispatcher.InvokeAsync(() => window.SetCurrentValue(UIElement.IsHitTestVisibleProperty, true), DispatcherPriority.ApplicationIdle);
        }
        
        window.Loaded += Delegate;
    }
}
