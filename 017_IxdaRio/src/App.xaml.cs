/*
 * Sets process-wide culture, render mode, telemetry providers and the theme in the constructor,
 * which runs before the Startup and Exit handlers are wired and before Run. On Startup it shows a
 * startup window, makes the main window through the window service, and awaits
 * PrismStartup.MainAsync, whose result, or 1 on any failure, becomes the exit code. Exit flushes
 * telemetry and may dispose the providers. The exit flag makes that happen once, and it also stops
 * ForceFlushTelemetry from touching providers that may already be disposed.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using OpenTelemetry.Metrics;
using OpenTelemetry.Trace;
using Serilog;
using Vallavan.Basis;
using IxdaRio.Helpers;
using IxdaRio.Mvvm.Helpers.Bindings;
using IxdaRio.Mvvm.ViewModels.Windows;
using IxdaRio.Theming;

namespace IxdaRio;

public partial class App : Application, ITelemetryHost {
    private static readonly Trace<App> trace = Tracers.trace<App>();

    private readonly PrismWindowService windowService;
    private readonly TracerProvider tracerProvider;
    private readonly MeterProvider meterProvider;
    /// <summary>
    /// Becomes true on the first Exit through TrySetTrue and is never reset, so later Exit calls
    /// only record an event.
    /// </summary>
    private readonly AtomicBool exit = new AtomicBool();

    public static ApplicationTheme CurrentTheme { get; set; } = ThemeHelper.theme();

    public static string NetSdkVersion = BuildMetadata.NetSdkVersion;

    /// <summary>
    /// Compares the stored CurrentTheme with what ThemeHelper reports now; it becomes true after
    /// the system theme changes without CurrentTheme being updated.
    /// </summary>
    public static bool IsThemeChanged => !CurrentTheme.Equals(ThemeHelper.theme());

    public App() {
        var cultureOverride = EnvironmentVariables.CultureOverride;
        if (cultureOverride.IsValueSome) {
            // An unknown culture name makes GetCultureInfo throw, and nothing here catches it, so
            // construction fails.
            var culture = CultureInfo.GetCultureInfo(cultureOverride.Value);
            // The default-thread properties cover threads created later; the two current-thread
            // assignments below cover the UI thread, which already exists.
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            CultureInfo.CurrentCulture = culture;
            CultureInfo.CurrentUICulture = culture;
        }

        // Any error while reading settings is swallowed, and hardware rendering stays in effect.
        try {
            if (PrismSettings.Instance.UseSoftwareRendering) {
                RenderOptions.ProcessRenderMode = RenderMode.SoftwareOnly;
            }
        } catch {
        }

        tracerProvider = TelemetryHelper.GetTracerProvider();
        meterProvider = TelemetryHelper.GetMeterProvider();
        AppDomain.CurrentDomain.UnhandledException += TelemetryHelper.UnhandledExceptionHandler;
        SessionDiagnostics.subscribe(Log.Logger);
        windowService = new PrismWindowService(this);
        // Applies the theme captured when the type was initialized, before any window exists.
        ChangeTheme(CurrentTheme);
    }

    private async void App_Startup(object sender, StartupEventArgs e) {
        // When another assembly is the entry point, startup returns here without showing windows
        // or calling Shutdown.
        if (Assembly.GetEntryAssembly() != typeof(App).Assembly) {
            return;
        }

        int exitCode;
        try {
            AppContext.SetSwitch("Switch.System.Windows.Appearance.DisableFluentThemeWindowBackdrop", true);
            ThemeHelper.applyStartupThemeMode(this);
            BindingDiagnostics.RegisterDefaultListeners();
            // Overriding the default on DependencyObject sets the delay to 0 for every element, so
            // moving between tooltips shows the next one at once.
            ToolTipService.BetweenShowDelayProperty.OverrideMetadata(typeof(DependencyObject), new FrameworkPropertyMetadata(0));

            var startupWindow = new IxdaRio.Windows.StartupWindow();
            startupWindow.Show();
            startupWindow.Report("Initializing window help");
            WindowHelp.setup(windowService, Log.Logger);
            // WPF made the startup window, the first window made, the MainWindow; the main window takes
            // its place, so Application.MainWindow stays set once the startup window closes.
            var mainWindow = windowService.GetWindow(WindowKind.MainWindow);
            MainWindow = mainWindow;
            // Complete can run twice, once here after the first render and again in the finally
            // below, which covers a MainAsync that ends or throws before rendering.
            mainWindow.ContentRendered += (_, _) => startupWindow.Complete();

            // Slice(1) drops the executable path, so ["app.exe", "--open"] becomes ["--open"].
            var args = new ReadOnlyMemory<string>(Environment.GetCommandLineArgs()).Slice(1);
            try {
                exitCode = await PrismStartup.MainAsync(args, windowService, startupWindow);
            } finally {
                startupWindow.Complete();
            }
        } catch (Exception ex) {
            Log.Fatal(ex, "Prism failed to start: {Error}", ex.Message);
            exitCode = 1;
        }

        // In other shutdown modes the application ends by that mode's own rule, for example when
        // the last window closes.
        if (ShutdownMode == ShutdownMode.OnExplicitShutdown) {
            Shutdown(exitCode);
        }
    }

    private void App_Exit(object sender, ExitEventArgs e) {
        using var activity = trace.Info("App_Exit");
        activity?.AddTag("exit_code", e.ApplicationExitCode);
        // Flushing comes before disposal so buffered spans and metrics are exported before the
        // providers end; errors during disposal are ignored.
        if (exit.TrySetTrue()) {
            DoForceFlushTelemetry();
            try {
                if (PrismEnv.DisposeTelemetryProviders) {
                    tracerProvider.Dispose();
                    meterProvider.Dispose();
                }
            } catch {
            }
            return;
        }
        activity?.AddEvent(new System.Diagnostics.ActivityEvent("UnexpectedRecurringExit"));
    }

    public static void ChangeTheme(ApplicationTheme newApplicationTheme) {
        using var activity = trace.Info("ChangeTheme");
        SkinManager.ChangeTheme(newApplicationTheme);
    }

    private void DoForceFlushTelemetry() {
        if (PrismEnv.ForceFlushTelemetry) {
            tracerProvider.ForceFlush();
            meterProvider.ForceFlush();
        }
    }

    public void ForceFlushTelemetry() {
        if (!exit.State) {
            // The empty block only records a trace activity for the flush request.
            using (trace.Info("ForceFlushTelemetry")) {
            }
            DoForceFlushTelemetry();
        }
    }
}
