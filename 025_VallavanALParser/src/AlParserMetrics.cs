using System;
using System.Diagnostics.Metrics;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
namespace Vallavan.ALParser { [RequireQualifiedAccess] [CompilationMapping(SourceConstructFlags.Module)] public static class AlParserMetrics { [CompilationMapping(SourceConstructFlags.Value)] public static Histogram<double> AlParseDurationHistogram { get { return global::Telemetry.AlParserTelemetry.ParseDurationHistogram; } } public static void AddAlParseDuration(TimeSpan elapsed) { AlParseDurationHistogram.Record(elapsed.TotalMilliseconds); } } }
namespace Telemetry { internal static class AlParserTelemetry { [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] internal static readonly System.Diagnostics.Metrics.Histogram<double> ParseDurationHistogram; static AlParserTelemetry() { ParseDurationHistogram = global::Vallavan.Basis.PrismMetrics.AlParser.@Meter.CreateHistogram<double>("al_parse.duration", "ms", null, null, null); } } }
