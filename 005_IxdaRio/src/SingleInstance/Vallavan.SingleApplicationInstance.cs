/*
 * Acquires a machine-wide named mutex, derived from a local data path, as an F# async computation
 * and hands it to a new SingleApplicationInstance once it is held. When invoked,
 * AcquireInstanceAsync builds the mutex and a wait; the wait and the final check share a captured
 * hasHandle flag. If the mutex is not held after the wait, ApplicationInUseException is thrown.
 */
namespace SingleInstance
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.ExceptionServices;
    using System.Threading;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using IxdaRio;

    internal static class SingleInstanceAsync
    {
        /// <summary>
        /// Handler for the TryWith around the wait: an abandoned mutex is still treated as
        /// acquirable, so it probes with a zero wait, releases once if that succeeds, and returns
        /// an empty async so creation continues.
        /// </summary>
        internal static FSharpAsync<Unit> RecoverAbandonedMutex(Mutex mutex, Exception error)
        {
            if (error is AbandonedMutexException)
            {
                if (mutex.WaitOne(0))
                {
                    mutex.ReleaseMutex();
                }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
            // Any other exception, ApplicationInUseException included, is rethrown with its
            // original stack trace, so the return below is never reached.
            ExceptionDispatchInfo.Capture(error).Throw();
            return null;
        }

        internal sealed class AcquireInstanceAsync : FSharpFunc<Unit, FSharpAsync<SingleApplicationInstance>>
        {
            /// <summary>
            /// A None timeout acts like a zero timeout, and a None yielder falls back to a 1 ms
            /// async sleep.
            /// </summary>
            public string localDataPath;
            public FSharpOption<TimeSpan> timeout;
            public FSharpOption<FSharpAsync<Unit>> yielder;

            internal AcquireInstanceAsync(string localDataPath, FSharpOption<TimeSpan> timeout, FSharpOption<FSharpAsync<Unit>> yielder)
            {
                this.localDataPath = localDataPath;
                this.timeout = timeout;
                this.yielder = yielder;
            }

            public override FSharpAsync<SingleApplicationInstance> Invoke(Unit unitVar)
            {
                var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                // Directory separators become '_' because a mutex name may hold a backslash only
                // after its Global\ prefix.
                var mutex = new Mutex(false, "Global\\" + localDataPath.Replace(Path.DirectorySeparatorChar, '_') + "w4ltnvo84nvose");
                var waitTimeout = timeout != null ? timeout.Value : TimeSpan.Zero;
                // The clock starts when Invoke runs, not when the returned async runs, so any
                // delay before running uses up part of the timeout.
                var clock = Stopwatch.StartNew();
                var step = TimeSpan.FromMilliseconds(15.0);
                var yieldStep = yielder;

                var computation = builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(outerUnit =>
                {
                    var hasHandle = false;
                    FSharpAsync<Unit> computation1;
                    // A zero timeout means one non-blocking attempt and no loop.
                    if (waitTimeout == TimeSpan.Zero)
                    {
                        hasHandle = mutex.WaitOne(waitTimeout, false);
                        computation1 = builder.Zero();
                    }
                    else
                    {
                        // Waits in 15 ms steps until the mutex is held or time runs out; a 100 ms
                        // timeout allows at most seven waits.
                        computation1 = builder.While(
                            FuncConvert.FromFunc<Unit, bool>(conditionUnit => !hasHandle && clock.Elapsed < waitTimeout),
                            builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(stepUnit =>
                            {
                                hasHandle = mutex.WaitOne(step, false);
                                if (!hasHandle && clock.Elapsed < waitTimeout)
                                {
                                    // Yields only when another attempt will follow.
                                    return yieldStep == null ? FSharpAsync.Sleep(1) : yieldStep.Value;
                                }
                                return builder.Zero();
                            })));
                    }

                    var computation2 = builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(checkUnit =>
                    {
                        if (!hasHandle)
                        {
                            throw new ApplicationInUseException();
                        }
                        return builder.Zero();
                    }));

                    return builder.Bind(computation1, FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(bindUnit => computation2));
                }));

                var guarded = builder.TryWith(
                    computation,
                    FuncConvert.FromFunc<Exception, FSharpAsync<Unit>>(error => RecoverAbandonedMutex(mutex, error)));

                // Runs only if the guarded wait finished without rethrowing, and passes ownership
                // of the mutex to the new instance.
                var creation = builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<SingleApplicationInstance>>(createUnit =>
                    builder.Return(new SingleApplicationInstance(mutex))));

                return builder.Bind(guarded, FuncConvert.FromFunc<Unit, FSharpAsync<SingleApplicationInstance>>(bindUnit => creation));
            }
        }
    }
}
