/*
 * Holds a shared list of the 65,536 integers 0 through 65535, plus an integer field Origin.
 */
using System.Linq;
using Microsoft.FSharp.Collections;

namespace Helpers;

internal static class IndexTable {
  internal static readonly FSharpList<int> Indices;
  internal static int Origin;

  static IndexTable() {
    Indices = ListModule.OfSeq(Enumerable.Range(0, 65536));
  }
}
