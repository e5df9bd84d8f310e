using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis
{
    /// <summary>Helpers over weak references.</summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class MemoryManagement
    {
        /// <summary>The target of the weak reference while it is alive; None when the reference is null or its target was collected.</summary>
        public static FSharpOption<T> tryGetTarget<T>(WeakReference<T> reference) where T : class =>
            reference != null && reference.TryGetTarget(out T target) ? FSharpOption<T>.Some(target) : null;

        public static FSharpOption<T> __ne20be35c3a4e2bb89e58281a<T>(WeakReference<T> reference) where T : class =>
            tryGetTarget(reference);

        /// <summary>The target of the weak reference; throws when it was collected.</summary>
        public static T Dereference<T>(WeakReference<T> reference) where T : class =>
            tryGetTarget(reference) is { } target
                ? target.Value
                : throw new ObjectDisposedException(typeof(T).Name, "The weakly referenced object is no longer alive.");
    }
}
