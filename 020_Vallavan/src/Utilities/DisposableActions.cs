/*
 * Adapters between unit functions and IDisposable. There is a no-op disposable, disposables that
 * run an action or force a lazy value on Dispose, and functions that forward to an action, dispose
 * one resource, or dispose two in order. The IDisposable classes here declare no constructor, so
 * callers assign lzAction or action before Dispose is called.
 */
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#nullable enable
namespace Utilities;

internal static class DisposableActions
{
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class EmptyDisposable : IDisposable
    {
        /// <summary>
        /// Does nothing, so it can be disposed any number of times.
        /// </summary>
        void IDisposable.Dispose()
        {
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class LazyActionDisposable : IDisposable
    {
        public Lazy<Unit> lzAction;

        /// <summary>
        /// The first Dispose forces the Lazy and runs the wrapped work. Later calls get the cached
        /// value and run nothing.
        /// </summary>
        void IDisposable.Dispose()
        {
            var u = lzAction.Value;
        }
    }

    [Serializable]
    internal sealed class ActionInvoker : FSharpFunc<Unit, Unit>
    {
        public FSharpFunc<Unit, Unit> action;

        [DebuggerNonUserCode]
        internal ActionInvoker(FSharpFunc<Unit, Unit> action)
        {
            this.action = action;
        }

        public override Unit Invoke(Unit unitVar)
        {
            return action.Invoke((Unit)null);
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ActionDisposable : IDisposable
    {
        public FSharpFunc<Unit, Unit> action;

        /// <summary>
        /// Runs action on every Dispose call, with no guard against repeats.
        /// </summary>
        void IDisposable.Dispose()
        {
            this.action.Invoke((Unit)null);
        }
    }

    [Serializable]
    internal sealed class ResourceDisposer : FSharpFunc<Unit, Unit>
    {
        public IDisposable resource;

        [DebuggerNonUserCode]
        internal ResourceDisposer(IDisposable resource)
        {
            this.resource = resource;
        }

        /// <summary>
        /// Disposes resource each time the function is invoked.
        /// </summary>
        public override Unit Invoke(Unit unitVar)
        {
            this.resource.Dispose();
            return (Unit)null;
        }
    }

    [Serializable]
    internal sealed partial class DisposablePair : FSharpFunc<Unit, Unit>
    {
        public IDisposable disposable1;

        public IDisposable disposable2;

        [DebuggerNonUserCode]
        internal DisposablePair(IDisposable disposable1, IDisposable disposable2)
        {
            this.disposable1 = disposable1;
            this.disposable2 = disposable2;
        }

        /// <summary>
        /// Disposes the first, then the second, even when the first throws.
        /// </summary>
        public override Unit Invoke(Unit unitVar)
        {
            // Null members are skipped. If both Dispose calls throw, the second exception
            // propagates and the first is lost.
            try
            {
                this.disposable1?.Dispose();
            }
            finally
            {
                this.disposable2?.Dispose();
            }
            return (Unit)null;
        }
    }
}
