/*
 * Holds one label and value pair for showing a filter summary.
 */
namespace IxdaRio.Mvvm.ViewModels.Cal;

public sealed record FilterSummaryLine(string Label, string Value);
