using System;
using System.Threading;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// A flag that goes from false to true once, safely across threads.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class AtomicBool
{
    int state;

    public AtomicBool() { }

    public AtomicBool(bool initial) => state = initial ? 1 : 0;

    public bool State => Volatile.Read(ref state) != 0;

    /// <summary>True only for the one caller that changes the flag from false to true.</summary>
    public bool TrySet() => Interlocked.CompareExchange(ref state, 1, 0) == 0;

    public bool TrySetTrue() => TrySet();

    /// <summary>True only for the one caller that changes the flag from true to false.</summary>
    public bool TryReset() => Interlocked.CompareExchange(ref state, 0, 1) == 1;

    public override string ToString() => State.ToString();
}
