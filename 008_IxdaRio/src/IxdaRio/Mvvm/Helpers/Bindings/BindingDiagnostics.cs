/*
 * Attaches trace listeners to WPF's data-binding trace source so binding failures are printed,
 * sent as telemetry, counted or shown in a dialog. Each Register method first turns tracing on
 * once, then adds its listener, and a null filter accepts every message. RegisterDefaultListeners
 * wires the console, telemetry and global metrics listeners with the shared ignore filter. It adds
 * the dialog listener only outside end-user and continuous-integration environments.
 */
namespace IxdaRio.Mvvm.Helpers.Bindings;

using System;
using System.Diagnostics;
using Vallavan.Basis;

public static class BindingDiagnostics
{
    private static bool tracingEnabled;

    /// <summary>
    /// The flag makes the body run once. Refresh reloads trace settings before the level is set, so
    /// the level is not overwritten, and the level limits output to critical and error events.
    /// </summary>
    private static void EnsureTracingEnabled()
    {
        if (tracingEnabled)
            return;

        tracingEnabled = true;
        PresentationTraceSources.Refresh();
        PresentationTraceSources.DataBindingSource.Switch.Level = SourceLevels.Critical | SourceLevels.Error;
    }

    public static void RegisterDefaultListeners()
    {
        EnsureTracingEnabled();

        RegisterTelemetryListener(IgnoredBindingErrors.Filter);
        RegisterConsoleListener(IgnoredBindingErrors.Filter);
        RegisterGlobalMetricsListener(IgnoredBindingErrors.Filter);

        if (!PrismEnv.IsPotentialEndUserEnvironment && !PrismEnv.IsContinuousIntegrationEnvironment)
            RegisterDialogListener(IgnoredBindingErrors.Filter);
    }

    /// <summary>
    /// Holds an instance only after RegisterGlobalMetricsListener, directly or through
    /// RegisterDefaultListeners, has run.
    /// </summary>
    public static IBindingFailureMetrics GlobalMetrics => MetricsTraceListener.GlobalInstance!;

    public static void RegisterConsoleListener(Predicate<string>? filter = null)
    {
        EnsureTracingEnabled();

        var actualFilter = filter ?? (_ => true);
        var listener = new ConsoleTraceListener(actualFilter);

        PresentationTraceSources.DataBindingSource.Listeners.Add(listener);
    }

    public static void RegisterDialogListener(Predicate<string>? filter = null)
    {
        EnsureTracingEnabled();

        var actualFilter = filter ?? (_ => true);
        var listener = new DialogTraceListener(actualFilter);

        PresentationTraceSources.DataBindingSource.Listeners.Add(listener);
    }

    public static void RegisterTelemetryListener(Predicate<string>? filter = null)
    {
        EnsureTracingEnabled();

        var actualFilter = filter ?? (_ => true);
        var listener = new TelemetryTraceListener(actualFilter);

        PresentationTraceSources.DataBindingSource.Listeners.Add(listener);
    }

    /// <summary>
    /// Unlike the other Register methods, this one returns its listener so the caller can read
    /// counts gathered by that listener alone.
    /// </summary>
    public static IBindingFailureMetrics RegisterMetricsListener(Predicate<string>? filter = null)
    {
        EnsureTracingEnabled();

        var actualFilter = filter ?? (_ => true);
        var listener = new MetricsTraceListener(actualFilter);

        PresentationTraceSources.DataBindingSource.Listeners.Add(listener);

        return listener;
    }

    /// <summary>
    /// Each call replaces the shared instance and adds the new one, while earlier instances stay
    /// attached to the trace source.
    /// </summary>
    public static void RegisterGlobalMetricsListener(Predicate<string> filter)
    {
        EnsureTracingEnabled();

        MetricsTraceListener.InitializeGlobalInstance(filter);

        var globalListener = MetricsTraceListener.GlobalInstance;

        if (globalListener is not null)
        {
            PresentationTraceSources.DataBindingSource.Listeners.Add(globalListener);
        }
    }
}
