/*
 * Supplies shared function objects for ordering RecentItem values by Timestamp, either as a key
 * selector or as a two-argument comparer.
 */
using System;
using Microsoft.FSharp.Core;

namespace IxdaRio
{
  internal static class RecentListExtension
  {
    internal sealed class TimestampSelector : FSharpFunc<RecentItem, DateTime>
    {
      internal static readonly TimestampSelector Instance = new TimestampSelector();

      internal TimestampSelector() {
      }

      public override DateTime Invoke(RecentItem item) {
        return item.Timestamp;
      }
    }

    internal sealed class TimestampDescendingComparer : OptimizedClosures.FSharpFunc<RecentItem, RecentItem, int>
    {
      internal static readonly TimestampDescendingComparer Instance = new TimestampDescendingComparer();

      internal TimestampDescendingComparer() {
      }

      public override int Invoke(RecentItem a, RecentItem b) {
        // Arguments are swapped so newer items sort first: with a at 10:00 and b at 09:00,
        // Compare(b, a) is negative, placing a before b.
        return DateTime.Compare(b.Timestamp, a.Timestamp);
      }
    }
  }
}
