/*
 * Holds one distinct binding failure message and how often it was seen.
 */
namespace IxdaRio.Mvvm.Helpers.Bindings;

public sealed record BindingFailure(string Message, int Count);
