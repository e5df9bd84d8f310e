namespace Vallavan.Basis;

using System;
using Microsoft.FSharp.Core;

/// <summary>
/// An equivalent of C#'s `lock(this) {}` for a critical section that must not interleave.
/// </summary>
[Serializable]
public sealed class NonInterleavingScope
{
    internal string scopeName;
    internal System.Threading.Lock gate;
    internal int threadId;
    internal bool started;

    public IDisposable Start()
    {
        // Entry runs while holding gate, so no two Start calls on one scope interleave.
        return DefaultValueOperators.newLock<IDisposable>(gate, new global::Helpers.NonInterleavingScopes.ScopeEnter(this));
    }

    internal void Stop()
    {
        // Takes the same gate as Start, so a reset never overlaps an entry.
        DefaultValueOperators.newLock<Unit>(gate, new global::Helpers.NonInterleavingScopes.ScopeReset(this));
    }
}
