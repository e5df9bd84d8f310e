using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.FSharp.Core;
using Serilog;
using Serilog.Events;
using Vallavan.License;
using IxdaRio.ViewModel;
using IxdaRio.Windows;

namespace IxdaRio;

/// <summary>
/// The start of the app after App_Startup: logging, execution points, licence status, then the
/// application services, the AppViewModel and the main window. The task ends with the exit code
/// when the main window closes.
/// </summary>
public static class PrismStartup
{
    /// Set by MainApp's start, which reads the log level before the WPF application exists.
    internal static FSharpOption<LogEventLevel> CommandLineLogLevel;

    /// The last valid "--log-level:&lt;level&gt;" argument, None when there is none.
    internal static FSharpOption<LogEventLevel> ParseLogLevel(ReadOnlySpan<string> args)
    {
        FSharpOption<LogEventLevel> level = null;
        foreach (var arg in args)
        {
            var parts = arg.Split(':');
            if (parts.Length == 2 && MainApp.TryLogLevelOption(parts[0]) != null)
            {
                level = Enum.TryParse<LogEventLevel>(parts[1], true, out var parsed) ? FSharpOption<LogEventLevel>.Some(parsed) : null;
            }
        }
        return level;
    }

    public static async Task<int> MainAsync(ReadOnlyMemory<string> args, PrismWindowService windowService, StartupWindow startupWindow)
    {
        var loadStopwatch = Stopwatch.StartNew();
        var startup = new MainApp.PrismStartup();
        var argArray = args.ToArray();

        startupWindow.Report("Configuring logging");
        startup.ConfigureCultureAndCodepage();
        var logService = startup.ConfigureLogging(CommandLineLogLevel ?? ParseLogLevel(args.Span));
        var logger = Log.Logger;
        startup.InstallExecutionHandler(argArray, logger);

        startupWindow.Report("Checking license");
        LicenseManager.Instance.UpdateLicenseStatus();
        startup.LogEnvironmentInfo(logger, LicenseManager.Instance.LicenseStatus);

        startupWindow.Report("Starting services");
        var window = windowService.GetWindow(WindowKind.MainWindow);
        var app = new PrismApplication(windowService, window, logService, logger);
        startup.UnhandledExceptionHandling(app, windowService.Application);

        startupWindow.Report("Opening main window");
        var viewModel = new AppViewModel(app);
        window.DataContext = viewModel;
        startup.PerformanceMetrics(app, window, logger, loadStopwatch);

        var closed = new TaskCompletionSource<int>();
        window.Closed += (_, _) =>
        {
            viewModel.Dispose();
            app.Dispose();
            closed.TrySetResult(0);
        };
        window.Show();
        app.VersionCheck();
        return await closed.Task;
    }
}
