/*
 * Implements an execution-point handler driven by a map from each execution point to a list of
 * behaviors. When a point is handled, Handle first writes an EventSource event for it, then walks
 * the behaviors Observe yields for that point and acts on each in turn: it logs, throws, exits the
 * process, sleeps or calls the beep callback. HandleAsync emits the event at once but defers the
 * behavior walk into a closure that runs when the async computation is started. WithPrependToAll
 * and WithRandomDelay return a new handler rather than changing this one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Serilog;
using Serilog.Events;
using App.Commands;

namespace Vallavan.Basis {

  [Serializable]
  public sealed partial class ActiveExecutionPointHandler : IExecutionPointHandler {

    internal ILogger logger;

    /// <summary>
    /// Source map that the With methods build from; IsHandled, HandledExecutionPoints and
    /// BehaviorMap read the separate behavior field instead.
    /// </summary>
    internal FSharpMap<ExecutionPoint, FSharpList<ExecutionBehavior>> behaviorInput;
    internal FSharpMap<ExecutionPoint, FSharpList<ExecutionBehavior>> behavior;

    internal FSharpEvent<ExecutionPoint> configurationChanged;

    internal EventSource evSource;
    /// <summary>
    /// Callback invoked by Handle for any observed behavior whose tag is not 1 to 4; it is called
    /// with null, the runtime form of unit.
    /// </summary>
    internal FSharpFunc<Unit, Unit> beepHandler;

    public FSharpFunc<Unit, Unit> BeepHandler {
      get { return this.beepHandler; }
      set { this.beepHandler = value; }
    }

    /// <summary>
    /// Writes an EventSource event named after xp, but only when the source is enabled, so the name
    /// formatting is skipped otherwise. A None option arrives as null, and then the event carries
    /// no payload.
    /// </summary>
    internal void Emit<T>(ExecutionPoint xp, [OptionalArgument] FSharpOption<T> data) {
      if (this.evSource.IsEnabled()) {
        string eventName = ExtraTopLevelOperators.PrintFormatToString<string>(
          new PrintfFormat<string, Unit, string, string, ExecutionPoint>(
            "%P()",
            new object[] { xp },
            null
          )
        );
        if (data != null)
          this.evSource.Write<T>(eventName, data.Value);
        else
          this.evSource.Write(eventName);
      }
    }

    internal void Log<T>(
      ExecutionPoint xp,
      LogEventLevel level,
      bool appendStackTrace,
      [OptionalArgument] FSharpOption<T> data
    ) {
      // Nothing is written when the level is disabled, which also avoids capturing
      // Environment.StackTrace. Otherwise the two flags pick the template: for example,
      // appendStackTrace true with no data selects the third template, with number, name and stack
      // trace but no Data.
      if (!this.logger.IsEnabled(level)) {
      } else if (appendStackTrace && data != null) {
        this.logger.Write(
          level,
          "Execution point {ExecutionPointNumber} ({ExecutionPointName}):\n{Data}\n{StackTrace}",
          new object[] {
            (int) xp,
            Enum.GetName<ExecutionPoint>(xp),
            data.Value,
            Environment.StackTrace
          }
        );
      } else if (data != null) {
        this.logger.Write<int, string, T>(
          level,
          "Execution point {ExecutionPointNumber} ({ExecutionPointName}):\n{Data}",
          (int) xp,
          Enum.GetName<ExecutionPoint>(xp),
          data.Value
        );
      } else if (appendStackTrace)
        this.logger.Write<int, string, string>(
          level,
          "Execution point {ExecutionPointNumber} ({ExecutionPointName})\n{StackTrace}",
          (int) xp,
          Enum.GetName<ExecutionPoint>(xp),
          Environment.StackTrace
        );
      else
        this.logger.Write<int, string>(
          level,
          "Execution point {ExecutionPointNumber} ({ExecutionPointName})",
          (int) xp,
          Enum.GetName<ExecutionPoint>(xp)
        );
    }

    /// <summary>
    /// Never returns normally: it always throws ExecutionPointException, wrapping the payload boxed
    /// as object when data is Some. TResult only lets callers use it where a value is expected.
    /// </summary>
    internal TResult Fail<T, TResult>(ExecutionPoint xp, [OptionalArgument] FSharpOption<T> data) {
      if (data == null) {
        throw new ExecutionPointException(xp, FSharpOption<object>.None);
      }
      object value = data.Value;
      throw new ExecutionPointException(xp, FSharpOption<object>.Some(value));
    }

    /// <summary>
    /// Only logs the coming delay at Verbose level; the wait itself happens in Handle.
    /// </summary>
    internal void DelayInit(ExecutionPoint xp, TimeSpan ts) {
      if (this.logger.IsEnabled(LogEventLevel.Verbose))
        this.logger.Verbose<int, string, TimeSpan>(
          "Delaying execution point {ExecutionPointNumber} ({ExecutionPointName}) with {Delay}",
          (int) xp,
          Enum.GetName<ExecutionPoint>(xp),
          ts
        );
    }

    public FSharpMap<ExecutionPoint, FSharpList<ExecutionBehavior>> BehaviorMap {
      get {
        return this.behavior;
      }
    }

    /// <summary>
    /// Shorthand for prepending one RandomDelay with the given bounds to every point's behavior
    /// list.
    /// </summary>
    public ActiveExecutionPointHandler WithRandomDelay(TimeSpan fastest, TimeSpan slowest) {
      ActiveExecutionPointHandler handler = this;
      return handler.WithPrependToAll(
        ExecutionBehavior.NewRandomDelay(fastest, slowest)
      );
    }

    /// <summary>
    /// Starts from behaviorInput and, for every ExecutionPoint value, puts prependBehavior at the
    /// head of that point's list, creating a one-element list where none exists, so every point
    /// ends up with an entry. For example, A mapped to [Log] with B absent gives A to [RandomDelay;
    /// Log] and B to [RandomDelay]. The maps are immutable, so this handler is left as it was and
    /// the result goes to a new instance with the same logger.
    /// </summary>
    public ActiveExecutionPointHandler WithPrependToAll(ExecutionBehavior prependBehavior) {
      FSharpMap<ExecutionPoint, FSharpList<ExecutionBehavior>> map = this.behaviorInput;
      ExecutionPoint[] points = Enum.GetValues<ExecutionPoint>();
      for (int i = 0; i < points.Length; i = i + 1) {
        ExecutionPoint point = points[i];
        FSharpList<ExecutionBehavior> existing = null;
        if (map.TryGetValue(point, out existing))
          map = map.Add(
            point,
            FSharpList<ExecutionBehavior>.Cons(prependBehavior, existing)
          );
        else
          map = map.Add(
            point,
            FSharpList<ExecutionBehavior>.Cons(
              prependBehavior,
              FSharpList<ExecutionBehavior>.Empty
            )
          );
      }
      return new ActiveExecutionPointHandler(map, this.logger);
    }

    string IExecutionPointHandler.Name { get { return "Active"; } }

    bool IExecutionPointHandler.IsHandled(ExecutionPoint xp) {
      return this.behavior.ContainsKey(xp);
    }

    FSharpList<ExecutionPoint> IExecutionPointHandler.HandledExecutionPoints {
      get {
        ICollection<ExecutionPoint> keys = this.behavior.Keys;
        return SeqModule.ToList<ExecutionPoint>(keys);
      }
    }

    /// <summary>
    /// Behaviors are acted on in the order Observe returns them. A Fail behavior throws, so
    /// behaviors after it are not reached, and ProcessExit ends the process through
    /// Environment.Exit.
    /// </summary>
    void IExecutionPointHandler.Handle<TData>(
      ExecutionPoint xp,
      [OptionalArgument] FSharpOption<TData> data
    ) {
      // The event is emitted before any behavior runs, and also when no behavior is observed for
      // xp.
      this.Emit(xp, data);
      foreach (ObservedExecutionBehavior observed in this.Observe(xp)) {
        switch (observed.Tag) {
          case 1:
            ObservedExecutionBehavior.Log log = (ObservedExecutionBehavior.Log) observed;
            this.Log(xp, log.Item1, log.appendStackTrace, data);
            break;
          case 2:
            this.Fail<TData, Unit>(xp, data);
            break;
          case 3:
            ObservedExecutionBehavior.ProcessExit processExit = (ObservedExecutionBehavior.ProcessExit) observed;
            Environment.Exit(processExit.exitCode);
            break;
          case 4:
            ObservedExecutionBehavior.Delay delay = (ObservedExecutionBehavior.Delay) observed;
            TimeSpan ts = delay.duration;
            this.DelayInit(xp, ts);
            // The sleep is run synchronously, so Handle waits for the delay before continuing.
            FSharpAsync<Unit> sleep = FSharpAsync.Sleep(ts);
            FSharpAsync.RunSynchronously<Unit>(sleep, null, null);
            break;
          // Any tag other than 1 to 4 falls through to the beep callback.
          default:
            this.beepHandler.Invoke(null);
            break;
        }
      }
    }

    FSharpAsync<Unit> IExecutionPointHandler.HandleAsync<TData>(
      ExecutionPoint xp,
      [OptionalArgument] FSharpOption<TData> data
    ) {
      // Emit runs now, when HandleAsync is called; the behaviors run only when the returned async
      // is started, through the closure that Delay invokes at that point and again on each
      // restart.
      this.Emit(xp, data);
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
        new ActiveExecutionPointHandler.HandleAsyncClosure<TData>(this, xp, data)
      );
    }

    /// <summary>
    /// Subscriptions are added to and removed from the published form of configurationChanged.
    /// </summary>
    event FSharpHandler<ExecutionPoint> IExecutionPointHandler.ConfigurationChanged {
      add {
        ((IDelegateEvent<FSharpHandler<ExecutionPoint>>) this.configurationChanged.Publish).AddHandler(value);
      }
      remove {
        ((IDelegateEvent<FSharpHandler<ExecutionPoint>>) this.configurationChanged.Publish).RemoveHandler(value);
      }
    }
  }
}
