/*
 * Appends an optional list to an immutable list, returning the original instance unchanged when
 * the option is None.
 */
using Microsoft.FSharp.Core;

using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.Basis;

[global::Microsoft.FSharp.Core.AutoOpen(), global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static class ImmutableListExtensions
{
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static ImmutableList<T> AddRangeIfSome<T>(ImmutableList<T> @this, FSharpOption<ImmutableList<T>> tsOpt)
    {
        if (tsOpt == null)
        {
        }
        else
        {
            FSharpOption<ImmutableList<T>> c_v = tsOpt;
            ImmutableList<T> ts = c_v.Value;
            // AddRange returns a new list with ts placed after the existing items; @this itself is
            // left as it was.
            return @this.AddRange(ts);
        }
        return @this;
    }
}
