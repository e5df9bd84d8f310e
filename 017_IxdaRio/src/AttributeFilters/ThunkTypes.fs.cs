/*
 * Wraps an F# function that takes unit in a small sealed object, so callers can run it later
 * through Invoke. Both classes have the same shape and differ only in the name of their type
 * parameter. Invoke runs the stored function again on every call, and neither class keeps the
 * result.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Linq;
using Microsoft.FSharp.Quotations;

namespace AttributeFilters
{
  internal static class ThunkTypes
  {
    [CompilationMapping(SourceConstructFlags.Closure)]
    [global::System.Serializable]
    internal sealed class Thunk<b>
    {
      public FSharpFunc<Unit, b> action;

      public Thunk(FSharpFunc<Unit, b> action)
      {
        this.action = action;
      }

      internal b Invoke()
      {
        // Null is passed as the unit argument because F# represents the unit value as null at
        // runtime.
        return action.Invoke(null);
      }
    }

    [CompilationMapping(SourceConstructFlags.Closure)]
    [global::System.Serializable]
    internal sealed class LazyThunk<a>
    {
      public FSharpFunc<Unit, a> action;

      public LazyThunk(FSharpFunc<Unit, a> action)
      {
        this.action = action;
      }

      internal a Invoke()
      {
        return action.Invoke(null);
      }
    }
  }
}
