using System;
using System.Collections.Generic;
using System.Linq;

namespace IxdaRio.ViewModel;

/// <summary>
/// One name/value pair of a service's implementation state, shown in the diagnostics list.
/// </summary>
[Serializable]
public sealed class DiagnosticPropertyViewModel : ViewModel
{
    internal string name;
    internal object value;

    public DiagnosticPropertyViewModel(string name, object value)
    {
        this.name = name;
        this.value = value;
    }

    public string Name => name;

    public object Value => value;

    /// <summary>
    /// A missing value shows as an empty text.
    /// </summary>
    public string ValueText => value?.ToString() ?? "";

    public static DiagnosticPropertyViewModel[] OfState(IEnumerable<KeyValuePair<string, object>> state) =>
        state == null
            ? Array.Empty<DiagnosticPropertyViewModel>()
            : state.Select(kv => new DiagnosticPropertyViewModel(kv.Key, kv.Value)).ToArray();
}
