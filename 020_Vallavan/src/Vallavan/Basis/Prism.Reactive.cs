using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using VallavanReactive = Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>;

namespace Vallavan.Basis;

/// <summary>
/// Reactive implementations for signal-based testing.
/// </summary>
public static class PrismReactives
{
  /// <summary>
  /// All steps share the default async builder, so each one is cold and runs only when started.
  /// </summary>
  private static FSharpAsyncBuilder Builder => ExtraTopLevelOperators.DefaultAsyncBuilder;

  private static FSharpFunc<T, TResult> Fun<T, TResult>(Converter<T, TResult> f) =>
    FSharpFunc<T, TResult>.FromConverter(f);

  /// <summary>
  /// Unit is represented by null when seen from C#, so this completes with the unit value.
  /// </summary>
  private static VallavanReactive Done() => Builder.Return<Unit>(null!);

  /// <summary>
  /// Completes immediately without emitting anything.
  /// </summary>
  public static VallavanReactive Noop { get; } =
    Builder.Delay(Fun<Unit, VallavanReactive>(_ => Builder.Zero()));

  /// <summary>
  /// Delays for a random duration.
  /// </summary>
  /// <param name="seed">The seed for the random number generator.</param>
  public static VallavanReactive Jitter(int seed)
  {
    // The generator lives outside Delay, so each run of the same step draws the next value from
    // one seeded sequence, and two steps with the same seed give the same delays.
    var rnd = new Random(seed); // Create a local Random generator with the provided seed

    // Wrapping in Delay draws a new random value on every run rather than once at construction.
    return Builder.Delay(Fun<Unit, VallavanReactive>(_ =>
      {
        // NextDouble lies in [0, 1), so the pause is under one second; 0.25 gives 250 ms.
        var delay = rnd.NextDouble() * 1.0; // Random delay between 0 and 1 second

        return Builder.Bind(Delay(TimeSpan.FromSeconds(delay)), Fun<Unit, VallavanReactive>(_ => Done()));
      }));
  }

  /// <summary>
  /// Never completes and never emits results (blocks forever).
  /// </summary>
  public static VallavanReactive Never { get; } =
   Builder.Delay(Fun<Unit, VallavanReactive>(_ =>
     Builder.While(
       Fun<Unit, bool>(_ => true),
       Builder.Delay(Fun<Unit, VallavanReactive>(_ =>
         Builder.Bind(FSharpAsync.Sleep(1000), Fun<Unit, VallavanReactive>(_ => Done())))))));

  /// <summary>
  /// Delay before continuing.
  /// </summary>
  /// <param name="duration">The duration to delay.</param>
  public static VallavanReactive Delay(TimeSpan duration) =>
    Builder.Delay(Fun<Unit, VallavanReactive>(_ =>
      {
        // The cast truncates fractions of a millisecond, so 1.9 ms sleeps 1 ms.
        var delayTask = FSharpAsync.Sleep((int)duration.TotalMilliseconds);
        return Builder.Bind(delayTask, Fun<Unit, VallavanReactive>(_ => Done()));
      }));

  /// <summary>
  /// Timeout after the specified duration.
  /// </summary>
  /// <param name="duration">The duration before timeout.</param>
  public static VallavanReactive TimeoutAfter(TimeSpan duration) =>
    Builder.Delay(Fun<Unit, VallavanReactive>(_ =>
      {
        // Never is a workaround for a no-result continuation (collecting no results + no more effects = then no results)
        var timeoutChild = FSharpAsync.StartChild(Never, FSharpOption<int>.Some((int)duration.TotalMilliseconds));
        // Binding the child's completion makes this step fail with a TimeoutException once the
        // duration passes, because Never itself never finishes.
        return Builder.Bind(timeoutChild, Fun<VallavanReactive, VallavanReactive>(timeoutCompletion =>
          Builder.Bind(timeoutCompletion, Fun<Unit, VallavanReactive>(_ => Done()))));
      }));

  /// <summary>
  /// Cancel after the specified duration.
  /// </summary>
  /// <param name="duration">The duration before cancellation.</param>
  public static VallavanReactive CancelAfter(TimeSpan duration) =>
    Builder.Delay(Fun<Unit, VallavanReactive>(_ =>
      {
        var tokenSource = new CancellationTokenSource();

        // The timer starts when the step is built, not when it is first awaited, so a slow start
        // eats into the duration.
        tokenSource.CancelAfter(duration);

        // Never runs as its own task under the token; cancelling it faults the awaited task, so
        // this step ends with cancellation instead of a value.
        var completion =
            FSharpAsync.AwaitTask(
                FSharpAsync.StartAsTask(
                    Never,
                    FSharpOption<TaskCreationOptions>.Some(TaskCreationOptions.LongRunning),
                    FSharpOption<CancellationToken>.Some(tokenSource.Token)));

        return Builder.Bind(completion, Fun<Unit, VallavanReactive>(_ => Done()));
      }));

  /// <summary>
  /// Throw an exception when evaluated.
  /// </summary>
  /// <param name="ex">The exception to emit when evaluated.</param>
  /// 
  /// The exception is not allowed to be handled via Prism's signals so we
  /// let the runtime kill the application.
  public static VallavanReactive Throw(Exception ex) =>
    Builder.Delay(Fun<Unit, VallavanReactive>(_ => throw ex));

  /// <summary>
  /// Raise an exception when evaluated.
  /// </summary>
  /// <param name="generate">The function to generate the exception when evaluated.</param>
  /// 
  /// The exception is not allowed to be handled via Prism's signals so we
  /// let the runtime kill the application.
  public static VallavanReactive Raise(FSharpFunc<Unit, Exception> generate) =>
    Builder.Delay(Fun<Unit, VallavanReactive>(_ =>
      Builder.Bind(FSharpAsync.CancellationToken, Fun<CancellationToken, VallavanReactive>(ctx =>
        // To exercise cancellation off the main thread, wait a little then crash
        Builder.Bind(
          FSharpAsync.AwaitTask(Task.Delay(500, ctx)),
          Fun<Unit, VallavanReactive>(_ => throw generate.Invoke(null!)))))));

  /// <summary>
  /// Combine two reactives, running the first and then the second.
  /// </summary>
  /// <param name="reactive1">The first reactive.</param>
  /// <param name="reactive2">The second reactive.</param>
  public static VallavanReactive Combine(VallavanReactive reactive1, VallavanReactive reactive2) =>
    Builder.Delay(Fun<Unit, VallavanReactive>(_ =>
      Builder.Bind(reactive1, Fun<Unit, VallavanReactive>(_ =>
        Builder.Bind(reactive2, Fun<Unit, VallavanReactive>(_ => Done()))))));

  /// <summary>
  /// Step that completes at once.
  /// </summary>
  internal sealed class EmptyAsync : FSharpFunc<Unit, VallavanReactive>
  {
    internal static readonly EmptyAsync Instance = new EmptyAsync();

    public override VallavanReactive Invoke(Unit unitVar) => Builder.Zero();
  }

  /// <summary>
  /// Step that waits forever (until cancelled).
  /// </summary>
  internal sealed class LoopForever : FSharpFunc<Unit, VallavanReactive>
  {
    internal static readonly LoopForever Instance = new LoopForever();

    public override VallavanReactive Invoke(Unit unitVar) => Never;
  }
}
