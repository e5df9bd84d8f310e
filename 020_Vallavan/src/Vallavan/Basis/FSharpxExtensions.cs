/*
 * Splits a sequence into its head and tail through FSharpx LazyList.
 */
using FSharpx.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;

#nullable enable
namespace Vallavan.Basis;

[AutoOpen]
public static class FSharpxExtensions
{
    /// <summary>
    /// Returns Choice1Of2(head, tail) for a non-empty sequence and Choice2Of2 for an empty one.
    /// Input that isn't already a LazyList is converted with LazyList.ofSeq and checked again on
    /// the next pass, so a returned tail is a LazyList.
    /// </summary>
    [Obsolete("Remove LazyList")]
    public static FSharpChoice<Tuple<T, IEnumerable<T>>, Unit> TryUncons<T>(IEnumerable<T> s)
    {
        while (true)
        {
            if (s is LazyList<T> lazyList)
            {
                if (lazyList.IsEmpty)
                {
                    return FSharpChoice<Tuple<T, IEnumerable<T>>, Unit>.NewChoice2Of2(null);
                }
                else
                {
                    return FSharpChoice<Tuple<T, IEnumerable<T>>, Unit>.NewChoice1Of2(new Tuple<T, IEnumerable<T>>(lazyList.Head, lazyList.Tail));
                }
            }
            s = LazyList.ofSeq<T>(s);
        }
    }
}
