/*
 * Lets a caller ask an F# MailboxProcessor for a reply sent as a Result of a value or an
 * exception. The caller gets back the plain value, or the exception is raised again. Each public
 * method here forwards to PostAndReplyAsync. PostAndReply blocks on it, and the others only
 * forward their arguments unchanged.
 */
using System;
using System.Runtime.ExceptionServices;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.Basis;

[AutoOpen]
[CompilationMapping(SourceConstructFlags.Module)]
public static class MailboxProcessorExtensions {
  /// <summary>
  /// The work is wrapped in Delay, so no message is posted until the returned async runs. Running
  /// it again posts a new message.
  /// </summary>
  [CompilationArgumentCounts(new[] { 1, 2 })]
  public static FSharpAsync<TReply> PostAndReplyAsync<TMessage, TReply>(FSharpMailboxProcessor<TMessage> @this, FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<TReply, Exception>>, TMessage> buildMessage,
      [OptionalArgument] FSharpOption<TimeSpan> timeout) =>
    DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<TReply>>.FromConverter(_ => {
      // Without a timeout the wait has no limit. Otherwise the TimeSpan is cut to whole
      // milliseconds, so 1.9 ms becomes 1. F#'s PostAndAsyncReply raises a TimeoutException when
      // no reply arrives in time.
      var descriptor = timeout == null
          ? @this.PostAndAsyncReply(buildMessage, null)
          : @this.PostAndAsyncReply(buildMessage, FSharpOption<int>.Some((int)timeout.Value.TotalMilliseconds));

      var resultValueOrRaise = FSharpFunc<FSharpResult<TReply, Exception>, FSharpAsync<TReply>>.FromConverter(result => {
        // ExceptionDispatchInfo rethrows the exception the agent replied with and keeps its
        // original stack trace, rather than wrapping it.
        if (result.IsError)
          ExceptionDispatchInfo.Capture(result.ErrorValue).Throw();
        return DefaultAsyncBuilder.Return(result.ResultValue);
      });

      return DefaultAsyncBuilder.Bind(descriptor, resultValueOrRaise);
    }));

  /// <summary>Same as PostAndReplyAsync.</summary>
  [CompilationArgumentCounts(new[] { 1, 2 })]
  public static FSharpAsync<TReply> PostAndAsyncReply<TMessage, TReply>(FSharpMailboxProcessor<TMessage> @this, FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<TReply, Exception>>, TMessage> buildMessage,
      [OptionalArgument] FSharpOption<TimeSpan> timeout) =>
    PostAndReplyAsync(@this, buildMessage, timeout);

  /// <summary>Same as PostAndReplyAsync.</summary>
  [CompilationArgumentCounts(new[] { 1, 2 })]
  public static FSharpAsync<TReply> PostAndAwaitResult<TMessage, TReply>(FSharpMailboxProcessor<TMessage> @this, FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<TReply, Exception>>, TMessage> buildMessage,
      [OptionalArgument] FSharpOption<TimeSpan> timeout) =>
    PostAndReplyAsync(@this, buildMessage, timeout);

  /// <summary>Same as PostAndReplyAsync.</summary>
  [CompilationArgumentCounts(new[] { 1, 2 })]
  public static FSharpAsync<TReply> __n4dc9f75ee42174fa893e994d<TMessage, TReply>(FSharpMailboxProcessor<TMessage> @this, FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<TReply, Exception>>, TMessage> buildMessage,
      [OptionalArgument] FSharpOption<TimeSpan> timeout) =>
    PostAndReplyAsync(@this, buildMessage, timeout);

  /// <summary>Same as PostAndReplyAsync.</summary>
  [CompilationArgumentCounts(new[] { 1, 2 })]
  public static FSharpAsync<TReply> PostAndAsyncReplyResult<TMessage, TReply>(FSharpMailboxProcessor<TMessage> @this, FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<TReply, Exception>>, TMessage> buildMessage,
      [OptionalArgument] FSharpOption<TimeSpan> timeout) =>
    PostAndReplyAsync(@this, buildMessage, timeout);

  /// <summary>
  /// RunSynchronously blocks the calling thread until the reply or an exception arrives. The two
  /// nulls leave the cancellation token and any extra timeout at their defaults.
  /// </summary>
  [CompilationArgumentCounts(new[] { 1, 2 })]
  public static TReply PostAndReply<TMessage, TReply>(FSharpMailboxProcessor<TMessage> @this, FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<TReply, Exception>>, TMessage> buildMessage,
      [OptionalArgument] FSharpOption<TimeSpan> timeout) {
    var computation = PostAndReplyAsync(@this, buildMessage, timeout);
    return FSharpAsync.RunSynchronously(computation, null, null);
  }
}
