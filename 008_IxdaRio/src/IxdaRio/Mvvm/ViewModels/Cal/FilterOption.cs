/*
 * Pairs a filter value with its display name and automation identifier.
 */
namespace IxdaRio.Mvvm.ViewModels.Cal;

public sealed record FilterOption<T>(T Value, string Name, string AutomationId);
