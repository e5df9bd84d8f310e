/*
 * Sorts a sequence with a .NET IComparer by wrapping the comparer in GraphSequences.ComparerFunc
 * and passing it to F#'s Seq.sortWith. That sort is stable and reads the input only when the
 * result is enumerated.
 */
using System;
using Vallavan.ALParser.Common;
using Microsoft.FSharp.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using GraphTraversal;

namespace Vallavan.Index;

[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
internal class Sorter 
{
  [CompilationArgumentCounts(new int[] { 1, 1 })]
  internal static IEnumerable<T> SortWith<T>(IComparer<T> comparer, IEnumerable<T> xs) =>
    SeqModule.SortWith<T>(new GraphSequences.ComparerFunc<T>(comparer), xs);
}
