using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// A value built on first read by its generator and kept until Invalidate; the next read after
/// Invalidate runs the generator again.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class LazyCache<T>
{
    internal FSharpFunc<Unit, T> generator;
    internal int version;
    internal Lazy<T> eval;

    public LazyCache(FSharpFunc<Unit, T> generator)
    {
        this.generator = generator;
        this.eval = LazyExtensions.Create<T>(new Helpers.LazyCacheHelpers.LazyValueThunk<T>(this));
    }

    public T Value => eval.Value;

    public bool IsValueCreated => eval.IsValueCreated;

    /// <summary>Counts the invalidations so far.</summary>
    public int Version => version;

    public void Invalidate() => new Helpers.LazyCacheHelpers.LazyCacheReset<T>(this).Invoke(null);
}
