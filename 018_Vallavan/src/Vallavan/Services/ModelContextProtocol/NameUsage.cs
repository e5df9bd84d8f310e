/*
 * Tallies call counts and elapsed time for tools and for resources, and hands the totals out as
 * record values. RecordTool and RecordResource both go through @record, which finds or creates the
 * NameStats for a name in its dictionary and adds one outcome under that entry's lock. Drain turns
 * each dictionary into a NameUsage array through snapshotAndReset and wraps the two arrays in a
 * UsageSummary. When both arrays are empty it returns None instead. NameUsage and UsageSummary are
 * F# record types that print themselves with structured %+A formatting.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.ModelContextProtocol;

/// <summary>
/// Totals for one tool or resource name: the count of successful calls, the count of failed calls,
/// and their summed elapsed milliseconds.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class NameUsage
{
    internal string usageName;
    internal long successCount;
    internal long errorCount;
    internal double totalMilliseconds;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Name => usageName;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public long Success => successCount;
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public long Errors => errorCount;
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public double TotalMs => totalMilliseconds;

    /// <summary>
    /// DynamicDependency tells the trimmer to keep every field and property of this type, so
    /// reflection-based printing and serialization still find them in a trimmed build.
    /// </summary>
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(NameUsage))]
    public NameUsage(string name, long success, long errors, double totalMs)
    {
        usageName = name;
        successCount = success;
        errorCount = errors;
        totalMilliseconds = totalMs;
    }

    /// <summary>
    /// %+A is F# structured printing, and the + makes it include non-public members such as the
    /// internal backing fields.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<NameUsage, string>>(
            new PrintfFormat<FSharpFunc<NameUsage, string>, Unit, string, string, NameUsage>("%+A")).Invoke(this);
}

/// <summary>Per-tool/resource usage totals for one recording window.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class UsageSummary
{
    /// <summary>
    /// The constructor stores both arrays by reference, so a change to a caller's array shows
    /// through Tools or Resources.
    /// </summary>
    internal NameUsage[] toolUsages;
    internal NameUsage[] resourceUsages;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public NameUsage[] Tools => toolUsages;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public NameUsage[] Resources => resourceUsages;

    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(UsageSummary))]
    public UsageSummary(NameUsage[] tools, NameUsage[] resources)
    {
        toolUsages = tools;
        resourceUsages = resources;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<UsageSummary, string>>(
            new PrintfFormat<FSharpFunc<UsageSummary, string>, Unit, string, string, UsageSummary>("%+A")).Invoke(this);
}

/// <summary>Mutable counters for one tool or resource template, guarded by a Lock.</summary>
[Serializable]
internal sealed class NameStats
{
    internal long success;
    internal long errors;
    /// <summary>
    /// This total is summed over both successful and failed calls, so the mean per call is totalMs
    /// / (success + errors); 3 successes and 1 error with totalMs 200 give 50 ms.
    /// </summary>
    internal double totalMs;
    internal Lock lockObj = new Lock();

    /// <summary>
    /// Every call counts exactly one outcome, as either an error or a success, and adds the elapsed
    /// time in both cases. The lock keeps the three fields in step with each other.
    /// </summary>
    internal void Add(bool isError, double elapsedMs)
    {
        using (lockObj.EnterScope())
        {
            if (isError)
            {
                errors = errors + 1L;
            }
            else
            {
                success = success + 1L;
            }
            totalMs = totalMs + elapsedMs;
        }
    }

    /// <summary>
    /// All three values are read under the same lock as Add, so the tuple (success, errors,
    /// totalMs) never mixes counts from before an Add with a total from after it.
    /// </summary>
    internal (long, long, double) Snapshot()
    {
        using (lockObj.EnterScope())
        {
            return (success, errors, totalMs);
        }
    }
}

/// <summary>Per-process MCP usage tally.</summary>
[Serializable]
public sealed partial class McpTelemetrySession
{
    internal ConcurrentDictionary<string, NameStats> toolStats = new ConcurrentDictionary<string, NameStats>();
    internal ConcurrentDictionary<string, NameStats> resourceStats = new ConcurrentDictionary<string, NameStats>();
    /// <summary>
    /// The same delegate instance is passed to every GetOrAdd call.
    /// </summary>
    internal Func<string, NameStats> statsFactory = _ => new NameStats();

    public void RecordTool(string name, bool isError, double elapsedMs) => @record(toolStats, name, isError, elapsedMs);

    public void RecordResource(string template, bool isError, double elapsedMs) => @record(resourceStats, template, isError, elapsedMs);

    /// <summary>
    /// Returning null here is how FSharpOption represents None.
    /// </summary>
    public FSharpOption<UsageSummary> Drain()
    {
        NameUsage[] tools = snapshotAndReset(toolStats);
        NameUsage[] resources = snapshotAndReset(resourceStats);
        // None comes back only when both lists are empty. If only one list has entries, the
        // summary still carries the other list as an empty array.
        if (tools.Length == 0 && resources.Length == 0)
        {
            return null;
        }
        return FSharpOption<UsageSummary>.Some(new UsageSummary(tools, resources));
    }

    internal void @record(ConcurrentDictionary<string, NameStats> bucket, string name, bool isError, double elapsedMs)
    {
        // GetOrAdd can run the factory more than once under a race, but only one NameStats is
        // stored per name. Every Add therefore lands on the same counters.
        bucket.GetOrAdd(name, statsFactory).Add(isError, elapsedMs);
    }
}
