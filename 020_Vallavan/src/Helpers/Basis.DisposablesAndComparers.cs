/*
 * Supplies small IDisposable implementations and a shared Guid comparer. NoOpDisposable ignores
 * Dispose, LazyActionDisposable forces a Lazy<Unit> when disposed, and ActionDisposable calls a
 * stored F# function on every Dispose. Comparers.Guid wraps a two-argument function that defers to
 * Guid.CompareTo in an IComparer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Helpers
{
    internal static class DisposableHelpers
    {
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class NoOpDisposable : IDisposable
        {
            void IDisposable.Dispose()
            {
            }
        }

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class LazyActionDisposable : IDisposable
        {
            void IDisposable.Dispose()
            {
                // Reading Value runs the deferred work on the first Dispose; because Lazy caches
                // the result, later Dispose calls do not repeat it.
                Unit value = lzAction.Value;
            }

            public Lazy<Unit> lzAction;
        }

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ActionDisposable : IDisposable
        {
            void IDisposable.Dispose()
            {
                // Each Dispose call runs the action again, and null is passed as F#'s unit value.
                action.Invoke(null);
            }

            public FSharpFunc<Unit, Unit> action;
        }
    }
}

namespace Vallavan.Basis
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Comparers
    {
        /// <summary>
        /// Built once when the type is initialized and shared by all callers.
        /// </summary>
        private static readonly IComparer<System.Guid> guid = ComparisonIdentity.FromFunction<System.Guid>(GuidComparer.Instance);

        [CompilationMapping(SourceConstructFlags.Value)]
        public static IComparer<System.Guid> Guid
        {
            get
            {
                return guid;
            }
        }

        [Serializable]
        internal sealed class GuidComparer : OptimizedClosures.FSharpFunc<System.Guid, System.Guid, int>
        {
            [DebuggerNonUserCode]
            internal GuidComparer()
            {
            }

            public override int Invoke(System.Guid a, System.Guid b)
            {
                // Orders by Guid.CompareTo, so equal Guids give zero.
                return a.CompareTo(b);
            }

            internal static readonly GuidComparer Instance = new GuidComparer();
        }
    }
}
