/*
 * Builds an F# async that, each time it runs, sends an action through AsyncInvoke to the given
 * dispatcher at DataBind priority. The action records SynchronizationContext.Current, and once
 * that step completes, the async returns the recorded context. Delay postpones all of this until
 * the async is started.
 */
using System.Threading;
using System.Windows;
using System.Windows.Threading;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;

namespace IxdaRio
{
    public static partial class DispatcherExtensions
    {
        public static FSharpAsync<SynchronizationContext> AsUIContext(this Dispatcher dispatcher)
        {
            FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            return builder.Delay(FuncConvert.FromFunc(() =>
            {
                // This local is shared with the capture action, and Return reads it only after the
                // capture step has finished.
                SynchronizationContext uiContext = null;
                FSharpAsync<Unit> capture = AsyncInvoke(
                    dispatcher,
                    FuncConvert.FromAction(() => { uiContext = SynchronizationContext.Current; }),
                    DispatcherPriority.DataBind);
                return builder.Bind(
                    capture,
                    FuncConvert.FromFunc<Unit, FSharpAsync<SynchronizationContext>>(_ => builder.Return(uiContext)));
            }));
        }
    }
}
