/*
 * Records compilation-unit load and parse durations in milliseconds on two histograms created once
 * on the workspace meter. WorkspaceMetrics properties return those same static instances, and the
 * Add methods convert a TimeSpan before recording.
 */
using Vallavan.Basis;
using Vallavan.Syntax;

using System;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Metrics;

using System.Threading.Channels;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Linq;
using Microsoft.FSharp.Quotations;
using Microsoft.FSharp.Reflection;

namespace Vallavan.Workspace
{
	[CompilationMapping(SourceConstructFlags.Module)]
    [RequireQualifiedAccess]
    public static class WorkspaceMetrics
    {
        /// <summary>
        /// An expression-bodied getter, so each read returns the field, not a new histogram.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Histogram<double> CompilationUnitLoadBlockHistogram
            => PackageCacheAsync.CompilationUnitInstruments.LoadDurationHistogram;

        [CompilationMapping(SourceConstructFlags.Value)]
        public static Histogram<double> CompilationUnitParseBlockHistogram
            => PackageCacheAsync.CompilationUnitInstruments.ParseDurationHistogram;

        /// <summary>
        /// Converts with TotalMilliseconds, keeping fractions: a TimeSpan of 1.5 seconds records
        /// 1500.0, matching the histogram's ms unit.
        /// </summary>
        public static void AddCompilationUnitLoadBlockDuration(TimeSpan elapsed) =>
			CompilationUnitLoadBlockHistogram.Record(elapsed.TotalMilliseconds);

        public static void AddCompilationUnitParseBlockDuration(TimeSpan elapsed) =>
            CompilationUnitParseBlockHistogram.Record(elapsed.TotalMilliseconds);
	}
}

namespace PackageCacheAsync
{
    internal static class CompilationUnitInstruments
    {
        /// <summary>
        /// Static readonly, so each histogram is created once when this class initializes and
        /// shared by every recording.
        /// </summary>
        internal static readonly Histogram<double> LoadDurationHistogram =
            Vallavan.Basis.PrismMetrics.Workspace.Meter.CreateHistogram<double>("al_parser_agent.load.duration", "ms");

        internal static readonly Histogram<double> ParseDurationHistogram =
            Vallavan.Basis.PrismMetrics.Workspace.Meter.CreateHistogram<double>
            ("al_parser_agent.parse.duration", "ms");
    }
}
