using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Serilog;
using Serilog.Events;

namespace IxdaRio
{
    /// <summary>
    /// Forwards trace events to an F# handler; sealed, since TraceListener subclasses here must
    /// only route events.
    /// </summary>
    [global::Microsoft.FSharp.Core.SealedAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public sealed class TraceEventProxy : TraceListener
    {
        internal global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.TraceEvent, Unit> handler;
    }
}
