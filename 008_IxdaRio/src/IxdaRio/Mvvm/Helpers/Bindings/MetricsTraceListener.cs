/*
 * Counts accepted binding trace lines, both in total and per distinct message, and exposes them
 * through IBindingFailureMetrics. Interlocked and a concurrent dictionary let WriteLine run on
 * several threads. A static instance can be created for process-wide use.
 */
namespace IxdaRio.Mvvm.Helpers.Bindings;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

internal sealed partial class MetricsTraceListener(Predicate<string> filter) : TraceListener, IBindingFailureMetrics
{
    private Predicate<string> filter = filter;

    private int errorCount;
    private readonly ConcurrentDictionary<string, int> countByMessage = new(StringComparer.Ordinal);

    private static MetricsTraceListener? globalListener;

    public static MetricsTraceListener? GlobalInstance => globalListener;

    public static void InitializeGlobalInstance(Predicate<string> filter)
    {
        globalListener = new MetricsTraceListener(filter);
    }

    /// <summary>
    /// Matches text such as " (HashCode=-123)" and removes it, so failures that differ only in
    /// object hash codes share one key.
    /// </summary>
    [GeneratedRegex(" \\(HashCode=-?\\d+\\)")]
    private static partial Regex HashCodeFragment();

    public override void Write(string? message) { }

    public int ErrorCount => errorCount;

    /// <summary>
    /// Builds a fresh snapshot on each read, with the most frequent first and ties ordered
    /// ordinally by message.
    /// </summary>
    public IReadOnlyList<BindingFailure> Failures =>
        [.. countByMessage
        .Select(pair => new BindingFailure(pair.Key, pair.Value))
        .OrderByDescending(failure => failure.Count)
        .ThenBy(failure => failure.Message, StringComparer.Ordinal)];

    public override void WriteLine(string? message)
    {
        if (message is not null && filter(message))
        {
            Interlocked.Increment(ref errorCount);

            countByMessage.AddOrUpdate(
                key: HashCodeFragment().Replace(message, ""),
                addValue: 1,
                updateValueFactory: static (_, count) => count + 1
            );
        }
    }
}
