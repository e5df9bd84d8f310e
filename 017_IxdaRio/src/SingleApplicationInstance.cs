/*
 * Wraps a possibly null mutex and a held flag so that disposal releases and frees it.
 */
using Microsoft.FSharp.Core;
using System;
using System.Threading;

namespace IxdaRio;
[Serializable()]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public class SingleApplicationInstance : IDisposable
{
#pragma warning disable IDE1006 // Naming Styles
    internal bool hasHandle = false;
    internal Mutex? mutex;
#pragma warning restore IDE1006 // Naming Styles
    void IDisposable.Dispose()
    {
        if (mutex != null)
        {
            // ReleaseMutex throws unless the calling thread owns the mutex, hence the hasHandle
            // check.
            if (hasHandle) mutex.ReleaseMutex();
            mutex.Dispose();
        }
    }
}
