using System;
using System.Linq;

namespace Vallavan.Basis;

/// <summary>
/// Classification of exceptions.
/// </summary>
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static class Ex
{
    /// <summary>
    /// True for a cancellation, also when wrapped in an AggregateException of cancellations only.
    /// </summary>
    public static bool isCancel(Exception ex) => ex switch
    {
        null => false,
        OperationCanceledException => true,
        AggregateException agg => agg.InnerExceptions.Count > 0 && agg.InnerExceptions.All(isCancel),
        _ => false,
    };

    /// <summary>
    /// True when the process ran out of memory or address space, also when wrapped.
    /// </summary>
    public static bool isMemoryCapacityIssue(Exception ex) => ex switch
    {
        null => false,
        OutOfMemoryException or InsufficientExecutionStackException => true,
        AggregateException agg => agg.InnerExceptions.Any(isMemoryCapacityIssue),
        _ => isMemoryCapacityIssue(ex.InnerException),
    };

    /// <summary>
    /// True for faults raised inside the WPF framework itself (rendering, layout, automation) that
    /// the application cannot act on.
    /// </summary>
    public static bool isKnownWpfIssue(Exception ex)
    {
        if (ex is null)
            return false;
        var stack = ex.StackTrace ?? "";
        var known =
            (ex is System.Runtime.InteropServices.COMException && stack.Contains("System.Windows.Media", StringComparison.Ordinal))
            || (ex is InvalidOperationException && stack.Contains("System.Windows.Automation", StringComparison.Ordinal))
            || (ex is NullReferenceException && stack.Contains("System.Windows.Controls.Primitives.Popup", StringComparison.Ordinal))
            || (ex is ArgumentException && stack.Contains("MS.Internal.Text", StringComparison.Ordinal));
        return known || isKnownWpfIssue(ex.InnerException);
    }
}
