/*
 * Function objects for a curried function that takes a string, then a Guid, and returns a string.
 * Each curry class takes a string, calls its Outer function once with it, and wraps the resulting
 * Guid-to-string function in a forwarder whose Invoke just calls that inner function.
 * GuidStringCurryOuter pairs with GuidStringWrapper and GuidStringCurryInner with
 * GuidStringForwarder, and the two pairs behave the same.
 */
using Microsoft.FSharp.Core;
using System;

namespace WorkspaceHelpers
{
    internal static class CurriedGuidFunctions
    {
        /// <summary>
        /// Forwards each Guid to Inner unchanged, so its result is whatever Inner returns for that
        /// Guid.
        /// </summary>
        [global::System.Serializable]
        internal sealed class GuidStringWrapper : FSharpFunc<Guid, string>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Guid, string> Inner;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal GuidStringWrapper(FSharpFunc<Guid, string> inner) : base()
            {
                this.Inner = inner;
            }
            public override sealed string Invoke(Guid arg20)
            {
                return Inner.Invoke(arg20);
            }
        }
        [global::System.Serializable]
        internal sealed class GuidStringCurryOuter : FSharpFunc<string, FSharpFunc<Guid, string>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<Guid, string>> Outer;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal GuidStringCurryOuter(FSharpFunc<string, FSharpFunc<Guid, string>> outer) : base()
            {
                this.Outer = outer;
            }
            public override sealed FSharpFunc<Guid, string> Invoke(string arg10)
            {
                FSharpFunc<Guid, string> res;
                // Outer runs here, at partial application, so any work it does happens once per
                // string; applying the result to two Guids calls Outer once and Inner twice.
                var inner = Outer.Invoke(arg10);
                res = new CurriedGuidFunctions.GuidStringWrapper(inner);
                return res;
            }
        }
        /// <summary>
        /// Same forwarding behaviour as GuidStringWrapper; GuidStringCurryInner uses it to wrap the
        /// inner function.
        /// </summary>
        [global::System.Serializable]
        internal sealed class GuidStringForwarder : FSharpFunc<Guid, string>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Guid, string> Inner;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal GuidStringForwarder(FSharpFunc<Guid, string> inner) : base()
            {
                this.Inner = inner;
            }
            public override sealed string Invoke(Guid arg20)
            {
                return Inner.Invoke(arg20);
            }
        }
        [global::System.Serializable]
        internal sealed class GuidStringCurryInner : FSharpFunc<string, FSharpFunc<Guid, string>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<Guid, string>> Outer;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal GuidStringCurryInner(FSharpFunc<string, FSharpFunc<Guid, string>> outer) : base()
            {
                this.Outer = outer;
            }
            public override sealed FSharpFunc<Guid, string> Invoke(string arg10)
            {
                FSharpFunc<Guid, string> res;
                // As in GuidStringCurryOuter, Outer is evaluated once per string, before any Guid
                // arrives.
                var inner = Outer.Invoke(arg10);
                res = new GuidStringForwarder(inner);
                return res;
            }
        }
    }
}
