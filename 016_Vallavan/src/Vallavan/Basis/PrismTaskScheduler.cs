/*
 * Holds one process-wide scheduler, which is the default scheduler until
 * UseConcurrencyLimitedScheduler replaces it.
 */
using System;
using System.Threading.Tasks;

namespace Vallavan.Basis;

public static class PrismTaskScheduler
{
    static TaskScheduler scheduler = TaskScheduler.Default;

    public static TaskScheduler Instance => scheduler;

    /// <summary>
    /// With 8 processors the limit is 6, and with 2 or fewer it is 1.
    /// </summary>
    public static int DefaultMaxDegreeOfParallelism => Math.Max(1, Environment.ProcessorCount - 2);

    public static void UseConcurrencyLimitedScheduler(int? maxDegreeOfParallelism = null)
    {
        var limit = maxDegreeOfParallelism ?? DefaultMaxDegreeOfParallelism;
        scheduler = new ConcurrencyLimitedTaskScheduler(limit);
    }
}
