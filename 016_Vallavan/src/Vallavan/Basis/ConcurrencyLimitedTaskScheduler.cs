/*
 * Limits how many tasks run at once with one shared semaphore. Each queued task gets its own
 * wrapper, started on the default scheduler, which waits for a semaphore slot, runs the task and
 * then frees the slot. At most maxDegreeOfParallelism tasks run at the same time. Inlining is
 * refused, so every task goes through this path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Vallavan.Basis;

/// <summary>
///   A TaskScheduler decorator that limits the number of concurrently running tasks to a specified maximum.
/// </summary>
public sealed class ConcurrencyLimitedTaskScheduler: TaskScheduler
{
    private readonly SemaphoreSlim _semaphore;

    public ConcurrencyLimitedTaskScheduler(int maxDegreeOfParallelism) =>
        _semaphore = new SemaphoreSlim(maxDegreeOfParallelism);

    /// <summary>
    /// No task list can be given here, because waiting tasks are held by their wrappers on the
    /// default scheduler and not in a queue of this class.
    /// </summary>
    protected override IEnumerable<Task> GetScheduledTasks() =>
        System.Array.Empty<Task>();

    protected override void QueueTask(Task task) =>
        Task.Factory.StartNew(
            async () =>
            {
                // The wait is asynchronous, so a task waiting for a slot holds no thread, and the
                // finally block frees the slot even when execution throws.
                await _semaphore.WaitAsync();
                try
                {
                    TryExecuteTask(task);
                }
                catch (Exception)
                {
                }
                finally
                {
                    _semaphore.Release();
                }
            },
            CancellationToken.None,
            TaskCreationOptions.DenyChildAttach,
            Default
        );

    protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued) => false; // Always queue, never inline
}
