/*
 * Guards a NonInterleavingScope so that only one entry is active at a time. ScopeEnterFunc throws
 * if the scope is already started. Otherwise it records the entering thread, marks the scope
 * started, and returns a handle whose Dispose calls Scope.Stop through a Lazy, so Stop runs once
 * per handle. ScopeResetAction clears the started flag and thread id directly. All of them read
 * and write the same scope object's started and threadId fields.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Utilities
{
    internal static class NonInterleavingScopes
    {

        [Serializable]
        internal sealed partial class StopScopeAction : FSharpFunc<Unit, Unit>
        {
            public NonInterleavingScope Scope;

            internal StopScopeAction(NonInterleavingScope scope)
            {
                this.Scope = scope;
            }

            /// <summary>
            /// Runs the scope's Stop; this is the work deferred inside LazyStopHandle's Lazy.
            /// </summary>
            public override Unit Invoke(Unit unitVar)
            {
                this.Scope.Stop();

                return null;
            }
        }

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed partial class LazyStopHandle : IDisposable
        {
            public Lazy<Unit> stop;

            internal LazyStopHandle(Lazy<Unit> stop)
            {
                this.stop = stop;
            }

            /// <summary>
            /// The first Dispose forces the Lazy and runs Stop. Later disposals reuse the cached
            /// value.
            /// </summary>
            void IDisposable.Dispose()
            {
                _ = stop.Value;
            }
        }

        [Serializable]
        internal sealed class ScopeEnterFunc : FSharpFunc<Unit, IDisposable>
        {
            public NonInterleavingScope Scope;

            /// <summary>
            /// Scope is a public field with no constructor argument, so it must be assigned before
            /// this is invoked.
            /// </summary>
            public override IDisposable Invoke(Unit unitVar0)
            {
                string message;
                // A second entry while the scope is started fails even from the same thread. The
                // message names the scope, the recorded thread id and the current one.
                if (this.Scope.started)
                {
                    message = PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<string, int, int>>("Attempt to interleave access to scope '%P()' (initial thread=%P(); new thread=%P()).", new object[] { this.Scope.scopeName, this.Scope.threadId, Environment.CurrentManagedThreadId }, null));
                    throw new Exception(message);
                }
                // Records the owning thread and then flags the scope started. Each entry gets a
                // fresh handle with its own once-only Stop.
                this.Scope.threadId = Environment.CurrentManagedThreadId;
                this.Scope.started = true;
                Lazy<Unit> lzDispose = LazyExtensions.Create<Unit>(new StopScopeAction(this.Scope));
                return new LazyStopHandle(lzDispose);
            }
        }

        [Serializable]
        internal sealed class ScopeResetAction : FSharpFunc<Unit, Unit>
        {
            public NonInterleavingScope Scope;

            [DebuggerNonUserCode]
            internal ScopeResetAction(NonInterleavingScope scope)
            {
                this.Scope = scope;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                // Does nothing when the scope isn't started, so repeated resets are harmless;
                // otherwise threadId goes back to -1.
                if (this.Scope.started)
                {
                    this.Scope.started = false;
                    this.Scope.threadId = -1;
                }
                return (Unit)null;
            }
        }

    }

}
