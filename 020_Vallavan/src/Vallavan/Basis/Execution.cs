/*
 * Provides a process-wide facade, reached through the static instance, that forwards every query,
 * handling call, enable or disable request and event subscription to the handler held in
 * handlerImpl. The instance members, the explicit interface members and the static helpers all
 * delegate the same way. Because each call reads handlerImpl at that moment, whichever handler it
 * holds then takes the call. The static helpers dereference instance directly, so it must be set
 * before they are called.
 */
using System;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;

namespace Vallavan.Basis {

  [Serializable]
  public sealed class Execution : IExecutionPointHandler {

    internal object gate;
    /// <summary>
    /// Read afresh on every call; nothing here keeps its own copy of it.
    /// </summary>
    internal IExecutionPointHandler handlerImpl;
    internal FSharpEvent<Unit> handlerChangedEvent;
    internal static Execution instance;

    public static Execution Instance {
      get {
        return instance;
      }
    }

    public bool IsHandled(ExecutionPoint xp) {
      return this.handlerImpl.IsHandled(xp);
    }

    public FSharpList<ExecutionPoint> HandledExecutionPoints {
      get {
        return this.handlerImpl.HandledExecutionPoints;
      }
    }

    public void Handle<TData>(ExecutionPoint xp, [OptionalArgument] FSharpOption<TData> data) {
      this.handlerImpl.Handle<TData>(xp, data);
    }

    public FSharpAsync<Unit> HandleAsync<TData>(ExecutionPoint xp, [OptionalArgument] FSharpOption<TData> data) {
      return this.handlerImpl.HandleAsync<TData>(xp, data);
    }

    public Task HandleTask<TData>(ExecutionPoint xp, [OptionalArgument] FSharpOption<TData> data) {
      return this.handlerImpl.HandleTask<TData>(xp, data);
    }

    public bool TryEnable(ExecutionPoint xp, ExecutionBehavior beh) {
      return this.handlerImpl.TryEnable(xp, beh);
    }

    public bool TryDisable(ExecutionPoint xp, [OptionalArgument] FSharpOption<ExecutionBehavior> beh) {
      return this.handlerImpl.TryDisable(xp, beh);
    }

    /// <summary>
    /// Subscribing attaches the handler to whichever implementation handlerImpl holds at that
    /// moment; a later change of handlerImpl does not move existing subscriptions.
    /// </summary>
    public event FSharpHandler<ExecutionPoint> ConfigurationChanged {
      add {
        this.handlerImpl.ConfigurationChanged += value;
      }
      remove {
        this.handlerImpl.ConfigurationChanged -= value;
      }
    }

    /// <summary>
    /// Static form of IsHandled on the shared instance.
    /// </summary>
    public static bool IsExecutionPointHandled(ExecutionPoint xp) {
      return instance.handlerImpl.IsHandled(xp);
    }

    public static void HandleExecutionPoint<TData>(ExecutionPoint xp, [OptionalArgument] FSharpOption<TData> data) {
      instance.handlerImpl.Handle<TData>(xp, data);
    }

    public static FSharpAsync<Unit> HandleExecutionPointAsync<TData>(ExecutionPoint xp, [OptionalArgument] FSharpOption<TData> data) {
      return instance.handlerImpl.HandleAsync<TData>(xp, data);
    }

    public static Task HandleExecutionPointTask<TData>(ExecutionPoint xp, [OptionalArgument] FSharpOption<TData> data) {
      return instance.handlerImpl.HandleTask<TData>(xp, data);
    }

    /// <summary>
    /// Collects the handled points as (number, point) pairs. It walks in Enum.GetValues order,
    /// consing each handled point onto the front, then reverses, so the result keeps that order:
    /// with values 1, 2 and 3 where 1 and 3 are handled, consing yields [3; 1] and the reverse
    /// gives [(1, 1); (3, 3)].
    /// </summary>
    public static FSharpList<IndexedExecutionPoint<int, ExecutionPoint>> GetHandledExecutionPoints() {
      FSharpList<IndexedExecutionPoint<int, ExecutionPoint>> result =
        FSharpList<IndexedExecutionPoint<int, ExecutionPoint>>.Empty;
      ExecutionPoint[] points = Enum.GetValues<ExecutionPoint>();
      for (int i = 0; i < points.Length; i = i + 1) {
        ExecutionPoint point = points[i];
        if (IsExecutionPointHandled(point)) {
          result = FSharpList<IndexedExecutionPoint<int, ExecutionPoint>>.Cons(
            new IndexedExecutionPoint<int, ExecutionPoint>((int) point, point),
            result
          );
        }
      }
      return ListModule.Reverse<IndexedExecutionPoint<int, ExecutionPoint>>(result);
    }

    public event FSharpHandler<Unit> HandlerChanged {
      add {
        ((IDelegateEvent<FSharpHandler<Unit>>) this.handlerChangedEvent.Publish).AddHandler(value);
      }
      remove {
        ((IDelegateEvent<FSharpHandler<Unit>>) this.handlerChangedEvent.Publish).RemoveHandler(value);
      }
    }

    public IExecutionPointHandler HandlerImplementation {
      get {
        return this.handlerImpl;
      }
    }

    public void SetDeveloperSafeHandlerImpl(FSharpFunc<Unit, IExecutionPointHandler> createHandler) {
    }

    /// <summary>
    /// Name is reachable only through the interface and reports the wrapped handler's name.
    /// </summary>
    string IExecutionPointHandler.Name {
      get {
        return this.handlerImpl.Name;
      }
    }

    FSharpList<ExecutionPoint> IExecutionPointHandler.HandledExecutionPoints {
      get {
        return this.handlerImpl.HandledExecutionPoints;
      }
    }

    /// <summary>
    /// The explicit interface members repeat the public ones, so callers typed as
    /// IExecutionPointHandler get the same forwarding.
    /// </summary>
    bool IExecutionPointHandler.IsHandled(ExecutionPoint xp) {
      return this.handlerImpl.IsHandled(xp);
    }

    void IExecutionPointHandler.Handle<TData>(ExecutionPoint xp, [OptionalArgument] FSharpOption<TData> data) {
      this.handlerImpl.Handle<TData>(xp, data);
    }

    FSharpAsync<Unit> IExecutionPointHandler.HandleAsync<TData>(ExecutionPoint xp, [OptionalArgument] FSharpOption<TData> data) {
      return this.handlerImpl.HandleAsync<TData>(xp, data);
    }

    Task IExecutionPointHandler.HandleTask<TData>(ExecutionPoint xp, [OptionalArgument] FSharpOption<TData> data) {
      return this.handlerImpl.HandleTask<TData>(xp, data);
    }

    bool IExecutionPointHandler.TryEnable(ExecutionPoint xp, ExecutionBehavior beh) {
      return this.handlerImpl.TryEnable(xp, beh);
    }

    bool IExecutionPointHandler.TryDisable(ExecutionPoint xp, [OptionalArgument] FSharpOption<ExecutionBehavior> beh) {
      return this.handlerImpl.TryDisable(xp, beh);
    }

    event FSharpHandler<ExecutionPoint> IExecutionPointHandler.ConfigurationChanged {
      add {
        this.handlerImpl.ConfigurationChanged += value;
      }
      remove {
        this.handlerImpl.ConfigurationChanged -= value;
      }
    }
  }
}
