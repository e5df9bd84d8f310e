/*
 * Builds the OpenTelemetry tracer and meter providers, giving both the same service resource with
 * the product version and a per-process instance id. Traces come from the IxdaRio.Al activity
 * source and HttpClient; metrics come from five IxdaRio.Al meters and HttpClient. An OTLP
 * exporter, plus an always-on sampler for traces, is attached only when
 * PrismEnv.IsPotentialEndUserEnvironment is false, so end-user machines collect data in process
 * but send nothing. Given and Unless keep the builder chains fluent while applying a step
 * conditionally. UnhandledExceptionHandler records an unhandled exception on the current activity
 * chain.
 */
using System;
using System.Diagnostics;
using OpenTelemetry;
using OpenTelemetry.Exporter;
using OpenTelemetry.Instrumentation.Http;
using OpenTelemetry.Logs;
using OpenTelemetry.Metrics;
using OpenTelemetry.Resources;
using OpenTelemetry.Trace;
using Vallavan.Basis;

namespace IxdaRio.Helpers;

public static class TelemetryHelper
{
    /// <summary>
    /// Runs configure only when expression is true and returns the same builder, so the chain
    /// continues either way.
    /// </summary>
    private static TracerProviderBuilder Given(this TracerProviderBuilder builder, bool expression, Action<TracerProviderBuilder> configure)
    {
        if (expression)
        {
            configure(builder);
        }

        return builder;
    }

    private static MeterProviderBuilder Given(this MeterProviderBuilder builder, bool expression, Action<MeterProviderBuilder> configure)
    {
        if (expression)
        {
            configure(builder);
        }

        return builder;
    }

    /// <summary>
    /// The inverse of Given: Unless(true, ...) skips the step and Unless(false, ...) applies it.
    /// </summary>
    private static TracerProviderBuilder Unless(this TracerProviderBuilder builder, bool expression, Action<TracerProviderBuilder> configure)
    {
        return builder.Given(!expression, configure);
    }
    
    private static MeterProviderBuilder Unless(this MeterProviderBuilder builder, bool expression, Action<MeterProviderBuilder> configure)
    {
        return builder.Given(!expression, configure);
    }

    /// <summary>
    /// autoGenerateServiceInstanceId gives each process its own instance id, so separate runs of
    /// the same version can be told apart.
    /// </summary>
    private static ResourceBuilder ConfigureResource(ResourceBuilder resourceBuilder)
    {
        return resourceBuilder
            .AddService(
                serviceName: "Prism for AL",
                serviceVersion: PrismEnv.ProductVersion,
                autoGenerateServiceInstanceId: true
            );
    }
    
    /// <summary>
    /// Sampling and OTLP export are added only outside a potential end-user environment. Otherwise
    /// spans from the IxdaRio.Al source and HttpClient are collected but no exporter is attached.
    /// </summary>
    public static TracerProvider GetTracerProvider() => Sdk
        .CreateTracerProviderBuilder()
        .ConfigureResource(r => ConfigureResource(r))
        .AddSource("IxdaRio.Al")
        .AddHttpClientInstrumentation()
        .Unless(PrismEnv.IsPotentialEndUserEnvironment, provider => provider.SetSampler(new AlwaysOnSampler()).AddOtlpExporter())
        .Build()!;
    
    /// <summary>
    /// Metrics have no sampler, so for them only the exporter depends on the environment check.
    /// </summary>
    public static MeterProvider GetMeterProvider() => Sdk
        .CreateMeterProviderBuilder()
        .ConfigureResource(r => ConfigureResource(r))
        .AddMeter(
            "IxdaRio.Al.AlParser",
            "IxdaRio.Al.Workspace",
            "IxdaRio.Al.Index",
            "IxdaRio.Al.PrismCore",
            "IxdaRio.Al.Mcp")
        .AddHttpClientInstrumentation()
        .Unless(PrismEnv.IsPotentialEndUserEnvironment, provider => provider.AddOtlpExporter())
        .Build()!;
        
    /// <summary>
    /// Meant for an UnhandledException event; an exception object that is not an Exception is
    /// ignored.
    /// </summary>
    public static void UnhandledExceptionHandler(object source, UnhandledExceptionEventArgs args)
    {
        // Every failure is swallowed, so the handler itself never throws while the process is
        // already failing.
        try
        {
            if (args.ExceptionObject is not Exception exception) return;
            // Walks from the current activity up through Parent, so each enclosing span records
            // the exception, not only the innermost one.
            for (var activity = Activity.Current; activity is not null; activity = activity.Parent)
                activity.AddException(exception);
                
            // Only the innermost activity is marked with Error status.
            Activity.Current?.SetStatus(ActivityStatusCode.Error, exception.Message);
        }
        catch {}
    }
}
