/*
 * Creates and locates the application's WPF windows by PrismWindowKind. CreateWindow builds a
 * window, shields it from rogue input events, hooks Closing to hand activation back to the owner
 * and applies the skin; the private wrappers then raise the base class's window-loaded
 * notification. Lookups scan Application.Windows by type, so they see only windows the application
 * currently tracks. In GetWindow, MainWindow is the only kind served from the process-wide
 * Singleton; each other kind gets a fresh window on every request.
 */
using System.Linq;
using System.Windows;

using Serilog;

using IxdaRio.Mvvm.Helpers;
using IxdaRio.Helpers;
using IxdaRio.Mvvm.ViewModels.Windows;
using IxdaRio.Theming;
using IxdaRio.Windows;

namespace IxdaRio.Services
{
    public sealed class PrismWindowService : WindowServiceBase, IWindowService, INotifyWindowLoaded
    {
        /// <summary>
        /// Application whose Windows collection backs all lookups.
        /// </summary>
        private readonly Application application;

        public System.Windows.Input.Cursor ContextCursor => System.Windows.Input.Cursors.Hand;
        public Application Application => application;

        public PrismWindowService(Application app) => application = app;

        /// <summary>
        /// Unknown kinds throw ArgumentOutOfRangeException; a new kind needs a case here and in
        /// TryFindWindows.
        /// </summary>
        public Window GetWindow(PrismWindowKind kind) => kind switch
        {
            PrismWindowKind.NavigationWindow => GetWindow<NavigationWindow>(),
            PrismWindowKind.MainWindow => GetSingletonWindow<MainWindow>(),
            PrismWindowKind.WorkspaceWindow => GetWindow<WorkspaceWindow>(),
            PrismWindowKind.WorkspaceLoaderWindow => GetWindow<WorkspaceLoaderWindow>(),
            PrismWindowKind.ActivationWindow => GetWindow<ActivationWindow>(),
            PrismWindowKind.ExceptionMessageWindow => GetWindow<ExceptionMessageWindow>(),
            PrismWindowKind.GoToPositionWindow => GetWindow<GoToPositionWindow>(),
            PrismWindowKind.GoToPrismPathWindow => GetWindow<GoToPrismPathWindow>(),
            PrismWindowKind.SearchPaletteWindow => GetWindow<SearchPaletteWindow>(),
            PrismWindowKind.TableNodePickerWindow => GetWindow<TableNodePickerWindow>(),
            PrismWindowKind.FeedbackWindow => GetWindow<FeedbackWindow>(),
            PrismWindowKind.TrialLicenseRequestWindow => GetWindow<TrialLicenseRequestWindow>(),
            PrismWindowKind.ProceduralGraphWindow => GetWindow<ProceduralGraphWindow>(),
            PrismWindowKind.TransferFieldsWindow => GetWindow<TransferFieldsWindow>(),
            PrismWindowKind.ExploreTableRelationsWindow => GetWindow<ExploreTableRelationsWindow>(),
            PrismWindowKind.ExploreFileProviderWindow => GetWindow<ExploreFileProviderWindow>(),
            PrismWindowKind.ExploreOutlineWindow => GetWindow<ExploreOutlineWindow>(),
            PrismWindowKind.WindowsAdjustmentWindow => GetWindow<WindowsAdjustmentWindow>(),
            PrismWindowKind.CodeFragmentWindow => GetWindow<CodeFragmentWindow>(),
            PrismWindowKind.ObjectDependencyWindow => GetWindow<ObjectDependencyWindow>(),
            PrismWindowKind.UploadToAzureWindow => GetWindow<UploadToAzureWindow>(),
            PrismWindowKind.GenerateRdfGraphWindow => GetWindow<GenerateRdfGraphWindow>(),
            PrismWindowKind.ProgressWindow => GetWindow<ProgressWindow>(),
            PrismWindowKind.DesignWindow => GetWindow<DesignWindow>(),
            PrismWindowKind.OpenFromServiceWindow => GetWindow<OpenFromServiceWindow>(),
            PrismWindowKind.ConnectToServiceWindow => GetWindow<ConnectToServiceWindow>(),
            PrismWindowKind.DownloadSymbolsProgressWindow => GetWindow<DownloadSymbolsProgressWindow>(),
            PrismWindowKind.MessageWindow => GetWindow<MessageWindow>(),
            PrismWindowKind.EventSubscriberSourceGeneratorWindow => GetWindow<EventSubscriberSourceGeneratorWindow>(),
            PrismWindowKind.PackagesInUseWindow => GetWindow<PackagesInUseWindow>(),
            PrismWindowKind.FeatureUsageWindow => GetWindow<FeatureUsageWindow>(),
            _ => throw new System.ArgumentOutOfRangeException(nameof(kind), kind, null),
        };

