/*
 * Set helpers that drop empty options from option sets and compute the symmetric difference. The
 * results are new FSharpSet values built from the inputs, so the input sets are left unchanged.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis
{
    public static class Set
    {
        /// <summary>
        /// None entries are dropped and the Some values form the new set. The input set already
        /// holds each option only once, so its values come out distinct.
        /// </summary>
        public static FSharpSet<T> require<T>(FSharpSet<FSharpOption<T>> set) =>
            new FSharpSet<T>(
                SeqModule.Choose<FSharpOption<T>, T>(
                    FSharpFunc<FSharpOption<T>, FSharpOption<T>>.FromConverter(x => x),
                    set));

        /// <summary>
        /// Values lazily yields only the ValueSome contents, and the FSharpSet constructor
        /// enumerates it once to build the result.
        /// </summary>
        public static FSharpSet<T> requireValue<T>(FSharpSet<FSharpValueOption<T>> set)
        {
            IEnumerable<T> Values()
            {
                foreach (var item in set)
                {
                    if (item.IsSome)
                        yield return item.Item;
                }
            }

            return new FSharpSet<T>(Values());
        }

        /// <summary>
        /// The elements in exactly one of the two sets: {a,b} and {b,c} give {a,c}.
        /// </summary>
        public static FSharpSet<T> symmetricDifference<T>(FSharpSet<T> set1, FSharpSet<T> set2) =>
            SetModule.Union(SetModule.Difference(set1, set2), SetModule.Difference(set2, set1));
    }
}
