/*
 * Forwards System.Diagnostics trace calls to a single F# callback: each TraceListener override
 * wraps its arguments in a TraceEvent case and invokes the handler given at construction.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Serilog;
using Serilog.Events;

namespace IxdaRio
{
    [global::Microsoft.FSharp.Core.SealedAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public sealed class TraceEventProxy : TraceListener
    {
        /// <summary>
        /// Invoked synchronously on whichever thread writes the trace, so the handler must cope
        /// with that.
        /// </summary>
        internal global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.TraceEvent, Unit> handler;

        public TraceEventProxy(global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.TraceEvent, Unit> handler)
        {
            this.handler = handler;
        }

        public override void Write(string message) => handler.Invoke(global::IxdaRio.TraceEvent.NewWrite(message));

        public override void WriteLine(string message) => handler.Invoke(global::IxdaRio.TraceEvent.NewWriteLine(message));

        public override void Fail(string message) => handler.Invoke(global::IxdaRio.TraceEvent.NewFail(message));

        /// <summary>
        /// The two-string Fail has its own case, so the detail text stays separate from the
        /// message.
        /// </summary>
        public override void Fail(string message, string detailMessage) => handler.Invoke(global::IxdaRio.TraceEvent.NewFailDetail(message, detailMessage));

        /// <summary>
        /// Close and Flush carry no text and pass fixed cases.
        /// </summary>
        public override void Close() => handler.Invoke(global::IxdaRio.TraceEvent.Close);

        public override void Flush() => handler.Invoke(global::IxdaRio.TraceEvent.Flush);
    }
}
