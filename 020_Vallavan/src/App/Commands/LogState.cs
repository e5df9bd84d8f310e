using Vallavan.Basis;

namespace App.Commands
{
    /// <summary>
    /// Start-up holder of the logging values: creates the event source of the program.
    /// </summary>
    internal static class LogState
    {
        /// <summary>Touched to run this class's static initialization.</summary>
        internal static int Init;

        static LogState()
        {
            PrismForALEventSourceModule.PrismForALEventSource._log = new PrismForALEventSourceModule.PrismForALEventSource();
            PrismForALEventSourceModule.PrismForALEventSource.initialized = 1;
        }
    }
}
