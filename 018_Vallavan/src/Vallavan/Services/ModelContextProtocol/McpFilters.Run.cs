using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using ModelContextProtocol.Protocol;
using ModelContextProtocol.Server;
using Vallavan.Basis;

namespace Vallavan.Services.ModelContextProtocol;

public static partial class McpTelemetryFilters
{
    /// <summary>
    /// Times one tool call, classifies its outcome (a result marked as error or carrying a failure
    /// envelope is a tool error), records the counter, histogram and session usage, and tags the
    /// current activity.
    /// </summary>
    internal static async Task<CallToolResult> runCallToolFilter(McpTelemetrySession session,
        McpRequestHandler<CallToolRequestParams, CallToolResult> next, RequestContext<CallToolRequestParams> ctx, CancellationToken ct, Unit _)
    {
        string name = ctx.Params?.Name ?? "(unknown)";
        long started = Stopwatch.GetTimestamp();
        Outcome outcome = Outcome.Success;
        try
        {
            CallToolResult result = await next(ctx, ct);
            if (result.IsError == true || result.StructuredContent is { } sc && isInBodyFailure(sc))
                outcome = Outcome.ToolError;
            return result;
        }
        catch (Exception ex)
        {
            outcome = classifyException(ex, ct);
            throw;
        }
        finally
        {
            double elapsedMs = Stopwatch.GetElapsedTime(started).TotalMilliseconds;
            recordCounter(toolCalls, "tool", name, outcome);
            recordHistogram(toolDuration, "tool", name, outcome, elapsedMs);
            session.RecordTool(name, !outcome.IsSuccess, elapsedMs);
            tagActivity(Activity.Current, outcome);
        }
    }

    internal static async Task<ReadResourceResult> runReadResourceFilter(McpTelemetrySession session,
        McpRequestHandler<ReadResourceRequestParams, ReadResourceResult> next, RequestContext<ReadResourceRequestParams> ctx, CancellationToken ct, Unit _)
    {
        string template = resourceTemplateOf(ctx);
        long started = Stopwatch.GetTimestamp();
        Outcome outcome = Outcome.Success;
        try
        {
            return await next(ctx, ct);
        }
        catch (Exception ex)
        {
            outcome = classifyException(ex, ct);
            throw;
        }
        finally
        {
            double elapsedMs = Stopwatch.GetElapsedTime(started).TotalMilliseconds;
            recordCounter(resourceReads, "resource", template, outcome);
            recordHistogram(resourceDuration, "resource", template, outcome, elapsedMs);
            session.RecordResource(template, !outcome.IsSuccess, elapsedMs);
            tagActivity(Activity.Current, outcome);
        }
    }
}

public static partial class McpExceptionFilter
{
    /// <summary>
    /// Turns an exception from a tool into a failure result the client can act on; a call to a
    /// tool that does not exist gets the unknown-tool result, and cancellation propagates.
    /// </summary>
    internal static async Task<CallToolResult> RunCallToolFilter(McpRequestHandler<CallToolRequestParams, CallToolResult> next,
        RequestContext<CallToolRequestParams> ctx, CancellationToken ct, Unit _)
    {
        string toolName = ctx.Params?.Name ?? "";
        try
        {
            return await next(ctx, ct);
        }
        catch (Exception ex) when (!(Ex.isCancel(ex) && ct.IsCancellationRequested))
        {
            if (isUnknownTool(ctx, ex))
                return unknownToolResult(toolName);
            loggerOf(ctx).Error(ex, "MCP tool {Tool} failed", toolName);
            return buildErrorResult(ctx, toolName, ex);
        }
    }
}

public sealed partial class McpTelemetrySession
{
    /// <summary>
    /// The usage of each name in a bucket, ordered by name, with the bucket emptied so the next
    /// window starts from zero.
    /// </summary>
    internal static NameUsage[] snapshotAndReset(System.Collections.Concurrent.ConcurrentDictionary<string, NameStats> bucket)
    {
        var usages = new System.Collections.Generic.List<NameUsage>();
        foreach (string name in System.Linq.Enumerable.ToArray(bucket.Keys))
        {
            if (!bucket.TryRemove(name, out NameStats stats))
                continue;
            (long success, long errors, double totalMs) = stats.Snapshot();
            usages.Add(new NameUsage(name, success, errors, totalMs));
        }
        usages.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
        return usages.ToArray();
    }
}
