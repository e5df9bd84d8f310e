/*
 * F# function objects that take unit: two call the generator held by a LazyCache, and one throws
 * an exception with the message "Empty" on every call.
 */
using System;
using System.Diagnostics;

using Microsoft.FSharp.Core;

using Vallavan.Basis;

namespace Closures;

internal static class LazyClosures
{
    [Serializable]
    internal sealed class LazyGeneratorThunk<T> : FSharpFunc<Unit, T>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public LazyCache<T> @this;

        public override T Invoke(Unit unitVar)
        {
            // The generator is read from the cache at call time, so a generator assigned to the
            // cache after this thunk was made is the one that runs.
            return this.@this.generator.Invoke(null);
        }
    }

    [Serializable]
    internal sealed class EmptyThunk : FSharpFunc<Unit, object>
    {
        [DebuggerNonUserCode]
        internal EmptyThunk()
        {
        }

        public override object Invoke(Unit unitVar0)
        {
            throw new Exception("Empty");
        }

        /// <summary>
        /// One shared instance serves every caller because the type holds no state.
        /// </summary>
        internal static readonly EmptyThunk Instance = new EmptyThunk();
    }

    [Serializable]
    internal sealed class CachedGeneratorThunk<T> : FSharpFunc<Unit, T>
    {
        public LazyCache<T> Cache;

        [DebuggerNonUserCode]
        internal CachedGeneratorThunk(LazyCache<T> cache)
        {
            this.Cache = cache;
        }

        public override T Invoke(Unit unitVar)
        {
            return this.Cache.generator.Invoke(null);
        }
    }
}
