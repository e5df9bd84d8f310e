using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.Pipes;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Automation.Comparison;
using IcedTasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

namespace IxdaRio.Automation
{
  [RequireQualifiedAccess]
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class AutomationPipe
  {
    /// <summary>
    /// Reads PipeConfig.SharedJsonOptions on every access rather than caching it, so it always
    /// yields whatever PipeConfig returns at that moment.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static JsonSerializerOptions options
    {
      get { return PipeConfig.SharedJsonOptions; }
    }

    /// <summary>
    /// A second JSON option set, from PipeConfig.JsonOptions, kept apart from options; the two
    /// properties are not required to return the same instance.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static JsonSerializerOptions PipeJsonOptions
    {
      get { return PipeConfig.JsonOptions; }
    }

    /// <summary>
    /// Text encoding for pipe traffic, taken from PipeConfig.Utf8NoBom each time it is read.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static UTF8Encoding utf8
    {
      get { return PipeConfig.Utf8NoBom; }
    }

    /// <summary>
    /// Default timeout from PipeConfig.Timeout; callAsync does not read it, because it receives its
    /// own connect and reply timeouts as arguments.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static TimeSpan requestTimeout
    {
      get { return PipeConfig.Timeout; }
    }

    /// <summary>
    /// Request here is a method type parameter, not the nested AutomationPipe.Request record, so
    /// any request type can be passed. The call only captures the five arguments; no pipe is opened
    /// until the returned function is invoked with a token, and that function can be invoked more
    /// than once.
    /// </summary>
    [CompilationArgumentCounts(new int[] {1, 1, 1, 1, 1})]
    public static FSharpFunc<CancellationToken, Task<Result>> callAsync<Request, Result>(string pipeName, TimeSpan connectTimeout, TimeSpan replyTimeout, string method, Request request)
    {
      // Starts from a default struct, so Data, ResumptionPoint and all awaiter fields are zero
      // until a wrapper's Invoke sets the token and a fresh builder in Data.
      AutomationPipe.CallAsyncMachine<Request, Result> machine = default(AutomationPipe.CallAsyncMachine<Request, Result>);
      machine.pipeName = pipeName;
      machine.connectTimeout = connectTimeout;
      machine.replyTimeout = replyTimeout;
      machine.method = method;
      machine.request = request;
      // The context check happens once, on the thread that calls callAsync, not on the thread that
      // later invokes the result. For example, calling this on a thread with a
      // SynchronizationContext yields CallAsyncFunc, so every later invocation is pushed to the
      // thread pool.
      SynchronizationContext current = SynchronizationContext.Current;
      if (current == null && object.ReferenceEquals(TaskScheduler.Current, TaskScheduler.Default)) {
        // The machine is placed in a mutable FSharpRef cell so CallAsyncDeferred can store back
        // the copy it started.
        FSharpRef<AutomationPipe.CallAsyncMachine<Request, Result>> fSharpRef = new FSharpRef<AutomationPipe.CallAsyncMachine<Request, Result>>(machine);
        return new AutomationPipe.CallAsyncDeferred<Request, Result>(fSharpRef);
      }
      // Otherwise the machine is held by value in CallAsyncFunc, and each invocation copies it
      // into a new runner.
      return new AutomationPipe.CallAsyncFunc<Request, Result>(machine);
    }

    /// <summary>
    /// Returns a function that, when invoked, issues one single-byte read on pipe and cancels gone
    /// if that read returns zero bytes or fails with anything other than
    /// OperationCanceledException. The pipe and gone are shared with whoever created them; this
    /// code only reads the pipe and cancels gone, never disposes either.
    /// </summary>
    [CompilationArgumentCounts(new int[] {1, 1})]
    internal static FSharpFunc<CancellationToken, Task<Unit>> watchDisconnection(PipeStream pipe, CancellationTokenSource gone)
    {
      AutomationPipe.WatchDisconnectionMachine machine = default(AutomationPipe.WatchDisconnectionMachine);
      machine.pipe = pipe;
      machine.gone = gone;
      SynchronizationContext current = SynchronizationContext.Current;
      if (current == null && object.ReferenceEquals(TaskScheduler.Current, TaskScheduler.Default)) {
        FSharpRef<AutomationPipe.WatchDisconnectionMachine> fSharpRef = new FSharpRef<AutomationPipe.WatchDisconnectionMachine>(machine);
        return new AutomationPipe.WatchDisconnectionDeferred(fSharpRef);
      }
      return new AutomationPipe.WatchDisconnectionFunc(machine);
    }

    /// <summary>
    /// Packs dispatch and one already-created server pipe into an AnswerRequestMachine; the
    /// returned function starts it with the caller's token, using the same wrapper choice as
    /// callAsync.
    /// </summary>
    [CompilationArgumentCounts(new int[] {1, 1})]
    internal static FSharpFunc<CancellationToken, Task<Unit>> answerAsync(FSharpFunc<string, FSharpFunc<JsonElement, FSharpFunc<CancellationToken, Task<object>>>> dispatch, NamedPipeServerStream pipe)
    {
      AutomationPipe.AnswerRequestMachine machine = default(AutomationPipe.AnswerRequestMachine);
      machine.dispatch = dispatch;
      machine.pipe = pipe;
      SynchronizationContext current = SynchronizationContext.Current;
      if (current == null && object.ReferenceEquals(TaskScheduler.Current, TaskScheduler.Default)) {
        FSharpRef<AutomationPipe.AnswerRequestMachine> fSharpRef = new FSharpRef<AutomationPipe.AnswerRequestMachine>(machine);
        return new AutomationPipe.AnswerRequestDeferred(fSharpRef);
      }
      return new AutomationPipe.AnswerRequestFunc(machine);
    }

    /// <summary>
    /// Packs the pipe name, dispatch function and onError callback into a ServeMachine; invoking
    /// the returned function with a token starts the server, and that token is the one stored in
    /// the machine's Data.
    /// </summary>
    [CompilationArgumentCounts(new int[] {1, 1, 1})]
    public static FSharpFunc<CancellationToken, Task<Unit>> serve(string pipeName, FSharpFunc<string, FSharpFunc<JsonElement, FSharpFunc<CancellationToken, Task<object>>>> dispatch, FSharpFunc<Exception, Unit> onError)
    {
      AutomationPipe.ServeMachine machine = default(AutomationPipe.ServeMachine);
      machine.pipeName = pipeName;
      machine.dispatch = dispatch;
      machine.onError = onError;
      SynchronizationContext current = SynchronizationContext.Current;
      if (current == null && object.ReferenceEquals(TaskScheduler.Current, TaskScheduler.Default)) {
        FSharpRef<AutomationPipe.ServeMachine> fSharpRef = new FSharpRef<AutomationPipe.ServeMachine>(machine);
        return new AutomationPipe.ServeDeferred(fSharpRef);
      }
      return new AutomationPipe.ServeFunc(machine);
    }

    /// <summary>
    /// Immutable pair of method name and JSON parameters with structural equality and hashing; the
    /// method name is compared ordinally, so "Run" and "run" are different requests.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Request : IEquatable<Request>, IStructuralEquatable
    {
      /// <summary>
      /// Backing fields have no setters; both are fixed by the constructor.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string methodName;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal JsonElement parameters;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public string Method
      {
        [DebuggerNonUserCode]
        get { return this.methodName; }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public JsonElement Params
      {
        [DebuggerNonUserCode]
        get { return this.parameters; }
      }

      /// <summary>
      /// DynamicDependency keeps this type's fields and properties from being trimmed, so
      /// reflection-based access such as JSON serialization still finds them in a trimmed build.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Request))]
      public Request(string method, JsonElement @params)
      {
        this.methodName = method;
        this.parameters = @params;
      }

      /// <summary>
      /// Formats with F#'s %+A structured printing, which lists field names with their values; the
      /// output is meant for logs and diagnostics, not for the wire.
      /// </summary>
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Request, string>, Unit, string, string, Request>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Folds parameters first, then methodName, into num using num = C + (fieldHash + (num
      /// &lt;&lt; 6) + (num &gt;&gt; 2)), so the field order changes the result. The first step
      /// starts from num = 0, so it yields C + hash(parameters); the second shifts that value and
      /// adds the method hash. A null methodName contributes 0.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null) {
          int num = 0;
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<JsonElement>(comp, this.parameters) + ((num << 6) + (num >> 2)));
          int num2 = -1640531527;
          string text = this.methodName;
          int num3;
          if (text == null) {
            num3 = 0;
          }
          else {
            // The method name is hashed with string.GetHashCode rather than through comp, so this
            // field hashes the same whatever comparer is passed.
            num3 = ((object)text).GetHashCode();
          }
          num = num2 + (num3 + ((num << 6) + (num >> 2)));
          return num;
        }
        return 0;
      }

      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Returns false for a null obj; otherwise compares method names with ordinal string.Equals
      /// first and compares parameters through comp only when the names match.
      /// </summary>
      public bool Equals(Request obj, IEqualityComparer comp)
      {
        if (this != null) {
          if (obj != null) {
            if (string.Equals(this.methodName, obj.methodName)) {
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.parameters, obj.parameters);
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }

      /// <summary>
      /// Anything that is not a Request, including null, compares unequal without consulting comp.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        Request request = obj as Request;
        if (request != null) {
          return this.Equals(request, comp);
        }
        return false;
      }

      /// <summary>
      /// Same ordering as the comparer overload, but parameters go through F#'s
      /// equivalence-relation generic equality instead of a caller-supplied comparer.
      /// </summary>
      public bool Equals(Request obj)
      {
        if (this != null) {
          if (obj != null) {
            if (string.Equals(this.methodName, obj.methodName)) {
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<JsonElement>(this.parameters, obj.parameters);
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }

      /// <summary>
      /// Object overload used by collections and ==-free comparisons; a non-Request argument gives
      /// false.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        Request request = obj as Request;
        if (request != null) {
          return this.Equals(request);
        }
        return false;
      }
    }

    /// <summary>
    /// Result of a call: optional error text and optional JSON result. The type itself allows both,
    /// neither, or one of them to be Some; nothing here forces exactly one to be set.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Response : IEquatable<Response>, IStructuralEquatable
    {
      /// <summary>
      /// Stored as FSharpOption, so a missing value is None rather than null or an empty string.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<string> errorText;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<JsonElement> resultPayload;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public FSharpOption<string> Error
      {
        [DebuggerNonUserCode]
        get { return this.errorText; }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public FSharpOption<JsonElement> Result
      {
        [DebuggerNonUserCode]
        get { return this.resultPayload; }
      }

      /// <summary>
      /// Same trimming protection as Request, so both fields stay reachable by reflection.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Response))]
      public Response(FSharpOption<string> error, FSharpOption<JsonElement> result)
      {
        this.errorText = error;
        this.resultPayload = result;
      }

      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Response, string>, Unit, string, string, Response>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Same mixing formula as Request, folding resultPayload first and then errorText; both go
      /// through comp because both are option values.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null) {
          int num = 0;
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<JsonElement>>(comp, this.resultPayload) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, this.errorText) + ((num << 6) + (num >> 2)));
          return num;
        }
        return 0;
      }

      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Compares errorText first and stops on a mismatch, so resultPayload is compared only when
      /// the errors agree; a null obj gives false.
      /// </summary>
      public bool Equals(Response obj, IEqualityComparer comp)
      {
        if (this != null) {
          if (obj != null) {
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.errorText, obj.errorText)) {
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.resultPayload, obj.resultPayload);
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }

      public bool Equals(object obj, IEqualityComparer comp)
      {
        Response response = obj as Response;
        if (response != null) {
          return this.Equals(response, comp);
        }
        return false;
      }

      /// <summary>
      /// Equivalence-relation variant used by IEquatable, with no comparer argument.
      /// </summary>
      public bool Equals(Response obj)
      {
        if (this != null) {
          if (obj != null) {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(this.errorText, obj.errorText)) {
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<JsonElement>>(this.resultPayload, obj.resultPayload);
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }

      public sealed override bool Equals(object obj)
      {
        Response response = obj as Response;
        if (response != null) {
          return this.Equals(response);
        }
        return false;
      }
    }

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal partial struct SendRequestMachine : IAsyncStateMachine, IResumableStateMachine<TaskStateMachineData<string>>
    {
      /// <summary>
      /// Data holds the method builder and the string result; ResumptionPoint records which await
      /// to continue from; reader, writer, timeout and line keep their values across awaits because
      /// a suspended struct machine keeps only its fields.
      /// </summary>
      public TaskStateMachineData<string> Data;
      public int ResumptionPoint;
      public TimeSpan replyTimeout;
      public string method;
      public CancellationToken cancellationToken;
      public StreamReader reader;
      public StreamWriter writer;
      public CancellationTokenSource timeout;
      public string line;
      public ValueTaskAwaiter<string> awaiter;
      public TaskAwaiter awaiter0;
      public TaskAwaiter awaiter1;

      /// <summary>
      /// Explicit interface members expose the same two fields to the resumable-code runtime
      /// without a copy of their own.
      /// </summary>
      int IResumableStateMachine<TaskStateMachineData<string>>.ResumptionPoint
      {
        get { return this.ResumptionPoint; }
      }

      TaskStateMachineData<string> IResumableStateMachine<TaskStateMachineData<string>>.Data
      {
        get { return this.Data; }
        set { this.Data = value; }
      }
    }

    /// <summary>
    /// Holds a SendRequestMachine in a class so the struct can be reached through a reference.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class SendRequestBox
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AutomationPipe.SendRequestMachine machine;

      public SendRequestBox(AutomationPipe.SendRequestMachine machine)
      {
        this.machine = machine;
      }
    }

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal partial struct CallAsyncMachine<Request, Result> : IAsyncStateMachine, IResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Result, AsyncTaskMethodBuilder<Result>>>
    {
      /// <summary>
      /// Data holds the token and the Task&lt;Result&gt; builder; the remaining fields keep the
      /// client pipe, the reader, the writer, a token source, the awaiters for each await and two
      /// optional exceptions alive between resumptions.
      /// </summary>
      public CancellableTaskBase.CancellableTaskBaseStateMachineData<Result, AsyncTaskMethodBuilder<Result>> Data;
      public int ResumptionPoint;
      public string pipeName;
      public TimeSpan connectTimeout;
      public TimeSpan replyTimeout;
      public string method;
      public Request request;
      public CancellationToken cancellationToken;
      public NamedPipeClientStream resource;
      public NamedPipeClientStream pipe;
      public StreamReader resource0;
      public StreamWriter resource1;
      public CancellationTokenSource resource2;
      public TaskAwaiter<string> awaiter;
      public ValueTaskAwaiter awaiter0;
      public FSharpOption<Exception> savedExn;
      public TaskAwaiter awaiter1;
      public ValueTaskAwaiter awaiter2;
      public FSharpOption<Exception> savedExn0;
      public ValueTaskAwaiter<CancellationToken> awaiter3;

      /// <summary>
      /// Forwards to the builder so it can associate itself with the boxed copy of the machine made
      /// at the first suspension.
      /// </summary>
      public void SetStateMachine(IAsyncStateMachine state)
      {
        this.Data.MethodBuilder.SetStateMachine(state);
      }

      int IResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Result, AsyncTaskMethodBuilder<Result>>>.ResumptionPoint
      {
        get { return this.ResumptionPoint; }
      }

      CancellableTaskBase.CancellableTaskBaseStateMachineData<Result, AsyncTaskMethodBuilder<Result>> IResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Result, AsyncTaskMethodBuilder<Result>>>.Data
      {
        get { return this.Data; }
        set { this.Data = value; }
      }
    }

    /// <summary>
    /// Inline starter used when callAsync was created with no SynchronizationContext and the
    /// default scheduler.
    /// </summary>
    [Serializable]
    internal sealed class CallAsyncDeferred<Request, Result> : FSharpFunc<CancellationToken, Task<Result>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpRef<AutomationPipe.CallAsyncMachine<Request, Result>> machineRef;

      [DebuggerNonUserCode]
      internal CallAsyncDeferred(FSharpRef<AutomationPipe.CallAsyncMachine<Request, Result>> machineRef)
        : base()
      {
        this.machineRef = machineRef;
      }

      /// <summary>
      /// A token already cancelled yields a cancelled task without starting the machine. Otherwise
      /// the machine is copied out of the cell, given the token and a new builder, and started;
      /// Start runs it on this thread up to its first incomplete await, and the copy is then
      /// written back to the cell.
      /// </summary>
      public sealed override Task<Result> Invoke(CancellationToken ct)
      {
        if (ct.IsCancellationRequested) {
          // Task.FromCanceled accepts only a cancelled token, which the check above guarantees.
          return Task.FromCanceled<Result>(ct);
        }
        AutomationPipe.CallAsyncMachine<Request, Result> machine = this.machineRef.contents;
        machine.Data.CancellationToken = ct;
        machine.Data.MethodBuilder = AsyncTaskMethodBuilder<Result>.Create();
        machine.Data.MethodBuilder.Start(ref machine);
        this.machineRef.contents = machine;
        return machine.Data.MethodBuilder.Task;
      }
    }

    /// <summary>
    /// Captures one copy of the machine and a token so Task.Run can be handed a parameterless
    /// delegate.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class CallAsyncRunner<Request, Result>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AutomationPipe.CallAsyncMachine<Request, Result> machine;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CancellationToken token;

      public CallAsyncRunner(AutomationPipe.CallAsyncMachine<Request, Result> machine, CancellationToken token)
      {
        this.machine = machine;
        this.token = token;
      }

      /// <summary>
      /// Works on the local copy i, so the runner's own machine field is never changed by the run.
      /// </summary>
      internal Task<Result> Invoke()
      {
        AutomationPipe.CallAsyncMachine<Request, Result> i = this.machine;
        i.Data.CancellationToken = this.token;
        i.Data.MethodBuilder = AsyncTaskMethodBuilder<Result>.Create();
        i.Data.MethodBuilder.Start(ref i);
        return i.Data.MethodBuilder.Task;
      }
    }

