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

        /// <summary>Shows the busy cursor on this handler's dispatcher until the result is disposed.</summary>
        public IDisposable Start(global::System.Windows.Threading.DispatcherPriority? priority = null) =>
            BusyCursor.Instance.Start(dispatcher, priority);

        /// <summary>Shows the busy cursor until this handler's dispatcher has worked off the queue down to the priority.</summary>
        public void Cycle(global::System.Windows.Threading.DispatcherPriority? priority = null) =>
            BusyCursor.Instance.Cycle(dispatcher, priority);
    }
}
