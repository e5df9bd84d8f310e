/*
 * Wraps curried F# formatting functions that take a prefix string and then a Guid and yield a
 * string, so that each stage of the call is its own function object. PrefixedGuidFormatter and
 * PrefixedGuidFormatterFactory apply the wrapped function to the prefix. They then wrap the
 * returned Guid-to-string function in GuidStringAdapter or GuidStringWrapper, which pass the Guid
 * on unchanged. The two pairs have the same shape and keep no state beyond the wrapped function.
 */
using Microsoft.FSharp.Core;
using Vallavan.Workspace;
using System;

namespace PackageCacheHelpers
{
    static class GuidNameFormatting
    {
        /// <summary>
        /// Final stage for PrefixedGuidFormatter: holds the function already given its prefix and
        /// passes each Guid to it.
        /// </summary>
        [Serializable]
        internal sealed class GuidStringAdapter : Microsoft.FSharp.Core.FSharpFunc<Guid, string>
        {

            /// <summary>
            /// The partly applied function, set once in the constructor and hidden from the
            /// debugger view.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Guid, string> Inner;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GuidStringAdapter(Microsoft.FSharp.Core.FSharpFunc<Guid, string> inner)
            {
                this.Inner = inner;
            }

            /// <summary>
            /// The result is whatever the wrapped function returns for this Guid; no formatting
            /// happens in this class.
            /// </summary>
            public override string Invoke(Guid id)
            {
                return this.Inner.Invoke(id);
            }
        }
        [Serializable]
        internal sealed class PrefixedGuidFormatter : Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Guid, string>>
        {

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Guid, string>> Inner;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PrefixedGuidFormatter(Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Guid, string>> inner)
            {
                this.Inner = inner;
            }

            /// <summary>
            /// Applies only the prefix now, so the wrapped function's prefix step runs once per
            /// call here rather than once per Guid. The Guid is supplied later through the returned
            /// adapter.
            /// </summary>
            public override Microsoft.FSharp.Core.FSharpFunc<Guid, string> Invoke(string prefix)
            {
                Microsoft.FSharp.Core.FSharpFunc<Guid, string> inner = this.Inner.Invoke(prefix);

                return new GuidNameFormatting.GuidStringAdapter(inner);
            }
        }
        /// <summary>
        /// Same forwarding as GuidStringAdapter, but returned by PrefixedGuidFormatterFactory
        /// instead.
        /// </summary>
        [Serializable]
        internal sealed class GuidStringWrapper : Microsoft.FSharp.Core.FSharpFunc<Guid, string>
        {

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Guid, string> Inner;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GuidStringWrapper(Microsoft.FSharp.Core.FSharpFunc<Guid, string> inner)
            {
                this.Inner = inner;
            }

            public override string Invoke(Guid id)
            {
                return this.Inner.Invoke(id);
            }
        }

        [Serializable]
        internal sealed class PrefixedGuidFormatterFactory : Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Guid, string>>
        {

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Guid, string>> Inner;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PrefixedGuidFormatterFactory(Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Guid, string>> inner)
            {
                this.Inner = inner;
            }

            /// <summary>
            /// Mirrors PrefixedGuidFormatter.Invoke, but the partly applied function is wrapped in
            /// a GuidStringWrapper.
            /// </summary>
            public override Microsoft.FSharp.Core.FSharpFunc<Guid, string> Invoke(string prefix)
            {
                Microsoft.FSharp.Core.FSharpFunc<Guid, string> inner = this.Inner.Invoke(prefix);

                return new GuidNameFormatting.GuidStringWrapper(inner);
            }
        }
    }
}
