/*
 * Writes a find-usages report as indented JSON through a chain of F# async closures that share one
 * Utf8JsonWriter. Each section writes its own properties at once when invoked, then binds a
 * Delay-wrapped next section, so the next section's writes wait until the earlier ones have
 * finished. Control runs from WriteReportJson through the workspace, build, metrics, summary and
 * log sections to FlushWriter. The bind-step and continue classes only sequence two computations
 * and drop the unit result. Some JSON objects span sections: the root object opened in the
 * workspace section is closed only by FlushWriter, and Progress is opened in the metrics section
 * and closed in the summary section. ReportJsonRunner runs the report's WriteJsonAsync into a
 * MemoryStream and returns the bytes decoded as UTF-8 text.
 */
namespace FindUsagesJson;

using System;
using System.IO;
using System.Text.Json;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using IxdaRio;
using static Vallavan.Basis.Text;
using Link = Vallavan.Semantics.SemanticAnalysis.Link;

internal static partial class ReportWriters
{
    /// <summary>
    /// Loop body for the ObjectUsages array. It writes each link as one JSON string, using the text
    /// that Link.Format gives for the shared symbol index, and returns a finished unit async so the
    /// For loop moves straight to the next element.
    /// </summary>
    internal sealed class UsageWriter : FSharpFunc<Link, FSharpAsync<Unit>>
    {
        public WorkspaceSymbolIndex symbolIndex;
        public Utf8JsonWriter writer;

        internal UsageWriter(WorkspaceSymbolIndex symbolIndex, Utf8JsonWriter writer)
        {
            this.symbolIndex = symbolIndex;
            this.writer = writer;
        }

        public override FSharpAsync<Unit> Invoke(Link usage)
        {
            writer.WriteStringValue(usage.Format(symbolIndex, true));

            // The string is already written synchronously above, so the async is only a completed
            // placeholder that keeps the For loop's signature.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }

    /// <summary>
    /// Closes the ObjectUsages array. It runs through Delay only after every UsageWriter call has
    /// finished, so the end bracket follows the last element.
    /// </summary>
    internal sealed class EndArrayWriter : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public Utf8JsonWriter writer;

        internal EndArrayWriter(Utf8JsonWriter writer)
        {
            this.writer = writer;
        }

        public override FSharpAsync<Unit> Invoke(Unit unit)
        {
            writer.WriteEndArray();

            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }

    /// <summary>
    /// Continuation that ignores the unit result of the usages loop and yields the stored
    /// array-closing computation, so it runs second.
    /// </summary>
    internal sealed class ResumeComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public FSharpAsync<Unit> computation2;

        internal ResumeComputation(FSharpAsync<Unit> computation2)
        {
            this.computation2 = computation2;
        }

        public override FSharpAsync<Unit> Invoke(Unit unit) => computation2;
    }

    /// <summary>
    /// Runs computation1, then hands its unit result to part2. The summary section uses this to put
    /// the usages loop before its closing bracket.
    /// </summary>
    internal sealed class AsyncBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation1;
        public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

        internal AsyncBindStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
            AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
    }

    /// <summary>
    /// Loop body for the Log array. It writes each log entry as a raw JSON string value and returns
    /// a completed async.
    /// </summary>
    internal sealed class LogEntryWriter : FSharpFunc<string, FSharpAsync<Unit>>
    {
        public Utf8JsonWriter writer;

        internal LogEntryWriter(Utf8JsonWriter writer)
        {
            this.writer = writer;
        }

        public override FSharpAsync<Unit> Invoke(string logEntry)
        {
            writer.WriteStringValue(logEntry);

            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }

    /// <summary>
    /// Writes the end bracket of the Log array once the loop over entries has finished.
    /// </summary>
    internal sealed class LogArrayCloser : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public Utf8JsonWriter writer;

        internal LogArrayCloser(Utf8JsonWriter writer)
        {
            this.writer = writer;
        }

        public override FSharpAsync<Unit> Invoke(Unit unit)
        {
            writer.WriteEndArray();

            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }

