using System;
using System.Threading;
using Vallavan.Basis;

namespace IxdaRio
{
    /// <summary>
    /// Raised by SingleApplicationInstance.AquireAsync when another instance holds the data folder.
    /// </summary>
    [Serializable]
    public sealed class ApplicationInUseException : Exception
    {
        public ApplicationInUseException() : base("Another instance of the application is using the same data folder.") { }
    }

    public sealed partial class SingleApplicationInstance
    {
        internal SingleApplicationInstance(Mutex mutex)
        {
            this.mutex = mutex;
            disposed = new AtomicBool();
        }

        /// <summary>
        /// Releases and frees the mutex once; later calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!disposed.TrySetTrue())
                return;
            try
            {
                mutex.ReleaseMutex();
            }
            catch (ApplicationException)
            {
                // Not owned by this thread (the async acquire may have run on another one): the handle is freed below.
            }
            mutex.Dispose();
        }
    }
}