        /// <summary>
        /// The switch throws for unknown kinds at call time, while the OfType result is deferred
        /// and reflects Application.Windows when enumerated. MainWindow is matched by type like the
        /// rest, so any tracked MainWindow is found, whether or not it came from the singleton.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Window> TryFindWindows(PrismWindowKind kind) => kind switch
        {
            PrismWindowKind.NavigationWindow => TryFindWindows<NavigationWindow>(),
            PrismWindowKind.MainWindow => TryFindWindows<MainWindow>(),
            PrismWindowKind.WorkspaceWindow => TryFindWindows<WorkspaceWindow>(),
            PrismWindowKind.WorkspaceLoaderWindow => TryFindWindows<WorkspaceLoaderWindow>(),
            PrismWindowKind.ActivationWindow => TryFindWindows<ActivationWindow>(),
            PrismWindowKind.ExceptionMessageWindow => TryFindWindows<ExceptionMessageWindow>(),
            PrismWindowKind.GoToPositionWindow => TryFindWindows<GoToPositionWindow>(),
            PrismWindowKind.GoToPrismPathWindow => TryFindWindows<GoToPrismPathWindow>(),
            PrismWindowKind.SearchPaletteWindow => TryFindWindows<SearchPaletteWindow>(),
            PrismWindowKind.TableNodePickerWindow => TryFindWindows<TableNodePickerWindow>(),
            PrismWindowKind.FeedbackWindow => TryFindWindows<FeedbackWindow>(),
            PrismWindowKind.TrialLicenseRequestWindow => TryFindWindows<TrialLicenseRequestWindow>(),
            PrismWindowKind.ProceduralGraphWindow => TryFindWindows<ProceduralGraphWindow>(),
            PrismWindowKind.TransferFieldsWindow => TryFindWindows<TransferFieldsWindow>(),
            PrismWindowKind.ExploreTableRelationsWindow => TryFindWindows<ExploreTableRelationsWindow>(),
            PrismWindowKind.ExploreFileProviderWindow => TryFindWindows<ExploreFileProviderWindow>(),
            PrismWindowKind.ExploreOutlineWindow => TryFindWindows<ExploreOutlineWindow>(),
            PrismWindowKind.WindowsAdjustmentWindow => TryFindWindows<WindowsAdjustmentWindow>(),
            PrismWindowKind.CodeFragmentWindow => TryFindWindows<CodeFragmentWindow>(),
            PrismWindowKind.ObjectDependencyWindow => TryFindWindows<ObjectDependencyWindow>(),
            PrismWindowKind.UploadToAzureWindow => TryFindWindows<UploadToAzureWindow>(),
            PrismWindowKind.GenerateRdfGraphWindow => TryFindWindows<GenerateRdfGraphWindow>(),
            PrismWindowKind.ProgressWindow => TryFindWindows<ProgressWindow>(),
            PrismWindowKind.DesignWindow => TryFindWindows<DesignWindow>(),
            PrismWindowKind.OpenFromServiceWindow => TryFindWindows<OpenFromServiceWindow>(),
            PrismWindowKind.ConnectToServiceWindow => TryFindWindows<ConnectToServiceWindow>(),
            PrismWindowKind.DownloadSymbolsProgressWindow => TryFindWindows<DownloadSymbolsProgressWindow>(),
            PrismWindowKind.MessageWindow => TryFindWindows<MessageWindow>(),
            PrismWindowKind.EventSubscriberSourceGeneratorWindow => TryFindWindows<EventSubscriberSourceGeneratorWindow>(),
            PrismWindowKind.PackagesInUseWindow => TryFindWindows<PackagesInUseWindow>(),
            PrismWindowKind.FeatureUsageWindow => TryFindWindows<FeatureUsageWindow>(),
            _ => throw new System.ArgumentOutOfRangeException(nameof(kind), kind, null),
        };

