/*
 * Runs the dump command as a hand-written async state machine. The first call checks cancellation
 * and starts the workspace load; if the load is still pending, it records resumption point 1 and
 * asks the builder to call back. A resumed or already finished load goes on to write the dump, and
 * any exception faults the task.
 */
using System;

namespace Vallavan.PrismCmd;

public static partial class Dump
{
    internal partial struct RunStateMachine
    {
        /// <summary>
        /// Loads the workspace (resumption point 1 waits for the load), then writes the dump with <c>writeDump</c>
        /// and sets its exit code as the task's result.
        /// </summary>
        public void MoveNext()
        {
            try
            {
                // Every state other than 1 counts as the first entry.
                if (ResumptionPoint != 1)
                {
                    ct = Data.CancellationToken;
                    ct.ThrowIfCancellationRequested();
                    Console.Error.WriteLine($"Loading workspace {workspace} ...");
                    awaiter = new StoreAwaiter(HeadlessLoader.loadAsync(HeadlessLoader.LoadSettings.Default, workspace)).Invoke(ct);
                    if (!awaiter.IsCompleted)
                    {
                        ResumptionPoint = 1;
                        Data.MethodBuilder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                        return;
                    }
                }

                var istore = awaiter.GetResult();
                // Clearing the awaiter drops its hold on the finished load once the store has been
                // taken.
                awaiter = default;
                Data.Result = writeDump(workspace, outputDir, scope, ct, istore);
                ResumptionPoint = -1;
            }
            catch (Exception ex)
            {
                ResumptionPoint = -1;
                Data.MethodBuilder.SetException(ex);
                return;
            }

            Data.MethodBuilder.SetResult(Data.Result);
        }
    }
}
