/*
 * Holds a fixed set of seven read method names that lookups match without regard to case.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Support
{
  internal static class ReadFunctionSet
  {
    internal static readonly global::System.Collections.Frozen.FrozenSet<string> ReadFunctions;

    static ReadFunctionSet()
    {
      // The frozen set is given the same comparer as the HashSet, so "findset" matches "FindSet".
      ReadFunctions = global::System.Collections.Frozen.FrozenSet.ToFrozenSet<string>(
        new HashSet<string>(new[] { "Count", "CountApprox", "Find", "FindFirst", "FindLast", "FindSet", "Get" }, StringComparer.InvariantCultureIgnoreCase),
        StringComparer.InvariantCultureIgnoreCase);
    }
  }
}
