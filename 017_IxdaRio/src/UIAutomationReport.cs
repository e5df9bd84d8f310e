/*
 * Holds the results of one UI automation run: workspace, source-control state, timing, object
 * counts, progress, startup metrics, grouped errors, a system-info capture and log lines. The
 * constructor stores each value as given, and read-only properties expose them. The report can be
 * rendered three ways: F# structured text through ToString, indented JSON through WriteJsonAsync
 * (which ToJsonStringAsync wraps to return a string via an in-memory stream), and a fixed-order
 * key=value text block through PrettyPrintTo. F# options are treated as absent when null.
 */
namespace IxdaRio;

using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using System;
using System.Collections.Immutable;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Vallavan.Basis;
using Vallavan.Workspace;

[NoComparison]
[NoEquality]
public sealed partial class UIAutomationReport
{
    /// <summary>
    /// System.Text.Json's IncludeFields covers only public fields, so the JSON output is built from
    /// the public properties below rather than from these internal fields.
    /// </summary>
    internal WorkspaceSourceRef workspace;
    internal string reportFileName;
    /// <summary>
    /// None is represented as null, which PrettyPrintTo checks before reading Value.
    /// </summary>
    internal FSharpOption<CommitInfo> commit;
    internal bool is64Bit;
    internal FSharpOption<PendingChangesInfo> pendingChanges;
    internal DateTimeOffset startTimestamp;
    internal DateTimeOffset stopTimestamp;
    internal TimeSpan elapsed;
    /// <summary>
    /// Supplied by the caller rather than computed here; PrettyPrintTo prints it as TotalSeconds.
    /// </summary>
    internal TimeSpan elapsedPerObject;
    internal uint objectCount;
    /// <summary>
    /// May be null or empty, in which case PrettyPrintTo leaves the ObjectFilter entry out.
    /// </summary>
    internal string objectFilter;
    internal bool internalNavigation;
    /// <summary>
    /// HasCompleted decides between RanToCompletion=True and RanToCompletion=False plus a StopIndex
    /// entry.
    /// </summary>
    internal ProgressIndex progress;
    internal StartupPerformanceMetric appPerformance;
    internal StartupPerformanceMetric workspacePerformance;
    /// <summary>
    /// ValueCount counts exceptions across all keys, so key A with two exceptions and key B with
    /// one give Errors=3.
    /// </summary>
    internal IReadOnlyMultiMap<string, Exception> errors;
    internal ImmutableArray<ProcessDataLine> systemInfoCapture;
    internal ImmutableArray<string> log;

    public WorkspaceSourceRef Workspace => this.workspace;

    public string ReportFileName => this.reportFileName;

    public FSharpOption<CommitInfo> Commit => this.commit;

    public bool Is64Bit => this.is64Bit;

    public FSharpOption<PendingChangesInfo> PendingChanges => this.pendingChanges;

    public DateTimeOffset StartTimestamp => this.startTimestamp;

    public DateTimeOffset StopTimestamp => this.stopTimestamp;

    public TimeSpan Elapsed => this.elapsed;

    public TimeSpan ElapsedPerObject => this.elapsedPerObject;

    public uint ObjectCount => this.objectCount;

    public string ObjectFilter => this.objectFilter;

    public bool InternalNavigation => this.internalNavigation;

    public ProgressIndex Progress => this.progress;

    public StartupPerformanceMetric AppPerformance => this.appPerformance;

    public StartupPerformanceMetric WorkspacePerformance => this.workspacePerformance;

    public IReadOnlyMultiMap<string, Exception> Errors => this.errors;

    public ImmutableArray<ProcessDataLine> SystemInfoCapture => this.systemInfoCapture;

    public ImmutableArray<string> Log => this.log;

