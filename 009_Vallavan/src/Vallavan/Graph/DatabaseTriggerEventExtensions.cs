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
      // Each manipulation maps to a Before/After pair. Any timing that is not After gives the
      // Before event; for example, Modify with non-After timing gives OnBeforeModifyTable.
      switch (manipulation)
        {
          case TableManipulation.Insert:
            return timing.IsAfter ? DatabaseTriggerEvent.OnAfterInsertEvent : DatabaseTriggerEvent.OnBeforeInsertEvent;
          case TableManipulation.Modify:
            return timing.IsAfter ? DatabaseTriggerEvent.OnAfterModifyEvent : DatabaseTriggerEvent.OnBeforeModifyEvent;
          case TableManipulation.Delete:
            return timing.IsAfter ? DatabaseTriggerEvent.OnAfterDeleteEvent : DatabaseTriggerEvent.OnBeforeDeleteEvent;
          case TableManipulation.Rename:
            return timing.IsAfter ? DatabaseTriggerEvent.OnAfterRenameEvent : DatabaseTriggerEvent.OnBeforeRenameEvent;
          default:
            // Reached only by a manipulation value beyond the four handled cases. It throws
            // instead of guessing an event.
            throw new Exception($"Unexpected input: {manipulation} {timing}");
        }
    }
  }
}
