/*
 * Records each accepted binding trace line as an internal telemetry activity tagged with the
 * message.
 */
namespace IxdaRio.Mvvm.Helpers.Bindings;

using System;
using System.Diagnostics;
using Vallavan.Basis;

internal sealed class TelemetryTraceListener(Predicate<string> filter) : TraceListener
{
    private Predicate<string> filter = filter;

    public override void Write(string? message) { }

    public override void WriteLine(string? message)
    {
        if (message is not null && filter(message))
        {
            using var activity = PrismTelemetry.activitySource.StartActivity(
                name: "Binding error",
                kind: ActivityKind.Internal
            );

            // StartActivity returns null when nothing listens to the source, and then no tag is
            // set.
            if (activity is null)
                return;

            activity.SetTag("message", message);
        }
    }
}