    /// <summary>
    /// Arguments are stored without validation, so null references pass straight into the fields.
    /// </summary>
    public UIAutomationReport(WorkspaceSourceRef workspace, string reportFileName, FSharpOption<CommitInfo> commit, bool is64Bit, FSharpOption<PendingChangesInfo> pendingChanges, DateTimeOffset startTimestamp, DateTimeOffset stopTimestamp, TimeSpan elapsed, TimeSpan elapsedPerObject, uint objectCount, string objectFilter, bool internalNavigation, ProgressIndex progress, StartupPerformanceMetric appPerformance, StartupPerformanceMetric workspacePerformance, IReadOnlyMultiMap<string, Exception> errors, ImmutableArray<ProcessDataLine> systemInfoCapture, ImmutableArray<string> log)
    {
        this.workspace = workspace;
        this.reportFileName = reportFileName;
        this.commit = commit;
        this.is64Bit = is64Bit;
        this.pendingChanges = pendingChanges;
        this.startTimestamp = startTimestamp;
        this.stopTimestamp = stopTimestamp;
        this.elapsed = elapsed;
        this.elapsedPerObject = elapsedPerObject;
        this.objectCount = objectCount;
        this.objectFilter = objectFilter;
        this.internalNavigation = internalNavigation;
        this.progress = progress;
        this.appPerformance = appPerformance;
        this.workspacePerformance = workspacePerformance;
        this.errors = errors;
        this.systemInfoCapture = systemInfoCapture;
        this.log = log;
    }

    public override string ToString()
    {
        // The %+A format prints the whole object using F# structured formatting, which also shows
        // non-public members.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UIAutomationReport, string>, Unit, string, string, UIAutomationReport>("%+A")).Invoke(this);
    }

    public static string FormatDateTimeOffset(DateTimeOffset dateTimeOffset)
    {
        // Only the offset part contains colons, so an offset of -07:00 becomes -0700 and the whole
        // result is a colon-free string of digits and a sign.
        return dateTimeOffset.ToString("yyyyMMddHHmmsszzz").Replace(":", "");
    }

    public string WorkspaceDescriptor => this.workspace.Descriptor;

