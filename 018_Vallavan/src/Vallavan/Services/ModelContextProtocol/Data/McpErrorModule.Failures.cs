using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.ModelContextProtocol.Data
{
    public static partial class McpErrorModule
    {
        /// <summary>A failure with the error's own message, code and hint; transient errors are marked retryable.</summary>
        public static McpData.Result<T> failure<T>(McpError error) => failureWithOpt<T>(FSharpOption<string>.None, error);

        public static McpData.Result<T> failureWith<T>(string details, McpError error) =>
            failureWithOpt<T>(FSharpOption<string>.Some(details), error);

        public static McpData.Result<T> failureWithOpt<T>(FSharpOption<string> details, McpError error)
        {
            bool permanent = !isTransient(error);
            return McpData.Result<T>.NewFailure(toData(error), composeDetails(permanent, error, details), toCode(error), permanent,
                FSharpOption<int>.None, FSharpOption<string>.None);
        }

        /// <summary>A failure carrying explicit retry advice (delay and polling URI).</summary>
        public static McpData.Result<T> failureDetailed<T>(Retry retry, FSharpOption<string> details, McpError error) =>
            McpData.Result<T>.NewFailure(toData(error), composeDetails(retry.Permanent, error, details), toCode(error), retry.Permanent,
                retry.RetryAfterSeconds, retry.PollUri);

        /// <summary>The text of an exception for the error details; a wrapper with one inner exception gives the inner one.</summary>
        public static string detailOf(Exception ex)
        {
            if (ex is AggregateException { InnerExceptions.Count: 1 } agg)
                return detailOf(agg.InnerExceptions[0]);
            if (ex is System.Reflection.TargetInvocationException { InnerException: not null } tie)
                return detailOf(tie.InnerException);
            return ex.GetType().Name + ": " + ex.Message;
        }
    }
}