    /// <summary>
    /// Continuation that drops the unit from the log loop and returns the delayed array closer.
    /// </summary>
    internal sealed class ContinueAfterLog : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public FSharpAsync<Unit> computation2;

        internal ContinueAfterLog(FSharpAsync<Unit> computation2)
        {
            this.computation2 = computation2;
        }

        public override FSharpAsync<Unit> Invoke(Unit unit) => computation2;
    }

    /// <summary>
    /// Sequences the log entry loop before its closing bracket, in the same way as AsyncBindStep.
    /// </summary>
    internal sealed class LogBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation1;
        public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

        internal LogBindStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
            AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
    }

    /// <summary>
    /// Shared, stateless async body that completes at once. It passes null because F# represents
    /// the unit value as null.
    /// </summary>
    internal sealed class CompletedStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        internal static readonly CompletedStep Instance = new CompletedStep();

        internal CompletedStep()
        {
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
            AsyncActivation<Unit>.Success(ctxt, null);
    }

    /// <summary>
    /// Binder used after the flush. It ignores the flush result and returns an async that completes
    /// immediately through the shared CompletedStep.
    /// </summary>
    internal sealed class UnitAsyncStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        internal static readonly UnitAsyncStep Instance = new UnitAsyncStep();

        internal UnitAsyncStep()
        {
        }

        public override FSharpAsync<Unit> Invoke(Unit unit) =>
            AsyncPrimitives.MakeAsync<Unit>(CompletedStep.Instance);
    }

    /// <summary>
    /// Runs the awaited flush task and then the binder. A faulted FlushAsync task surfaces through
    /// this bind as a failure of the whole chain.
    /// </summary>
    internal sealed class BindWithBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation;
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

        internal BindWithBinder(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
            AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
    }

    /// <summary>
    /// Last step of the writer chain, reached only after the log section (or its empty Zero) has
    /// completed.
    /// </summary>
    internal sealed class FlushWriter : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public Utf8JsonWriter writer;

        internal FlushWriter(Utf8JsonWriter writer)
        {
            this.writer = writer;
        }

        public override FSharpAsync<Unit> Invoke(Unit unit)
        {
            // Closes the root object that WriteWorkspaceSection opened. Every nested object and
            // array must already be closed by this point.
            writer.WriteEndObject();

            // Pushes the buffered UTF-8 output to the underlying stream. Before this flush, the
            // stream may not hold all of the written JSON.
            var flush = FSharpAsync.AwaitTask(writer.FlushAsync(default));
            FSharpFunc<Unit, FSharpAsync<Unit>> binder = UnitAsyncStep.Instance;

            return AsyncPrimitives.MakeAsync<Unit>(new BindWithBinder(flush, binder));
        }
    }

    /// <summary>
    /// Continuation that drops the log section's unit result and returns the delayed FlushWriter
    /// computation.
    /// </summary>
    internal sealed class ContinueWithFlush : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public FSharpAsync<Unit> computation2;

        internal ContinueWithFlush(FSharpAsync<Unit> computation2)
        {
            this.computation2 = computation2;
        }

        public override FSharpAsync<Unit> Invoke(Unit unit) => computation2;
    }

    /// <summary>
    /// Sequences the optional log section before the final close-and-flush step.
    /// </summary>
    internal sealed class AsyncBindFlush : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation1;
        public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

        internal AsyncBindFlush(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
            AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
    }

    internal sealed partial class WriteLogSection : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public FindUsagesReport @this;
        public Utf8JsonWriter writer;

        /// <summary>
        /// Writes the Log property only when there are entries. An empty log leaves the property
        /// out entirely instead of writing an empty array.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(Unit unit)
        {
            FSharpAsync<Unit> logSection;

            if (@this.Log.Length > 0)
            {
                writer.WriteStartArray("Log");

                // For builds an async that writes the entries only when it runs, not here. That is
                // why the closing bracket is wrapped in Delay rather than written directly.
                var logEntries = ExtraTopLevelOperators.DefaultAsyncBuilder.For<string>(@this.Log, new LogEntryWriter(writer));
                var closeArray = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new LogArrayCloser(writer));

                logSection = AsyncPrimitives.MakeAsync<Unit>(new LogBindStep(logEntries, new ContinueAfterLog(closeArray)));
            }
            else
            {
                logSection = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

            // Delay makes FlushWriter's WriteEndObject run only after the log entries are written.
            // Calling it eagerly here would close the root object before the first log entry.
            var flush = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new FlushWriter(writer));

            return AsyncPrimitives.MakeAsync<Unit>(new AsyncBindFlush(logSection, new ContinueWithFlush(flush)));
        }
    }

    /// <summary>
    /// Continuation that drops the usages section's result and returns the delayed log section.
    /// </summary>
    internal sealed class ContinueWithSummary : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public FSharpAsync<Unit> computation2;

        internal ContinueWithSummary(FSharpAsync<Unit> computation2)
        {
            this.computation2 = computation2;
        }

        public override FSharpAsync<Unit> Invoke(Unit unit) => computation2;
    }

    /// <summary>
    /// Sequences the optional ObjectUsages array before the log section.
    /// </summary>
    internal sealed class SummaryBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation1;
        public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

        internal SummaryBindStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
            AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
    }

    internal sealed partial class WriteSummarySection : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public FindUsagesReport @this;
        public WorkspaceSymbolIndex symbolIndex;
        public Utf8JsonWriter writer;

        /// <summary>
        /// Writes the tail of Progress plus the Environment and GC objects synchronously. It then
        /// builds the ObjectUsages array as an async and chains the log section after it.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(Unit unit)
        {
            // Still inside the Progress object that WriteMetricsSection opened and left open.
            writer.WriteBoolean("Completed", @this.Progress.HasCompleted);

            // Closes Progress. This depends on WriteMetricsSection having opened it and on nothing
            // else being opened in between.
            writer.WriteEndObject();
            writer.WriteStartObject("Environment");

            writer.WriteString("CLRRuntimeVersion", FormatValue(Environment.Version));

            writer.WriteStartObject("OS");

            writer.WriteString("Platform", FormatValue(Environment.OSVersion.Platform));
            writer.WriteString("ServicePack", Environment.OSVersion.ServicePack);
            writer.WriteString("Version", FormatValue(Environment.OSVersion.Version));
            writer.WriteString("VersionString", Environment.OSVersion.VersionString);

            writer.WriteEndObject();

            writer.WriteString("MachineName", Environment.MachineName);
            writer.WriteNumber("ProcessorCount", Environment.ProcessorCount);
            writer.WriteNumber("SystemPageSize", Environment.SystemPageSize);
            writer.WriteNumber("WorkingSet", Environment.WorkingSet);

            writer.WriteEndObject();

            writer.WriteStartObject("GC");

            // Passing true forces a full collection before the measurement, so this call can pause
            // the process. MemoryInfo is read after that collection.
            writer.WriteNumber("TotalMemory", GC.GetTotalMemory(forceFullCollection: true));

            writer.WriteStartObject("MemoryInfo");

            // Reads the most recent garbage collection's statistics, which come after the forced
            // collection above.
            var info = GC.GetGCMemoryInfo();

            writer.WriteNumber("Generation", info.Generation);
            writer.WriteBoolean("Compacted", info.Compacted);
            writer.WriteBoolean("Concurrent", info.Concurrent);
            writer.WriteNumber("HeapSizeBytes", info.HeapSizeBytes);
            writer.WriteNumber("FragmentedBytes", info.FragmentedBytes);
            writer.WriteNumber("PromotedBytes", info.PromotedBytes);
            writer.WriteNumber("MemoryLoadBytes", info.MemoryLoadBytes);
            writer.WriteNumber("HighMemoryLoadThresholdBytes", info.HighMemoryLoadThresholdBytes);
            writer.WriteNumber("TotalCommittedBytes", info.TotalCommittedBytes);
            writer.WriteNumber("TotalAvailableMemoryBytes", info.TotalAvailableMemoryBytes);
            writer.WriteNumber("PinnedObjectsCount", info.PinnedObjectsCount);
            writer.WriteNumber("FinalizationPendingCount", info.FinalizationPendingCount);
            writer.WriteNumber("PauseTimePercentage", info.PauseTimePercentage);

            writer.WriteEndObject();

            writer.WriteEndObject();

            FSharpAsync<Unit> usagesSection;

            // An empty ObjectUsages leaves the property out of the JSON instead of writing an
            // empty array.
            if (@this.ObjectUsages.Length > 0)
            {
                writer.WriteStartArray("ObjectUsages");

                // The For loop writes nothing until it runs, so the start of the array above is
                // already in the writer before any element.
                var usages = ExtraTopLevelOperators.DefaultAsyncBuilder.For<Link>(@this.ObjectUsages, new UsageWriter(symbolIndex, writer));
                var closeArray = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new EndArrayWriter(writer));

                usagesSection = AsyncPrimitives.MakeAsync<Unit>(new AsyncBindStep(usages, new ResumeComputation(closeArray)));
            }
            else
            {
                usagesSection = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

            // Delayed so the Log property is written only after the last usage and the array's end
            // bracket. An eager WriteLogSection would write Log in the middle of ObjectUsages.
            var logSection = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new WriteLogSection(@this, writer));

            // Runs the usages section, or Zero when it is empty, and then the log section.
            return AsyncPrimitives.MakeAsync<Unit>(new SummaryBindStep(usagesSection, new ContinueWithSummary(logSection)));
        }
    }

    /// <summary>
    /// Continuation that drops the unit from the Total step and returns the delayed summary
    /// section.
    /// </summary>
    internal sealed class ContinueWithMetrics : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public FSharpAsync<Unit> computation2;

        internal ContinueWithMetrics(FSharpAsync<Unit> computation2)
        {
            this.computation2 = computation2;
        }

        public override FSharpAsync<Unit> Invoke(Unit unit) => computation2;
    }

    /// <summary>
    /// Sequences the Total step before the summary section.
    /// </summary>
    internal sealed class MetricsBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation1;
        public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

        internal MetricsBindStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
            AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
    }

    internal sealed partial class WriteMetricsSection : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public FindUsagesReport @this;
        public WorkspaceSymbolIndex symbolIndex;
        public Utf8JsonWriter writer;

        /// <summary>
        /// Writes the PerformanceMetrics object and opens Progress, leaving Progress open for
        /// WriteSummarySection to finish and close.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(Unit unit)
        {
            writer.WriteStartObject("PerformanceMetrics");

            writer.WriteString("StartTimestamp", @this.StartTimestamp);
            writer.WriteString("StopTimestamp", @this.StopTimestamp);

            // The invariant "c" format gives [-][d.]hh:mm:ss[.fffffff]. For example, 1.5 seconds
            // becomes "00:00:01.5000000".
            writer.WriteString("Elapsed", @this.Elapsed.ToString("c"));
            // Truncates to whole milliseconds and pads to eight digits. For example, 1234.9 ms
            // becomes 1234 and then "00001234".
            writer.WriteString("ElapsedMs", ((int)@this.Elapsed.TotalMilliseconds).ToString("D8"));
            writer.WriteNumber("UsageCount", @this.UsageCount);

            writer.WriteEndObject();

            writer.WriteStartObject("Progress");

            writer.WriteNumber("Count", @this.Progress.Index);

            FSharpAsync<Unit> totalSection;
            var total = @this.Progress.Total;

            // Total is written only when it is known. Both branches yield Zero because all the
            // work is the synchronous write.
            if (total.IsSome)
            {
                writer.WriteNumber("Total", total.Value);

                totalSection = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
            else
            {
                totalSection = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

            // Delayed so the summary writes run after the Total step in sequence and not while
            // this chain is being built.
            var summarySection = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new WriteSummarySection(@this, symbolIndex, writer));

            return AsyncPrimitives.MakeAsync<Unit>(new MetricsBindStep(totalSection, new ContinueWithMetrics(summarySection)));
        }
    }

    internal sealed class ContinueWithProgress : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public FSharpAsync<Unit> computation2;

        internal ContinueWithProgress(FSharpAsync<Unit> computation2)
        {
            this.computation2 = computation2;
        }

        public override FSharpAsync<Unit> Invoke(Unit unit) => computation2;
    }

    internal sealed class ProgressBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation1;
        public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

        internal ProgressBindStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
            AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
    }

    internal sealed partial class WriteBuildSection : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public FindUsagesReport @this;
        public WorkspaceSymbolIndex symbolIndex;
        public Utf8JsonWriter writer;

        /// <summary>
        /// Writes Is64Bit and an optional PendingChanges object into the root object, then chains
        /// the metrics section.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(Unit unit)
        {
            writer.WriteBoolean("Is64Bit", @this.Is64Bit);

            FSharpAsync<Unit> pendingChangesSection;

            // A null option (None) fails this type test, so the PendingChanges property is left
            // out entirely.
            if (@this.PendingChanges is FSharpOption<PendingChangesInfo> pendingChangesInfo)
            {
                var pendingChanges = pendingChangesInfo.Value;

                writer.WriteStartObject("PendingChanges");

                writer.WriteNumber("AddedCount", pendingChanges.AddedCount);
                writer.WriteNumber("ModifiedCount", pendingChanges.ModifiedCount);
                writer.WriteNumber("DeletedCount", pendingChanges.DeletedCount);

                writer.WriteEndObject();

                pendingChangesSection = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
            else
            {
                pendingChangesSection = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

            // Delayed so the metrics section's writes follow the PendingChanges object in the
            // output.
            var metricsSection = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new WriteMetricsSection(@this, symbolIndex, writer));

            return AsyncPrimitives.MakeAsync<Unit>(new ProgressBindStep(pendingChangesSection, new ContinueWithProgress(metricsSection)));
        }
    }

    internal sealed class ContinueWithBuild : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public FSharpAsync<Unit> computation2;

        internal ContinueWithBuild(FSharpAsync<Unit> computation2)
        {
            this.computation2 = computation2;
        }

        public override FSharpAsync<Unit> Invoke(Unit unit) => computation2;
    }

    internal sealed class BuildBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation1;
        public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

        internal BuildBindStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
            AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
    }

    internal sealed partial class WriteWorkspaceSection : FSharpFunc<Utf8JsonWriter, FSharpAsync<Unit>>
    {
        public FindUsagesReport @this;
        public WorkspaceSymbolIndex symbolIndex;

        /// <summary>
        /// Entry section run by Using with the freshly created writer. It opens the root object
        /// that FlushWriter closes at the end of the chain.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(Utf8JsonWriter writer)
        {
            writer.WriteStartObject();

            writer.WriteString("Workspace", @this.Workspace.Descriptor);
            writer.WriteString("ReportFileName", @this._ReportFileName);

            FSharpAsync<Unit> commitSection;

            // Commit is written only when the option holds a value. When it is None, the property
            // is left out and the chain moves straight to the build section.
            if (@this.Commit is FSharpOption<CommitInfo> commitInfo)
            {
                var commit = commitInfo.Value;

                writer.WriteStartObject("Commit");

                writer.WriteString("Sha", commit._Sha);
                writer.WriteString("Timestamp", commit._Timestamp);
                writer.WriteString("Author", commit._Author);
                writer.WriteString("Message", commit._Message);

                writer.WriteEndObject();

                commitSection = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
            else
            {
                commitSection = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

            // The writer is passed on through each section's fields. Every later section writes to
            // this same instance inside the open root object.
            var buildSection = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new WriteBuildSection(@this, symbolIndex, writer));

            return AsyncPrimitives.MakeAsync<Unit>(new BuildBindStep(commitSection, new ContinueWithBuild(buildSection)));
        }
    }

    /// <summary>
    /// Creates the indented JSON writer over the given stream and runs the whole section chain with
    /// it.
    /// </summary>
    internal sealed class WriteReportJson : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public FindUsagesReport @this;
        public WorkspaceSymbolIndex symbolIndex;
        public Stream stream;

        public override FSharpAsync<Unit> Invoke(Unit unit)
        {
            var options = new JsonWriterOptions
            {
                Indented = true
            };

            // Using disposes the writer when the chain ends, whether it succeeds or fails. The
            // flush in FlushWriter therefore happens before disposal.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Utf8JsonWriter, Unit>(
                new Utf8JsonWriter(stream, options),
                new WriteWorkspaceSection(@this, symbolIndex));
        }
    }

    /// <summary>
    /// Async body that completes at once with the stored string.
    /// </summary>
    internal sealed class StringResult : FSharpFunc<AsyncActivation<string>, AsyncReturn>
    {
        public string value;

        internal StringResult(string value)
        {
            this.value = value;
        }

        public override AsyncReturn Invoke(AsyncActivation<string> ctxt) =>
            AsyncActivation<string>.Success(ctxt, value);
    }

    /// <summary>
    /// Turns everything written to the memory stream into a string once the preceding computation
    /// has finished.
    /// </summary>
    internal sealed class MemoryStreamReader : FSharpFunc<Unit, FSharpAsync<string>>
    {
        public MemoryStream memoryStream;

        internal MemoryStreamReader(MemoryStream memoryStream)
        {
            this.memoryStream = memoryStream;
        }

        public override FSharpAsync<string> Invoke(Unit unit)
        {
            // ToArray copies the stream's whole contents, whatever the current position, so the
            // write position left at the end does not matter here.
            var span = memoryStream.ToArray();
            var json = System.Text.Encoding.UTF8.GetString(span);

            return AsyncPrimitives.MakeAsync<string>(new StringResult(json));
        }
    }

    /// <summary>
    /// Runs the unit-returning write computation, then the string-producing binder. This types the
    /// overall result as a string.
    /// </summary>
    internal sealed class StringBindStep : FSharpFunc<AsyncActivation<string>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation;
        public FSharpFunc<Unit, FSharpAsync<string>> binder;

        internal StringBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<string>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<string> ctxt) =>
            AsyncPrimitives.Bind<string, Unit>(ctxt, computation, binder);
    }

    internal sealed partial class ReportJsonProducer : FSharpFunc<MemoryStream, FSharpAsync<string>>
    {
        public FindUsagesReport @this;
        public WorkspaceSymbolIndex symbolIndex;
        public bool verboseErrors;
        public Serilog.ILogger logger;

        /// <summary>
        /// Body of the Using over the memory stream, so the stream is read before Using disposes
        /// it.
        /// </summary>
        public override FSharpAsync<string> Invoke(MemoryStream memoryStream)
        {
            // Builds the report's own JSON-writing computation with the given options. Nothing is
            // written until the returned async runs.
            var computation = @this.WriteJsonAsync(symbolIndex, memoryStream, verboseErrors, logger);

            // The read is bound after the write, so the decoded text reflects everything the write
            // computation put into the stream.
            return AsyncPrimitives.MakeAsync<string>(new StringBindStep(computation, new MemoryStreamReader(memoryStream)));
        }
    }

    /// <summary>
    /// Top-level producer of the report as JSON text. Each run uses a new MemoryStream, so separate
    /// runs share no buffer.
    /// </summary>
    internal sealed class ReportJsonRunner : FSharpFunc<Unit, FSharpAsync<string>>
    {
        public FindUsagesReport @this;
        public WorkspaceSymbolIndex symbolIndex;
        public bool verboseErrors;
        public Serilog.ILogger logger;

        /// <summary>
        /// The stream is disposed after the text has been produced. The returned string is a
        /// separate copy, so it stays valid after disposal.
        /// </summary>
        public override FSharpAsync<string> Invoke(Unit unit) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Using<MemoryStream, string>(
                new MemoryStream(),
                new ReportJsonProducer(@this, symbolIndex, verboseErrors, logger));
    }
}
