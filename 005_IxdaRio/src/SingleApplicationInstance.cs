/*
 * Holds a mutex and an atomic disposed flag for one application instance, and AquireAsync returns
 * a workflow that acquires it.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using SingleInstance;
using Vallavan.Basis;

namespace IxdaRio
{
    [Serializable]
    public sealed partial class SingleApplicationInstance : IDisposable
    {
        internal System.Threading.Mutex mutex;
        internal AtomicBool disposed;

        public static FSharpAsync<SingleApplicationInstance> AquireAsync(
            string localDataPath,
            [OptionalArgument] FSharpOption<TimeSpan> timeout,
            [OptionalArgument] FSharpOption<FSharpAsync<Unit>> yielder)
        {
            // Delay defers building the acquisition workflow until the returned async is started,
            // so calling AquireAsync alone performs no acquisition.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<SingleApplicationInstance>(
                new SingleInstanceAsync.AcquireInstanceAsync(localDataPath, timeout, yielder));
        }
    }
}
