using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Small operators used across the code base.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class DefaultValueOperators
{
    /// <summary>
    /// Runs action while holding the monitor of gate and returns its result.
    /// </summary>
    public static T newLock<T>(object gate, FSharpFunc<Unit, T> action)
    {
        lock (gate)
        {
            return action.Invoke(null);
        }
    }
}
