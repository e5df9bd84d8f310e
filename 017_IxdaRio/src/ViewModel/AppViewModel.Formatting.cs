using System;

namespace IxdaRio.ViewModel;

internal static class InvoicePeriodFormatting
{
    /// The time left as the licence status words it: "in 3 days", "in 5 hours", "within the hour",
    /// or "now" once it has passed.
    public static string FormatInvoicePeriod(this TimeSpan timeLeft) => timeLeft switch
    {
        { TotalDays: >= 2 } => $"in {(int)timeLeft.TotalDays} days",
        { TotalDays: >= 1 } => "in 1 day",
        { TotalHours: >= 2 } => $"in {(int)timeLeft.TotalHours} hours",
        { TotalHours: >= 1 } => "in 1 hour",
        { Ticks: > 0 } => "within the hour",
        _ => "now",
    };
}
