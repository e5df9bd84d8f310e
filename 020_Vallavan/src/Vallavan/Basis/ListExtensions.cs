/*
 * Converts between tuples and sequences. Any ITuple becomes an immutable array of boxed items, and
 * a list of up to eight items becomes a ValueTuple of matching arity, returned as ITuple. TryHead
 * exposes the first element of a list as an F# option.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.Basis;

[global::Microsoft.FSharp.Core.AutoOpen(), global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static class ListExtensions
{
    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static ImmutableArray<object> ToImmutableArray(ITuple @this)
    {
        // The capacity is the tuple's Length, so the builder never has to grow.
        ImmutableArray<object>.Builder vs = ImmutableArray.CreateBuilder<object>(@this.Length);
        int num;
        int num2 = 0;
        num = @this.Length - 1;
        // The guard keeps an empty tuple (Length 0, so num is -1) out of the do-while, which would
        // otherwise read index 0; the result is an empty array. For (1, "a"), the loop runs for
        // indexes 0 and 1 and gives [1; "a"].
        if (num >= num2)
            do
            {
                vs.Add(@this[num2]);
                num2 = num2 + 1;
            } while (num2 != num + 1);

        return vs.ToImmutable();
    }

    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static FSharpOption<T> TryHead<T>(IList<T> @this)
    {
        // Gives Some with the first element, or None (null) for an empty list.
        return SeqModule.TryHead<T>(@this);
    }

    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static global::System.Runtime.CompilerServices.ITuple ToTuple<T>(IList<T> @this)
    {
        // Each count picks a ValueTuple of that arity. The boxed tuple is viewed through ITuple,
        // whose indexer and Length let ToImmutableArray turn it back into items.
        int num = @this.Count;
        switch (num)
        {
            case 0:
                return (global::System.Runtime.CompilerServices.ITuple)((object)new ValueTuple());
            case 1:
                return (global::System.Runtime.CompilerServices.ITuple)((object)new ValueTuple<T>(@this[0]));
            case 2:
                return (global::System.Runtime.CompilerServices.ITuple)((object)new ValueTuple<T, T>(@this[0], @this[1]));
            case 3:
                return (global::System.Runtime.CompilerServices.ITuple)((object)new ValueTuple<T, T, T>(@this[0], @this[1], @this[2]));
            case 4:
                return (global::System.Runtime.CompilerServices.ITuple)((object)new ValueTuple<T, T, T, T>(@this[0], @this[1], @this[2], @this[3]));
            case 5:
                return (global::System.Runtime.CompilerServices.ITuple)((object)new ValueTuple<T, T, T, T, T>(@this[0], @this[1], @this[2], @this[3], @this[4]));
            case 6:
                return (global::System.Runtime.CompilerServices.ITuple)((object)new ValueTuple<T, T, T, T, T, T>(@this[0], @this[1], @this[2], @this[3], @this[4], @this[5]));
            case 7:
                return (global::System.Runtime.CompilerServices.ITuple)((object)new ValueTuple<T, T, T, T, T, T, T>(@this[0], @this[1], @this[2], @this[3], @this[4], @this[5], @this[6]));
            case 8:
                // A ValueTuple holds seven items directly, so the eighth goes into a nested
                // ValueTuple<T> in the rest slot. ITuple still reports a Length of 8.
                return (global::System.Runtime.CompilerServices.ITuple)((object)new ValueTuple<T, T, T, T, T, T, T, ValueTuple<T>>(@this[0], @this[1], @this[2], @this[3], @this[4], @this[5], @this[6], new ValueTuple<T>(@this[7])));
            default:
                // Any count above eight throws an ArgumentException, with the count in the
                // message.
                throw new ArgumentException(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>((global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string>)new PrintfFormat<string, Unit, string, string, int>("Cannot create ValueTuple when list greater than 8. Was: %P()", new object[] { num }, (global::System.Type[])null)));
        }
    }
}
