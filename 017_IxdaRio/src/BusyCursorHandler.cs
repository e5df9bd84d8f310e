using System;
using Microsoft.FSharp.Core;

namespace IxdaRio
{
    /// <summary>
    /// Holds the dispatcher so busy-cursor changes can be marshalled onto the UI thread that owns
    /// it.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public class BusyCursorHandler
    {
        internal global::System.Windows.Threading.Dispatcher dispatcher;
    }
}