    public FSharpAsync<Unit> WriteJsonAsync(Stream stream, bool verboseErrors, ILogger logger)
    {
        // Delay means nothing is serialized until the async is run, and each run serializes afresh
        // into the stream.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_unit =>
        {
            JsonSerializerOptions options = new JsonSerializerOptions() { IncludeFields = true, WriteIndented = true };
            // The caller owns the stream; it is written from its current position and is not
            // disposed here.
            return FSharpAsync.AwaitTask(JsonSerializer.SerializeAsync(stream, this, typeof(UIAutomationReport), options));
        }));
    }

    public FSharpAsync<string> ToJsonStringAsync(bool verboseErrors, ILogger logger)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<string>>(_unit =>
        {
            async Task<string> SerializeToStringAsync()
            {
                // Disposed once the text has been read back.
                using (MemoryStream stream = new MemoryStream())
                {
                    // The F# async is converted to a task with default options and no cancellation
                    // token.
                    await FSharpAsync.StartAsTask(this.WriteJsonAsync(stream, verboseErrors, logger), null, null);
                    // Serialization leaves the position at the end; without rewinding,
                    // ReadToEndAsync would return an empty string.
                    stream.Seek(0, SeekOrigin.Begin);
                    // The reader's default UTF-8 decoding matches the UTF-8 bytes the serializer
                    // writes.
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        return await reader.ReadToEndAsync();
                    }
                }
            }
            return FSharpAsync.AwaitTask(SerializeToStringAsync());
        }));
    }

    public void PrettyPrintTo(StringBuilder sb, [OptionalArgument] FSharpOption<bool> includeErrors)
    {
        UIAutomationReport it = this;
        // Entries are written in this fixed order, with optional ones omitted rather than shown as
        // empty.
        StringBuilderOperators.op_PlusDivideEquals(sb, "UI Automation Report");
        StringBuilderOperators.op_PlusDivideEquals(sb, "");
        StringBuilderOperators.op_PlusDivideEquals(sb, $"Workspace={this.workspace.Descriptor}");
        StringBuilderOperators.op_PlusDivideEquals(sb, $"ReportFileName={this.reportFileName}");
        StringBuilderOperators.op_PlusDivideEquals(sb, $"Is64Bit={this.is64Bit}");
        // A null option means no commit information was captured, so all four commit entries are
        // skipped.
        if (this.commit != null)
        {
            CommitInfo c = this.commit.Value;
            StringBuilderOperators.op_PlusDivideEquals(sb, $"Repository.Commit.Sha={c.Sha}");
            StringBuilderOperators.op_PlusDivideEquals(sb, $"Repository.Commit.Author={c.Author}");
            // Trimmed so leading or trailing whitespace and newlines in the message stay out of
            // the entry.
            StringBuilderOperators.op_PlusDivideEquals(sb, $"Repository.Commit.Message={c.Message.Trim()}");
            StringBuilderOperators.op_PlusDivideEquals(sb, $"Repository.Commit.Timestamp={c.Timestamp}");
        }
        if (this.pendingChanges != null)
        {
            PendingChangesInfo x = this.pendingChanges.Value;
            // The total is the sum of the three counts, e.g. 2 added, 3 modified and 1 deleted
            // give 6.
            StringBuilderOperators.op_PlusDivideEquals(sb, $"Repository.PendingChanges={x.AddedCount + x.ModifiedCount + x.DeletedCount}");
            StringBuilderOperators.op_PlusDivideEquals(sb, $"Repository.PendingChanges.Added={x.AddedCount}");
            StringBuilderOperators.op_PlusDivideEquals(sb, $"Repository.PendingChanges.Modified={x.ModifiedCount}");
            StringBuilderOperators.op_PlusDivideEquals(sb, $"Repository.PendingChanges.Deleted={x.DeletedCount}");
        }
        // The invariant "s" format writes a sortable date and time without the offset.
        StringBuilderOperators.op_PlusDivideEquals(sb, FormattableString.Invariant($"Start={this.startTimestamp:s}"));
        StringBuilderOperators.op_PlusDivideEquals(sb, FormattableString.Invariant($"Stop={this.stopTimestamp:s}"));
        // TotalMinutes is fractional, so 90 seconds prints as 1.5, with a dot in every culture.
        StringBuilderOperators.op_PlusDivideEquals(sb, FormattableString.Invariant($"ElapsedMinutes={this.elapsed.TotalMinutes}"));
        StringBuilderOperators.op_PlusDivideEquals(sb, FormattableString.Invariant($"ElapsedSecondsPerObject={this.elapsedPerObject.TotalSeconds}"));
        StringBuilderOperators.op_PlusDivideEquals(sb, $"ObjectCount={this.objectCount}");
        if (!string.IsNullOrEmpty(this.objectFilter))
        {
            StringBuilderOperators.op_PlusDivideEquals(sb, $"ObjectFilter={this.objectFilter}");
        }
        StringBuilderOperators.op_PlusDivideEquals(sb, $"InternalNavigation={this.internalNavigation}");
        // When the run stopped early, the index where it stopped is reported.
        if (this.progress.HasCompleted)
        {
            StringBuilderOperators.op_PlusDivideEquals(sb, "RanToCompletion=True");
        }
        else
        {
            StringBuilderOperators.op_PlusDivideEquals(sb, "RanToCompletion=False");
            StringBuilderOperators.op_PlusDivideEquals(sb, $"StopIndex={this.progress.Index}");
        }
        StringBuilderOperators.op_PlusDivideEquals(sb, $"Errors={this.errors.ValueCount}");
        // Only Some(true) matches; an omitted argument (null) or Some(false) leaves out the error
        // details, since FSharpOption compares by value.
        if (object.Equals(includeErrors, FSharpOption<bool>.Some(true)))
        {
            // Error details follow the Errors count line.
            it.PrettyPrintErrorsTo(sb);
        }
    }
}
