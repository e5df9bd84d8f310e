/*
 * Extension methods that let a TracerProviderBuilder or MeterProviderBuilder chain run a
 * configuration step only when a condition is true, returning the same builder either way so
 * fluent calls continue.
 */
using System;
using OpenTelemetry.Metrics;
using OpenTelemetry.Trace;

namespace IxdaRio
{
    public static class TracingExtensions
	{
        public static TracerProviderBuilder IfThen(this TracerProviderBuilder builder, bool expression, Action<TracerProviderBuilder> configure)
        {
            if (expression) { configure(builder); }
            return builder;
        }
        public static MeterProviderBuilder IfThen(this MeterProviderBuilder builder, bool expression, Action<MeterProviderBuilder> configure)
        {
	        if (expression) { configure(builder); }
	        return builder;
        }
	}
}
