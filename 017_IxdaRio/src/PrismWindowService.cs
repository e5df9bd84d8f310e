/*
 * Maps each WindowKind to a concrete WPF window type, so callers can create, find and navigate
 * windows without referencing the view classes. Creation goes through GetWindow. It builds a fresh
 * window for most kinds but reuses an open main window. Each newly built window is skinned and
 * reported through OnWindowLoaded inside a weak reference. Lookups scan the application's Windows
 * collection held in ds, so they only see windows WPF currently tracks. Page navigation casts an
 * integer page kind to PrismPageKind and forwards it to the main window or to a NavigationWindow.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.FSharp.Core;
using MessageBox = System.Windows.MessageBox;

namespace IxdaRio;

public sealed class PrismWindowService(System.Windows.Application app) : WindowServiceBase, IWindowService, INotifyWindowLoaded
{
    /// <summary>
    /// Application whose Windows collection every lookup and the single-instance check scan; the
    /// Application property returns it unchanged.
    /// </summary>
    private System.Windows.Application ds = app;

    /// <summary>
    /// Reports a window with no document postfix (None); the weak reference lets the event args
    /// point at the window without keeping it alive.
    /// </summary>
    private void OnWindowLoaded(System.Windows.Window window, string windowName)
    {
        var e = new WindowLoadedEventArgs(windowName, new WeakReference<System.Windows.Window> (window), FSharpOption<string>.None);
        OnWindowLoaded(e);
    }
    
    private void OnWindowLoaded(System.Windows.Window window, string docPostfix, string windowName)
    {
        var e = new WindowLoadedEventArgs(windowName, new WeakReference<System.Windows.Window> (window), FSharpOption<string>.Some(docPostfix));
        OnWindowLoaded(e);
    }

    /// <summary>
    /// Returns the first open window of type TWindow, or null when none is open.
    /// </summary>
    private System.Windows.Window? TryFindWindow<TWindow>() where TWindow : System.Windows.Window
    {
        return ds.Windows
            .OfType<TWindow>()
            .OfType<TWindow>()
            .FirstOrDefault();
    }

    /// <summary>
    /// The LINQ query is deferred, so it runs each time it is enumerated and reflects the windows
    /// open at that moment, not at the call.
    /// </summary>
    private IEnumerable<System.Windows.Window> TryFindWindows<TWindow>() where TWindow : System.Windows.Window
    {
        return ds.Windows
            .OfType<TWindow>()
            .OfType<TWindow>();
    }

    
    /// <summary>
    /// Always constructs a new window, so repeated calls for the same kind open several instances
    /// side by side.
    /// </summary>
    private TWindow GetWindow<TWindow>() where TWindow : System.Windows.Window, new()
    {
        var win = new TWindow();
        Theming.SkinManager.SetupNewWindow(win);

        // When the window closes while active, hand activation back to its owner.
        win.Closing += ReturnActivationToOwner;

        // Reports the window under its type name, e.g. "WorkspaceWindow", with no document
        // postfix.
        OnWindowLoaded(win, typeof(TWindow).Name);
        return win;
    }

    /// <summary>
    /// Runs on Closing. Focus is passed on only when the closing window is active, and only to an
    /// owner that is visible and enabled.
    /// </summary>
    private static void ReturnActivationToOwner(object? sender, System.ComponentModel.CancelEventArgs e)
    {
        if (sender is System.Windows.Window win && win.IsActive)
        {
            var owner = win.Owner;
            if (owner != null && owner.IsVisible && NativeWindows.IsEnabled(owner))
                owner.Activate();
        }
    }
    
    /// <summary>
    /// Returns the open window of this type if there is one; otherwise it builds, skins and reports
    /// a new one. Unlike GetWindow, it does not hook ReturnActivationToOwner.
    /// </summary>
    private TWindow GetSingleInstanceWindow<TWindow>() where TWindow : System.Windows.Window, new()
    {
        var win = ds.Windows.OfType<TWindow>().FirstOrDefault();

        if (win is null)
        {
            win = new TWindow();
            Theming.SkinManager.SetupNewWindow(win);
            
            OnWindowLoaded(win, typeof(TWindow).Name);
        }

        return win;
    }

    /// <summary>
    /// Fixed hand cursor, independent of any state in this service.
    /// </summary>
    public System.Windows.Input.Cursor ContextCursor
    {
        get
        {
            return System.Windows.Input.Cursors.Hand;
        }
    }

    public System.Windows.Application Application 
    { 
        get 
        { 
            return ds;
        } 
    }

    /// <summary>
    /// Only MainWindow takes the single-instance path; every other kind gets a new window. The
    /// switch has no default arm, so a kind outside these cases throws SwitchExpressionException.
    /// </summary>
    public System.Windows.Window? GetWindow(WindowKind kind, FSharpOption<string>? docPostFix = null)
    {
        return kind switch {
            WindowKind.MainWindow => GetSingleInstanceWindow<Views.Windows.MainWindow>(),
            WindowKind.WorkspaceWindow => GetWindow<Views.Windows.WorkspaceWindow>(),
            WindowKind.CodeFragmentWindow => GetWindow<Views.Windows.CodeFragmentWindow>(),
            WindowKind.ExceptionMessage => GetWindow<Views.Windows.ExceptionMessageWindow>(),
            WindowKind.WorkspaceStartupWindow => GetWindow<Views.Windows.WorkspaceStartupWindow>(),
            WindowKind.GoToPositionWindow => GetWindow<Views.Windows.GoToPositionWindow>(),
            WindowKind.GoToPrismPathWindow => GetWindow<Views.Windows.GoToPrismPathWindow>(),
            WindowKind.SearchPaletteWindow => GetWindow<Views.Windows.SearchPaletteWindow>(),
            WindowKind.ObjectSelectorWindow => GetWindow<Views.Windows.ObjectSelectorWindow>(),
            WindowKind.FeedbackWindow => GetWindow<Views.Windows.FeedbackWindow>(),
            WindowKind.TrialLicenseRequestWindow => GetWindow<Views.Windows.TrialLicenseRequestWindow>(),
            WindowKind.TransferFieldsWindow => GetWindow<Views.Windows.TransferFieldsWindow>(),
            WindowKind.ExploreTableRelationsWindow => GetWindow<Views.Windows.ExploreTableRelationsWindow>(),
            WindowKind.ObjectDiagnosticsWindow => GetWindow<Views.Windows.ObjectDiagnosticsWindow>(),
            WindowKind.SelectServiceTierWindow => GetWindow<Views.Windows.SelectServiceTierWindow>(),
            WindowKind.OpenMirrorWindow => GetWindow<Views.Windows.OpenMirrorWindow>(),
            WindowKind.ImportMirrorsWindow => GetWindow<Views.Windows.ImportMirrorsWindow>(),
            WindowKind.ActivationWindow => GetWindow<Views.Windows.ActivationWindow>(),
            WindowKind.NavigationWindow => GetWindow<Views.Windows.NavigationWindow>(),
            WindowKind.TablePickerWindow => GetWindow<Views.Windows.TablePickerWindow>(),
        };
    }

    /// <summary>
    /// Uses the same kind-to-type mapping as GetWindow but never creates windows; an unmatched kind
    /// throws in the same way.
    /// </summary>
    public IEnumerable<System.Windows.Window> TryFindWindows(WindowKind kind)
    {
        return kind switch {
            WindowKind.MainWindow => TryFindWindows<Views.Windows.MainWindow>(),
            WindowKind.WorkspaceWindow => TryFindWindows<Views.Windows.WorkspaceWindow>(),
            WindowKind.CodeFragmentWindow => TryFindWindows<Views.Windows.CodeFragmentWindow>(),
            WindowKind.ExceptionMessage => TryFindWindows<Views.Windows.ExceptionMessageWindow>(),
            WindowKind.WorkspaceStartupWindow => TryFindWindows<Views.Windows.WorkspaceStartupWindow>(),
            WindowKind.GoToPositionWindow => TryFindWindows<Views.Windows.GoToPositionWindow>(),
            WindowKind.GoToPrismPathWindow => TryFindWindows<Views.Windows.GoToPrismPathWindow>(),
            WindowKind.SearchPaletteWindow => TryFindWindows<Views.Windows.SearchPaletteWindow>(),
            WindowKind.ObjectSelectorWindow => TryFindWindows<Views.Windows.ObjectSelectorWindow>(),
            WindowKind.FeedbackWindow => TryFindWindows<Views.Windows.FeedbackWindow>(),
            WindowKind.TrialLicenseRequestWindow => TryFindWindows<Views.Windows.TrialLicenseRequestWindow>(),
            WindowKind.TransferFieldsWindow => TryFindWindows<Views.Windows.TransferFieldsWindow>(),
            WindowKind.ExploreTableRelationsWindow => TryFindWindows<Views.Windows.ExploreTableRelationsWindow>(),
            WindowKind.ObjectDiagnosticsWindow => TryFindWindows<Views.Windows.ObjectDiagnosticsWindow>(),
            WindowKind.SelectServiceTierWindow => TryFindWindows<Views.Windows.SelectServiceTierWindow>(),
            WindowKind.OpenMirrorWindow => TryFindWindows<Views.Windows.OpenMirrorWindow>(),
            WindowKind.ImportMirrorsWindow => TryFindWindows<Views.Windows.ImportMirrorsWindow>(),
            WindowKind.ActivationWindow => TryFindWindows<Views.Windows.ActivationWindow>(),
            WindowKind.NavigationWindow => TryFindWindows<Views.Windows.NavigationWindow>(),
            WindowKind.TablePickerWindow => TryFindWindows<Views.Windows.TablePickerWindow>(),
        };
    }

    /// <summary>
    /// True if a window of the given kind is currently open.
    /// </summary>
    public bool HasWindow(WindowKind kind)
    {
        // Any() runs the deferred query now and stops at the first match.
        return TryFindWindows(kind).Any();
    }
    
    /// <summary>
    /// Navigates the main window to a specific page kind.
    /// </summary>
    public void NavigateMainWindowToPage(int pageKind, FSharpOption<object>? dataContext = null)
    {
        // If the main window is not open, the request is dropped without error.
        var mainWindow = ds.Windows.OfType<Views.Windows.MainWindow>().FirstOrDefault();
        if (mainWindow == null) return;
        
        // The cast has no range check, so any int, including an undefined one, reaches
        // NavigateToPageKind as is.
        var kind = (Mvvm.ViewModels.Pages.PrismPageKind)pageKind;
        // F# represents None as null at runtime, so this test covers both an omitted argument and
        // None.
        if (dataContext != null)
        {
            mainWindow.NavigateToPageKind(kind, dataContext.Value);
        }
        else
        {
            mainWindow.NavigateToPageKind(kind, null);
        }
    }

    /// <summary>
    /// Only a NavigationWindow is navigated; a null window or any other window type is ignored.
    /// </summary>
    public void NavigateWindowToPage(System.Windows.Window? window, int pageKind, FSharpOption<object>? dataContext = null)
    {
        if (window is Views.Windows.NavigationWindow navWindow)
        {
            var kind = (Mvvm.ViewModels.Pages.PrismPageKind)pageKind;
            if (dataContext != null)
            {
                navWindow.NavigateToPage(kind, dataContext.Value);
            }
            else
            {
                navWindow.NavigateToPage(kind, null);
            }
        }
    }    

}