        /// <summary>
        /// True when at least one window of that kind's type is currently tracked; unknown kinds
        /// throw rather than return false.
        /// </summary>
        public bool HasWindow(PrismWindowKind kind) => TryFindWindows(kind).Any();

        /// <summary>
        /// Wraps the window with its type name in event args and passes them to the inherited
        /// OnWindowLoaded overload.
        /// </summary>
        private void OnWindowLoaded(Window window, string windowName)
        {
            WindowLoadedEventArgs args = new(windowName, new(window));
            OnWindowLoaded(args);
        }

        /// <summary>
        /// First tracked window of that type, or null when none is tracked.
        /// </summary>
        private Window? TryFindWindow<TWindow>()
            where TWindow : Window
            => application.Windows.OfType<TWindow>().FirstOrDefault();

        private System.Collections.Generic.IEnumerable<Window> TryFindWindows<TWindow>()
            where TWindow : Window
            => application.Windows.OfType<TWindow>();

        /// <summary>
        /// Static, so it raises no notification itself; each wrapper decides whether the loaded
        /// notification follows creation.
        /// </summary>
        private static TWindow CreateWindow<TWindow>()
            where TWindow : Window, new()
        {
            Log.Debug("Loading window {Window}", typeof(TWindow).Name);
            // The new() constraint requires a public parameterless constructor on every window
            // type used here.
            TWindow window = new() { };
            window.ShieldFromRogueInputEvents();
            // The handler is a static method, so the window's Closing event holds no reference to
            // this service.
            window.Closing += ReturnActivationToOwner;
            Log.Debug("Loaded window {Window}", typeof(TWindow).Name);
            SkinManager.SetupNewWindow(window);
            return window;
        }

        /// <summary>
        /// Activates the owner only when the closing window is still active and its owner is
        /// visible and natively enabled. A Closing handler attached later can still cancel the
        /// close, in which case the owner has already been activated.
        /// </summary>
        private static void ReturnActivationToOwner(object? sender, System.ComponentModel.CancelEventArgs e)
        {
            if (sender is Window modal
                && modal.IsActive
                && modal.Owner is { IsVisible: true } owner
                && NativeWindows.IsEnabled(owner))
            {
                _ = owner.Activate();
            }
        }

        /// <summary>
        /// A new window on every call, announced once per creation.
        /// </summary>
        private TWindow GetWindow<TWindow>()
            where TWindow : Window, new()
        {
            TWindow window = CreateWindow<TWindow>();
            OnWindowLoaded(window, typeof(TWindow).Name);
            return window;
        }

        private TWindow GetSingletonWindow<TWindow>()
            where TWindow : Window, new()
        {
            // GetInstance returns true only for the call that constructed the window, so the
            // loaded notification fires once per process; later calls return the same instance.
            // Singleton constructs it with new(), not through CreateWindow, so input shielding,
            // the Closing hook and skin setup are not applied here.
            if (Singleton<TWindow>.GetInstance(out TWindow window))
            {
                OnWindowLoaded(window, typeof(TWindow).Name);
            }
            return window;
        }

        private TWindow GetSingleInstanceWindow<TWindow>()
            where TWindow : Window, new()
        {
            // Reuses the first tracked window of that type and creates and announces one only when
            // none is tracked, so a window that has left Application.Windows is replaced by a new
            // one.
            if (application.Windows.OfType<TWindow>().FirstOrDefault() is not { } window)
            {
                window = CreateWindow<TWindow>();
                OnWindowLoaded(window, typeof(TWindow).Name);
            }
            return window;
        }
    }
}
