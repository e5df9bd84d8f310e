/*
 * Runs a line-based JSON request protocol over named pipes, on both the client and the server
 * side, through explicit async state machines. A client call (CallAsyncMachine) connects within
 * connectTimeout, then uses sendRequest to write one Request line and read one Response line
 * within replyTimeout, and turns the response into a result or an exception. The server
 * (ServeMachine) loops, creating a server pipe instance and accepting a client through
 * acceptConnection, and hands each accepted pipe to serveLoop, which runs answerAsync.
 * AnswerRequestMachine reads one request line within requestTimeout, runs it through readRequest
 * while a disconnection watcher runs, and writes back the response. In each machine,
 * ResumptionPoint names the step that continues after an await, every exception passes through
 * unwrap, and inner resources are disposed before outer ones with the first error kept.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;

namespace IxdaRio.Automation
{
  public static partial class AutomationPipe
  {
    /// <summary>
    /// Writes one request line and reads the one reply line. The reply must come within
    /// replyTimeout, or the call fails with a TimeoutException naming the method.
    /// </summary>
    internal static Task<string> sendRequest(TimeSpan replyTimeout, string method, CancellationToken cancellationToken, StreamReader reader, StreamWriter writer, string line)
    {
      // The machine is a struct. Start runs MoveNext at once on this copy, and at the first await
      // that has not finished, the builder boxes it so that later steps continue on the boxed
      // copy. All fields must be set before Start.
      AutomationPipe.SendRequestMachine machine = default(AutomationPipe.SendRequestMachine);
      machine.replyTimeout = replyTimeout;
      machine.method = method;
      machine.cancellationToken = cancellationToken;
      machine.reader = reader;
      machine.writer = writer;
      machine.line = line;
      machine.Data.MethodBuilder = AsyncTaskMethodBuilder<string>.Create();
      machine.Data.MethodBuilder.Start(ref machine);
      // The task ends with the reply line or fails with a TimeoutException, an IOException when
      // the pipe closes first, or the caller's cancellation.
      return machine.Data.MethodBuilder.Task;
    }

    /// <summary>
    /// Reads one line, or null when the stream ends or waiting is cancelled first.
    /// </summary>
    internal static Task<string> readLine(StreamReader reader, CancellationTokenSource waiting)
    {
      // This follows the same pattern as sendRequest; cancelling waiting ends the wait with null
      // instead of an error.
      AutomationPipe.ReadLineMachine machine = default(AutomationPipe.ReadLineMachine);
      machine.reader = reader;
      machine.waiting = waiting;
      machine.Data.MethodBuilder = AsyncTaskMethodBuilder<string>.Create();
      machine.Data.MethodBuilder.Start(ref machine);
      return machine.Data.MethodBuilder.Task;
    }

    /// <summary>
    /// Parses one request line and runs dispatch on it under the token of gone. Never fails: a bad
    /// line or a failing handler gives a response that carries the error text.
    /// </summary>
    internal static Task<AutomationPipe.Response> readRequest(FSharpFunc<string, FSharpFunc<JsonElement, FSharpFunc<CancellationToken, Task<object>>>> dispatch, string line, CancellationTokenSource gone)
    {
      // The dispatched handler receives gone's token, so it can observe when gone is cancelled.
      AutomationPipe.ReadRequestMachine machine = default(AutomationPipe.ReadRequestMachine);
      machine.dispatch = dispatch;
      machine.line = line;
      machine.gone = gone;
      machine.Data.MethodBuilder = AsyncTaskMethodBuilder<AutomationPipe.Response>.Create();
      machine.Data.MethodBuilder.Start(ref machine);
      return machine.Data.MethodBuilder.Task;
    }

    /// <summary>
    /// Waits for a client on pipe. The result is Ok on connection and Error with the unwrapped
    /// exception otherwise, including cancellation by closing, so this task does not fault for
    /// those failures.
    /// </summary>
    internal static Task<FSharpResult<Unit, Exception>> acceptConnection(CancellationToken closing, NamedPipeServerStream pipe)
    {
      AutomationPipe.AcceptConnectionMachine machine = default(AutomationPipe.AcceptConnectionMachine);
      machine.closing = closing;
      machine.pipe = pipe;
      machine.Data.MethodBuilder = AsyncTaskMethodBuilder<FSharpResult<Unit, Exception>>.Create();
      machine.Data.MethodBuilder.Start(ref machine);
      return machine.Data.MethodBuilder.Task;
    }

    /// <summary>
    /// Answers one accepted connection; a failure goes to onError, unless the server is closing.
    /// </summary>
    internal static Task<Unit> serveLoop(FSharpFunc<string, FSharpFunc<JsonElement, FSharpFunc<CancellationToken, Task<object>>>> dispatch, FSharpFunc<Exception, Unit> onError, CancellationToken closing, NamedPipeServerStream pipe)
    {
      // onError receives failures of answerAsync, and the pipe is disposed once answerAsync ends,
      // whatever its outcome.
      AutomationPipe.ServeLoopMachine machine = default(AutomationPipe.ServeLoopMachine);
      machine.dispatch = dispatch;
      machine.onError = onError;
      machine.closing = closing;
      machine.pipe = pipe;
      machine.Data.MethodBuilder = AsyncTaskMethodBuilder<Unit>.Create();
      machine.Data.MethodBuilder.Start(ref machine);
      return machine.Data.MethodBuilder.Task;
    }

    /// <summary>
    /// An exception that wraps a thrown object is replaced by that object when the object is an
    /// Exception; anything else is returned as it is.
    /// </summary>
    internal static Exception unwrap(Exception ex)
    {
      return ex is RuntimeWrappedException wrapped && wrapped.WrappedException is Exception inner ? inner : ex;
    }

    internal partial struct SendRequestMachine
    {
      public void MoveNext()
      {
        try {
          while (true) {
            switch (this.ResumptionPoint) {
              case 0:
                // The linked source ends when either the caller cancels or replyTimeout passes.
                // Its single token bounds the write, the flush and the read together, so
                // replyTimeout covers the whole exchange, not just the wait for the reply.
                this.timeout = CancellationTokenSource.CreateLinkedTokenSource(this.cancellationToken);
                this.timeout.CancelAfter(this.replyTimeout);
                // Each case runs the steps up to the next await, and ResumptionPoint names the
                // case that picks up its result. A finished awaiter just breaks to the loop, which
                // runs that case at once.
                this.awaiter0 = this.writer.WriteLineAsync(this.line.AsMemory(), this.timeout.Token).GetAwaiter();
                this.ResumptionPoint = 1;
                if (!this.awaiter0.IsCompleted) {
                  this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref this.awaiter0, ref this);
                  return;
                }
                break;
              case 1:
                this.awaiter0.GetResult();
                this.awaiter0 = default(TaskAwaiter);
                // StreamWriter buffers the line, so the server sees nothing until the flush pushes
                // it into the pipe.
                this.awaiter1 = this.writer.FlushAsync(this.timeout.Token).GetAwaiter();
                this.ResumptionPoint = 2;
                if (!this.awaiter1.IsCompleted) {
                  this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref this.awaiter1, ref this);
                  return;
                }
                break;
              case 2:
                this.awaiter1.GetResult();
                this.awaiter1 = default(TaskAwaiter);
                // When timeout is cancelled, this read throws OperationCanceledException, which
                // the catch below handles.
                this.awaiter = this.reader.ReadLineAsync(this.timeout.Token).GetAwaiter();
                this.ResumptionPoint = 3;
                if (!this.awaiter.IsCompleted) {
                  this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref this.awaiter, ref this);
                  return;
                }
                break;
              default:
                string reply = this.awaiter.GetResult();
                this.awaiter = default(ValueTaskAwaiter<string>);
                // A null line means the stream ended before any reply came, which the caller sees
                // as an IOException naming the method.
                if (reply == null) {
                  throw new IOException($"The pipe closed before the reply to '{this.method}'.");
                }
                // The timeout source is disposed here on success and in the catch on failure, so
                // its timer does not outlive the call.
                this.timeout.Dispose();
                this.Data.Result = reply;
                this.Data.MethodBuilder.SetResult(this.Data.Result);
                return;
            }
          }
        }
        catch (Exception ex) {
          Exception error = AutomationPipe.unwrap(ex);
          // Only the reply timeout turns into a TimeoutException; the caller's own cancellation
          // stays a cancellation.
          if (error is OperationCanceledException && this.timeout != null && this.timeout.IsCancellationRequested && !this.cancellationToken.IsCancellationRequested) {
            // Example: replyTimeout is 5 seconds, no reply comes, and the caller's token stays
            // uncancelled, so the OperationCanceledException becomes a TimeoutException naming the
            // method and the 5 seconds, with the cancellation kept as inner exception.
            error = new TimeoutException($"No reply to '{this.method}' within {this.replyTimeout}.", error);
          }
          // The ?. covers a failure that happened before timeout was created.
          this.timeout?.Dispose();
          this.Data.MethodBuilder.SetException(error);
        }
      }

      public void SetStateMachine(IAsyncStateMachine state)
      {
        this.Data.MethodBuilder.SetStateMachine(state);
      }
    }

    internal partial struct CallAsyncMachine<Request, Result>
    {
      public void MoveNext()
      {
        try {
          while (true) {
            switch (this.ResumptionPoint) {
              case 0:
                // A call cancelled before it starts fails at once, without opening a pipe.
                this.Data.CancellationToken.ThrowIfCancellationRequested();
                this.awaiter3 = new ValueTask<CancellationToken>(this.Data.CancellationToken).GetAwaiter();
                this.cancellationToken = this.awaiter3.GetResult();
                this.awaiter3 = default(ValueTaskAwaiter<CancellationToken>);
                // The client pipe is on the local machine ("."), opened for reading and writing
                // with asynchronous I/O; resource holds it for the final dispose at case 4.
                this.pipe = new NamedPipeClientStream(".", this.pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
                this.resource = this.pipe;
                // savedExn collects the first error inside the reader and writer scope, and
                // savedExn0 collects the first error of the whole call; case 31 merges them before
                // the pipe scope ends.
                this.savedExn = null;
                this.savedExn0 = null;
                this.ResumptionPoint = 1;
                try {
                  this.resource2 = CancellationTokenSource.CreateLinkedTokenSource(this.cancellationToken);
                  // A separate linked source bounds only the connection, so replyTimeout starts
                  // fresh later in sendRequest.
                  this.resource2.CancelAfter(this.connectTimeout);
                  this.awaiter1 = this.pipe.ConnectAsync(this.resource2.Token).GetAwaiter();
                  if (!this.awaiter1.IsCompleted) {
                    this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref this.awaiter1, ref this);
                    return;
                  }
                }
                catch (Exception ex) {
                  // A synchronous failure to start connecting skips straight to the pipe's
                  // disposal at case 4, since no reader or writer exists yet.
                  this.savedExn0 = FSharpOption<Exception>.Some(AutomationPipe.unwrap(ex));
                  this.ResumptionPoint = 4;
                }
                break;
              case 1:
                try {
                  try {
                    this.awaiter1.GetResult();
                  }
                  catch (OperationCanceledException ex) when (!this.cancellationToken.IsCancellationRequested) {
                    throw new TimeoutException($"Could not connect to pipe '{this.pipeName}' within {this.connectTimeout}.", ex);
                  }
                  this.awaiter1 = default(TaskAwaiter);
                  // The connect timer is disposed right after connecting, so it cannot fire during
                  // the request.
                  this.resource2.Dispose();
                  this.resource2 = null;
                  // Both wrappers leave the pipe open when disposed (the true arguments), because
                  // the pipe has its own scope and is disposed last.
                  this.resource0 = new StreamReader(this.pipe, AutomationPipe.utf8, false, 4096, true);
                  this.resource1 = new StreamWriter(this.pipe, AutomationPipe.utf8, 4096, true);
                }
                catch (Exception ex) {
                  this.savedExn0 = FSharpOption<Exception>.Some(AutomationPipe.unwrap(ex));
                  this.ResumptionPoint = 4;
                  break;
                }
                this.ResumptionPoint = 2;
                try {
                  // The request is first turned into a JsonElement with options, then wrapped with
                  // the method name and serialized as one line with PipeJsonOptions, so the
                  // payload and the envelope use different option sets.
                  JsonElement payload = JsonSerializer.SerializeToElement<Request>(this.request, AutomationPipe.options);
                  string line = JsonSerializer.Serialize<AutomationPipe.Request>(new AutomationPipe.Request(this.method, payload), AutomationPipe.PipeJsonOptions);
                  this.awaiter = AutomationPipe.sendRequest(this.replyTimeout, this.method, this.cancellationToken, this.resource0, this.resource1, line).GetAwaiter();
                  if (!this.awaiter.IsCompleted) {
                    this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref this.awaiter, ref this);
                    return;
                  }
                }
                catch (Exception ex) {
                  this.savedExn = FSharpOption<Exception>.Some(AutomationPipe.unwrap(ex));
                  this.ResumptionPoint = 3;
                }
                break;
              case 2:
                try {
                  string reply = this.awaiter.GetResult();
                  this.awaiter = default(TaskAwaiter<string>);
                  // Deserialize gives null for the JSON literal null, which is reported as not
                  // being a response.
                  AutomationPipe.Response response = JsonSerializer.Deserialize<AutomationPipe.Response>(reply, AutomationPipe.PipeJsonOptions);
                  if (response == null) {
                    throw new InvalidDataException($"The reply to '{this.method}' is not a response: {reply}");
                  }
                  // A response that carries Error becomes a plain Exception with the server's
                  // message, and its Result is not read.
                  if (response.Error != null) {
                    throw new Exception($"'{this.method}' failed: {response.Error.Value}");
                  }
                  // A response with no Result gives default(Result), for example null for a
                  // reference type or 0 for int.
                  this.Data.Result = response.Result == null ? default(Result) : response.Result.Value.Deserialize<Result>(AutomationPipe.options);
                }
                catch (Exception ex) {
                  // Errors here are saved rather than thrown, so the reader, writer and pipe are
                  // still disposed before the call fails.
                  this.savedExn = FSharpOption<Exception>.Some(AutomationPipe.unwrap(ex));
                }
                this.ResumptionPoint = 3;
                break;
              case 3:
                // End of the scope of reader and writer: the reader goes at once, the writer
                // asynchronously; an error of the scope is kept until the pipe is gone too.
                this.resource0?.Dispose();
                this.resource0 = null;
                this.ResumptionPoint = 30;
                if (this.resource1 != null) {
                  try {
                    // Disposing the writer flushes what it still buffers before releasing it.
                    this.awaiter0 = this.resource1.DisposeAsync().GetAwaiter();
                    if (!this.awaiter0.IsCompleted) {
                      this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref this.awaiter0, ref this);
                      return;
                    }
                  }
                  catch (Exception ex) {
                    // The ?? keeps an earlier error, so a failing dispose does not replace the
                    // error that ended the request.
                    this.savedExn = this.savedExn ?? FSharpOption<Exception>.Some(AutomationPipe.unwrap(ex));
                    this.ResumptionPoint = 31;
                  }
                }
                else {
                  this.ResumptionPoint = 31;
                }
                break;
              case 30:
                try {
                  this.awaiter0.GetResult();
                }
                catch (Exception ex) {
                  this.savedExn = this.savedExn ?? FSharpOption<Exception>.Some(AutomationPipe.unwrap(ex));
                }
                this.awaiter0 = default(ValueTaskAwaiter);
                this.ResumptionPoint = 31;
                break;
              case 31:
                this.resource1 = null;
                // The scope's error becomes the call's error; the pipe scope below adds its own
                // only if none is set yet.
                this.savedExn0 = this.savedExn;
                this.ResumptionPoint = 4;
                break;
              case 4:
                // End of the scope of the pipe.
                this.resource2?.Dispose();
                this.resource2 = null;
                this.ResumptionPoint = 5;
                try {
                  this.awaiter2 = this.resource.DisposeAsync().GetAwaiter();
                  if (!this.awaiter2.IsCompleted) {
                    this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref this.awaiter2, ref this);
                    return;
                  }
                }
                catch (Exception ex) {
                  this.savedExn0 = this.savedExn0 ?? FSharpOption<Exception>.Some(AutomationPipe.unwrap(ex));
                  this.ResumptionPoint = 6;
                }
                break;
              case 5:
                try {
                  this.awaiter2.GetResult();
                }
                catch (Exception ex) {
                  this.savedExn0 = this.savedExn0 ?? FSharpOption<Exception>.Some(AutomationPipe.unwrap(ex));
                }
                this.awaiter2 = default(ValueTaskAwaiter);
                this.ResumptionPoint = 6;
                break;
              default:
                this.resource = null;
                this.pipe = null;
                // The call ends with the first saved error, or else with the deserialized result.
                if (this.savedExn0 != null) {
                  this.Data.MethodBuilder.SetException(this.savedExn0.Value);
                }
                else {
                  this.Data.MethodBuilder.SetResult(this.Data.Result);
                }
                return;
            }
          }
        }
        catch (Exception ex) {
          // This is reached only by errors outside the guarded steps, such as the initial
          // cancellation check.
          this.Data.MethodBuilder.SetException(AutomationPipe.unwrap(ex));
        }
      }
    }

    internal partial struct ReadLineMachine
    {
      public void MoveNext()
      {
        try {
          // ResumptionPoint 1 means the read was already started and this run resumes after it.
          if (this.ResumptionPoint != 1) {
            this.awaiter = this.reader.ReadLineAsync(this.waiting.Token).GetAwaiter();
            this.ResumptionPoint = 1;
            if (!this.awaiter.IsCompleted) {
              this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref this.awaiter, ref this);
              return;
            }
          }
          try {
            this.Data.Result = this.awaiter.GetResult();
          }
          catch (OperationCanceledException) when (this.waiting.IsCancellationRequested) {
            this.Data.Result = null;
          }
          this.awaiter = default(ValueTaskAwaiter<string>);
          this.Data.MethodBuilder.SetResult(this.Data.Result);
        }
        catch (Exception ex) {
          this.Data.MethodBuilder.SetException(AutomationPipe.unwrap(ex));
        }
      }

      public void SetStateMachine(IAsyncStateMachine state)
      {
        this.Data.MethodBuilder.SetStateMachine(state);
      }
    }

    internal partial struct ReadRequestMachine
    {
      public void MoveNext()
      {
        try {
          if (this.ResumptionPoint != 1) {
            try {
              // A line that is not JSON, is the literal null, or names no method ends in an error
              // response here, and nothing is thrown to the connection.
              AutomationPipe.Request request = JsonSerializer.Deserialize<AutomationPipe.Request>(this.line, AutomationPipe.PipeJsonOptions);
              if (request == null || request.Method == null) {
                throw new InvalidDataException("The request names no method.");
              }
              // dispatch gets the method name, the params element and gone's token; if it throws
              // before returning a task, that also becomes an error response.
              this.awaiter = FSharpFunc<string, JsonElement>.InvokeFast<CancellationToken, Task<object>>(this.dispatch, request.Method, request.Params, this.gone.Token).GetAwaiter();
            }
            catch (Exception ex) {
              this.Data.Result = new AutomationPipe.Response(FSharpOption<string>.Some(AutomationPipe.unwrap(ex).Message), null);
              this.Data.MethodBuilder.SetResult(this.Data.Result);
              return;
            }
            this.ResumptionPoint = 1;
            if (!this.awaiter.IsCompleted) {
              this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref this.awaiter, ref this);
              return;
            }
          }
          try {
            object value = this.awaiter.GetResult();
            // The value is serialized by its runtime type, so the properties of a derived type are
            // kept; a null value is serialized as object and gives JSON null.
            JsonElement payload = JsonSerializer.SerializeToElement(value, value == null ? typeof(object) : value.GetType(), AutomationPipe.options);
            this.Data.Result = new AutomationPipe.Response(null, FSharpOption<JsonElement>.Some(payload));
          }
          catch (Exception ex) {
            // A failing handler, or a value that cannot be serialized, also becomes an error
            // response carrying the exception's message.
            this.Data.Result = new AutomationPipe.Response(FSharpOption<string>.Some(AutomationPipe.unwrap(ex).Message), null);
          }
          this.awaiter = default(TaskAwaiter<object>);
          this.Data.MethodBuilder.SetResult(this.Data.Result);
        }
        catch (Exception ex) {
          this.Data.MethodBuilder.SetException(AutomationPipe.unwrap(ex));
        }
      }

      public void SetStateMachine(IAsyncStateMachine state)
      {
        this.Data.MethodBuilder.SetStateMachine(state);
      }
    }

    internal partial struct AnswerRequestMachine
    {
      public void MoveNext()
      {
        try {
          while (true) {
            switch (this.ResumptionPoint) {
              case 0:
                // pipe0 holds the accepted pipe for the whole answer, and this machine disposes it
                // at the end.
                this.pipe0 = this.pipe;
                this.savedExn = null;
                this.savedExn0 = null;
                this.ResumptionPoint = 1;
                try {
                  this.Data.CancellationToken.ThrowIfCancellationRequested();
                  this.awaiter6 = new ValueTask<CancellationToken>(this.Data.CancellationToken).GetAwaiter();
                  this.closing = this.awaiter6.GetResult();
                  this.awaiter6 = default(ValueTaskAwaiter<CancellationToken>);
                  // Reader and writer use the same encoding as the client and leave the pipe open,
                  // since the pipe is disposed after them.
                  this.resource = new StreamReader(this.pipe0, AutomationPipe.utf8, false, 4096, true);
                  this.resource0 = new StreamWriter(this.pipe0, AutomationPipe.utf8, 4096, true);
                  this.writer = this.resource0;
                  // A client gets requestTimeout to send its request line.
                  this.resource1 = CancellationTokenSource.CreateLinkedTokenSource(this.closing);
                  this.resource1.CancelAfter(AutomationPipe.requestTimeout);
                  // readLine returns null when the request timer fires, when the server closes, or
                  // when the client ends the stream, so all three cases leave through the same
                  // path.
                  this.awaiter3 = AutomationPipe.readLine(this.resource, this.resource1).GetAwaiter();
                  if (!this.awaiter3.IsCompleted) {
                    this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref this.awaiter3, ref this);
                    return;
                  }
                }
                catch (Exception ex) {
                  this.savedExn = FSharpOption<Exception>.Some(AutomationPipe.unwrap(ex));
                  this.ResumptionPoint = 6;
                }
                break;
              case 1:
                this.ResumptionPoint = 2;
                try {
                  string line = this.awaiter3.GetResult();
                  this.awaiter3 = default(TaskAwaiter<string>);
                  if (line == null) {
                    // No request came: the client went away, the wait ran out or the server closes.
                    this.ResumptionPoint = 6;
                    break;
                  }
                  // gone is linked to closing, so server shutdown also cancels the running
                  // request; answered is cancelled once the reply is ready.
                  this.resource2 = CancellationTokenSource.CreateLinkedTokenSource(this.closing);
                  this.gone = this.resource2;
                  this.resource3 = new CancellationTokenSource();
                  this.answered = this.resource3;
                  // The watcher task starts with the pipe, gone and answered's token before the
                  // request runs, so it runs alongside the handler.
                  this.watching = AutomationPipe.watchDisconnection(this.pipe0, this.gone).Invoke(this.answered.Token);
                  this.awaiter2 = AutomationPipe.readRequest(this.dispatch, line, this.gone).GetAwaiter();
                  if (!this.awaiter2.IsCompleted) {
                    this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref this.awaiter2, ref this);
                    return;
                  }
                }
                catch (Exception ex) {
                  this.savedExn = FSharpOption<Exception>.Some(AutomationPipe.unwrap(ex));
                  this.ResumptionPoint = 6;
                }
                break;
              case 2:
                this.ResumptionPoint = 3;
                try {
                  this.response = this.awaiter2.GetResult();
                  this.awaiter2 = default(TaskAwaiter<Response>);
                  // Once the response exists, answered is cancelled and the watcher is awaited, so
                  // the watcher has finished before gone is checked and before the sources it
                  // holds are disposed.
                  this.answered.Cancel();
                  this.awaiter1 = this.watching.GetAwaiter();
                  if (!this.awaiter1.IsCompleted) {
                    this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref this.awaiter1, ref this);
                    return;
                  }
                }
                catch (Exception ex) {
                  this.savedExn = FSharpOption<Exception>.Some(AutomationPipe.unwrap(ex));
                  this.ResumptionPoint = 6;
                }
                break;
              case 3:
                this.ResumptionPoint = 4;
                try {
                  this.awaiter1.GetResult();
                  this.awaiter1 = default(TaskAwaiter<Unit>);
                  this.watching = null;
                  // When the server is closing, the link cancels gone as well, so this test is
                  // false and the reply is still written.
                  if (this.gone.IsCancellationRequested && !this.closing.IsCancellationRequested) {
                    // The client hung up while its request ran: nobody reads the reply.
                    this.ResumptionPoint = 6;
                    break;
                  }
                  // Each response is one JSON line, read on the client side by ReadLineAsync in
                  // sendRequest.
                  this.awaiter = this.writer.WriteLineAsync(JsonSerializer.Serialize<AutomationPipe.Response>(this.response, AutomationPipe.PipeJsonOptions)).GetAwaiter();
                  if (!this.awaiter.IsCompleted) {
                    this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref this.awaiter, ref this);
                    return;
                  }
                }
                catch (Exception ex) {
                  this.savedExn = FSharpOption<Exception>.Some(AutomationPipe.unwrap(ex));
                  this.ResumptionPoint = 6;
                }
                break;
              case 4:
                this.ResumptionPoint = 5;
                try {
                  this.awaiter.GetResult();
                  this.awaiter = default(TaskAwaiter);
                  // The flush sends the buffered line to the client, which is waiting for it in
                  // sendRequest.
                  this.awaiter0 = this.writer.FlushAsync().GetAwaiter();
                  if (!this.awaiter0.IsCompleted) {
                    this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref this.awaiter0, ref this);
                    return;
                  }
                }
                catch (Exception ex) {
                  this.savedExn = FSharpOption<Exception>.Some(AutomationPipe.unwrap(ex));
                  this.ResumptionPoint = 6;
                }
                break;
              case 5:
                try {
                  this.awaiter0.GetResult();
                }
                catch (Exception ex) {
                  this.savedExn = FSharpOption<Exception>.Some(AutomationPipe.unwrap(ex));
                }
                this.awaiter0 = default(TaskAwaiter);
                this.ResumptionPoint = 6;
                break;
              case 6:
                // End of the scope of the reader, the writer and the token sources. The watcher is
                // told to stop before the sources it holds go away.
                this.answered?.Cancel();
                this.resource3?.Dispose();
                this.resource2?.Dispose();
                this.resource1?.Dispose();
                // The reader is disposed synchronously, while the writer, which may still hold
                // data, is disposed asynchronously below.
                this.resource?.Dispose();
                this.resource3 = null;
                this.resource2 = null;
                this.resource1 = null;
                this.resource = null;
                this.ResumptionPoint = 7;
                if (this.resource0 != null) {
                  try {
                    this.awaiter4 = this.resource0.DisposeAsync().GetAwaiter();
                    if (!this.awaiter4.IsCompleted) {
                      this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref this.awaiter4, ref this);
                      return;
                    }
                  }
                  catch (Exception ex) {
                    // A dispose failure is kept only when no earlier error is saved.
                    this.savedExn = this.savedExn ?? FSharpOption<Exception>.Some(AutomationPipe.unwrap(ex));
                  }
                }
                break;
              case 7:
                if (this.resource0 != null) {
                  try {
                    this.awaiter4.GetResult();
                  }
                  catch (Exception ex) {
                    this.savedExn = this.savedExn ?? FSharpOption<Exception>.Some(AutomationPipe.unwrap(ex));
                  }
                }
                this.awaiter4 = default(ValueTaskAwaiter);
                this.resource0 = null;
                this.writer = null;
                // Errors of the inner scope carry over to the pipe scope.
                this.savedExn0 = this.savedExn;
                // End of the scope of the pipe: this connection owns it.
                this.ResumptionPoint = 8;
                try {
                  this.awaiter5 = this.pipe0.DisposeAsync().GetAwaiter();
                  if (!this.awaiter5.IsCompleted) {
                    this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref this.awaiter5, ref this);
                    return;
                  }
                }
                catch (Exception ex) {
                  this.savedExn0 = this.savedExn0 ?? FSharpOption<Exception>.Some(AutomationPipe.unwrap(ex));
                  this.ResumptionPoint = 9;
                }
                break;
              case 8:
                try {
                  this.awaiter5.GetResult();
                }
                catch (Exception ex) {
                  this.savedExn0 = this.savedExn0 ?? FSharpOption<Exception>.Some(AutomationPipe.unwrap(ex));
                }
                this.awaiter5 = default(ValueTaskAwaiter);
                this.ResumptionPoint = 9;
                break;
              default:
                this.pipe0 = null;
                // A saved error faults the task; otherwise the task completes normally.
                if (this.savedExn0 != null) {
                  this.Data.MethodBuilder.SetException(this.savedExn0.Value);
                }
                else {
                  this.Data.MethodBuilder.SetResult(this.Data.Result);
                }
                return;
            }
          }
        }
        catch (Exception ex) {
          this.Data.MethodBuilder.SetException(AutomationPipe.unwrap(ex));
        }
      }
    }

    internal partial struct AcceptConnectionMachine
    {
      public void MoveNext()
      {
        try {
          try {
            if (this.ResumptionPoint != 1) {
              // Cancelling closing ends the wait, which gives an Error result like any other
              // failure; ServeMachine tells the two apart by checking closing.
              this.awaiter = this.pipe.WaitForConnectionAsync(this.closing).GetAwaiter();
              this.ResumptionPoint = 1;
              if (!this.awaiter.IsCompleted) {
                this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref this.awaiter, ref this);
                return;
              }
            }
            this.awaiter.GetResult();
            this.Data.Result = FSharpResult<Unit, Exception>.NewOk(null);
          }
          catch (Exception ex) {
            // Each failure is returned as a value, so the serve loop decides whether to report,
            // retry or stop.
            this.Data.Result = FSharpResult<Unit, Exception>.NewError(AutomationPipe.unwrap(ex));
          }
          this.awaiter = default(TaskAwaiter);
          this.Data.MethodBuilder.SetResult(this.Data.Result);
        }
        catch (Exception ex) {
          this.Data.MethodBuilder.SetException(AutomationPipe.unwrap(ex));
        }
      }

      public void SetStateMachine(IAsyncStateMachine state)
      {
        this.Data.MethodBuilder.SetStateMachine(state);
      }
    }

    internal partial struct ServeLoopMachine
    {
      public void MoveNext()
      {
        try {
          Exception failure = null;
          try {
            if (this.ResumptionPoint != 1) {
              // answerAsync is built for this pipe and gets closing as its token.
              this.awaiter = AutomationPipe.answerAsync(this.dispatch, this.pipe).Invoke(this.closing).GetAwaiter();
              this.ResumptionPoint = 1;
              if (!this.awaiter.IsCompleted) {
                this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref this.awaiter, ref this);
                return;
              }
            }
            this.awaiter.GetResult();
          }
          catch (Exception ex) {
            failure = AutomationPipe.unwrap(ex);
          }
          this.awaiter = default(TaskAwaiter<Unit>);
          // answerAsync disposes the pipe; when it did not start (the server closed) it is done here.
          this.pipe.Dispose();
          // A cancellation while closing is the normal end of a connection at shutdown and is not
          // reported. Any other failure goes to onError, including an OperationCanceledException
          // while closing is not cancelled.
          if (failure != null && !(failure is OperationCanceledException && this.closing.IsCancellationRequested)) {
            this.onError.Invoke(failure);
          }
          // Answer errors end in onError instead of faulting this task, which ServeMachine does
          // not await.
          this.Data.MethodBuilder.SetResult(this.Data.Result);
        }
        catch (Exception ex) {
          this.Data.MethodBuilder.SetException(AutomationPipe.unwrap(ex));
        }
      }

      public void SetStateMachine(IAsyncStateMachine state)
      {
        this.Data.MethodBuilder.SetStateMachine(state);
      }
    }

    internal partial struct ServeMachine
    {
      public void MoveNext()
      {
        try {
          while (true) {
            switch (this.ResumptionPoint) {
              case 0:
                // A token already cancelled before serving starts makes the task fail at once.
                this.Data.CancellationToken.ThrowIfCancellationRequested();
                this.awaiter1 = new ValueTask<CancellationToken>(this.Data.CancellationToken).GetAwaiter();
                this.closing = this.awaiter1.GetResult();
                this.awaiter1 = default(ValueTaskAwaiter<CancellationToken>);
                this.ResumptionPoint = 1;
                break;
              case 1:
                // The token is checked before each new instance, so cancelling closing ends the
                // loop with a normal result after the current accept.
                if (this.closing.IsCancellationRequested) {
                  this.Data.MethodBuilder.SetResult(this.Data.Result);
                  return;
                }
                // One server instance per pass: once a client is connected it is handed over and a
                // fresh instance waits for the next client.
                this.pipe = new NamedPipeServerStream(this.pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                this.awaiter0 = AutomationPipe.acceptConnection(this.closing, this.pipe).GetAwaiter();
                this.ResumptionPoint = 2;
                if (!this.awaiter0.IsCompleted) {
                  this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref this.awaiter0, ref this);
                  return;
                }
                break;
              case 2:
                FSharpResult<Unit, Exception> accepted = this.awaiter0.GetResult();
                this.awaiter0 = default(TaskAwaiter<FSharpResult<Unit, Exception>>);
                if (accepted.IsOk) {
                  // Not awaited: the connection is answered while the next client is accepted.
                  AutomationPipe.serveLoop(this.dispatch, this.onError, this.closing, this.pipe);
                  // The pipe now belongs to serveLoop; clearing the field keeps the catch below
                  // from disposing it.
                  this.pipe = null;
                  this.ResumptionPoint = 1;
                  break;
                }
                // A failed instance is disposed, and the next pass creates a new one.
                this.pipe.Dispose();
                this.pipe = null;
                // A failure caused by closing needs no report: case 1 sees the cancelled token and
                // ends the loop.
                if (this.closing.IsCancellationRequested) {
                  this.ResumptionPoint = 1;
                  break;
                }
                // Other accept failures are reported, then retried after the pause below.
                this.onError.Invoke(accepted.ErrorValue);
                // A short pause keeps a failing accept from spinning.
                this.awaiter = Task.Delay(TimeSpan.FromMilliseconds(100.0)).GetAwaiter();
                this.ResumptionPoint = 3;
                if (!this.awaiter.IsCompleted) {
                  this.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref this.awaiter, ref this);
                  return;
                }
                break;
              default:
                this.awaiter.GetResult();
                this.awaiter = default(TaskAwaiter);
                this.ResumptionPoint = 1;
                break;
            }
          }
        }
        catch (Exception ex) {
          // Only a pipe still owned by this loop is disposed here, since handed-over pipes were
          // cleared at hand-over.
          this.pipe?.Dispose();
          this.Data.MethodBuilder.SetException(AutomationPipe.unwrap(ex));
        }
      }
    }
  }
}
