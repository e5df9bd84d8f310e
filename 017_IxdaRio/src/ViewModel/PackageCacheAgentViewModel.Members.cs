using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel
{
    public partial class PackageCacheAgentViewModel
    {
        /// <summary>
        /// The context the view model was made on; the totals are assigned there.
        /// </summary>
        internal SynchronizationContext uiCtx = SynchronizationContext.Current;

        /// <summary>
        /// Sums the cached sizes of the listed packages in the background and shows the total.
        /// </summary>
        internal void CalculateTotalSize()
        {
            var body = new Diagnostic.CalculateTotalSizeBody { @this = this };
            FSharpAsync.StartImmediate(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(body), null);
        }
    }
}
