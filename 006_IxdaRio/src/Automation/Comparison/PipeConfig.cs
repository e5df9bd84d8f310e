/*
 * Process-wide settings for the automation pipe: its frozen JSON options, a second general-purpose
 * JSON options instance, UTF-8 without a byte order mark, a 30-second timeout and a shared
 * counter.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Threading;
using IxdaRio.Automation;

namespace Automation.Comparison;

internal static class PipeConfig
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly JsonSerializerOptions SharedJsonOptions;

    static PipeConfig()
    {
        // Freezing these options, with the default resolver filled in if none is set, makes later
        // edits throw rather than change how the pipe serializes.
        AutomationPipe.PipeJsonOptions.MakeReadOnly(true);
        SharedJsonOptions = AutomationPipe.PipeJsonOptions;
    }

    /// <summary>
    /// A separate instance whose General defaults match property names case-sensitively.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions(JsonSerializerDefaults.General);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly UTF8Encoding Utf8NoBom = new UTF8Encoding(false);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30.0);

    /// <summary>
    /// Shared mutable value that starts at zero.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int Counter;
}
