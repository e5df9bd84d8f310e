/*
 * Supplies the step bodies of a cancellable-task state machine that submits feedback through an
 * MCP tool; each Invoke returns ResumableCode built from step objects instead of doing the work
 * itself. A failed check returns a single step that carries a failure result with an MCP error
 * code. A passing request instead chains an await on the send task with a step that produces the
 * success text, so the text is only produced after the send finishes.
 */
namespace ReloadWorkspaceTasks;

using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Basis;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.ModelContextProtocol.Tools;
using static IcedTasks.CancellableTaskBase;
using static Vallavan.Services.ModelContextProtocol.Data.McpData;
using FeedbackData = IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<string>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<string>>>;

static partial class FeedbackRequestOps {
  internal sealed partial class EmptyStepFactory {
    /// <summary>
    /// Continuation after the send has been awaited: the send yields no value, so this step only
    /// resumes into CompletedStepA's code.
    /// </summary>
    public override ResumableCode<FeedbackData, Unit> Invoke(Unit unitVar) =>
      new ResumableCode<FeedbackData, Unit>(CompletedStepA.Invoke);
  }

  internal sealed partial class SubmitFeedbackBody {
    /// <summary>
    /// Checks the subject, the required texts and the rating, then the throttle (which records an
    /// accepted request), and posts the feedback; the success text follows once the post completes.
    /// </summary>
    public override ResumableCode<FeedbackData, Result<string>> Invoke(Unit unitVar) {
      FSharpResult<Unit, string> subject = SubmitMcpFeedbackHelpers.validateSubject(request.subjectKind, request.subjectName);
      // Each failed check returns at once, so later checks and the throttle are never reached for
      // that request.
      if (subject.IsError)
        return new ResumableCode<FeedbackData, Result<string>>(new ResultStepOne(McpErrorModule.failureWith<string>(subject.ErrorValue, McpError.InvalidRequest)).Invoke);
      if (string.IsNullOrWhiteSpace(request.intent))
        return new ResumableCode<FeedbackData, Result<string>>(new ResultStepTwo(McpErrorModule.failureWith<string>("intent is required.", McpError.MissingRequiredProperty)).Invoke);
      if (string.IsNullOrWhiteSpace(request.comment))
        return new ResumableCode<FeedbackData, Result<string>>(new ResultStepThree(McpErrorModule.failureWith<string>("comment is required.", McpError.MissingRequiredProperty)).Invoke);
      // Rating is optional: an absent rating passes, while a given value of 0 or 6 fails because
      // it lies outside 1..5.
      if (request.rating != null && (request.rating.Value < 1 || request.rating.Value > 5))
        return new ResumableCode<FeedbackData, Result<string>>(new ResultStepFour(McpErrorModule.failureWith<string>("rating must be between 1 and 5.", McpError.InvalidRequest)).Invoke);
      // The throttle is called only after every check above has passed, so rejected requests never
      // reach CheckAndRecord.
      FSharpResult<Unit, string> admitted = tool.throttle.CheckAndRecord(request);
      if (admitted.IsError)
        return new ResumableCode<FeedbackData, Result<string>>(new ResultStepFive(McpErrorModule.failureWith<string>(admitted.ErrorValue, McpError.InvalidRequest)).Invoke);
      // Of the request's fields, only the formatted payload and the optional email are used; the
      // byte arrays and the other string stay empty, and the version text comes from the assembly
      // that holds PrismEnv.
      var feedback = new Vallavan.Services.Feedback.Feedback(
        "Prism for C/AL MCP Server",
        $"{typeof(PrismEnv).Assembly.GetName().Version}",
        SubmitMcpFeedbackHelpers.formatPayload(request),
        ImmutableArray<byte>.Empty, "", ImmutableArray<byte>.Empty, ImmutableArray<byte>.Empty,
        request.email != null ? request.email.Value : "");
      // StartAsTask starts the F# async send right here, before the machine runs its steps; only
      // the task's awaiter is passed on to the await step.
      TaskAwaiter awaiter = ((System.Threading.Tasks.Task)FSharpAsync.StartAsTask(tool.sender.SendAsync(feedback), null, null)).GetAwaiter();
      var send = new ResumableCode<FeedbackData, Unit>(new AwaitTaskStep(awaiter, EmptyStepFactory.Instance).Invoke);
      var thanks = new ResumableCode<FeedbackData, Result<string>>(new GeneratorStep(SuccessMessageFactory.Instance).Invoke);
      // CombineSteps runs the send step first and the success step after it, so the success text
      // is never built before the send has completed.
      return new ResumableCode<FeedbackData, Result<string>>(new CombineSteps(send, thanks).Invoke);
    }
  }
}
