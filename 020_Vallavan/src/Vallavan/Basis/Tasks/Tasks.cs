/*
 * Bridges .NET tasks, TaskCompletionSource, observables and progress reporting with F# Lazy,
 * Async, Result and Option values. WaitWithTimeout blocks on a task and sorts the outcome into the
 * three-case TaskProbe union, which WaitForTimeout and callers can match on. The two SetResult
 * helpers run a generator and route its value or exception into a TaskCompletionSource.
 * ToTaskWithProgress turns an observable into a Task through ProgressObserver, which forwards
 * values to an optional IProgress and completes the shared TaskCompletionSource. TapProgress
 * reuses MapProgress with ActionPassthroughFunc, an identity mapping that adds a side effect.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace Vallavan.Basis.Tasks
{
  [AutoOpen]
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class Tasks
  {
    /// <summary>
    /// Wraps cancel-then-dispose in a Lazy so the pair runs only when Value is first forced; later
    /// forcings return the cached unit and do not touch the source again.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static Lazy<Unit> CreateCancelLazy(CancellationTokenSource @this)
    {
      return LazyExtensions.Create<Unit>(FSharpFunc<Unit, Unit>.FromConverter(delegate(Unit unitVar)
      {
        // Cancel must come before Dispose, because cancelling an already disposed source throws
        // ObjectDisposedException.
        @this.Cancel();
        @this.Dispose();
        // F# unit is represented as null, so returning null completes the unit-returning function.
        return null;
      }));
    }

    /// <summary>
    /// Blocks the caller for up to timeout. Task.Wait returns false when the time runs out, so flag
    /// marks a timeout; if Wait throws, as it does for a faulted or cancelled task, the caught
    /// exception is kept instead. Checks run in order: timeout, then thrown exception, then
    /// IsFaulted, else Result. Example: a task needing 2 seconds probed with a 1 second timeout
    /// yields Timeout carrying 00:00:01, the limit passed in rather than the time waited.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static Tasks.TaskProbe<TResult> WaitWithTimeout<TResult>(Task<TResult> @this, TimeSpan timeout)
    {
      bool flag = false;
      Exception exception1 = null;
      Exception exception;
      try
      {
        flag = !@this.Wait(timeout);
      }
      catch (Exception wrappedException)
      {
        // Objects thrown that do not derive from Exception arrive wrapped in
        // RuntimeWrappedException; the inner object is unwrapped before being cast back to
        // Exception.
        object obj = wrappedException is RuntimeWrappedException
          ? ((RuntimeWrappedException) wrappedException).WrappedException
          : wrappedException;
        exception = (Exception) obj;
        exception1 = exception;
      }

      if (flag)
        return Tasks.TaskProbe<TResult>.NewTimeout(timeout);
      if (exception1 != null)
        return Tasks.TaskProbe<TResult>.NewException(exception1);

      // Reached only when Wait reported completion without throwing, so reading Result here
      // returns without blocking.
      return @this.IsFaulted
        ? Tasks.TaskProbe<TResult>.NewException(@this.Exception)
        : Tasks.TaskProbe<TResult>.NewOk(@this.Result);
    }

    /// <summary>
    /// Returns a cold Async: Delay defers the call to WaitWithTimeoutTask until the workflow is
    /// started, so each start makes a fresh probe, and AwaitTask then awaits that probe's task.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static FSharpAsync<Tasks.TaskProbe<TResult>> WaitWithTimeoutAsync<TResult>(Task<TResult> @this, TimeSpan timeout)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Tasks.TaskProbe<TResult>>(FSharpFunc<Unit, FSharpAsync<Tasks.TaskProbe<TResult>>>.FromConverter(
        delegate(Unit unitVar) { return FSharpAsync.AwaitTask<Tasks.TaskProbe<TResult>>(Tasks.WaitWithTimeoutTask<TResult>(@this, timeout)); }));
    }

    /// <summary>
    /// Blocks for at most timeout through WaitWithTimeout, which catches the wait's exceptions; the
    /// resulting probe is not returned to the caller.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static void WaitForTimeout<TResult>(Task<TResult> @this, TimeSpan timeout)
    {
      Tasks.TaskProbe<TResult> taskProbe = Tasks.WaitWithTimeout<TResult>(@this, timeout);
    }

    /// <summary>
    /// Starts action on the thread pool, waits up to timeoutMs milliseconds and then returns the
    /// task whether or not it finished, so callers inspect its status themselves. Task.Wait treats
    /// -1 as an infinite wait and throws ArgumentOutOfRangeException for other negative values.
    /// </summary>
    public static Task<r> StartWithTimeout<TResult, r>(FSharpFunc<Unit, r> action, int timeoutMs)
    {
      // The F# function takes unit, passed here as null.
      Func<r> func = (() => action.Invoke((Unit) null));
      Task<r> task = Task.Run(func);
      bool flag = task.Wait(timeoutMs);
      return task;
    }

    /// <summary>
    /// Queues action on the thread pool and returns at once without waiting. The catch covers only
    /// exceptions raised while scheduling; exceptions thrown by action itself are stored in the
    /// returned task, which nothing here observes.
    /// </summary>
    public static void RunAndForget<TResult>(FSharpFunc<Unit, Unit> action)
    {
      try
      {
        Action action1 = (() => action.Invoke((Unit) null));
        Task task = Task.Run(action1);
      }
      catch (Exception wrappedException)
      {
        object obj = wrappedException is RuntimeWrappedException
          ? ((RuntimeWrappedException) wrappedException).WrappedException
          : wrappedException;
        Exception exception = (Exception) obj;
      }
    }

    /// <summary>
    /// Runs generator once and completes the source with its value, reporting the same outcome as
    /// an F# Result. If generator throws, the exception faults the source and comes back as Error
    /// instead of propagating. Because SetResult sits inside the try, an already completed source
    /// makes SetResult throw InvalidOperationException, which is caught, and SetException then
    /// throws in turn from the catch.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static FSharpResult<T, Exception> SetResultFromGenerator<T>(TaskCompletionSource<T> @this, FSharpFunc<Unit, T> generator)
    {
      FSharpResult<T, Exception> result;
      try
      {
        T result1 = generator.Invoke((Unit) null);
        @this.SetResult(result1);
        result = FSharpResult<T, Exception>.NewOk(result1);
      }
      catch (Exception wrappedException)
      {
        object obj = wrappedException is RuntimeWrappedException
          ? ((RuntimeWrappedException) wrappedException).WrappedException
          : wrappedException;
        Exception exception = (Exception) obj;
        @this.SetException(exception);
        result = FSharpResult<T, Exception>.NewError(exception);
      }

      return result;
    }

    /// <summary>
    /// Same flow as SetResultFromGenerator, but returns the bare value and, on failure, faults the
    /// source and then lets the exception propagate to the caller.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static T SetResultOrRethrow<T>(TaskCompletionSource<T> @this, FSharpFunc<Unit, T> generator)
    {
      T result;
      try
      {
        T result1 = generator.Invoke((Unit) null);
        @this.SetResult(result1);
        result = result1;
      }
      catch (Exception wrappedException)
      {
        object obj = wrappedException is RuntimeWrappedException
          ? ((RuntimeWrappedException) wrappedException).WrappedException
          : wrappedException;
        Exception exception = (Exception) obj;
        @this.SetException(exception);
        // A bare throw rethrows the caught object as it was, keeping its original stack trace,
        // rather than the unwrapped exception.
        throw;
      }

      return result;
    }

    /// <summary>
    /// Turns an observable into a Task that completes on OnCompleted and faults on OnError,
    /// forwarding each OnNext value to progress when one is given. The returned task carries no
    /// value, so observed items reach the caller only through progress.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 2 })]
    public static Task ToTaskWithProgress<T>(IObservable<T> @this, [OptionalArgument] FSharpOption<IProgress<T>> progress,
      [OptionalArgument] FSharpOption<CancellationToken> cancellationToken)
    {
      TaskCompletionSource<Unit> tcs = new TaskCompletionSource<Unit>();
      IObserver<T> observer = new Tasks.ProgressObserver<T>(progress, tcs);
      // F# None is represented as null, hence the null test; an absent token falls back to
      // CancellationToken.None.
      CancellationToken cancellationToken1 = cancellationToken != null
        ? cancellationToken.Value
        : CancellationToken.None;
      @this.Subscribe<T>(observer, cancellationToken1);
      return tcs.Task;
    }

    /// <summary>
    /// Returns a new Progress whose handler converts each reported U with mapping and passes it to
    /// the inner reporter. Progress captures the SynchronizationContext current at construction, so
    /// the handler runs there, or on the thread pool when there is none, rather than synchronously
    /// inside Report. Example: with a mapping that divides by 10, reporting 5 sends 0.5 on to the
    /// inner reporter.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static Progress<U> MapProgress<T, U>(IProgress<T> @this, FSharpFunc<U, T> mapping)
    {
      return new Progress<U>(delegate(U delegateArg0) { @this.Report(mapping.Invoke(delegateArg0)); });
    }

    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static Progress<T> TapProgress<T>(IProgress<T> @this, FSharpFunc<T, Unit> action)
    {
      // ActionPassthroughFunc returns its input unchanged, so values reach the inner reporter as
      // reported, with action run on each one just before it is forwarded.
      return Tasks.MapProgress<T, T>(@this, new Tasks.ActionPassthroughFunc<T>(action));
    }

    /// <summary>
    /// Closed three-case union for the outcome of a bounded wait: Ok holds the task's result,
    /// Timeout the limit that was exceeded, Exception the failure. The internal constructor keeps
    /// the cases to the nested classes, and equality and hashing compare the case tag first, then
    /// the single payload.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [RequireQualifiedAccess]
    public abstract class TaskProbe<TResult> : IEquatable<Tasks.TaskProbe<TResult>>, IStructuralEquatable
    {
      [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(Tasks.TaskProbe<>))]
      [DebuggerNonUserCode]
      internal TaskProbe()
      {
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      [DebuggerNonUserCode]
      public static Tasks.TaskProbe<TResult> NewOk(TResult item)
      {
        return new Tasks.TaskProbe<TResult>.Ok(item);
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsOk
      {
        [DebuggerNonUserCode] get { return this is Tasks.TaskProbe<TResult>.Ok; }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      [DebuggerNonUserCode]
      public static Tasks.TaskProbe<TResult> NewTimeout(TimeSpan item)
      {
        return new Tasks.TaskProbe<TResult>.Timeout(item);
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTimeout
      {
        [DebuggerNonUserCode] get { return this is Tasks.TaskProbe<TResult>.Timeout; }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      [DebuggerNonUserCode]
      public static Tasks.TaskProbe<TResult> NewException(System.Exception item)
      {
        return new Tasks.TaskProbe<TResult>.Exception(item);
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsException
      {
        [DebuggerNonUserCode] get { return this is Tasks.TaskProbe<TResult>.Exception; }
      }

      /// <summary>
      /// Tags follow case order, Ok 0, Timeout 1, Exception 2; Ok is the fallback because it is the
      /// only remaining subclass.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          int num;
          if (this is Tasks.TaskProbe<TResult>.Exception)
            num = 2;
          else if (this is Tasks.TaskProbe<TResult>.Timeout)
            num = 1;
          else
            num = 0;

          return num;
        }
      }

      /// <summary>
      /// Debugger display uses the %+0.8A format, whereas ToString uses %+A.
      /// </summary>
      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        return
          ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Tasks.TaskProbe<TResult>, string>>(
              new PrintfFormat<FSharpFunc<Tasks.TaskProbe<TResult>, string>, Unit, string, string, string>("%+0.8A"))
            .Invoke(this);
      }

      public override string ToString()
      {
        return ExtraTopLevelOperators
          .PrintFormatToString<FSharpFunc<Tasks.TaskProbe<TResult>, string>>(
            new PrintfFormat<FSharpFunc<Tasks.TaskProbe<TResult>, string>, Unit, string, string, Tasks.TaskProbe<TResult>
            >("%+A")).Invoke(this);
      }

      /// <summary>
      /// Mixes the payload hash with the tag so equal payloads in different cases usually hash
      /// apart. Example: for Timeout the tag is 1, so (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64 is added
      /// to the TimeSpan hash together with the constant.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          int num = Tag;
          int itemHash;
          if (this is Tasks.TaskProbe<TResult>.Timeout timeout)
            itemHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TimeSpan>(comp, timeout.item);
          else if (this is Tasks.TaskProbe<TResult>.Exception exception)
            itemHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Exception>(comp, exception.item);
          else
            itemHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TResult>(comp, ((Tasks.TaskProbe<TResult>.Ok) this).item);

          return -1640531527 + (itemHash + ((num << 6) + (num >> 2)));
        }

        return 0;
      }

      public sealed override int GetHashCode()
      {
        return GetHashCode(GenericEqualityComparer);
      }

      /// <summary>
      /// Different tags are never equal; the casts of obj to the matching case are valid only
      /// because the tag check has already confirmed that both values are the same case.
      /// </summary>
      public bool Equals(Tasks.TaskProbe<TResult> obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          if (obj != null)
          {
            if (Tag == obj.Tag)
            {
              if (this is Tasks.TaskProbe<TResult>.Timeout timeout1)
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TimeSpan>(comp, timeout1.item,
                  ((Tasks.TaskProbe<TResult>.Timeout) obj).item);
              if (this is Tasks.TaskProbe<TResult>.Exception exception1)
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Exception>(comp, exception1.item,
                  ((Tasks.TaskProbe<TResult>.Exception) obj).item);
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TResult>(comp,
                ((Tasks.TaskProbe<TResult>.Ok) this).item, ((Tasks.TaskProbe<TResult>.Ok) obj).item);
            }

            return false;
          }

          return false;
        }

        return !(obj != null);
      }

      public bool Equals(object obj, IEqualityComparer comp)
      {
        // Arguments that are null or not a TaskProbe of the same TResult compare unequal.
        Tasks.TaskProbe<TResult> taskProbe = obj as Tasks.TaskProbe<TResult>;
        if (taskProbe != null)
          return Equals(taskProbe, comp);
        return false;
      }

      /// <summary>
      /// Same structure as the comparer overload but uses F# ER equality, under which a NaN float
      /// payload equals itself.
      /// </summary>
      public bool Equals(Tasks.TaskProbe<TResult> obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            if (Tag == obj.Tag)
            {
              if (this is Tasks.TaskProbe<TResult>.Timeout timeout1)
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TimeSpan>(timeout1.item,
                  ((Tasks.TaskProbe<TResult>.Timeout) obj).item);
              if (this is Tasks.TaskProbe<TResult>.Exception exception1)
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Exception>(exception1.item,
                  ((Tasks.TaskProbe<TResult>.Exception) obj).item);
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TResult>(
                ((Tasks.TaskProbe<TResult>.Ok) this).item, ((Tasks.TaskProbe<TResult>.Ok) obj).item);
            }

            return false;
          }

          return false;
        }

        return !(obj != null);
      }

      /// <summary>
      /// Sealed together with GetHashCode so subclasses cannot break the pairing of equality and
      /// hashing.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        Tasks.TaskProbe<TResult> taskProbe = obj as Tasks.TaskProbe<TResult>;
        if (taskProbe != null)
          return Equals(taskProbe);
        return false;
      }

      [Serializable]
      [DebuggerTypeProxy(typeof(Tasks.TaskProbe<>.OkDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [SpecialName]
      public class Ok : Tasks.TaskProbe<TResult>
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TResult item;

        [DynamicDependency(
          DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
          DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
          typeof(Tasks.TaskProbe<>))]
        [DebuggerNonUserCode]
        internal Ok(TResult item)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public TResult Item
        {
          [DebuggerNonUserCode] get { return item; }
        }
      }

      [Serializable]
      [DebuggerTypeProxy(typeof(Tasks.TaskProbe<>.TimeoutDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [SpecialName]
      public class Timeout : Tasks.TaskProbe<TResult>
      {
        /// <summary>
        /// The limit passed to the wait, not the time actually spent waiting.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TimeSpan item;

        [DynamicDependency(
          DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
          DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
          typeof(Tasks.TaskProbe<>))]
        [DebuggerNonUserCode]
        internal Timeout(TimeSpan item)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public TimeSpan Item
        {
          [DebuggerNonUserCode] get { return item; }
        }
      }

      [Serializable]
      [DebuggerTypeProxy(typeof(Tasks.TaskProbe<>.ExceptionDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [SpecialName]
      public class Exception : Tasks.TaskProbe<TResult>
      {
        /// <summary>
        /// Either the exception the wait threw or, for a faulted task, the AggregateException from
        /// Task.Exception.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly System.Exception item;

        [DynamicDependency(
          DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
          DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
          typeof(Tasks.TaskProbe<>))]
        [DebuggerNonUserCode]
        internal Exception(System.Exception item)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public System.Exception Item
        {
          [DebuggerNonUserCode] get { return item; }
        }
      }

      /// <summary>
      /// Debugger type proxies show the payload as Item while the raw field stays hidden by
      /// DebuggerBrowsable Never.
      /// </summary>
      [SpecialName]
      internal class OkDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Tasks.TaskProbe<TResult>.Ok _obj;

        [DynamicDependency(
          DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
          DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
          typeof(Tasks.TaskProbe<>))]
        [DebuggerNonUserCode]
        public OkDebugView(Tasks.TaskProbe<TResult>.Ok obj)
        {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public TResult Item
        {
          [DebuggerNonUserCode] get { return _obj.item; }
        }
      }

      [SpecialName]
      internal class TimeoutDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Tasks.TaskProbe<TResult>.Timeout _obj;

        [DynamicDependency(
          DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
          DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
          typeof(Tasks.TaskProbe<>))]
        [DebuggerNonUserCode]
        public TimeoutDebugView(Tasks.TaskProbe<TResult>.Timeout obj)
        {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public TimeSpan Item
        {
          [DebuggerNonUserCode] get { return _obj.item; }
        }
      }

      [SpecialName]
      internal class ExceptionDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Tasks.TaskProbe<TResult>.Exception _obj;

        [DynamicDependency(
          DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
          DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
          typeof(Tasks.TaskProbe<>))]
        [DebuggerNonUserCode]
        public ExceptionDebugView(Tasks.TaskProbe<TResult>.Exception obj)
        {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public System.Exception Item
        {
          [DebuggerNonUserCode] get { return _obj.item; }
        }
      }
    }

    /// <summary>
    /// Adapts observer callbacks onto the TaskCompletionSource that ToTaskWithProgress returns as
    /// its task. A TaskCompletionSource can complete only once, so an OnError or OnCompleted after
    /// the sequence has already ended makes SetException or SetResult throw
    /// InvalidOperationException.
    /// </summary>
    [Serializable]
    internal sealed class ProgressObserver<T> : IObserver<T>
    {
      public FSharpOption<IProgress<T>> progress;
      public TaskCompletionSource<Unit> Completion;

      public ProgressObserver(FSharpOption<IProgress<T>> progress, TaskCompletionSource<Unit> completion)
      {
        this.progress = progress;
        Completion = completion;
      }

      void IObserver<T>.OnNext(T value)
      {
        // A None progress is null, so values are then dropped.
        if (progress != null)
          progress.Value.Report(value);
      }

      void IObserver<T>.OnError(Exception error)
      {
        Completion.SetException(error);
      }

      void IObserver<T>.OnCompleted()
      {
        Completion.SetResult((Unit) null);
      }
    }

    /// <summary>
    /// F# function object that runs action for its side effect and returns its argument unchanged;
    /// action runs before the value is returned, so it sees each value before MapProgress reports
    /// it.
    /// </summary>
    [Serializable]
    internal sealed class ActionPassthroughFunc<T> : FSharpFunc<T, T>
    {
      public FSharpFunc<T, Unit> action;

      [DebuggerNonUserCode]
      internal ActionPassthroughFunc(FSharpFunc<T, Unit> action)
      {
        this.action = action;
      }

      public override T Invoke(T x)
      {
        action.Invoke(x);
        return x;
      }
    }
  }
}
