/*
 * Exposes a count of binding errors and the recorded BindingFailure entries.
 */
namespace IxdaRio.Mvvm.Helpers.Bindings;

using System.Collections.Generic;

public interface IBindingFailureMetrics
{
    int ErrorCount { get; }
    IReadOnlyList<BindingFailure> Failures { get; }
}
