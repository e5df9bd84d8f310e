using System.Diagnostics.Metrics;
using Vallavan.Basis;

namespace Vallavan.Index
{
    /// <summary>
    /// Counters for the index, created on the shared index meter.
    /// </summary>
    public static class IndexMetrics
    {
        /// <summary>
        /// The number foos that have passed.
        /// </summary>
        public static Counter<int> FooCounter { get; } = PrismMetrics.Index.Meter.CreateCounter<int>("index.foo", "foo");
    }
}
