using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.ModelContextProtocol;

// Patience contract for analysis-pending replies: while a query would only be
// answered after ready-file convergence, the tool delays instead of failing.
// A McpHold registered with the service provider replaces the fixed defaults.
[Serializable]
public sealed record McpHold : IComparable<McpHold>, IComparable {
    internal TimeSpan budgetValue;
    internal TimeSpan pollIntervalValue;

    public McpHold(TimeSpan budget, TimeSpan pollInterval) {
        budgetValue = budget;
        pollIntervalValue = pollInterval;
    }

    public TimeSpan Budget => budgetValue;
    public TimeSpan PollInterval => pollIntervalValue;

    /// <summary>
    /// This builds a new instance on each read: a 20-second budget, polled every 250 ms.
    /// </summary>
    public static McpHold Default =>
        new McpHold(TimeSpan.FromSeconds(20.0), TimeSpan.FromMilliseconds(250.0));

    public static McpHold Of(IServiceProvider services) {
        if (services is null) {
            return Default;
        }
        // The value comes from the container only when one of type McpHold is registered. Anything
        // else falls back to the fixed defaults.
        return services.GetService(typeof(McpHold)) is McpHold hold ? hold : Default;
    }

    // retry-after hint, scaled by progress-complete when known
    public static int RetryAfterSeconds(FSharpOption<double> progressPercent) {
        // Only a positive percentage scales the hint. At 60 it gives (int)(5 * 0.4) = 2 seconds,
        // and at 100 or above it gives 1, never less. None, zero or a negative value gives 5.
        if (progressPercent != null && progressPercent.Value > 0.0) {
            return Math.Max(1, (int)(5.0 * (1.0 - progressPercent.Value / 100.0)));
        }
        return 5;
    }

    /// <summary>
    /// A null argument sorts before any instance. Budget orders first and poll interval breaks
    /// ties.
    /// </summary>
    public int CompareTo(McpHold other) {
        if (other is null) {
            return 1;
        }
        int byBudget = budgetValue.CompareTo(other.budgetValue);
        return byBudget != 0 ? byBudget : pollIntervalValue.CompareTo(other.pollIntervalValue);
    }

    /// <summary>
    /// A non-McpHold argument throws InvalidCastException from the cast, while null goes to the
    /// typed overload and returns 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((McpHold)obj);
}