    /// <summary>
    /// Thread-pool starter used when callAsync was created under a SynchronizationContext or a
    /// non-default scheduler.
    /// </summary>
    [Serializable]
    internal sealed class CallAsyncFunc<Request, Result> : FSharpFunc<CancellationToken, Task<Result>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AutomationPipe.CallAsyncMachine<Request, Result> machine;

      [DebuggerNonUserCode]
      internal CallAsyncFunc(AutomationPipe.CallAsyncMachine<Request, Result> machine)
        : base()
      {
        this.machine = machine;
      }

      /// <summary>
      /// Each invocation builds a new runner from this.machine, which therefore stays in its
      /// initial state, so repeated invocations start independent runs. Task.Run's
      /// Func&lt;Task&lt;Result&gt;&gt; overload returns a proxy that completes with the inner
      /// task's outcome, and passing ct lets a token cancelled before scheduling cancel the proxy.
      /// </summary>
      public sealed override Task<Result> Invoke(CancellationToken ct)
      {
        if (ct.IsCancellationRequested) {
          return Task.FromCanceled<Result>(ct);
        }
        return Task.Run<Result>(new Func<Task<Result>>(new AutomationPipe.CallAsyncRunner<Request, Result>(this.machine, ct).Invoke), ct);
      }
    }

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal struct WatchDisconnectionMachine : IAsyncStateMachine, IResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Unit, AsyncTaskMethodBuilder<Unit>>>
    {
      /// <summary>
      /// awaiter holds the pending single-byte read; awaiter0 holds the awaited token value.
      /// </summary>
      public CancellableTaskBase.CancellableTaskBaseStateMachineData<Unit, AsyncTaskMethodBuilder<Unit>> Data;
      public int ResumptionPoint;
      public PipeStream pipe;
      public CancellationTokenSource gone;
      public ValueTaskAwaiter<int> awaiter;
      public ValueTaskAwaiter<CancellationToken> awaiter0;

      /// <summary>
      /// Resumption points: 0 on the first call, 1 after waiting for the token value, 2 after
      /// waiting for the read. On the first call the cancellation check runs, the token is fetched,
      /// and a one-byte read is started; if the read is pending, point 2 is stored and the method
      /// returns. When the read completes, MoveNext runs again with resumeAt = 2, skips straight to
      /// GetResult, and finishes.
      /// </summary>
      public void MoveNext()
      {
        // Collects any exception escaping the body so SetException runs after the try, outside the
        // region that produced the failure.
        FSharpValueOption<Exception> failure = FSharpValueOption<Exception>.ValueNone;
        int resumeAt = this.ResumptionPoint;
        try {
          bool tokenReady = true;
          // The token is wrapped in a ValueTask built from a value, which is already complete, so
          // point 1 is not stored in practice and the first pass continues straight to the read.
          if (resumeAt != 1 && resumeAt != 2) {
            this.Data.CancellationToken.ThrowIfCancellationRequested();
            ValueTask<CancellationToken> tokenTask = new ValueTask<CancellationToken>(this.Data.CancellationToken);
            this.awaiter0 = tokenTask.GetAwaiter();
            if (!this.awaiter0.IsCompleted) {
              this.ResumptionPoint = 1;
              tokenReady = false;
            }
          }
          bool finished;
          if (tokenReady) {
            // When resuming at point 2 the token stays default, but by then the read has already
            // been issued with the real token, so the default value is never used.
            CancellationToken token = default(CancellationToken);
            if (resumeAt != 2) {
              token = this.awaiter0.GetResult();
            }
            bool readFinished = false;
            Exception readError = null;
            try {
              bool readReady = true;
              if (resumeAt != 2) {
                // The read gets a fresh one-byte buffer and the machine's token; a read that
                // returns one byte ends the watch without cancelling gone, and that byte is not
                // stored anywhere.
                ValueTaskAwaiter<int> readAwaiter = this.pipe.ReadAsync(new Memory<byte>(ArrayModule.ZeroCreate<byte>(1)), token).GetAwaiter();
                // If the machine's token was cancelled while the read was being issued, the
                // OperationCanceledException raised here is caught just below, gone is left alone
                // and the task completes normally rather than faulting.
                this.Data.CancellationToken.ThrowIfCancellationRequested();
                this.awaiter = readAwaiter;
                if (!this.awaiter.IsCompleted) {
                  this.ResumptionPoint = 2;
                  readReady = false;
                }
              }
              if (readReady) {
                // A pipe read returning zero bytes means end of stream, that is, the other end has
                // closed; cancelling gone tells every holder of its token that the peer is gone.
                if (this.awaiter.GetResult() == 0) {
                  this.gone.Cancel();
                }
                // Clears the finished awaiter so the machine no longer references the completed
                // read.
                this.awaiter = default(ValueTaskAwaiter<int>);
                readFinished = true;
              }
              else {
                // Registers MoveNext as the continuation; at the first such call the builder boxes
                // this struct, and later resumptions run on that boxed copy.
                ICriticalNotifyCompletion pending = this.awaiter;
                this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref pending, ref this);
                readFinished = false;
              }
            }
            catch (Exception ex) {
              // Unwraps a RuntimeWrappedException so the cancellation test below sees the
              // originally thrown object.
              readError = ex is RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : ex;
            }
            if (readError != null) {
              // Any read failure other than cancellation, for example an IOException from a broken
              // pipe, is treated like a closed peer and cancels gone.
              if (!(readError is OperationCanceledException)) {
                this.gone.Cancel();
              }
              // Both paths mark the run finished, so a failed or cancelled read never faults this
              // task; it only decides whether gone is cancelled.
              finished = true;
            }
            else {
              finished = readFinished;
            }
          }
          else {
            ICriticalNotifyCompletion pending = this.awaiter0;
            this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref pending, ref this);
            finished = false;
          }
          // Data.Result is the default Unit value; completion itself is the signal, not the value.
          if (finished) {
            this.awaiter0 = default(ValueTaskAwaiter<CancellationToken>);
            this.Data.MethodBuilder.SetResult(this.Data.Result);
          }
        }
        catch (Exception ex) {
          // Reached by failures outside the read's own handler, such as the cancellation check
          // before the read; AsyncTaskMethodBuilder turns an OperationCanceledException passed to
          // SetException into a cancelled task, and any other exception into a faulted one.
          Exception error = ex is RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : ex;
          failure = FSharpValueOption<Exception>.NewValueSome(error);
        }
        if (failure.IsSome) {
          this.Data.MethodBuilder.SetException(failure.Value);
        }
      }

      /// <summary>
      /// Same builder hand-off as CallAsyncMachine.SetStateMachine.
      /// </summary>
      public void SetStateMachine(IAsyncStateMachine state)
      {
        this.Data.MethodBuilder.SetStateMachine(state);
      }

      int IResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Unit, AsyncTaskMethodBuilder<Unit>>>.ResumptionPoint
      {
        get { return this.ResumptionPoint; }
      }

      CancellableTaskBase.CancellableTaskBaseStateMachineData<Unit, AsyncTaskMethodBuilder<Unit>> IResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Unit, AsyncTaskMethodBuilder<Unit>>>.Data
      {
        get { return this.Data; }
        set { this.Data = value; }
      }
    }

    /// <summary>
    /// Inline starter for the watcher, following the same copy, start and store-back steps as
    /// CallAsyncDeferred.
    /// </summary>
    [Serializable]
    internal sealed class WatchDisconnectionDeferred : FSharpFunc<CancellationToken, Task<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpRef<AutomationPipe.WatchDisconnectionMachine> machineRef;

      [DebuggerNonUserCode]
      internal WatchDisconnectionDeferred(FSharpRef<AutomationPipe.WatchDisconnectionMachine> machineRef)
        : base()
      {
        this.machineRef = machineRef;
      }

      /// <summary>
      /// A token cancelled before the call returns a cancelled task and no read is issued.
      /// </summary>
      public sealed override Task<Unit> Invoke(CancellationToken ct)
      {
        if (ct.IsCancellationRequested) {
          return Task.FromCanceled<Unit>(ct);
        }
        AutomationPipe.WatchDisconnectionMachine machine = this.machineRef.contents;
        machine.Data.CancellationToken = ct;
        machine.Data.MethodBuilder = AsyncTaskMethodBuilder<Unit>.Create();
        machine.Data.MethodBuilder.Start(ref machine);
        this.machineRef.contents = machine;
        return machine.Data.MethodBuilder.Task;
      }
    }

    /// <summary>
    /// Carries a machine copy and token into Task.Run for WatchDisconnectionFunc.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class WatchDisconnectionRunner
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AutomationPipe.WatchDisconnectionMachine machine;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CancellationToken token;

      public WatchDisconnectionRunner(AutomationPipe.WatchDisconnectionMachine machine, CancellationToken token)
      {
        this.machine = machine;
        this.token = token;
      }

      /// <summary>
      /// Starts a local copy m, leaving the runner's stored machine unchanged.
      /// </summary>
      internal Task<Unit> Invoke()
      {
        AutomationPipe.WatchDisconnectionMachine m = this.machine;
        m.Data.CancellationToken = this.token;
        m.Data.MethodBuilder = AsyncTaskMethodBuilder<Unit>.Create();
        m.Data.MethodBuilder.Start(ref m);
        return m.Data.MethodBuilder.Task;
      }
    }

    /// <summary>
    /// Thread-pool starter for the watcher, chosen when watchDisconnection was called under a
    /// SynchronizationContext or a non-default scheduler.
    /// </summary>
    [Serializable]
    internal sealed class WatchDisconnectionFunc : FSharpFunc<CancellationToken, Task<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AutomationPipe.WatchDisconnectionMachine machine;

      [DebuggerNonUserCode]
      internal WatchDisconnectionFunc(AutomationPipe.WatchDisconnectionMachine machine)
        : base()
      {
        this.machine = machine;
      }

      /// <summary>
      /// Builds a new runner per invocation, so each call issues its own read from the initial
      /// machine state.
      /// </summary>
      public sealed override Task<Unit> Invoke(CancellationToken ct)
      {
        if (ct.IsCancellationRequested) {
          return Task.FromCanceled<Unit>(ct);
        }
        return Task.Run<Unit>(new Func<Task<Unit>>(new AutomationPipe.WatchDisconnectionRunner(this.machine, ct).Invoke), ct);
      }
    }

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal partial struct ReadLineMachine : IAsyncStateMachine, IResumableStateMachine<TaskStateMachineData<string>>
    {
      /// <summary>
      /// Data carries the string result; reader is the source, waiting is a token source kept with
      /// it, and awaiter holds the pending ValueTask&lt;string&gt;.
      /// </summary>
      public TaskStateMachineData<string> Data;
      public int ResumptionPoint;
      public StreamReader reader;
      public CancellationTokenSource waiting;
      public ValueTaskAwaiter<string> awaiter;

      int IResumableStateMachine<TaskStateMachineData<string>>.ResumptionPoint
      {
        get { return this.ResumptionPoint; }
      }

      TaskStateMachineData<string> IResumableStateMachine<TaskStateMachineData<string>>.Data
      {
        get { return this.Data; }
        set { this.Data = value; }
      }
    }

    /// <summary>
    /// Holds a ReadLineMachine in a class so it can be reached through a reference.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ReadLineBox
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AutomationPipe.ReadLineMachine machine;

      public ReadLineBox(AutomationPipe.ReadLineMachine machine)
      {
        this.machine = machine;
      }
    }

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal partial struct ReadRequestMachine : IAsyncStateMachine, IResumableStateMachine<TaskStateMachineData<Response>>
    {
      /// <summary>
      /// Its result type is Response while it carries the raw line, the dispatch function and an
      /// awaiter for dispatch's Task&lt;object&gt;; gone is kept alongside so its token is
      /// available to the dispatch step.
      /// </summary>
      public TaskStateMachineData<Response> Data;
      public int ResumptionPoint;
      public FSharpFunc<string, FSharpFunc<JsonElement, FSharpFunc<CancellationToken, Task<object>>>> dispatch;
      public string line;
      public CancellationTokenSource gone;
      public TaskAwaiter<object> awaiter;

      int IResumableStateMachine<TaskStateMachineData<Response>>.ResumptionPoint
      {
        get { return this.ResumptionPoint; }
      }

      TaskStateMachineData<Response> IResumableStateMachine<TaskStateMachineData<Response>>.Data
      {
        get { return this.Data; }
        set { this.Data = value; }
      }
    }

    /// <summary>
    /// Holds a ReadRequestMachine in a class so it can be reached through a reference.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ReadRequestBox
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AutomationPipe.ReadRequestMachine machine;

      public ReadRequestBox(AutomationPipe.ReadRequestMachine machine)
      {
        this.machine = machine;
      }
    }

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal partial struct AnswerRequestMachine : IAsyncStateMachine, IResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Unit, AsyncTaskMethodBuilder<Unit>>>
    {
      /// <summary>
      /// Data holds the caller's token and a Unit builder. The fields keep the server pipe, reader
      /// and writers, several token sources including gone and answered, the Response, and
      /// watching, whose Task&lt;Unit&gt; type matches what watchDisconnection produces, alive
      /// between awaits.
      /// </summary>
      public CancellableTaskBase.CancellableTaskBaseStateMachineData<Unit, AsyncTaskMethodBuilder<Unit>> Data;
      public int ResumptionPoint;
      public FSharpFunc<string, FSharpFunc<JsonElement, FSharpFunc<CancellationToken, Task<object>>>> dispatch;
      public NamedPipeServerStream pipe;
      public CancellationToken closing;
      public NamedPipeServerStream pipe0;
      public StreamReader resource;
      public StreamWriter resource0;
      public StreamWriter writer;
      public CancellationTokenSource resource1;
      public CancellationTokenSource resource2;
      public CancellationTokenSource gone;
      public CancellationTokenSource resource3;
      public CancellationTokenSource answered;
      public Task<Unit> watching;
      public Response response;
      public TaskAwaiter awaiter;
      public TaskAwaiter awaiter0;
      public TaskAwaiter<Unit> awaiter1;
      public TaskAwaiter<Response> awaiter2;
      public TaskAwaiter<string> awaiter3;
      public ValueTaskAwaiter awaiter4;
      public FSharpOption<Exception> savedExn;
      public ValueTaskAwaiter awaiter5;
      public FSharpOption<Exception> savedExn0;
      public ValueTaskAwaiter<CancellationToken> awaiter6;

      /// <summary>
      /// Same builder hand-off as the other machines.
      /// </summary>
      public void SetStateMachine(IAsyncStateMachine state)
      {
        this.Data.MethodBuilder.SetStateMachine(state);
      }

      int IResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Unit, AsyncTaskMethodBuilder<Unit>>>.ResumptionPoint
      {
        get { return this.ResumptionPoint; }
      }

      CancellableTaskBase.CancellableTaskBaseStateMachineData<Unit, AsyncTaskMethodBuilder<Unit>> IResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Unit, AsyncTaskMethodBuilder<Unit>>>.Data
      {
        get { return this.Data; }
        set { this.Data = value; }
      }
    }

    /// <summary>
    /// Inline starter for answerAsync, with the same copy, start and store-back steps as
    /// CallAsyncDeferred.
    /// </summary>
    [Serializable]
    internal sealed class AnswerRequestDeferred : FSharpFunc<CancellationToken, Task<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpRef<AutomationPipe.AnswerRequestMachine> machineRef;

      [DebuggerNonUserCode]
      internal AnswerRequestDeferred(FSharpRef<AutomationPipe.AnswerRequestMachine> machineRef)
        : base()
      {
        this.machineRef = machineRef;
      }

      /// <summary>
      /// A token cancelled before the call returns a cancelled task, and the pipe is left
      /// untouched.
      /// </summary>
      public sealed override Task<Unit> Invoke(CancellationToken ct)
      {
        if (ct.IsCancellationRequested) {
          return Task.FromCanceled<Unit>(ct);
        }
        AutomationPipe.AnswerRequestMachine machine = this.machineRef.contents;
        machine.Data.CancellationToken = ct;
        machine.Data.MethodBuilder = AsyncTaskMethodBuilder<Unit>.Create();
        machine.Data.MethodBuilder.Start(ref machine);
        this.machineRef.contents = machine;
        return machine.Data.MethodBuilder.Task;
      }
    }

    /// <summary>
    /// Carries a machine copy and token into Task.Run for AnswerRequestFunc.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class AnswerRequestRunner
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AutomationPipe.AnswerRequestMachine machine;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CancellationToken token;

      public AnswerRequestRunner(AutomationPipe.AnswerRequestMachine machine, CancellationToken token)
      {
        this.machine = machine;
        this.token = token;
      }

      /// <summary>
      /// Starts a local copy v, so the runner's stored machine keeps its initial state.
      /// </summary>
      internal Task<Unit> Invoke()
      {
        AutomationPipe.AnswerRequestMachine v = this.machine;
        v.Data.CancellationToken = this.token;
        v.Data.MethodBuilder = AsyncTaskMethodBuilder<Unit>.Create();
        v.Data.MethodBuilder.Start(ref v);
        return v.Data.MethodBuilder.Task;
      }
    }

    /// <summary>
    /// Thread-pool starter for answerAsync, chosen when it was created under a
    /// SynchronizationContext or a non-default scheduler.
    /// </summary>
    [Serializable]
    internal sealed class AnswerRequestFunc : FSharpFunc<CancellationToken, Task<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AutomationPipe.AnswerRequestMachine machine;

      [DebuggerNonUserCode]
      internal AnswerRequestFunc(AutomationPipe.AnswerRequestMachine machine)
        : base()
      {
        this.machine = machine;
      }

      /// <summary>
      /// Creates a new runner per invocation and lets Task.Run's Func&lt;Task&lt;Unit&gt;&gt;
      /// overload pass through the inner task's outcome.
      /// </summary>
      public sealed override Task<Unit> Invoke(CancellationToken ct)
      {
        if (ct.IsCancellationRequested) {
          return Task.FromCanceled<Unit>(ct);
        }
        return Task.Run<Unit>(new Func<Task<Unit>>(new AutomationPipe.AnswerRequestRunner(this.machine, ct).Invoke), ct);
      }
    }

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal partial struct AcceptConnectionMachine : IAsyncStateMachine, IResumableStateMachine<TaskStateMachineData<FSharpResult<Unit, Exception>>>
    {
      /// <summary>
      /// Its result is FSharpResult&lt;Unit, Exception&gt;, so an accept failure can come back as
      /// an Error value for the caller to inspect rather than as a faulted task; closing is the
      /// token in use and awaiter holds a plain Task wait.
      /// </summary>
      public TaskStateMachineData<FSharpResult<Unit, Exception>> Data;
      public int ResumptionPoint;
      public CancellationToken closing;
      public NamedPipeServerStream pipe;
      public TaskAwaiter awaiter;

      int IResumableStateMachine<TaskStateMachineData<FSharpResult<Unit, Exception>>>.ResumptionPoint
      {
        get { return this.ResumptionPoint; }
      }

      TaskStateMachineData<FSharpResult<Unit, Exception>> IResumableStateMachine<TaskStateMachineData<FSharpResult<Unit, Exception>>>.Data
      {
        get { return this.Data; }
        set { this.Data = value; }
      }
    }

    /// <summary>
    /// Holds an AcceptConnectionMachine in a class so it can be reached through a reference.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class AcceptConnectionBox
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AutomationPipe.AcceptConnectionMachine machine;

      public AcceptConnectionBox(AutomationPipe.AcceptConnectionMachine machine)
      {
        this.machine = machine;
      }
    }

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal partial struct ServeLoopMachine : IAsyncStateMachine, IResumableStateMachine<TaskStateMachineData<Unit>>
    {
      /// <summary>
      /// Holds dispatch, onError, the closing token and the current server pipe; its awaiter is
      /// typed TaskAwaiter&lt;Unit&gt;, the same task type answerAsync's function returns.
      /// </summary>
      public TaskStateMachineData<Unit> Data;
      public int ResumptionPoint;
      public FSharpFunc<string, FSharpFunc<JsonElement, FSharpFunc<CancellationToken, Task<object>>>> dispatch;
      public FSharpFunc<Exception, Unit> onError;
      public CancellationToken closing;
      public NamedPipeServerStream pipe;
      public TaskAwaiter<Unit> awaiter;

      int IResumableStateMachine<TaskStateMachineData<Unit>>.ResumptionPoint
      {
        get { return this.ResumptionPoint; }
      }

      TaskStateMachineData<Unit> IResumableStateMachine<TaskStateMachineData<Unit>>.Data
      {
        get { return this.Data; }
        set { this.Data = value; }
      }
    }

    /// <summary>
    /// Holds a ServeLoopMachine in a class so it can be reached through a reference.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ServeLoopBox
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AutomationPipe.ServeLoopMachine machine;

      public ServeLoopBox(AutomationPipe.ServeLoopMachine machine)
      {
        this.machine = machine;
      }
    }

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal partial struct ServeMachine : IAsyncStateMachine, IResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Unit, AsyncTaskMethodBuilder<Unit>>>
    {
      /// <summary>
      /// Data holds the token passed to the function that serve returns; awaiter0 has the
      /// FSharpResult&lt;Unit, Exception&gt; task type that AcceptConnectionMachine produces, and
      /// awaiter1 holds the token value.
      /// </summary>
      public CancellableTaskBase.CancellableTaskBaseStateMachineData<Unit, AsyncTaskMethodBuilder<Unit>> Data;
      public int ResumptionPoint;
      public string pipeName;
      public FSharpFunc<string, FSharpFunc<JsonElement, FSharpFunc<CancellationToken, Task<object>>>> dispatch;
      public FSharpFunc<Exception, Unit> onError;
      public CancellationToken closing;
      public NamedPipeServerStream pipe;
      public TaskAwaiter awaiter;
      public TaskAwaiter<FSharpResult<Unit, Exception>> awaiter0;
      public ValueTaskAwaiter<CancellationToken> awaiter1;

      /// <summary>
      /// Same builder hand-off as the other machines.
      /// </summary>
      public void SetStateMachine(IAsyncStateMachine state)
      {
        this.Data.MethodBuilder.SetStateMachine(state);
      }

      int IResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Unit, AsyncTaskMethodBuilder<Unit>>>.ResumptionPoint
      {
        get { return this.ResumptionPoint; }
      }

      CancellableTaskBase.CancellableTaskBaseStateMachineData<Unit, AsyncTaskMethodBuilder<Unit>> IResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<Unit, AsyncTaskMethodBuilder<Unit>>>.Data
      {
        get { return this.Data; }
        set { this.Data = value; }
      }
    }

    /// <summary>
    /// Inline starter for serve, used when serve was called with no SynchronizationContext and the
    /// default scheduler.
    /// </summary>
    [Serializable]
    internal sealed class ServeDeferred : FSharpFunc<CancellationToken, Task<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpRef<AutomationPipe.ServeMachine> machineRef;

      [DebuggerNonUserCode]
      internal ServeDeferred(FSharpRef<AutomationPipe.ServeMachine> machineRef)
        : base()
      {
        this.machineRef = machineRef;
      }

      /// <summary>
      /// A token cancelled before the call returns a cancelled task and no pipe is created;
      /// otherwise the machine runs on this thread up to its first incomplete await before the task
      /// is returned.
      /// </summary>
      public sealed override Task<Unit> Invoke(CancellationToken ct)
      {
        if (ct.IsCancellationRequested) {
          return Task.FromCanceled<Unit>(ct);
        }
        AutomationPipe.ServeMachine machine = this.machineRef.contents;
        machine.Data.CancellationToken = ct;
        machine.Data.MethodBuilder = AsyncTaskMethodBuilder<Unit>.Create();
        machine.Data.MethodBuilder.Start(ref machine);
        this.machineRef.contents = machine;
        return machine.Data.MethodBuilder.Task;
      }
    }

    /// <summary>
    /// Carries a machine copy and token into Task.Run for ServeFunc.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ServeRunner
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AutomationPipe.ServeMachine machine;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CancellationToken token;

      public ServeRunner(AutomationPipe.ServeMachine machine, CancellationToken token)
      {
        this.machine = machine;
        this.token = token;
      }

      /// <summary>
      /// Starts a local copy af, so the runner's stored machine keeps its initial state.
      /// </summary>
      internal Task<Unit> Invoke()
      {
        AutomationPipe.ServeMachine af = this.machine;
        af.Data.CancellationToken = this.token;
        af.Data.MethodBuilder = AsyncTaskMethodBuilder<Unit>.Create();
        af.Data.MethodBuilder.Start(ref af);
        return af.Data.MethodBuilder.Task;
      }
    }

    /// <summary>
    /// Thread-pool starter for serve, chosen when serve was called under a SynchronizationContext
    /// or a non-default scheduler.
    /// </summary>
    [Serializable]
    internal sealed class ServeFunc : FSharpFunc<CancellationToken, Task<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AutomationPipe.ServeMachine machine;

      [DebuggerNonUserCode]
      internal ServeFunc(AutomationPipe.ServeMachine machine)
        : base()
      {
        this.machine = machine;
      }

      /// <summary>
      /// Each invocation builds a new runner from the stored initial machine, so invoking the
      /// function twice starts two independent servers with the same pipe name.
      /// </summary>
      public sealed override Task<Unit> Invoke(CancellationToken ct)
      {
        if (ct.IsCancellationRequested) {
          return Task.FromCanceled<Unit>(ct);
        }
        return Task.Run<Unit>(new Func<Task<Unit>>(new AutomationPipe.ServeRunner(this.machine, ct).Invoke), ct);
      }
    }
  }
}
