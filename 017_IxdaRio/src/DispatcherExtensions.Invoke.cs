using System.Threading;
using System.Windows.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace IxdaRio
{
  public static partial class DispatcherExtensions
  {
    /// <summary>
    /// Runs the action on the dispatcher's thread at the given priority; the async completes when
    /// the action has run (and fails with its exception).
    /// </summary>
    public static FSharpAsync<Unit> InvokeAsync(Dispatcher dispatcher, FSharpFunc<Unit, Unit> action, DispatcherPriority priority) =>
      FSharpAsync.AwaitTask(dispatcher.InvokeAsync(() => action.Invoke(null), priority).Task);

    /// <summary>The same as <see cref="InvokeAsync"/>, under the name the module's callers use.</summary>
    public static FSharpAsync<Unit> AsyncInvoke(Dispatcher dispatcher, FSharpFunc<Unit, Unit> action, DispatcherPriority priority) =>
      InvokeAsync(dispatcher, action, priority);

    /// <summary>Stores the synchronization context current on the running thread in the cell.</summary>
    [global::System.Serializable]
    internal sealed class StoreContextFunc : FSharpFunc<Unit, Unit>
    {
      public FSharpRef<SynchronizationContext> uiContext;

      internal StoreContextFunc(FSharpRef<SynchronizationContext> uiContext) => this.uiContext = uiContext;

      public override Unit Invoke(Unit unitVar)
      {
        uiContext.contents = SynchronizationContext.Current;
        return null;
      }
    }

    internal sealed partial class CaptureUiContextFunc
    {
      /// <summary>The dispatcher whose thread's context is captured.</summary>
      public Dispatcher @this;

      internal CaptureUiContextFunc(Dispatcher @this) => this.@this = @this;
    }
  }
}
