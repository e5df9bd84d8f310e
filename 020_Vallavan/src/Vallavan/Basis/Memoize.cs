using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

/// Operators for creating memoized versions of functions
namespace Vallavan.Basis
{
    /// <summary>
    /// Memoization utilities for caching function results
    /// </summary>
    public static class Memoize
    {
        /// <summary>
        /// Creates a memoized version of a function that caches results based on input
        /// </summary>
        /// <param name="f">The function to memoize</param>
        /// <returns>A memoized version of the function that caches results</returns>
        public static FSharpFunc<TArg, TResult> memoize<TArg, TResult>(FSharpFunc<TArg, TResult> f)
        {
            // The returned function keeps its own cache, so each call to memoize starts empty and
            // results are never evicted.
            return new MemoizedFunction<TArg, TResult>(f);
        }

        [Serializable]
        internal sealed class MemoizedFunction<TArg, TResult> : FSharpFunc<TArg, TResult>
        {
            public FSharpFunc<TArg, TResult> Inner;
            public FSharpMap<TArg, TResult> cache = MapModule.Empty<TArg, TResult>();

            internal MemoizedFunction(FSharpFunc<TArg, TResult> inner)
            {
                Inner = inner;
            }

            public override TResult Invoke(TArg x)
            {
                // FSharpMap compares keys structurally, so TArg must be comparable; a null
                // FSharpOption means the key is absent.
                FSharpOption<TResult> cached = cache.TryFind(x);
                if (cached != null)
                {
                    return cached.Value;
                }

                TResult v = Inner.Invoke(x);
                // Add returns a new map rather than changing the old one; concurrent callers may
                // both compute a value and the last write wins.
                cache = cache.Add(x, v);
                return v;
            }
        }
    }
}
