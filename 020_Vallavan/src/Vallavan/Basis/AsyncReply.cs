/*
 * Runs a generator or an F# async computation and sends its outcome over an F# reply channel as a
 * Result. A successful value is sent as Ok, and an exception that is caught is sent as Error. The
 * caller waiting on the channel therefore gets the exception as data instead of having it
 * rethrown.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis
{
    public static class AsyncReply
    {
        /// <summary>
        /// Runs the generator once, on the calling thread; the exception is caught and not
        /// rethrown.
        /// </summary>
        public static void Do<T>(FSharpAsyncReplyChannel<FSharpResult<T, Exception>> channel, FSharpFunc<Unit, T> generator)
        {
            try
            {
                var value = generator.Invoke(null);
                channel.Reply(FSharpResult<T, Exception>.NewOk(value));
            }
            catch (Exception e)
            {
                channel.Reply(FSharpResult<T, Exception>.NewError(e));
            }
        }

        /// <summary>
        /// The result is cold because its whole body sits in Delay, so nothing runs until it is
        /// started; once the error is replied, the async itself completes with unit.
        /// </summary>
        public static FSharpAsync<Unit> DoAsync<T>(FSharpAsyncReplyChannel<FSharpResult<T, Exception>> channel, FSharpAsync<T> computation)
        {
            var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;

            return builder.Delay(FuncConvert.FromFunc<FSharpAsync<Unit>>(() =>
            {
                var body = builder.Delay(FuncConvert.FromFunc<FSharpAsync<Unit>>(() =>
                    builder.Bind(computation, FuncConvert.FromFunc<T, FSharpAsync<Unit>>(value =>
                    {
                        channel.Reply(FSharpResult<T, Exception>.NewOk(value));
                        return builder.Zero();
                    }))));

                return builder.TryWith(body, FuncConvert.FromFunc<Exception, FSharpAsync<Unit>>(err =>
                {
                    channel.Reply(FSharpResult<T, Exception>.NewError(err));
                    return builder.Zero();
                }));
            }));
        }
    }
}
