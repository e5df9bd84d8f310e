using System;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;

namespace Vallavan.Basis {

  public sealed partial class ActiveExecutionPointHandler {

    internal readonly object gate = new object();

    /// <summary>
    /// A handler for the configured behaviours; points with an empty list are not handled.
    /// </summary>
    public ActiveExecutionPointHandler(FSharpMap<ExecutionPoint, FSharpList<ExecutionBehavior>> behavior, ILogger logger) {
      this.logger = logger;
      this.behaviorInput = behavior;
      this.behavior = MapModule.Filter(FuncConvert.FromFunc<ExecutionPoint, FSharpList<ExecutionBehavior>, bool>((point, behaviors) => !behaviors.IsEmpty), behavior);
      this.configurationChanged = new FSharpEvent<ExecutionPoint>();
      this.evSource = new EventSource("Vallavan-ExecutionPoint");
      this.beepHandler = FuncConvert.FromAction(() => Console.Beep());
    }

    /// <summary>
    /// The behaviours of the point for this pass, in list order; a random failure that does not
    /// fire is left out.
    /// </summary>
    public IEnumerable<ObservedExecutionBehavior> Observe(ExecutionPoint xp) {
      if (this.behavior.TryGetValue(xp, out var behaviors)) {
        foreach (var configured in behaviors) {
          var collapsed = configured.Collapse;
          if (collapsed != null)
            yield return collapsed.Value.Item1;
        }
      }
    }

    Task IExecutionPointHandler.HandleTask<TData>(ExecutionPoint xp, [OptionalArgument] FSharpOption<TData> data) =>
      FSharpAsync.StartAsTask(((IExecutionPointHandler)this).HandleAsync(xp, data), null, null);

    /// <summary>
    /// Adds the behaviour to the point; false when the point has it already.
    /// </summary>
    bool IExecutionPointHandler.TryEnable(ExecutionPoint xp, ExecutionBehavior behaviorToEnable) {
      lock (gate) {
        var existing = this.behavior.TryGetValue(xp, out var list) ? list : FSharpList<ExecutionBehavior>.Empty;
        if (ListModule.Contains(behaviorToEnable, existing))
          return false;
        this.behavior = this.behavior.Add(xp, ListModule.Append(existing, ListModule.Singleton(behaviorToEnable)));
      }
      this.configurationChanged.Trigger(xp);
      return true;
    }

    /// <summary>
    /// Removes the behaviour (or, with None, every behaviour) from the point; false when there was
    /// nothing to remove.
    /// </summary>
    bool IExecutionPointHandler.TryDisable(ExecutionPoint xp, [OptionalArgument] FSharpOption<ExecutionBehavior> behaviorToDisable) {
      lock (gate) {
        if (!this.behavior.TryGetValue(xp, out var list))
          return false;
        var remaining = behaviorToDisable == null
          ? FSharpList<ExecutionBehavior>.Empty
          : ListModule.Filter(FuncConvert.FromFunc<ExecutionBehavior, bool>(b => !b.Equals(behaviorToDisable.Value)), list);
        if (remaining.Length == list.Length)
          return false;
        this.behavior = remaining.IsEmpty ? this.behavior.Remove(xp) : this.behavior.Add(xp, remaining);
      }
      this.configurationChanged.Trigger(xp);
      return true;
    }

    /// <summary>
    /// The work of HandleAsync: the behaviours run when the workflow runs, and a delay is waited
    /// for before the next behaviour.
    /// </summary>
    [Serializable]
    internal sealed class HandleAsyncClosure<TData> : FSharpFunc<Unit, FSharpAsync<Unit>> {
      public ActiveExecutionPointHandler handler;
      public ExecutionPoint xp;
      public FSharpOption<TData> data;

      internal HandleAsyncClosure(ActiveExecutionPointHandler handler, ExecutionPoint xp, FSharpOption<TData> data) {
        this.handler = handler;
        this.xp = xp;
        this.data = data;
      }

      public override FSharpAsync<Unit> Invoke(Unit unit) => FSharpAsync.AwaitTask(Run());

      internal async Task Run() {
        foreach (ObservedExecutionBehavior observed in handler.Observe(xp)) {
          switch (observed) {
            case ObservedExecutionBehavior.Log log:
              handler.Log(xp, log.Item1, log.appendStackTrace, data);
              break;
            case ObservedExecutionBehavior.ProcessExit processExit:
              Environment.Exit(processExit.exitCode);
              break;
            case ObservedExecutionBehavior.Delay delay:
              handler.DelayInit(xp, delay.duration);
              await Task.Delay(delay.duration).ConfigureAwait(false);
              break;
            default:
              if (observed.Tag == 2)
                handler.Fail<TData, Unit>(xp, data);
              else
                handler.beepHandler.Invoke(null);
              break;
          }
        }
      }
    }
  }
}
