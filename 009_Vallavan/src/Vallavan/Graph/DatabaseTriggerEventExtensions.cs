using System;
using Microsoft.FSharp.Core;
using Vallavan.Index;

namespace Vallavan.Graph
{
  [AutoOpen]
  public static class DatabaseTriggerEventExtensions
  {
    /// <summary>
    /// Converts a manipulation and a timing to a resulting database trigger event.
    /// </summary>
    public static DatabaseTriggerEvent ToDatabaseTriggerEvent(TableManipulation manipulation, EventPublisherTiming timing)
    {
      // Each manipulation maps to a Before/After pair. Any timing that is not Post gives the
      // Before event; for example, Modify with non-Post timing gives OnBeforeModifyTable.
      switch (manipulation)
        {
          case TableManipulation.Insert:
            return timing.IsPost ? DatabaseTriggerEvent.OnAfterInsertTable : DatabaseTriggerEvent.OnBeforeInsertTable;
          case TableManipulation.Modify:
            return timing.IsPost ? DatabaseTriggerEvent.OnAfterModifyTable : DatabaseTriggerEvent.OnBeforeModifyTable;
          case TableManipulation.Delete:
            return timing.IsPost ? DatabaseTriggerEvent.OnAfterDeleteTable : DatabaseTriggerEvent.OnBeforeDeleteTable;
          case TableManipulation.Rename:
            return timing.IsPost ? DatabaseTriggerEvent.OnAfterRenameTable : DatabaseTriggerEvent.OnBeforeRenameTable;
          default:
            // Reached only by a manipulation value beyond the four handled cases. It throws
            // instead of guessing an event.
            throw new Exception($"Unexpected input: {manipulation} {timing}");
        }
    }
  }
}
